/*
 * Client role state kept in a lazy singleton; its handler, registered at launch, stores the role
 * id or the mail list from the matching sync packet, then announces it through EventManager.
 */
using System.Collections.Generic;
using opcodes;

public class RoleData
{
	private static RoleData instance;

	public string HeadId;

	public string AccountId;

	public string RoleId;

	public List<gateproto.S_SyncMailInfo> mailList = new List<gateproto.S_SyncMailInfo>();

	public static RoleData GetInstance()
	{
		if (instance == null)
		{
			instance = new RoleData();
		}
		return instance;
	}

	public PACKET_HANDLE_STAT handlerPacket(Packet p_pkt)
	{
		if (p_pkt.packageID == Opcodes.S_SyncRoleData_CSRT)
		{
			this.RoleId = (p_pkt.content as gateproto.S_SyncRoleData).roleId;
			EventManager.getInstance().DispatchEvent(MsEventCodes.MS_EVENT_SyncRoleData, null);
			return PACKET_HANDLE_STAT.PACKET_HANDLED;
		}
		if (p_pkt.packageID == Opcodes.S_SyncMailList_CSRT)
		{
			this.mailList = (p_pkt.content as gateproto.S_SyncMailList).mails;
			EventManager.getInstance().DispatchEvent(MsEventCodes.MS_EVENT_SyncMailList, null);
			return PACKET_HANDLE_STAT.PACKET_HANDLED;
		}
		// Other opcodes report unhandled, so common_package_handle offers them to the next
		// handler.
		return PACKET_HANDLE_STAT.ZM_PACKET_UNHANDLED;
	}
}
