// Stands in for the feedback web site SendFeedback sends its GET to: a small HTTP server on
// 127.0.0.1 that the host sets as the proxy of every web request. It keeps the path and query of
// each GET it receives and answers 200 "OK".
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class FeedbackSite {

	/// <summary>
	/// Path and query of each GET received, in order (e.g. "/process-submission.php?...&message=my-arm").
	/// Lock it to read it while the game runs.
	/// </summary>
	public static readonly List<string> Received = new List<string>();

	public static int Port { get; private set; }

	private static TcpListener listener;

	/// <summary>
	/// Starts the server once (later calls do nothing) and returns its port.
	/// </summary>
	public static int Start() {
		if (listener == null) {
			listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			Thread thread = new Thread(Serve);
			thread.IsBackground = true;
			thread.Start();
		}
		return Port;
	}

	private static void Serve() {
		while (true) {
			TcpClient client = listener.AcceptTcpClient();
			ThreadPool.QueueUserWorkItem(delegate { Answer(client); });
		}
	}

	private static void Answer(TcpClient client) {
		using (client) {
			NetworkStream stream = client.GetStream();
			StreamReader reader = new StreamReader(stream, Encoding.ASCII);
			string requestLine = reader.ReadLine();
			// The headers end at the first empty line; a GET has no body.
			string header = requestLine;
			while (!string.IsNullOrEmpty(header)) {
				header = reader.ReadLine();
			}
			if (requestLine != null) {
				string[] parts = requestLine.Split(' ');
				if (parts.Length >= 2 && parts[0] == "GET") {
					lock (Received) {
						Received.Add(PathAndQuery(parts[1]));
					}
				}
			}
			byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: 2\r\nConnection: close\r\n\r\nOK");
			stream.Write(answer, 0, answer.Length);
		}
	}

	/// <summary>
	/// A request sent through a proxy names the absolute URL ("http://host/path?query"); the
	/// scheme and host are dropped, the rest is kept as sent.
	/// </summary>
	private static string PathAndQuery(string target) {
		int scheme = target.IndexOf("://", StringComparison.Ordinal);
		if (scheme < 0) {
			return target;
		}
		int path = target.IndexOf('/', scheme + 3);
		return path < 0 ? "/" : target.Substring(path);
	}
}
