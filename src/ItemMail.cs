/*
 * One mail row: ShowData stores the mail and shows its title, and a click dispatches
 * Ms_Event_ClickItem carrying that stored mail.
 */
using UnityEngine;

public class ItemMail : MonoBehaviour
{
	public UILabel labelTitle;

	public GameObject selectedMark;

	public gateproto.S_SyncMailInfo mailVo;

	private void Awake()
	{
		// Rows start with their selection mark hidden.
		this.SetSelected(false);
	}

	private void Start()
	{
		UIEventListener.Get(this.gameObject).onClick = OnClickItem;
	}

	public void ShowData(gateproto.S_SyncMailInfo mail)
	{
		this.mailVo = mail;
		this.labelTitle.text = mail.MTile;
	}

	public void SetSelected(bool selected)
	{
		this.selectedMark.SetActive(selected);
	}

	private void OnClickItem(GameObject go)
	{
		SoundKit.instance.PlayButtonClick();
		EventManager.getInstance().DispatchEvent(MsEventCodes.Ms_Event_ClickItem, this.mailVo);
	}
}
