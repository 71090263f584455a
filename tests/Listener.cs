using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

using Xunit;

namespace GARVANIA.Shared.Tests
{
    /// <summary>
    /// Catches the one request that send makes to a listener on 127.0.0.1, whose address send is given.
    /// </summary>
    public static class Listener
    {
        public static async Task<(HttpListenerRequest Request, string Body)> Catch(Func<string, Task> send)
        {
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            var url = $"http://127.0.0.1:{((IPEndPoint)tcp.LocalEndpoint).Port}/";
            tcp.Stop();

            using var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            var received = listener.GetContextAsync();
            var sent = send(url);
            if (await Task.WhenAny(received, sent) != received)
            {
                await sent;
                Assert.Fail("No request arrived");
            }

            var context = await received;
            var body = await new StreamReader(context.Request.InputStream).ReadToEndAsync();
            context.Response.Close();
            await sent;
            return (context.Request, body);
        }

        /// <summary>
        /// Whether this machine still holds a connection open to the listener at url.
        /// </summary>
        public static bool Connected(string url) =>
            IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections()
                .Any(c => c.RemoteEndPoint.Port == new Uri(url).Port && c.State == TcpState.Established);
    }
}
