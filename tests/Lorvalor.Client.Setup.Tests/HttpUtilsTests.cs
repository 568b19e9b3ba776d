/*
 * Tests HttpUtils.PostJson against a one-shot HttpListener on a loopback port. It checks the JSON
 * body that is sent, a success result carrying the response body, an error status turned into an
 * error message with no body, and a connection to a port with no listener.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Lorvalor.Client.Setup.Model.Api;
using Xunit;

namespace Lorvalor.Client.Setup.Tests
{
    public class HttpUtilsTests
    {
        private static int FreePort()
        {
            // Binding to port 0 lets the operating system choose an unused port, which is read and
            // then released for the test to use.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Answers one request on 127.0.0.1 with the status and body given; returns the body it got.
        /// </summary>
        private static HttpResult Post(HttpStatusCode status, string answer, out string received)
        {
            var url = new Uri("http://127.0.0.1:" + FreePort() + "/lorvalor-server/api/register/verify/");
            var listener = new HttpListener();
            // HttpListener prefixes must end with '/', which this path does.
            listener.Prefixes.Add(url.ToString());
            listener.Start();
            try
            {
                // GetContext blocks until a request arrives, so the server runs on a pool thread
                // while PostJson runs on the test thread.
                Task<string> server = Task.Run(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    byte[] bytes = Encoding.UTF8.GetBytes(answer);
                    context.Response.StatusCode = (int)status;
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    // Closing the response sends it and finishes the exchange that PostJson is
                    // waiting for.
                    context.Response.Close();
                    return body;
                });
                HttpResult result = HttpUtils.PostJson(url, new Dictionary<string, object> { { "accessCode", "abc" }, { "organizationId", 3 } });
                // By the time PostJson has returned the server task is finishing. Result waits for
                // it and rethrows any server exception wrapped in an AggregateException.
                received = server.Result;
                return result;
            }
            finally
            {
                // The listener is closed even when PostJson or the server throws, which frees the
                // port.
                listener.Close();
            }
        }

        [Fact]
        public void OkAnswerGivesTheBodyOfTheJsonPost()
        {
            string received;
            HttpResult result = Post(HttpStatusCode.OK, "{\"Device\":null}", out received);

            // The expected body is compact JSON with the keys in insertion order and the number
            // unquoted.
            Assert.Equal("{\"accessCode\":\"abc\",\"organizationId\":3}", received);
            Assert.True(result.Successful);
            Assert.Equal("{\"Device\":null}", result.Body);
        }

        [Fact]
        public void OtherStatusGivesItsBodyAsTheError()
        {
            string received;
            HttpResult result = Post(HttpStatusCode.Forbidden, "Wrong password", out received);

            Assert.False(result.Successful);
            Assert.Equal("Wrong password", result.ErrorMessage);
            // A non-success status puts its body into ErrorMessage and leaves Body null.
            Assert.Null(result.Body);
        }

        [Fact]
        public void ClosedPortGivesAnError()
        {
            // Nothing listens on the freshly released port, so the connection fails. Only a
            // non-empty message is required, not any particular text.
            HttpResult result = HttpUtils.PostJson(new Uri("http://127.0.0.1:" + FreePort() + "/"), new Dictionary<string, object>());

            Assert.False(result.Successful);
            Assert.False(string.IsNullOrEmpty(result.ErrorMessage));
        }
    }
}
