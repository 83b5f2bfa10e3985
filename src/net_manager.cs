/*
 * Singleton TCP client to the gate: a background loop turns each message it reads into a queued
 * Packet dispatch, and HandlePackets, run each frame, drains the queue on the frame thread.
 */
using System;
using System.Collections.Concurrent;
using System.Net.Sockets;
using opcodes;
using ProtoBuf;

// The gate connection: a message with a Base128 length prefix whose field number is its opcode.
public class net_manager
{
	private static net_manager instance;

	private TcpClient client;

	private ConcurrentQueue<Action> received = new ConcurrentQueue<Action>();

	public static net_manager getInstance()
	{
		if (instance == null)
		{
			instance = new net_manager();
		}
		return instance;
	}

	public void connectTo(string ip, int port, Action<NET_STATE> callback)
	{
		TcpClient tcpClient = new TcpClient();
		this.client = tcpClient;
		tcpClient.ConnectAsync(ip, port).ContinueWith(task =>
		{
			// Queued instead of called, so the callback runs on the frame thread, not on the
			// connect continuation's thread.
			this.received.Enqueue(() => callback(task.IsFaulted ? NET_STATE.SERVER_CONNECT_FAILED : NET_STATE.SERVER_CONNECT_OK));
			if (!task.IsFaulted)
			{
				this.Receive(tcpClient);
			}
		});
	}

	private void Receive(TcpClient tcpClient)
	{
		try
		{
			int packageID = 0;
			object content;
			// The resolver writes the field number into packageID as it picks the class, so each
			// Packet gets its own opcode; the loop ends at the end of the stream.
			while (Serializer.NonGeneric.TryDeserializeWithLengthPrefix(tcpClient.GetStream(), PrefixStyle.Base128, field => Opcodes.types[packageID = field], out content))
			{
				Packet packet = new Packet { packageID = packageID, content = content };
				this.received.Enqueue(() => common_package_handle.getInstance().handlePacket(packet));
			}
		}
		catch (Exception exception)
		{
			Console.WriteLine("connection closed: " + exception.Message);
		}
	}

	public void close()
	{
		this.client?.Close();
		this.client = null;
	}

	public void SendPacket(Packet packet)
	{
		// Sends are dropped when not connected; serialization writes straight to the socket on the
		// caller's thread.
		if (this.client != null && this.client.Connected)
		{
			Serializer.NonGeneric.SerializeWithLengthPrefix(this.client.GetStream(), packet.content, PrefixStyle.Base128, packet.packageID);
		}
	}

	public void HandlePackets()
	{
		Action action;
		while (this.received.TryDequeue(out action))
		{
			action();
		}
	}
}
