/*
 * Message dialog: SetContent fills its label, and OK and Cancel both play the click sound and pop
 * this pane.
 */
using UnityEngine;

public class OkCanelPanel : UIDialog
{
	public GameObject btnOk;

	public GameObject btnCancel;

	public UILabel txtContent;

	private void Start()
	{
		UIEventListener.Get(this.btnOk).onClick = OnClickClose;
		UIEventListener.Get(this.btnCancel).onClick = OnClickClose;
	}

	public void SetContent(string content)
	{
		this.txtContent.text = content;
	}

	private void OnClickClose(GameObject go)
	{
		SoundKit.instance.PlayButtonClick();
		MonoSingleton<UIManager>.instance.PopPane(this);
	}
}
