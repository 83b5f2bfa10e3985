/// <summary>
/// Exchange shop item data; SeverConfig keeps a list of them.
/// </summary>
public class ExchangeItemInfo
{
	public int Id;

	public string name;

	public int price;

	public string icon;

	public int msort;

	public int golds;

	public int filtercon;
}
