/*
 * Serves HTTP on a loopback port for tests. The constructor finds a free port, starts an
 * HttpListener on it and runs Serve on a background thread. Serve handles one request at a time:
 * it copies the request into a Request, queues it, asks the test's handler for a Response and
 * writes that back. Tests read the queue through All, and Dispose stops the listener, which ends
 * the loop.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Enterprise.Tests.Support
{
	/// <summary>
	/// An HttpListener on 127.0.0.1 and a free port that answers every request from the test's
	/// handler and keeps what it received, so a test can check both sides of a client's call.
	/// </summary>
	public sealed class LocalHttpServer : IDisposable
	{
		public sealed class Request
		{
			public string Method;
			public string Path;
			public string Query;
			public string Body;
			public byte[] BodyBytes;
			public WebHeaderCollection Headers = new WebHeaderCollection();
		}

		public sealed class Response
		{
			public int Status = 200;
			public string ContentType = "application/json";
			public byte[] Body = new byte[0];
			public Dictionary<string, string> Headers = new Dictionary<string, string>();

			public static Response Text(string text, int status = 200, string contentType = "application/json")
			{
				return new Response { Status = status, ContentType = contentType, Body = Encoding.UTF8.GetBytes(text ?? "") };
			}
		}

		private readonly HttpListener _listener = new HttpListener();
		private readonly Func<Request, Response> _handler;
		private readonly Thread _thread;

		public ConcurrentQueue<Request> Requests { get; } = new ConcurrentQueue<Request>();
		public string BaseUrl { get; }

		public LocalHttpServer(Func<Request, Response> handler)
		{
			_handler = handler;
			// Binding to port 0 lets the OS pick a free port; the probe is stopped so that
			// HttpListener can take the same port.
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			var port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			BaseUrl = "http://127.0.0.1:" + port + "/";
			// HttpListener accepts only prefixes that end in a slash, which BaseUrl does.
			_listener.Prefixes.Add(BaseUrl);
			_listener.Start();
			_thread = new Thread(Serve) { IsBackground = true };
			_thread.Start();
		}

		private void Serve()
		{
			while (_listener.IsListening)
			{
				HttpListenerContext context;
				// GetContext blocks until a request arrives; once Dispose stops the listener it
				// throws, and the thread returns.
				try { context = _listener.GetContext(); }
				catch { return; }
				var request = new Request
				{
					Method = context.Request.HttpMethod,
					Path = context.Request.Url.AbsolutePath,
					Query = context.Request.Url.Query.TrimStart('?'),
				};
				request.Headers.Add(context.Request.Headers);
				using (var ms = new MemoryStream())
				{
					context.Request.InputStream.CopyTo(ms);
					request.BodyBytes = ms.ToArray();
					request.Body = Encoding.UTF8.GetString(request.BodyBytes);
				}
				// The request is queued before the handler runs, so it is recorded even when the
				// handler throws.
				Requests.Enqueue(request);
				Response response;
				// If the handler throws, the client receives a 500 whose body is the exception
				// text.
				try { response = _handler(request); }
				catch (Exception ex) { response = Response.Text(ex.ToString(), 500, "text/plain"); }
				context.Response.StatusCode = response.Status;
				context.Response.ContentType = response.ContentType;
				foreach (var header in response.Headers)
					context.Response.Headers[header.Key] = header.Value;
				context.Response.ContentLength64 = response.Body.Length;
				context.Response.OutputStream.Write(response.Body, 0, response.Body.Length);
				// Closing the output stream completes the response; only then does the loop accept
				// the next request, so All lists requests in arrival order.
				context.Response.OutputStream.Close();
			}
		}

		public Request[] All => Requests.ToArray();

		public void Dispose()
		{
			try { _listener.Stop(); _listener.Close(); } catch { }
		}
	}
}
