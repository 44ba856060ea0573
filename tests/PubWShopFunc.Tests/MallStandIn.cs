using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace PubWShopFunc.Tests
{
    /// <summary>
    /// Reads the mall stand-in's state (stubs/Mall), which stubs/mall.sh starts before the tests.
    /// </summary>
    public static class MallStandIn
    {
        public static JObject State()
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                return JObject.Parse(client.DownloadString("http://store.example/_stub/state"));
            }
        }
    }
}
