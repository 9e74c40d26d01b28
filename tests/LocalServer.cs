// An HTTP server on 127.0.0.1, on a free port, for the requests of the scripts under test: it answers
// the paths it was given and 404 to the rest, and records what was asked.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameTests
{
    public sealed class LocalServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, byte[]> answers = new Dictionary<string, byte[]>();
        public readonly List<string> requests = new List<string>();
        public readonly string Address;

        public LocalServer()
        {
            // Port 0 lets the system pick a free port; the probe is stopped so the listener can
            // take that same port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add(Address + "/");
            listener.Start();
            // A background thread serves the requests, so the test thread goes on and the thread
            // won't keep the process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Answer(string path, string text)
        {
            Answer(path, Encoding.UTF8.GetBytes(text));
        }

        public void Answer(string path, byte[] body)
        {
            lock (answers)
            {
                // A later answer for the same path replaces the earlier one.
                answers[path] = body;
            }
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext c = listener.GetContext();
                    byte[] body;
                    lock (answers)
                    {
                        // The full path and query are recorded, but the lookup uses only the path,
                        // so /a?x=1 is answered from /a. Both happen under the lock that Answer
                        // takes.
                        requests.Add(c.Request.Url.PathAndQuery);
                        answers.TryGetValue(c.Request.Url.AbsolutePath, out body);
                    }
                    // An unknown path gets 404 with an empty body.
                    c.Response.StatusCode = body == null ? 404 : 200;
                    c.Response.OutputStream.Write(body ?? new byte[0]);
                    c.Response.Close();
                }
            }
            catch (Exception)
            {
                // The listener was closed.
            }
        }

        public void Dispose()
        {
            // Closing makes the pending GetContext throw, which ends Serve.
            listener.Close();
        }
    }
}
