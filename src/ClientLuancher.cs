/// <summary>
/// Launch object: at Start it registers RoleData's packet handler and opens LoginPanel, and each
/// frame it runs the queued network work.
/// </summary>
public class ClientLuancher : MonoSingleton<ClientLuancher>
{
	public ChannelID channelId;

	private void Start()
	{
		common_package_handle.getInstance().addPacketHandle(RoleData.GetInstance().handlerPacket);
		MonoSingleton<UIManager>.instance.PushPane(typeof(LoginPanel));
	}

	private void Update()
	{
		net_manager.getInstance().HandlePackets();
	}
}
