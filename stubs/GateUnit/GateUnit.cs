// Stand-in for a gate unit, the device that GateSetup sends its setup to. It listens on
// 127.0.0.1 port 10001, reads one command per connection up to a carriage return, prints it, and
// answers with the same text and a carriage return. It does nothing with the setup it is sent.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace GateUnit
{
	static class Program
	{
		static void Main()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 10001);
			listener.Start();
			Console.WriteLine("Gate unit stand-in listening on 127.0.0.1:10001");
			while (true)
			{
				using (TcpClient client = listener.AcceptTcpClient())
				{
					NetworkStream ns = client.GetStream();
					StringBuilder cmd = new StringBuilder();
					int c;
					while ((c = ns.ReadByte()) != -1 && c != '\r')
					{
						cmd.Append((char)c);
					}
					Console.WriteLine(cmd.ToString());
					byte[] reply = Encoding.ASCII.GetBytes(cmd.ToString() + "\r");
					ns.Write(reply, 0, reply.Length);
				}
			}
		}
	}
}
