using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PubWShopFunc.Tests
{
    /// <summary>
    /// A server on this machine that answers every request with one body, for replies that the
    /// mall stand-in never gives. A request's shopurl takes Url.
    /// </summary>
    public sealed class FixedReplyServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public FixedReplyServer(string body)
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Url = string.Format("http://127.0.0.1:{0}/OperAtion/C?", port);
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            byte[] reply = Encoding.UTF8.GetBytes(body);
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        context.Response.OutputStream.Write(reply, 0, reply.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                    // The listener was stopped.
                }
            }) { IsBackground = true }.Start();
        }

        public string Url { get; private set; }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
