/*
 * Starts the web service project's serve.sh, posts SOAP calls to SampleSeriveMethod on the local
 * port and checks the greeting for a name and for a nil name, which leaves only the suffix. Call
 * retries each request until the server answers, and the finally kills the whole process tree so
 * the server does not outlive the test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using Xunit;

public class WebServiceTests
{
    [Fact]
    public async Task SampleSeriveMethodGreetsANameAndANilName()
    {
        var folder = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(folder, "001_04WebServiceAccessWeb"))) folder = Path.GetDirectoryName(folder);
        using var server = Process.Start("sh", Path.Combine(folder, "001_04WebServiceAccessWeb", "serve.sh"));
        try
        {
            Assert.Equal("太郎さん、こんにちは！", await Call("<name>太郎</name>"));
            Assert.Equal("さん、こんにちは！", await Call("<name i:nil=\"true\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"/>"));
        }
        finally
        {
            server.Kill(entireProcessTree: true);
            server.WaitForExit();
        }
    }

    /// <summary>Posts the SOAP call, again while the servers are still starting.</summary>
    static async Task<string> Call(string name)
    {
        using var http = new HttpClient();
        var envelope = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>"
            + $"<SampleSeriveMethod xmlns=\"http://tempuri.org/\">{name}</SampleSeriveMethod></s:Body></s:Envelope>";
        for (var tries = 1; ; tries++)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, "http://127.0.0.1:8080/SampleWebService.svc")
            {
                Content = new StringContent(envelope, Encoding.UTF8, "text/xml"),
            };
            request.Headers.Add("SOAPAction", "\"http://tempuri.org/ISampleWebService/SampleSeriveMethod\"");
            try
            {
                var response = await http.SendAsync(request);
                // On the 120th try a failing status is parsed anyway, so the reply body, rather
                // than another wait, decides the test; connection errors are swallowed only before
                // that try.
                if (response.IsSuccessStatusCode || tries == 120)
                {
                    var reply = XDocument.Parse(await response.Content.ReadAsStringAsync());
                    return reply.Descendants(XName.Get("SampleSeriveMethodResult", "http://tempuri.org/")).Single().Value;
                }
            }
            catch (HttpRequestException) when (tries < 120)
            {
            }
            // At 500 ms a try, the 120 tries give the server about a minute to start.
            await Task.Delay(500);
        }
    }
}
