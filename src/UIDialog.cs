/// <summary>
/// Dialog pane type; it adds nothing to UIBase.
/// </summary>
public class UIDialog : UIBase
{
}
