/// <summary>
/// Tip: a nonzero errorCode picks a language string, otherwise str is shown.
/// </summary>
public class TipInfo
{
	public int packType;

	public int errorCode;

	public string param1;

	public string str;
}
