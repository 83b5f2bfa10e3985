/// <summary>
/// Distribution channels; ClientLuancher holds one in its public channelId field.
/// </summary>
public enum ChannelID
{
	Android,
	AppStore
}
