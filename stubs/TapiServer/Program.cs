// Stand-in for the TAPI service provider's pipe server: console front end of TspServer.
// Usage: TapiServer [extension]; then type "call <number>", "drop <callid>", "calls" or "quit".
using System;

namespace TapiServer
{
	static class Program
	{
		static void Main(string[] args)
		{
			using (TspServer server = new TspServer(args.Length > 0 ? args[0] : null))
			{
				server.MessageReceived += m => Console.WriteLine("<< " + string.Join(",", m));
				server.Start();
				Console.WriteLine("listening on pipe " + server.PipeName);
				string line;
				while ((line = Console.ReadLine()) != null)
				{
					string[] parts = line.Trim().Split(new[] { ' ' }, 2);
					if (parts[0] == "quit") { break; }
					else if (parts[0] == "call" && parts.Length == 2) { Console.WriteLine("callid=" + server.MakeCall(parts[1])); }
					else if (parts[0] == "drop" && parts.Length == 2) { server.DropCall(parts[1]); }
					else if (parts[0] == "calls") { foreach (var c in server.Calls) { Console.WriteLine(c.Key + " " + c.Value); } }
					else { Console.WriteLine("call <number> | drop <callid> | calls | quit"); }
				}
			}
		}
	}
}
