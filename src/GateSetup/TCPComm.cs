using System;
using System.Net.Sockets;
using System.Text;

namespace GateSetup
{
	/// <summary>
	/// One TCP conversation with a gate unit: a command out, a reply back, each ended by a
	/// carriage return.
	/// </summary>
	class TCPComm
	{
		public const int Port = 10001;
		const int TimeOut = 3000;

		TcpClient client = new TcpClient();

		/// <summary>
		/// False when the unit does not answer in time
		/// </summary>
		public bool Connect(string ip)
		{
			try
			{
				IAsyncResult ar = client.BeginConnect(ip, Port, null, null);
				if (!ar.AsyncWaitHandle.WaitOne(TimeOut))
				{
					return false;
				}
				client.EndConnect(ar);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Send cmd and read the reply up to a carriage return or a timeout
		/// </summary>
		public void Write(string cmd, out string data)
		{
			StringBuilder s = new StringBuilder();
			try
			{
				NetworkStream ns = client.GetStream();
				ns.ReadTimeout = TimeOut;
				byte[] b = Encoding.ASCII.GetBytes(cmd + "\r");
				ns.Write(b, 0, b.Length);
				int c;
				while ((c = ns.ReadByte()) != -1 && c != '\r')
				{
					s.Append((char)c);
				}
			}
			catch
			{
			}
			data = s.ToString();
		}

		public void Close()
		{
			client.Close();
		}
	}
}
