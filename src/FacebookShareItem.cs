/// <summary>
/// Share content data; SeverConfig keeps a list of these items.
/// </summary>
public class FacebookShareItem
{
	public string title;

	public string picUrl;

	public string appLink;
}
