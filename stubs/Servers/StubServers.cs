// Stand-ins for the two servers the app calls, on this machine:
// - the alert server: serves the text files in <folder>/alerts/ by their request path
//   (GET /a.txt gives alerts/a.txt), 404 otherwise;
// - the video link service: POST /unity/video/getvideo.php?videoid=X&type=T with the form field
//   key answers the link to <folder>/videos/X.mp4 when that file exists and a key was sent, and an
//   empty text otherwise; GET /videos/<file> serves that file's bytes.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public static class StubServers
{
	private static readonly object sLock = new object();
	private static HttpListener sAlertListener;
	private static HttpListener sVideoListener;

	/// <summary>
	/// Given one line for every request answered (method, path, what was answered); null for none.
	/// </summary>
	public static Action<string> Log;

	/// <summary>
	/// Starts both servers on 127.0.0.1, serving from folder; returns once both listen.
	/// </summary>
	public static void Start(int alertPort, int videoPort, string folder)
	{
		lock (sLock)
		{
			Stop();
			string alertFolder = Path.GetFullPath(Path.Combine(folder, "alerts"));
			string videoFolder = Path.GetFullPath(Path.Combine(folder, "videos"));
			sAlertListener = Listen(alertPort, (request, response) => AnswerAlert(request, response, alertFolder));
			try
			{
				sVideoListener = Listen(videoPort, (request, response) => AnswerVideo(request, response, videoFolder, videoPort));
			}
			catch
			{
				Stop();
				throw;
			}
		}
	}

	/// <summary>
	/// Stops both servers (nothing happens when they are not running).
	/// </summary>
	public static void Stop()
	{
		lock (sLock)
		{
			Close(sAlertListener);
			Close(sVideoListener);
			sAlertListener = null;
			sVideoListener = null;
		}
	}

	private static void Close(HttpListener listener)
	{
		if (listener == null)
		{
			return;
		}
		try
		{
			listener.Stop();
			listener.Close();
		}
		catch (ObjectDisposedException)
		{
		}
	}

	private static HttpListener Listen(int port, Action<HttpListenerRequest, HttpListenerResponse> answer)
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Thread thread = new Thread(() => Serve(listener, answer));
		thread.IsBackground = true;
		thread.Name = "stub server " + port;
		thread.Start();
		return listener;
	}

	private static void Serve(HttpListener listener, Action<HttpListenerRequest, HttpListenerResponse> answer)
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = listener.GetContext();
			}
			catch (HttpListenerException)
			{
				return;
			}
			catch (ObjectDisposedException)
			{
				return;
			}
			catch (InvalidOperationException)
			{
				return;
			}
			ThreadPool.QueueUserWorkItem(_ => AnswerOne(context, answer));
		}
	}

	private static void AnswerOne(HttpListenerContext context, Action<HttpListenerRequest, HttpListenerResponse> answer)
	{
		HttpListenerResponse response = context.Response;
		try
		{
			answer(context.Request, response);
		}
		catch (ObjectDisposedException)
		{
			// The listener itself has already answered (e.g. 411 for a POST without a length).
			Write("answered by the listener: " + context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath);
		}
		catch (Exception e)
		{
			Write("error answering " + context.Request.Url + ": " + e.Message);
			try
			{
				response.StatusCode = 500;
			}
			catch (InvalidOperationException)
			{
			}
		}
		finally
		{
			try
			{
				response.Close();
			}
			catch (Exception)
			{
			}
		}
	}

	private static void AnswerAlert(HttpListenerRequest request, HttpListenerResponse response, string alertFolder)
	{
		string path = Uri.UnescapeDataString(request.Url.AbsolutePath).TrimStart('/');
		string file = FileInside(alertFolder, path);
		if (request.HttpMethod != "GET" || file == null)
		{
			Answer(response, 404, "text/plain", new byte[0]);
			Write("alert server: " + request.HttpMethod + " /" + path + " -> 404");
			return;
		}
		Answer(response, 200, "text/plain; charset=utf-8", File.ReadAllBytes(file));
		Write("alert server: GET /" + path + " -> 200");
	}

	private static void AnswerVideo(HttpListenerRequest request, HttpListenerResponse response, string videoFolder, int videoPort)
	{
		string path = Uri.UnescapeDataString(request.Url.AbsolutePath);
		if (path == "/unity/video/getvideo.php" && request.HttpMethod == "POST")
		{
			string videoId = request.QueryString["videoid"];
			string type = request.QueryString["type"];
			string key = ReadForm(request)["key"];
			bool keySent = !string.IsNullOrEmpty(key);
			string file = videoId == null ? null : FileInside(videoFolder, videoId + ".mp4");
			string link = string.Empty;
			if (file != null && keySent)
			{
				link = "http://127.0.0.1:" + videoPort + "/videos/" + Path.GetFileName(file);
			}
			Answer(response, 200, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(link));
			Write("video link service: POST getvideo.php videoid=" + videoId + " type=" + type
				+ " key " + (keySent ? "sent" : "missing") + " -> " + (link.Length > 0 ? link : "(empty)"));
			return;
		}
		if (path.StartsWith("/videos/") && request.HttpMethod == "GET")
		{
			string name = path.Substring("/videos/".Length);
			string file = FileInside(videoFolder, name);
			if (file != null)
			{
				Answer(response, 200, "video/mp4", File.ReadAllBytes(file));
				Write("video link service: GET " + path + " -> 200");
				return;
			}
		}
		Answer(response, 404, "text/plain", new byte[0]);
		Write("video link service: " + request.HttpMethod + " " + path + " -> 404");
	}

	/// <summary>
	/// The full path of an existing file named by relative inside folder, or null when there is no
	/// such file or the name leads out of the folder.
	/// </summary>
	private static string FileInside(string folder, string relative)
	{
		if (string.IsNullOrEmpty(relative))
		{
			return null;
		}
		string full = Path.GetFullPath(Path.Combine(folder, relative));
		if (!full.StartsWith(folder + Path.DirectorySeparatorChar, StringComparison.Ordinal))
		{
			return null;
		}
		return File.Exists(full) ? full : null;
	}

	private static NameValueCollection ReadForm(HttpListenerRequest request)
	{
		if (!request.HasEntityBody)
		{
			return new NameValueCollection();
		}
		string body;
		using (StreamReader reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
		{
			body = reader.ReadToEnd();
		}
		return HttpUtility.ParseQueryString(body);
	}

	private static void Answer(HttpListenerResponse response, int status, string contentType, byte[] bytes)
	{
		response.StatusCode = status;
		response.ContentType = contentType;
		response.ContentLength64 = bytes.Length;
		response.OutputStream.Write(bytes, 0, bytes.Length);
	}

	private static void Write(string line)
	{
		Action<string> log = Log;
		if (log != null)
		{
			log(line);
		}
	}
}
