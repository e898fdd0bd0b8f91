// Stand-in for the game's web server (its PHP pages), which is not to be had: a small HTTP server on
// 127.0.0.1 that keeps in memory what it is sent. The game reaches it as its proxy
// (http_proxy=http://127.0.0.1:PORT), so the game's own URLs stay as they are; the host of each
// request picks the site: portal.example, scores.example, progress-server.example.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class GameServer {
	class User { public string pass; public int id; }

	readonly TcpListener listener;
	readonly Dictionary<string, User> users = new Dictionary<string, User>();
	/// <summary>Marks by page (as "score2.php") and s_id: the q1..qN sent last.</summary>
	public readonly Dictionary<(string page, string sid), Dictionary<string, string>> marks = new Dictionary<(string, string), Dictionary<string, string>>();
	/// <summary>Level statuses from scores.example/update_status.php, by uname and topic.</summary>
	public readonly Dictionary<(string uname, string topic), string> levelStatus = new Dictionary<(string, string), string>();
	/// <summary>Chapter progress from progress-server.example/chp2updatestatus.php, by uname and topic.</summary>
	public readonly Dictionary<(string uname, string topic), int> progress = new Dictionary<(string, string), int>();
	static readonly string[] tokens = { "zeroooo_secretkey000", "oneeee_secretkey000", "twoooo_secretkey000", "threee_secretkey000", "fourrr_secretkey000", "fiveee_secretkey000" };

	public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

	/// <summary>Listens on 127.0.0.1 at the port (0: a free one) and serves until Stop.</summary>
	public GameServer(int port) {
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public void Stop() { listener.Stop(); }

	static void Main(string[] args) {
		var server = new GameServer(args.Length > 0 ? int.Parse(args[0]) : 8080);
		Console.WriteLine("game server stand-in on 127.0.0.1:" + server.Port + "; run the game with http_proxy=http://127.0.0.1:" + server.Port);
		Thread.Sleep(Timeout.Infinite);
	}

	void Serve() {
		while (true) {
			TcpClient client;
			try { client = listener.AcceptTcpClient(); } catch (Exception) { return; }
			using (client) {
				try { Handle(client.GetStream()); } catch (IOException) { }
			}
		}
	}

	void Handle(NetworkStream stream) {
		var reader = new StreamReader(stream, Encoding.ASCII);
		string line = reader.ReadLine();
		if (line == null) return;
		string host = null;
		for (string h; !string.IsNullOrEmpty(h = reader.ReadLine());)
			if (h.StartsWith("Host:", StringComparison.OrdinalIgnoreCase)) host = h.Substring(5).Trim();
		var uri = new Uri(line.Split(' ')[1], UriKind.RelativeOrAbsolute);
		if (!uri.IsAbsoluteUri) uri = new Uri("http://" + host + uri.OriginalString);
		string body;
		int status = 200;
		lock (this) body = Answer(uri.Host, uri.AbsolutePath, Query(uri.Query));
		if (body == null) { status = 404; body = "Not Found"; }
		byte[] bytes = Encoding.UTF8.GetBytes(body);
		string head = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\nContent-Type: text/plain\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n";
		stream.Write(Encoding.ASCII.GetBytes(head));
		stream.Write(bytes);
	}

	static Dictionary<string, string> Query(string query) {
		var q = new Dictionary<string, string>();
		foreach (var pair in query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries)) {
			int i = pair.IndexOf('=');
			if (i < 0) q[WebUtility.UrlDecode(pair)] = "";
			else q[WebUtility.UrlDecode(pair.Substring(0, i))] = WebUtility.UrlDecode(pair.Substring(i + 1));
		}
		return q;
	}

	static string Get(Dictionary<string, string> q, string key) { return q.TryGetValue(key, out var v) ? v : ""; }

	/// <summary>The page's answer, or null for a page this server does not have.</summary>
	string Answer(string host, string path, Dictionary<string, string> q) {
		string page = path.TrimStart('/');
		if (page == "") return host == "portal.example" || host == "scores.example" || host == "progress-server.example" ? "up" : null;
		if (host == "portal.example" && page == "signup.php") {
			string name = Get(q, "sname");
			if (users.ContainsKey(name)) return "Username already exist";
			users[name] = new User { pass = Get(q, "spass"), id = users.Count + 1 };
			return "Record Registered";
		}
		if (host == "portal.example" && page == "login.php")
			return users.TryGetValue(Get(q, "name"), out var u) && u.pass == Get(q, "pass") ? u.id.ToString() : "Wrong username or password";
		if (host == "scores.example" && page == "update_status.php") {
			levelStatus[(Get(q, "uname"), Get(q, "topic"))] = Get(q, "status");
			return "Status updated";
		}
		if (host == "scores.example" && page.StartsWith("score") && page.EndsWith(".php")) {
			var m = new Dictionary<string, string>();
			foreach (var p in q) if (p.Key.StartsWith("q")) m[p.Key] = p.Value;
			marks[(page, Get(q, "s_id"))] = m;
			return "Marks saved";
		}
		if (host == "progress-server.example" && page == "chp2updatestatus.php") {
			int.TryParse(Get(q, "status3"), out int s);
			progress[(Get(q, "uname3"), Get(q, "topic3"))] = s;
			return "Status updated";
		}
		if (host == "progress-server.example" && page == "chp2getstatus.php") {
			progress.TryGetValue((Get(q, "uname2"), Get(q, "topic2")), out int s);
			return s >= 0 && s < tokens.Length ? tokens[s] : "unknown status";
		}
		return null;
	}
}
