/*
 * Shows the player's mailbox. On start it sends CG_QueryMail, and when the mail-list sync event
 * fires it builds one ItemMail row for each entry in RoleData.mailList, then selects and displays
 * the first. Clicking a row moves the highlight and the detail view. curmailvo holds the mail on
 * display and is the target of the take-attachment request, whose server reply the packet handler
 * turns into updated state and a scrolling tip.
 */
using opcodes;
using UnityEngine;

public class MailPanel : UIDialog
{
	public GameObject btnClose;

	public GameObject gridContainer;

	public GameObject attachContainer;

	public GameObject btnTaked;

	public UILabel txtTitle;

	public UILabel txtContent;

	public UILabel txtGolds;

	public UILabel txtDiamond;

	public UILabel BtnAttachLabel;

	/// <summary>
	/// Mail currently in the detail area; set only by ShowMailContent and null until a list has
	/// been shown, which OnTakeAttach checks.
	/// </summary>
	private gateproto.S_SyncMailInfo curmailvo;

	private void Start()
	{
		UIEventListener.Get(this.btnClose).onClick = OnClickBtnClose;
		UIEventListener.Get(this.btnTaked).onClick = OnTakeAttach;
		this.QueryData();
	}

	public override void AddEventLisenter()
	{
		base.AddEventLisenter();
		EventManager.getInstance().AddEventListener(MsEventCodes.MS_EVENT_SyncMailList, OnMailListResult);
		EventManager.getInstance().AddEventListener(MsEventCodes.Ms_Event_ClickItem, OnClickItem);
		common_package_handle.getInstance().addPacketHandle(handlerPacket);
	}

	private void QueryData()
	{
		Packet packet = new Packet();
		packet.packageID = Opcodes.CG_QueryMail_CSQ;
		gateproto.CG_QueryMail queryMail = new gateproto.CG_QueryMail();
		packet.content = queryMail;
		net_manager.getInstance().SendPacket(packet);
	}

	public override void RemoveEventLisenter()
	{
		base.RemoveEventLisenter();
		EventManager.getInstance().RemoveEventListener(MsEventCodes.MS_EVENT_SyncMailList, OnMailListResult);
		EventManager.getInstance().RemoveEventListener(MsEventCodes.Ms_Event_ClickItem, OnClickItem);
		common_package_handle.getInstance().removePacketHandle(handlerPacket);
	}

	private void OnClickBtnClose(GameObject go)
	{
		SoundKit.instance.PlayButtonClick();
		MonoSingleton<UIManager>.instance.PopPane();
	}

	private void OnMailListResult(object p_param)
	{
		this.ShowItem();
	}

	private void ShowItem()
	{
		// Instantiates a row prefab for each mail under the grid and resets its scale and position
		// so that Reposition controls the layout; an empty list leaves the detail area unchanged.
		for (int i = 0; i < RoleData.GetInstance().mailList.Count; i++)
		{
			GameObject gameObject = Object.Instantiate(Resources.Load("Prefabs/ui/ItemMail")) as GameObject;
			gameObject.transform.parent = this.gridContainer.transform;
			gameObject.transform.localScale = Vector3.one;
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.GetComponent<ItemMail>().ShowData(RoleData.GetInstance().mailList[i]);
			// Only the first row starts selected, and its mail fills the detail area.
			if (i == 0)
			{
				gameObject.GetComponent<ItemMail>().SetSelected(true);
				this.ShowMailContent(RoleData.GetInstance().mailList[i]);
			}
		}
		this.gridContainer.GetComponent<UIGrid>().Reposition();
	}

	private void ShowMailContent(gateproto.S_SyncMailInfo p_mailvo)
	{
		this.curmailvo = p_mailvo;
		this.txtTitle.text = p_mailvo.MTile;
		this.txtContent.text = p_mailvo.MContent;
		this.txtGolds.text = p_mailvo.Golds.ToString();
		this.txtDiamond.text = p_mailvo.Diamond.ToString();
		// An IsTakedAttach of 1 means the attachment is taken: the button gets the ui_1005 text,
		// its alpha tween stops at full opacity and both amounts read 0. Any other value shows
		// ui_1001 and restarts the tween from its start.
		if (p_mailvo.IsTakedAttach == 1u)
		{
			this.BtnAttachLabel.text = MonoSingleton<ConfigDataManager>.instance.GetLanguageStrById("ui_1005");
			this.btnTaked.GetComponent<TweenAlpha>().enabled = false;
			this.btnTaked.GetComponent<UISprite>().alpha = 1f;
			this.txtGolds.text = "0";
			this.txtDiamond.text = "0";
		}
		else
		{
			this.BtnAttachLabel.text = MonoSingleton<ConfigDataManager>.instance.GetLanguageStrById("ui_1001");
			this.btnTaked.GetComponent<TweenAlpha>().tweenFactor = 0f;
			this.btnTaked.GetComponent<TweenAlpha>().PlayForward();
		}
	}

	private void OnClickItem(object p_param)
	{
		gateproto.S_SyncMailInfo p_mailvo = p_param as gateproto.S_SyncMailInfo;
		// Raised on every click, even when the parameter is not a mail.
		EventManager.getInstance().DispatchEvent(MsEventCodes.Ms_UpdaeMailNewFlag, null);
		if (p_mailvo != null)
		{
			// Clears every row first so that only the clicked mail stays highlighted; rows are
			// matched by comparing their mailVo with the clicked object.
			this.SetAllSelectedFalse();
			this.SetItemSelected(p_mailvo);
			this.ShowMailContent(p_mailvo);
		}
	}

	private void SetItemSelected(gateproto.S_SyncMailInfo mailInfo)
	{
		for (int i = 0; i < this.gridContainer.transform.childCount; i++)
		{
			if (this.gridContainer.transform.GetChild(i).gameObject.GetComponent<ItemMail>().mailVo == mailInfo)
			{
				this.gridContainer.transform.GetChild(i).gameObject.GetComponent<ItemMail>().SetSelected(true);
			}
		}
	}

	private void SetAllSelectedFalse()
	{
		for (int i = 0; i < this.gridContainer.transform.childCount; i++)
		{
			this.gridContainer.transform.GetChild(i).gameObject.GetComponent<ItemMail>().SetSelected(false);
		}
	}

	private void SetAttachContainerActive(bool active)
	{
		this.attachContainer.SetActive(active);
	}

	private void OnTakeAttach(GameObject go)
	{
		SoundKit.instance.PlayButtonClick();
		// Nothing is sent with no mail selected or when the attachment is already taken; the
		// server's reply arrives through handlerPacket.
		if (this.curmailvo == null)
		{
			return;
		}
		if (this.curmailvo.IsTakedAttach == 1u)
		{
			return;
		}
		Packet packet = new Packet();
		packet.packageID = Opcodes.CG_TakeMailAttach_CSQ;
		gateproto.CG_TakeMailAttach takeMailAttach = new gateproto.CG_TakeMailAttach();
		takeMailAttach.mailId = this.curmailvo.mailId.ToString();
		packet.content = takeMailAttach;
		net_manager.getInstance().SendPacket(packet);
	}

	private PACKET_HANDLE_STAT handlerPacket(Packet p_pkt)
	{
		// Every CG_CommonResponse and CG_CommonErrorResponse returns handled, but only replies to
		// CG_TakeMailAttach change anything.
		if (p_pkt.packageID == Opcodes.CG_CommonResponse_CSRT)
		{
			gateproto.CG_CommonResponse response = p_pkt.content as gateproto.CG_CommonResponse;
			if (response != null && response.packetType == Opcodes.CG_TakeMailAttach_CSQ)
			{
				// The mail object is marked taken in place and redrawn, so a second click returns
				// early. A param1 above 0 fills {0} in ui_1002, so 500 puts 500 into that text;
				// otherwise ui_1005 is shown.
				this.curmailvo.IsTakedAttach = 1u;
				this.ShowMailContent(this.curmailvo);
				TipInfo tipInfo = new TipInfo();
				tipInfo.packType = response.packetType;
				tipInfo.errorCode = 0;
				SoundKit.instance.playOneShot(Resources.Load("sound/mainuifreegoldsTake") as AudioClip);
				if (response.param1 > 0)
				{
					tipInfo.str = MonoSingleton<ConfigDataManager>.instance.GetLanguageStrById("ui_1002").Replace("{0}", response.param1.ToString());
				}
				else
				{
					tipInfo.str = MonoSingleton<ConfigDataManager>.instance.GetLanguageStrById("ui_1005");
				}
				MonoSingleton<ScrollTipBarMananger>.instance.Enqueue(tipInfo);
			}
			return PACKET_HANDLE_STAT.PACKET_HANDLED;
		}
		if (p_pkt.packageID == Opcodes.CG_CommonErrorResponse_CSRT)
		{
			gateproto.CG_CommonErrorResponse errorResponse = p_pkt.content as gateproto.CG_CommonErrorResponse;
			if (errorResponse != null && errorResponse.packetType == Opcodes.CG_TakeMailAttach_CSQ)
			{
				// Errors pass only the request type and error code to the tip bar.
				TipInfo tipInfo = new TipInfo();
				tipInfo.packType = errorResponse.packetType;
				tipInfo.errorCode = errorResponse.errorCode;
				MonoSingleton<ScrollTipBarMananger>.instance.Enqueue(tipInfo);
			}
			return PACKET_HANDLE_STAT.PACKET_HANDLED;
		}
		return PACKET_HANDLE_STAT.ZM_PACKET_UNHANDLED;
	}
}
