/*
 * Main pane: its mail button plays the click sound and pushes MailPanel onto the UIManager stack.
 */
using UnityEngine;

public class MainUIPanel : UIBase
{
	public GameObject btnMail;

	private void Start()
	{
		UIEventListener.Get(this.btnMail).onClick = OnClickMail;
	}

	private void OnClickMail(GameObject go)
	{
		SoundKit.instance.PlayButtonClick();
		MonoSingleton<UIManager>.instance.PushPane(typeof(MailPanel));
	}
}
