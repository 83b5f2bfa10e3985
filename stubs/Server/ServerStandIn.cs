// Stand-in for the web server (HTTP on 127.0.0.1:8080: www/ by path, and POST /LoginCheck answering the
// account's MD5) and the gate server (127.0.0.1:9000, the client's wire), both answering from data.xml.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using opcodes;
using ProtoBuf;

public static class ServerStandIn
{
	public static string wwwRoot = Path.Combine(AppContext.BaseDirectory, "www");

	private static XElement data = XElement.Load(Path.Combine(AppContext.BaseDirectory, "data.xml"));

	private static ConcurrentDictionary<string, string> roles = new ConcurrentDictionary<string, string>();

	// "roleId/mailId"
	private static ConcurrentDictionary<string, bool> taken = new ConcurrentDictionary<string, bool>();

	public static void Main()
	{
		StartWeb();
		StartGate();
		Console.WriteLine("web server on 127.0.0.1:8080, gate server on 127.0.0.1:9000; Ctrl+C ends them");
		Thread.Sleep(Timeout.Infinite);
	}

	public static TcpListener StartWeb()
	{
		return Listen(8080, ServeHttp);
	}

	public static TcpListener StartGate()
	{
		return Listen(9000, ServeGate);
	}

	private static TcpListener Listen(int port, Action<Stream> serve)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		new Thread(() =>
		{
			try
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					new Thread(() => Serve(client, serve)) { IsBackground = true }.Start();
				}
			}
			catch (SocketException)
			{
				// the listener was stopped
			}
		}) { IsBackground = true }.Start();
		return listener;
	}

	private static void Serve(TcpClient client, Action<Stream> serve)
	{
		try
		{
			serve(client.GetStream());
		}
		catch (Exception exception)
		{
			Console.WriteLine("connection closed: " + exception.Message);
		}
		client.Close();
	}

	private static string Check(string account)
	{
		return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(account)));
	}

	private static void ServeHttp(Stream stream)
	{
		StreamReader reader = new StreamReader(stream);
		string[] request = reader.ReadLine().Split(' ');
		int length = 0;
		for (string line = reader.ReadLine(); line != string.Empty; line = reader.ReadLine())
		{
			length = line.StartsWith("Content-Length: ") ? int.Parse(line.Substring(16)) : length;
		}
		char[] body = new char[length];
		reader.ReadBlock(body);
		string path = new Uri(new Uri("http://localhost"), request[1]).AbsolutePath;
		string file = Path.Combine(wwwRoot, path.TrimStart('/'));
		string status = "200 OK";
		string text;
		if (request[0] == "POST" && path == "/LoginCheck")
		{
			text = Check(WebUtility.UrlDecode(new string(body).Split('=', 2)[1]));
		}
		else if (File.Exists(file))
		{
			text = File.ReadAllText(file);
		}
		else
		{
			status = "404 Not Found";
			text = status;
		}
		byte[] bytes = Encoding.UTF8.GetBytes(text);
		stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n"));
		stream.Write(bytes);
	}

	private static void ServeGate(Stream stream)
	{
		string account = null;
		string roleId = null;
		object message;
		while (Serializer.NonGeneric.TryDeserializeWithLengthPrefix(stream, PrefixStyle.Base128, field => Opcodes.types[field], out message))
		{
			if (message is gateproto.CG_Login login)
			{
				XElement refused = data.Elements("refused").FirstOrDefault(element => (string)element.Attribute("account") == login.account);
				int code = refused != null ? (int)refused.Attribute("code") : login.extParam2 != Check(login.account) ? 1013 : 0;
				if (code != 0)
				{
					Send(stream, new gateproto.CG_CommonErrorResponse { packetType = Opcodes.CG_Login_CSQ, errorCode = code, param1 = login.account });
					continue;
				}
				account = login.account;
				roleId = roles.GetValueOrDefault(account);
				Send(stream, new gateproto.S_SyncRoleData { roleId = roleId });
			}
			else if (message is gateproto.CG_CreateRole)
			{
				roleId = roles.GetOrAdd(account, "role_" + account);
				Send(stream, new gateproto.S_SyncRoleData { roleId = roleId });
			}
			else if (message is gateproto.CG_QueryMail)
			{
				Send(stream, new gateproto.S_SyncMailList
				{
					mails = data.Elements("mail").Select(mail => new gateproto.S_SyncMailInfo
					{
						mailId = (ulong)mail.Attribute("id"),
						MTile = (string)mail.Attribute("title"),
						MContent = (string)mail.Attribute("content"),
						Golds = (long)mail.Attribute("golds"),
						Diamond = (long)mail.Attribute("diamond"),
						IsTakedAttach = IsTaken(roleId, mail) ? 1u : 0u
					}).ToList()
				});
			}
			else if (message is gateproto.CG_TakeMailAttach take)
			{
				XElement mail = data.Elements("mail").First(element => (string)element.Attribute("id") == take.mailId);
				int code = (int?)mail.Attribute("refuse") ?? (IsTaken(roleId, mail) ? 2002 : 0);
				if (code != 0)
				{
					Send(stream, new gateproto.CG_CommonErrorResponse { packetType = Opcodes.CG_TakeMailAttach_CSQ, errorCode = code });
					continue;
				}
				taken[roleId + "/" + take.mailId] = true;
				Send(stream, new gateproto.CG_CommonResponse { packetType = Opcodes.CG_TakeMailAttach_CSQ, param1 = (long)mail.Attribute("golds") });
			}
		}
	}

	private static bool IsTaken(string roleId, XElement mail)
	{
		return (string)mail.Attribute("taken") == "1" || taken.ContainsKey(roleId + "/" + (string)mail.Attribute("id"));
	}

	private static void Send(Stream stream, object message)
	{
		Serializer.NonGeneric.SerializeWithLengthPrefix(stream, message, PrefixStyle.Base128, Opcodes.types.First(pair => pair.Value == message.GetType()).Key);
	}
}
