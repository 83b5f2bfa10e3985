/// <summary>
/// Integer EventManager codes; each keys one chain of handlers.
/// </summary>
public static class MsEventCodes
{
	public const int MS_EVENT_SyncRoleData = 1;

	public const int MS_EVENT_SwitchLanguage = 2;

	public const int MS_EVENT_SyncMailList = 3;

	public const int Ms_Event_ClickItem = 4;

	public const int Ms_UpdaeMailNewFlag = 5;
}
