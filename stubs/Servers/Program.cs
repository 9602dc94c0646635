// Runs the stand-in servers (see StubServers.cs) until the process is killed:
// dotnet run -- [alertPort] [videoPort], default 5071 and 5072, serving the alerts/ and videos/
// folders copied beside the program.
using System;
using System.Threading;

public static class Program
{
	public static int Main(string[] args)
	{
		int alertPort = 5071;
		int videoPort = 5072;
		if (args.Length > 0 && !int.TryParse(args[0], out alertPort))
		{
			Console.Error.WriteLine("alert port is not a number: " + args[0]);
			return 2;
		}
		if (args.Length > 1 && !int.TryParse(args[1], out videoPort))
		{
			Console.Error.WriteLine("video port is not a number: " + args[1]);
			return 2;
		}
		string folder = AppContext.BaseDirectory;
		StubServers.Log = line => Console.WriteLine(line);
		StubServers.Start(alertPort, videoPort, folder);
		Console.WriteLine("alert server listening on http://127.0.0.1:" + alertPort + "/ (files from " + folder + "alerts)");
		Console.WriteLine("video link service listening on http://127.0.0.1:" + videoPort + "/ (files from " + folder + "videos)");
		Thread.Sleep(Timeout.Infinite);
		return 0;
	}
}
