// Stand-in for the game's web server: config, popup adverts, install verification, redeem codes and logs from a data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public class GameServer
{
	readonly string dataFolder;
	readonly object fileLock = new object ();
	HttpListener listener;

	public GameServer (string dataFolder)
	{
		this.dataFolder = Path.GetFullPath (dataFolder);
	}

	public string Start (int port = 0)
	{
		if (port == 0)
		{
			TcpListener probe = new TcpListener (IPAddress.Loopback, 0);
			probe.Start ();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop ();
		}
		string url = "http://127.0.0.1:" + port;
		listener = new HttpListener ();
		listener.Prefixes.Add (url + "/");
		listener.Start ();
		Task.Run (Serve);
		return url;
	}

	public void Stop ()
	{
		if (listener != null)
		{
			listener.Close ();
			listener = null;
		}
	}

	async Task Serve ()
	{
		HttpListener current = listener;
		while (current.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = await current.GetContextAsync ();
			}
			catch (Exception)
			{
				return;
			}
			_ = Task.Run (() => Handle (context));
		}
	}

	void Handle (HttpListenerContext context)
	{
		int status = 200;
		string answer;
		try
		{
			answer = Answer (context.Request);
			if (answer == null)
			{
				status = 404;
				answer = "not found";
			}
		}
		catch (Exception e)
		{
			status = 500;
			answer = e.Message;
		}
		try
		{
			byte[] body = Encoding.UTF8.GetBytes (answer);
			context.Response.StatusCode = status;
			context.Response.ContentType = "text/plain; charset=utf-8";
			context.Response.ContentLength64 = body.Length;
			context.Response.OutputStream.Write (body, 0, body.Length);
			context.Response.Close ();
		}
		catch (Exception)
		{
		}
	}

	string Answer (HttpListenerRequest request)
	{
		string path = request.Url.AbsolutePath;
		string name = path.Substring (path.LastIndexOf ('/') + 1);
		if (name.StartsWith ("config_") && name.EndsWith (".txt"))
		{
			return ReadData ("config.txt");
		}
		switch (name)
		{
		case "popup.txt":
			return ReadData ("popup.txt");
		case "verify.php":
			return Verify (request.QueryString["cid"]);
		case "webcheck.php":
			return Redeem ((request.QueryString["q"] ?? string.Empty).Trim ());
		case "u.txt":
			string raw = request.RawUrl;
			int mark = raw.IndexOf ('?');
			lock (fileLock)
			{
				File.AppendAllText (DataFile ("log.txt"), (mark < 0 ? string.Empty : raw.Substring (mark + 1)) + "\n");
			}
			return "OK";
		}
		return null;
	}

	string Verify (string cid)
	{
		if (string.IsNullOrEmpty (cid))
		{
			return null;
		}
		lock (fileLock)
		{
			if (Lines ("verified.txt").Contains (cid))
			{
				return "0";
			}
			File.AppendAllText (DataFile ("verified.txt"), cid + "\n");
			return "1";
		}
	}

	string Redeem (string code)
	{
		lock (fileLock)
		{
			foreach (string line in Lines ("codes.txt"))
			{
				string[] parts = line.Split (new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length != 2 || !string.Equals (parts[0], code, StringComparison.OrdinalIgnoreCase))
				{
					continue;
				}
				if (Lines ("used.txt").Contains (parts[0]))
				{
					return "0";
				}
				File.AppendAllText (DataFile ("used.txt"), parts[0] + "\n");
				return parts[1];
			}
			return "1";
		}
	}

	string ReadData (string file)
	{
		return File.Exists (DataFile (file)) ? File.ReadAllText (DataFile (file)) : null;
	}

	List<string> Lines (string file)
	{
		List<string> lines = new List<string> ();
		if (File.Exists (DataFile (file)))
		{
			foreach (string line in File.ReadAllLines (DataFile (file)))
			{
				if (line.Trim ().Length > 0)
				{
					lines.Add (line.Trim ());
				}
			}
		}
		return lines;
	}

	string DataFile (string file)
	{
		return Path.Combine (dataFolder, file);
	}
}
