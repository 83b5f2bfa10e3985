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
		gateproto.CG_QueryMail cG_QueryMail = new gateproto.CG_QueryMail();
		packet.content = cG_QueryMail;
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
		for (int num = 0; num < RoleData.GetInstance().mailList.Count; num++)
		{
			GameObject gameObject = Object.Instantiate(Resources.Load("Prefabs/ui/ItemMail")) as GameObject;
			gameObject.transform.parent = this.gridContainer.transform;
			gameObject.transform.localScale = Vector3.one;
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.GetComponent<ItemMail>().ShowData(RoleData.GetInstance().mailList[num]);
			if (num == 0)
			{
				gameObject.GetComponent<ItemMail>().SetSelected(true);
				this.ShowMailContent(RoleData.GetInstance().mailList[num]);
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
		EventManager.getInstance().DispatchEvent(MsEventCodes.Ms_UpdaeMailNewFlag, null);
		if (p_mailvo != null)
		{
			this.SetAllSelectedFalse();
			this.SetItemSelectedFalse(p_mailvo);
			this.ShowMailContent(p_mailvo);
		}
	}

	private void SetItemSelectedFalse(gateproto.S_SyncMailInfo mailInfo)
	{
		for (int num = 0; num < this.gridContainer.transform.childCount; num++)
		{
			if (this.gridContainer.transform.GetChild(num).gameObject.GetComponent<ItemMail>().mailVo == mailInfo)
			{
				this.gridContainer.transform.GetChild(num).gameObject.GetComponent<ItemMail>().SetSelected(true);
			}
		}
	}

	private void SetAllSelectedFalse()
	{
		for (int num = 0; num < this.gridContainer.transform.childCount; num++)
		{
			this.gridContainer.transform.GetChild(num).gameObject.GetComponent<ItemMail>().SetSelected(false);
		}
	}

	private void SetattachContainerActive(bool p)
	{
		this.attachContainer.SetActive(p);
	}

	private void OnTakeAttach(GameObject go)
	{
		SoundKit.instance.PlayButtonClick();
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
		gateproto.CG_TakeMailAttach cG_TakeMailAttach = new gateproto.CG_TakeMailAttach();
		cG_TakeMailAttach.mailId = this.curmailvo.mailId.ToString();
		packet.content = cG_TakeMailAttach;
		net_manager.getInstance().SendPacket(packet);
	}

	private PACKET_HANDLE_STAT handlerPacket(Packet p_pkt)
	{
		if (p_pkt.packageID == Opcodes.CG_CommonResponse_CSRT)
		{
			gateproto.CG_CommonResponse cG_CommonResponse = p_pkt.content as gateproto.CG_CommonResponse;
			if (cG_CommonResponse != null && cG_CommonResponse.packetType == Opcodes.CG_TakeMailAttach_CSQ)
			{
				this.curmailvo.IsTakedAttach = 1u;
				this.ShowMailContent(this.curmailvo);
				TipInfo tipInfo = new TipInfo();
				tipInfo.packType = cG_CommonResponse.packetType;
				tipInfo.errorCode = 0;
				SoundKit.instance.playOneShot(Resources.Load("sound/mainuifreegoldsTake") as AudioClip);
				if (cG_CommonResponse.param1 > 0)
				{
					tipInfo.str = MonoSingleton<ConfigDataManager>.instance.GetLanguageStrById("ui_1002").Replace("{0}", cG_CommonResponse.param1.ToString());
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
			gateproto.CG_CommonErrorResponse cG_CommonErrorResponse = p_pkt.content as gateproto.CG_CommonErrorResponse;
			if (cG_CommonErrorResponse != null && cG_CommonErrorResponse.packetType == Opcodes.CG_TakeMailAttach_CSQ)
			{
				TipInfo tipInfo2 = new TipInfo();
				tipInfo2.packType = cG_CommonErrorResponse.packetType;
				tipInfo2.errorCode = cG_CommonErrorResponse.errorCode;
				MonoSingleton<ScrollTipBarMananger>.instance.Enqueue(tipInfo2);
			}
			return PACKET_HANDLE_STAT.PACKET_HANDLED;
		}
		return PACKET_HANDLE_STAT.ZM_PACKET_UNHANDLED;
	}
}
