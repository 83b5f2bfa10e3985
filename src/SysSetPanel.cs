/*
 * Settings dialog: records in PlayerPrefs that it was shown, and its language button steps to the
 * next language and broadcasts MS_EVENT_SwitchLanguage.
 */
using UnityEngine;

public class SysSetPanel : UIDialog
{
	public GameObject btnLanguage;

	public GameObject btnClose;

	private void Start()
	{
		PlayerPrefs.SetInt("SetPanelShow", 1);
		UIEventListener.Get(this.btnLanguage).onClick = OnClickLanguage;
		UIEventListener.Get(this.btnClose).onClick = OnClickClose;
	}

	private void OnClickLanguage(GameObject go)
	{
		SoundKit.instance.PlayButtonClick();
		// Switching before the dispatch lets listeners read strings already in the new language.
		MonoSingleton<ConfigDataManager>.instance.SwitchLanguage();
		EventManager.getInstance().DispatchEvent(MsEventCodes.MS_EVENT_SwitchLanguage, null);
	}

	private void OnClickClose(GameObject go)
	{
		SoundKit.instance.PlayButtonClick();
		MonoSingleton<UIManager>.instance.PopPane(this);
	}
}
