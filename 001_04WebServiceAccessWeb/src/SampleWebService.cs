/*
 * A WCF service contract and its implementation, whose one operation returns the given name
 * followed by a fixed Japanese greeting.
 */
using System.ServiceModel;
namespace _04_WebServiceAccess.Web
{
    public class SampleWebService : ISampleWebService
    {
        /// <summary>
        /// A null name returns just the greeting, because C# string concatenation treats null as
        /// empty.
        /// </summary>
        public string SampleSeriveMethod(string name)
        {
            // 引数の文字列に「さん、こんにちは！」を結合したものを戻り値で返す
            return name + "さん、こんにちは！";
        }
    }

    [ServiceContract()]
    public interface ISampleWebService
    {
        // 呼び出し対象メソッドはすべてこの属性を付与
        // （SampleSeriveMethod）を追加した場合は、この属性を付与することを忘れずに！
        [OperationContract()]
        string SampleSeriveMethod(string name);
    }
} 
