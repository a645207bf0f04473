// Stand-in for the phone server: console start of the Server class. Listens on 127.0.0.1 at
// the port given as the first argument, else the data file's port setting.
// Usage: PhoneServer.exe [port] [data file]
using System;
using System.IO;
using System.Xml.Linq;

namespace PhoneServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            string file = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PhoneServer.data.xml");
            int port = args.Length > 0 ? int.Parse(args[0]) : (int)XElement.Load(file).Attribute("port");
            using (Server server = new Server(file))
            {
                server.Start(port);
                Console.WriteLine("Phone server stand-in on http://127.0.0.1:{0}/ ; press Enter to stop", port);
                Console.ReadLine();
            }
        }
    }
}
