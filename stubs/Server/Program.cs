// Console entry of the game server stand-in: Server [--data DIR] [--port N], serves until Ctrl+C or SIGTERM.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

public static class Program
{
	public static int Main (string[] args)
	{
		string data = null;
		int port = 0;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--data")
			{
				data = args[i + 1];
			}
			else if (args[i] == "--port")
			{
				port = int.Parse (args[i + 1]);
			}
			else
			{
				Console.Error.WriteLine ("usage: Server [--data DIR] [--port N]");
				return 2;
			}
		}
		if (args.Length % 2 != 0)
		{
			Console.Error.WriteLine ("usage: Server [--data DIR] [--port N]");
			return 2;
		}
		GameServer server = new GameServer (data ?? DefaultData ());
		Console.WriteLine ("listening on " + server.Start (port));
		ManualResetEventSlim stop = new ManualResetEventSlim ();
		Console.CancelKeyPress += (sender, e) =>
		{
			e.Cancel = true;
			stop.Set ();
		};
		using (PosixSignalRegistration.Create (PosixSignal.SIGTERM, context =>
		{
			context.Cancel = true;
			stop.Set ();
		}))
		{
			stop.Wait ();
		}
		server.Stop ();
		return 0;
	}

	static string DefaultData ()
	{
		for (DirectoryInfo dir = new DirectoryInfo (AppContext.BaseDirectory); dir != null; dir = dir.Parent)
		{
			if (File.Exists (Path.Combine (dir.FullName, "Server.csproj")))
			{
				return Path.Combine (dir.FullName, "data");
			}
		}
		return "data";
	}
}
