/*
 * Process-wide handler chain: handlePacket offers a packet to each handler in registration order
 * and stops at the first that returns PACKET_HANDLED.
 */
using System;
using System.Collections.Generic;

public class common_package_handle
{
	private static common_package_handle instance;

	private List<Func<Packet, PACKET_HANDLE_STAT>> handles = new List<Func<Packet, PACKET_HANDLE_STAT>>();

	public static common_package_handle getInstance()
	{
		if (instance == null)
		{
			instance = new common_package_handle();
		}
		return instance;
	}

	public void addPacketHandle(Func<Packet, PACKET_HANDLE_STAT> handle)
	{
		this.handles.Add(handle);
	}

	public void removePacketHandle(Func<Packet, PACKET_HANDLE_STAT> handle)
	{
		this.handles.Remove(handle);
	}

	public void handlePacket(Packet packet)
	{
		// Iterating a copy lets a handler add or remove handlers while a packet is being handled.
		foreach (Func<Packet, PACKET_HANDLE_STAT> handle in this.handles.ToArray())
		{
			if (handle(packet) == PACKET_HANDLE_STAT.PACKET_HANDLED)
			{
				return;
			}
		}
	}
}
