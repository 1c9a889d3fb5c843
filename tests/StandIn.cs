using System;
using System.IO;
using System.Linq;
using Xunit;

// The stand-in's output goes to the one Console, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class StandIn
{
    /// <summary>Starts an app through the stand-in's own start, with the given user actions; returns its lines.</summary>
    public static string[] Run(Type app, string actions)
    {
        Console.SetIn(new StringReader(actions));
        return Capture(() => Silverlight.Plugin.Main(new[] { app.Assembly.Location }));
    }

    public static string[] Capture(Action run)
    {
        var previous = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            run();
        }
        finally
        {
            Console.SetOut(previous);
        }
        return output.ToString().Split('\n').Select(line => line.Trim()).ToArray();
    }
}
