/*
 * Drives the login screen. On start it downloads an XML server config, fills the static
 * SeverConfig and this panel's gate address, and then downloads the exchange-shop list. Each login
 * path (SDK callback, guest button or typed account) sets Account, then either opens a socket to
 * the gate or, if already connected, posts the account to the login-check URL. The misConnecting
 * and Connected flags are shared by every path and stop a second connect while one is pending.
 * After the first successful connection, Update runs one login check, and its HTTP reply goes into
 * a CG_Login packet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using opcodes;
using UnityEngine;

public class LoginPanel : UIBase
{
	public GameObject btnFaceBookLogin;

	public GameObject btnVistorLogin;

	public GameObject btnSet;

	public GameObject btnFaceBookLogOut;

	public UILabel txtAccount;

	public UILabel txtPass;

	public GameObject accountLoginContainer;

	public GameObject btnAccountLogin;

	public UILabel LanguagelabelVistorLogin;

	public GameObject LoadTipGO;

	public UILabel LoginTxtLabel;

	/// <summary>
	/// True from the call to connectTo until connectToServerCallback runs; every login entry point
	/// returns early while it is set.
	/// </summary>
	private bool misConnecting;

	/// <summary>
	/// Set only by a successful connect callback and never cleared here, so later login attempts
	/// skip connecting and go straight to LoginCheck.
	/// </summary>
	private bool Connected;

	/// <summary>
	/// Gate address from the config XML; empty means the config has not been parsed yet, which both
	/// CheckIp and RequestConfig use as their test.
	/// </summary>
	private string serverSIp;

	/// <summary>
	/// Kept as text and parsed with int.Parse at connect time, so a missing or non-numeric port
	/// attribute throws there.
	/// </summary>
	private string serverPort;

	private string deviceUnique;

	/// <summary>
	/// Account from whichever login path ran last; it is the login-check form field, the CG_Login
	/// account and, for a new role, also the role name.
	/// </summary>
	private string Account;

	/// <summary>
	/// Latches once so that Update starts only a single LoginCheck after the first successful
	/// connection.
	/// </summary>
	private bool IsConnectAutoLogin;

	private string wwwError;

	private void Awake()
	{
		IsConnectAutoLogin = false;
		// A negative sleep timeout keeps the device screen from dimming while the game runs.
		Screen.sleepTimeout = -1;
		this.btnFaceBookLogOut.SetActive(false);
		this.accountLoginContainer.SetActive(false);
		this.SetLoadTipActive(false);
	}

	private void Start()
	{
		// Registered before any button handler is attached, so SDK login results reach
		// SDkLoginCallBack.
		MonoSingleton<SdkManager>.instance.SetCallBack(SDkLoginCallBack);
		this.SetLoginTxtLabel();
		// Both timers start together: after 3 seconds the tip appears only if no exchange items
		// have loaded, and after 15 seconds it is hidden regardless.
		base.StartCoroutine(this.HideLoadTipDelay());
		base.StartCoroutine(this.ShowLoadTipDelay());
		this.RequestConfig();
		this.ShowLanguageTxt();
		this.Connected = false;
		Debug.Log("SystemInfo.deviceUniqueIdentifier");
		this.deviceUnique = SystemInfo.deviceUniqueIdentifier;
		SoundKit.instance.loadButtonClickSound();
		UIEventListener.Get(this.btnFaceBookLogin).onClick = OnClickLogin;
		UIEventListener.Get(this.btnVistorLogin).onClick = OnVistorLogin;
		UIEventListener.Get(this.btnFaceBookLogOut).onClick = OnFaceBookLogOut;
		UIEventListener.Get(this.btnSet).onClick = OnClickSet;
		SoundKit.instance.playBackgroundMusic(Resources.Load("sound/bgm") as AudioClip, 0.7f, true);
		// GetInt returns 0 for a key never written, so on first launch the settings panel opens
		// automatically.
		if (PlayerPrefs.GetInt("SetPanelShow") == 0)
		{
			this.OnClickSet(null);
		}
		// The first run only stores the default head id; RoleData receives a saved id only on
		// later launches.
		if (string.IsNullOrEmpty(PlayerPrefs.GetString("HeadId")))
		{
			PlayerPrefs.SetString("HeadId", "1001");
		}
		else
		{
			RoleData.GetInstance().HeadId = PlayerPrefs.GetString("HeadId");
		}
	}

	private void SetLoginTxtLabel()
	{
		if (MonoSingleton<ClientLuancher>.instance.channelId == ChannelID.AppStore)
		{
			this.LoginTxtLabel.text = "GameCenter";
		}
		else
		{
			this.LoginTxtLabel.text = "FaceBook";
		}
	}

	private void ShowLanguageTxt()
	{
		this.LanguagelabelVistorLogin.text = MonoSingleton<ConfigDataManager>.instance.GetLanguageStrById("ui_1011");
	}

	/// <summary>
	/// Reads the account from the text label, then connects or, when already connected, runs the
	/// login check, in the same way as SDkLoginCallBack and OnVistorLogin.
	/// </summary>
	private void OnClickAccountLogin(GameObject go)
	{
		if (misConnecting)
		{
			return;
		}
		this.Account = this.txtAccount.text;
		if (!this.Connected)
		{
			// Without a loaded config, CheckIp re-requests it and this click ends without
			// connecting; a later click is needed after the config arrives.
			if (this.CheckIp())
			{
				this.ConnectServer();
			}
		}
		else
		{
			this.LoginCheck();
		}
	}

	private void ConnectServer()
	{
		if (misConnecting)
		{
			return;
		}
		// A ServerOpenFlag of "0" from the config shows ServerOpenDes in a dialog instead of
		// connecting.
		if (SeverConfig.ServerOpenFlag == "0")
		{
			OkCanelPanel okCanelPanel = MonoSingleton<UIManager>.instance.PushPane(typeof(OkCanelPanel)) as OkCanelPanel;
			if (okCanelPanel != null)
			{
				okCanelPanel.SetContent(SeverConfig.ServerOpenDes);
			}
		}
		else
		{
			Debug.Log("正在连接服务器");
			// Any existing socket is closed first, and misConnecting is set before connectTo so a
			// re-entrant call during the attempt returns early.
			net_manager.getInstance().close();
			misConnecting = true;
			net_manager.getInstance().connectTo(this.serverSIp, int.Parse(this.serverPort), connectToServerCallback);
		}
	}

	/// <summary>
	/// Any state other than SERVER_CONNECT_OK counts as failure. misConnecting is cleared either
	/// way so the user can retry, but only success sets Connected, which Update then acts on.
	/// </summary>
	public void connectToServerCallback(NET_STATE netStat)
	{
		switch (netStat)
		{
			case NET_STATE.SERVER_CONNECT_OK:
				Debug.Log("connect to server suc!");
				this.Connected = true;
				this.misConnecting = false;
				break;
			default:
				this.misConnecting = false;
				Debug.Log("connect to server failed!");
				break;
		}
	}

	private void Update()
	{
		if (this.Connected && !this.misConnecting && !IsConnectAutoLogin)
		{
			IsConnectAutoLogin = true;
			LoginCheck();
		}
	}

	private void RequestLogin(string param1, string param2)
	{

		string account = Account;
		string password = Account;

		if (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(password))
		{
		}
	}

	/// <summary>
	/// Sends CG_Login with the current account, the channel enum cast to int and turned into text
	/// as extParam1 (a value of 2 gives "2"), and the login-check reply as extParam2. An empty
	/// account sends nothing.
	/// </summary>
	private void NetLoginRequest(string param2)
	{
		if (string.IsNullOrEmpty(Account))
		{
			return;
		}
		Packet packet = new Packet();
		gateproto.CG_Login login = new gateproto.CG_Login();
		RoleData.GetInstance().AccountId = Account;
		login.account = Account;
		login.extParam1 = ((int)MonoSingleton<ClientLuancher>.instance.channelId).ToString();
		login.extParam2 = param2;
		packet.packageID = Opcodes.CG_Login_CSQ;
		packet.content = login;
		net_manager.getInstance().SendPacket(packet);
	}

	/// <summary>
	/// Runs on MS_EVENT_SyncRoleData. An empty RoleId makes it send CG_CreateRole using the account
	/// as both id and name; otherwise every pane is popped and the main UI is pushed.
	/// </summary>
	private void onUpdateRoleData(object p_param)
	{
		Debug.Log("RoleData.GetInstance ().RoleId" + RoleData.GetInstance().RoleId);
		if (string.IsNullOrEmpty(RoleData.GetInstance().RoleId))
		{
			gateproto.CG_CreateRole createRole = new gateproto.CG_CreateRole();
			createRole.accountid = this.Account;
			createRole.rolename = this.Account;
			Packet packet = new Packet();
			packet.packageID = Opcodes.CG_CreateRole_CSQ;
			packet.content = createRole;
			net_manager.getInstance().SendPacket(packet);
		}
		else
		{
			MonoSingleton<UIManager>.instance.PopAll();
			MonoSingleton<UIManager>.instance.PushPane(typeof(MainUIPanel));
		}
	}

	/// <summary>
	/// Starts SDK login with a single empty-string argument; the result arrives later through
	/// SDkLoginCallBack.
	/// </summary>
	private void OnClickLogin(GameObject go)
	{
		SoundKit.instance.PlayButtonClick();
		MonoSingleton<SdkManager>.instance.Login(new string[]
		{
			string.Empty
		});
	}

	private void SDkLoginCallBack(string[] p_params)
	{
		if (misConnecting)
		{
			return;
		}
		// The first array element becomes the account, so an empty array throws here.
		this.Account = p_params[0];
		if (!this.Connected)
		{
			if (this.CheckIp())
			{
				this.ConnectServer();
			}
		}
		else
		{
			this.LoginCheck();
		}
	}

	/// <summary>
	/// Posts the account as the form field "account" to SeverConfig.LoginCheckUrl, which is only
	/// filled once LoadFinish has parsed the LoginCheck section.
	/// </summary>
	private void LoginCheck()
	{
		WWWForm form = new WWWForm();
		form.AddField("account", this.Account);
		base.StartCoroutine(SendPost(SeverConfig.LoginCheckUrl, form));
	}

	private IEnumerator SendPost(string _url, WWWForm _wForm)
	{
		WWW postData = new WWW(_url, _wForm);
		yield return postData;
		// An HTTP error is only logged and no CG_Login is sent; on success the whole response body
		// is passed on as the login's second parameter.
		if (postData.error != null)
		{
			Debug.Log("error" + postData.error);
		}
		else
		{
			Debug.Log("md5");
			NetLoginRequest(postData.text);
		}
	}

	private void OnVistorLogin(GameObject go)
	{
		SoundKit.instance.PlayButtonClick();
		if (misConnecting)
		{
			return;
		}
		// Guest login uses the device identifier captured in Start as the account.
		this.Account = this.deviceUnique;
		if (!this.Connected)
		{
			if (this.CheckIp())
			{
				this.ConnectServer();
			}
		}
		else
		{
			this.LoginCheck();
		}
	}

	/// <summary>
	/// Mirrors RemoveEventLisenter; both pass method groups of this instance, and delegates built
	/// from the same method and target compare equal, so removal matches registration.
	/// </summary>
	public override void AddEventLisenter()
	{
		common_package_handle.getInstance().addPacketHandle(handlerPacket);
		EventManager.getInstance().AddEventListener(MsEventCodes.MS_EVENT_SyncRoleData, onUpdateRoleData);
		EventManager.getInstance().AddEventListener(MsEventCodes.MS_EVENT_SwitchLanguage, onSwitchLanguage);
	}

	public override void RemoveEventLisenter()
	{
		common_package_handle.getInstance().removePacketHandle(handlerPacket);
		EventManager.getInstance().RemoveEventListener(MsEventCodes.MS_EVENT_SyncRoleData, onUpdateRoleData);
		EventManager.getInstance().RemoveEventListener(MsEventCodes.MS_EVENT_SwitchLanguage, onSwitchLanguage);
	}

	/// <summary>
	/// Every CG_CommonErrorResponse returns handled, but only errors about CG_Login react. Code
	/// 1011 opens a dialog with ServiceMail put in place of {0}; any other code, for example 1005,
	/// is looked up as "errcode_1005" with param1 for {0} and queued on the tip bar.
	/// </summary>
	private PACKET_HANDLE_STAT handlerPacket(Packet p_pkt)
	{
		if (p_pkt.packageID == Opcodes.CG_CommonErrorResponse_CSRT)
		{
			gateproto.CG_CommonErrorResponse errorResponse = p_pkt.content as gateproto.CG_CommonErrorResponse;
			if (errorResponse != null && errorResponse.packetType == Opcodes.CG_Login_CSQ)
			{
				TipInfo tipInfo = new TipInfo();
				tipInfo.errorCode = 0;
				tipInfo.param1 = errorResponse.param1;
				if (errorResponse.errorCode == 1011)
				{
					OkCanelPanel okCanelPanel = MonoSingleton<UIManager>.instance.PushPane(typeof(OkCanelPanel)) as OkCanelPanel;
					okCanelPanel.SetContent(MonoSingleton<ConfigDataManager>.instance.GetLanguageStrById("ui_1032").Replace("{0}", SeverConfig.ServiceMail));
				}
				else
				{
					tipInfo.str = MonoSingleton<ConfigDataManager>.instance.GetLanguageStrById("errcode_" + errorResponse.errorCode).Replace("{0}", errorResponse.param1);
					MonoSingleton<ScrollTipBarMananger>.instance.Enqueue(tipInfo);
				}
			}
			return PACKET_HANDLE_STAT.PACKET_HANDLED;
		}
		// Other packet types return unhandled so that other registered handlers can process them.
		return PACKET_HANDLE_STAT.ZM_PACKET_UNHANDLED;
	}

	private void RequestConfig()
	{
		// Skips the download once a gate address is known; otherwise the fetch reports to
		// LoadFinish or LoadErrFinish.
		if (!string.IsNullOrEmpty(this.serverSIp))
		{
			return;
		}
		base.StartCoroutine(MsUtils.LoadWWWText("http://webserver.example/ConfigRes/ServerConfigFujian1_0_9.xml", LoadFinish, LoadErrFinish));
		if (!string.IsNullOrEmpty(this.wwwError))
		{
			Debug.Log(this.wwwError + "wwwError");
		}
	}

	private void LoadErrFinish(object p_result)
	{
		Debug.Log("LoadErrFinish" + p_result.ToString());
		Debug.Log(p_result.ToString().IndexOf("404"));
		// A result containing "404 Not" shows a localized message; any other failure shows the raw
		// error text in the dialog.
		if (p_result.ToString().IndexOf("404 Not") >= 0)
		{
			OkCanelPanel okCanelPanel = MonoSingleton<UIManager>.instance.PushPane(typeof(OkCanelPanel)) as OkCanelPanel;
			okCanelPanel.SetContent(MonoSingleton<ConfigDataManager>.instance.GetLanguageStrById("ui_1044"));
		}
		else
		{
			OkCanelPanel okCanelPanel = MonoSingleton<UIManager>.instance.PushPane(typeof(OkCanelPanel)) as OkCanelPanel;
			okCanelPanel.SetContent(p_result.ToString());
		}
	}

	/// <summary>
	/// Parses the config, whose root element is "text"; each known section copies attributes of its
	/// child elements into SeverConfig or this panel, and unknown sections are ignored. A section
	/// with several children keeps the last child's values, since each pass overwrites the same
	/// fields.
	/// </summary>
	private void LoadFinish(object p_result)
	{
		XmlDocument xmlDocument = new XmlDocument();
		// A null resolver stops the parser from fetching external DTDs or entities named in the
		// downloaded XML.
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(p_result.ToString());
		XmlNode xmlNode = xmlDocument.SelectSingleNode("text");
		XmlNodeList childNodes = xmlNode.ChildNodes;
		// The loop casts every child of the root to XmlElement, so the root may only hold
		// elements.
		foreach (XmlElement xmlElement in childNodes)
		{
			if (xmlElement.Name == "GateServer")
			{
				XmlNodeList childNodes2 = xmlElement.ChildNodes;
				foreach (XmlNode item2 in childNodes2)
				{
					// GetAttribute returns an empty string for a missing attribute, so a missing
					// serverIp leaves serverSIp empty and CheckIp goes on treating the config as
					// not loaded.
					this.serverSIp = (item2 as XmlElement).GetAttribute("serverIp").ToString();
					this.serverPort = (item2 as XmlElement).GetAttribute("port").ToString();
					SeverConfig.ServerOpenFlag = (item2 as XmlElement).GetAttribute("ServerOpenFlag").ToString();
					SeverConfig.ServerOpenDes = (item2 as XmlElement).GetAttribute("ServerOpenDes").ToString();
				}
				continue;
			}
			if (xmlElement.Name == "ExchangeConfig")
			{
				XmlNodeList childNodes3 = xmlElement.ChildNodes;
				foreach (XmlNode item3 in childNodes3)
				{
					SeverConfig.UrlExchangeShop = (item3 as XmlElement).GetAttribute("url").ToString();
				}
				continue;
			}
			if (xmlElement.Name == "SlotOddsConfig")
			{
				XmlNodeList childNodes4 = xmlElement.ChildNodes;
				foreach (XmlNode item4 in childNodes4)
				{
					SeverConfig.UrlslotOdds = (item4 as XmlElement).GetAttribute("url").ToString();
				}
				continue;
			}
			if (xmlElement.Name == "NotesConfig")
			{
				XmlNodeList childNodes5 = xmlElement.ChildNodes;
				foreach (XmlNode item5 in childNodes5)
				{
					SeverConfig.UrlNotes = (item5 as XmlElement).GetAttribute("url").ToString();
				}
				continue;
			}
			if (xmlElement.Name == "ShareGoldsCount")
			{
				XmlNodeList childNodes6 = xmlElement.ChildNodes;
				foreach (XmlNode item6 in childNodes6)
				{
					SeverConfig.SharedFreeCountPerDay = (item6 as XmlElement).GetAttribute("count").ToString();
				}
				continue;
			}
			if (xmlElement.Name == "BuyGolds")
			{
				XmlNodeList childNodes7 = xmlElement.ChildNodes;
				foreach (XmlNode item7 in childNodes7)
				{
					SeverConfig.UrlBuyGolds = (item7 as XmlElement).GetAttribute("url").ToString();
				}
				continue;
			}
			if (xmlElement.Name == "SlotDiamondOddsConfig")
			{
				XmlNodeList childNodes8 = xmlElement.ChildNodes;
				foreach (XmlNode item8 in childNodes8)
				{
					SeverConfig.UrlSlotDiamondOddsConfig = (item8 as XmlElement).GetAttribute("url").ToString();
				}
				continue;
			}
			if (xmlElement.Name == "ConfigGame")
			{
				XmlNodeList childNodes9 = xmlElement.ChildNodes;
				foreach (XmlNode item9 in childNodes9)
				{
					SeverConfig.highRoomMaxBetCount = (item9 as XmlElement).GetAttribute("highMaxBet").ToString();
					SeverConfig.normalRoomMaxBetCount = (item9 as XmlElement).GetAttribute("normalMaxBet").ToString();
					SeverConfig.JackBonusMaxCount = (item9 as XmlElement).GetAttribute("jackBonusMaxCount").ToString();
					SeverConfig.FaceBookReview = (item9 as XmlElement).GetAttribute("FaceBookReview").ToString();
					SeverConfig.AppleReview = (item9 as XmlElement).GetAttribute("AppleReview").ToString();
					SeverConfig.FBShareMaxCount = (item9 as XmlElement).GetAttribute("FBShareMaxCount").ToString();
					SeverConfig.FreeGoldsCount = (item9 as XmlElement).GetAttribute("FreeGoldsCount").ToString();
					SeverConfig.normalRoomMinBetCount = (item9 as XmlElement).GetAttribute("normalMinBet").ToString();
					SeverConfig.highRoomMinBetCount = (item9 as XmlElement).GetAttribute("highMinBet").ToString();
					SeverConfig.diamondRatio = (item9 as XmlElement).GetAttribute("diamondRatio").ToString();
				}
				continue;
			}
			if (xmlElement.Name == "FaceBookShare")
			{
				XmlNodeList childNodes10 = xmlElement.ChildNodes;
				// Cleared first so that a reload replaces the share items; unlike the other
				// sections, every child element is kept as a list entry.
				SeverConfig.listFacebookShareItem.Clear();
				foreach (XmlNode item10 in childNodes10)
				{
					FacebookShareItem facebookShareItem = new FacebookShareItem();
					facebookShareItem.title = (item10 as XmlElement).GetAttribute("title").ToString();
					facebookShareItem.picUrl = (item10 as XmlElement).GetAttribute("picUrl").ToString();
					facebookShareItem.appLink = (item10 as XmlElement).GetAttribute("AppLink").ToString();
					SeverConfig.listFacebookShareItem.Add(facebookShareItem);
				}
				continue;
			}
			if (xmlElement.Name == "ServiceInfo")
			{
				XmlNodeList childNodes11 = xmlElement.ChildNodes;
				foreach (XmlNode item11 in childNodes11)
				{
					SeverConfig.ServiceMail = (item11 as XmlElement).GetAttribute("mail").ToString();
					Debug.Log("SeverConfig.ServiceMail" + SeverConfig.ServiceMail);
				}
				continue;
			}
			if (xmlElement.Name == "LoginCheck")
			{
				XmlNodeList childNodes12 = xmlElement.ChildNodes;
				foreach (XmlNode item12 in childNodes12)
				{
					SeverConfig.LoginCheckUrl = (item12 as XmlElement).GetAttribute("url").ToString();
				}
				continue;
			}
		}
		// The shop list is requested only after parsing, because its URL comes from the
		// ExchangeConfig section.
		RequestExchangeShop();
	}

	private void RequestExchangeShop()
	{
		base.StartCoroutine(MsUtils.LoadWWWText(SeverConfig.UrlExchangeShop, LoadFinishExchangeShop));
	}

	/// <summary>
	/// Rebuilds SeverConfig.exchangeItemList from the shop XML. Numeric attributes go through
	/// Convert.ToInt32, which throws on the empty string a missing attribute yields, so the parse
	/// stops at that element.
	/// </summary>
	private void LoadFinishExchangeShop(object p_result)
	{
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.LoadXml(p_result.ToString());
		XmlNode xmlNode = xmlDocument.SelectSingleNode("text");
		XmlNodeList childNodes = xmlNode.ChildNodes;
		SeverConfig.exchangeItemList.Clear();
		foreach (XmlElement xmlElement in childNodes)
		{
			ExchangeItemInfo exchangeItemInfo = new ExchangeItemInfo();
			exchangeItemInfo.Id = Convert.ToInt32(xmlElement.GetAttribute("id"));
			Debug.Log("citem.Id" + exchangeItemInfo.Id);
			exchangeItemInfo.name = xmlElement.GetAttribute("name").ToString();
			exchangeItemInfo.price = Convert.ToInt32(xmlElement.GetAttribute("price"));
			exchangeItemInfo.icon = xmlElement.GetAttribute("icon").ToString();
			exchangeItemInfo.msort = Convert.ToInt32(xmlElement.GetAttribute("msort"));
			exchangeItemInfo.golds = Convert.ToInt32(xmlElement.GetAttribute("golds"));
			exchangeItemInfo.filtercon = Convert.ToInt32(xmlElement.GetAttribute("filtercon"));
			SeverConfig.exchangeItemList.Add(exchangeItemInfo);
		}
		// Hides the loading tip once items are loaded; ShowLoadTipDelay also checks the list
		// count, so the tip stays hidden if the list filled before its 3 seconds ran out.
		base.StopCoroutine("ShowLoadTipDelay");
		this.SetLoadTipActive(false);
	}

	/// <summary>
	/// Returns false and re-requests the config while no gate address is known; callers then skip
	/// connecting.
	/// </summary>
	private bool CheckIp()
	{
		bool result = true;
		if (string.IsNullOrEmpty(serverSIp))
		{
			Debug.Log("34343");
			result = false;
			RequestConfig();
			return result;
		}
		return result;
	}

	private void OnClickSet(GameObject go)
	{
		SoundKit.instance.PlayButtonClick();
		MonoSingleton<UIManager>.instance.PushPane(typeof(SysSetPanel));
	}

	private void OnFaceBookLogOut(GameObject go)
	{
		SoundKit.instance.PlayButtonClick();
	}

	/// <summary>
	/// Refreshes the localized guest-login label when the language changes.
	/// </summary>
	private void onSwitchLanguage(object p_param)
	{
		this.ShowLanguageTxt();
	}

	private void SetLoadTipActive(bool active)
	{
		this.LoadTipGO.SetActive(active);
	}

	private IEnumerator ShowLoadTipDelay()
	{
		yield return new WaitForSeconds(3f);
		// The tip is shown only if the exchange list is still empty when the 3 seconds end.
		if (SeverConfig.exchangeItemList.Count <= 0)
		{
			this.SetLoadTipActive(true);
			yield break;
		}
	}

	private IEnumerator HideLoadTipDelay()
	{
		// Caps how long the loading tip can stay visible, whether or not loading finished.
		yield return new WaitForSeconds(15f);
		this.SetLoadTipActive(false);
	}
}
