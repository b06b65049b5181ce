/*
 * Stand-in host for the web services the project talks to (token, cloud storage, update, sign-in,
 * Graph ...): one HttpListener on 127.0.0.1 and a free port. Each service is one file with a class
 * that implements IService; a request goes to the first service that handles it, else 404.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace LocalServices
{
    /// <summary>
    /// One service of the stand-in: answers the requests it knows and returns false for the others.
    /// </summary>
    public interface IService
    {
        bool Handle(HttpListenerContext context);
    }

    public sealed class LocalServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly List<IService> _services = new List<IService>();
        private readonly Thread _thread;

        public LocalServer(int port = 0)
        {
            Port = port > 0 ? port : FreePort();
            BaseUrl = "http://127.0.0.1:" + Port + "/";
            _listener.Prefixes.Add(BaseUrl);
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        public int Port { get; }

        /// <summary>http://127.0.0.1:port/ with its trailing slash.</summary>
        public string BaseUrl { get; }

        public LocalServer Add(IService service)
        {
            lock (_services)
            {
                _services.Add(service);
            }
            return this;
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Dispatch(context));
            }
        }

        private void Dispatch(HttpListenerContext context)
        {
            try
            {
                IService[] services;
                lock (_services)
                {
                    services = _services.ToArray();
                }
                var handled = false;
                foreach (var service in services)
                {
                    if (service.Handle(context))
                    {
                        handled = true;
                        break;
                    }
                }
                if (!handled)
                {
                    Reply(context, 404, "{\"error\":\"not_found\"}");
                }
            }
            catch (Exception e)
            {
                try { Reply(context, 500, JsonConvert.SerializeObject(new { error = e.Message })); } catch (Exception) { }
            }
        }

        /// <summary>Reads the request body as text.</summary>
        public static string Body(HttpListenerContext context)
        {
            using (var reader = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding ?? Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>Writes a text answer (JSON unless said otherwise) and closes the response.</summary>
        public static bool Reply(HttpListenerContext context, int status, string body, string contentType = "application/json")
        {
            return Reply(context, status, Encoding.UTF8.GetBytes(body ?? ""), contentType);
        }

        public static bool Reply(HttpListenerContext context, int status, byte[] body, string contentType)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.OutputStream.Close();
            return true;
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
