using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

// Plays the client as the Player does, against the server stand-in run in this process.
public class GameTests
{
	/// <summary>
	/// Kept so that Start, and the config-error test, can point the server back at the default
	/// root.
	/// </summary>
	private static string www = ServerStandIn.wwwRoot;

	private static System.Net.Sockets.TcpListener web = ServerStandIn.StartWeb();

	private static System.Net.Sockets.TcpListener gate = ServerStandIn.StartGate();

	[Fact]
	public void StartOpensTheSettingsOnTheFirstRunOnly()
	{
		LoginPanel panel = Start(true);
		Assert.Equal("FaceBook", panel.LoginTxtLabel.text);
		Assert.Equal("Visitor Login", panel.LanguagelabelVistorLogin.text);
		Assert.Equal("sound/bgm", GameObject.Find("SoundKit").GetComponent<AudioSource>().clip.name);
		// Start(true) stored 0 here, so the flag turning to 1 marks the first-run settings; the
		// second Start stores 1, so no settings pane may open.
		Assert.True(Until(() => PlayerPrefs.GetInt("SetPanelShow") == 1));
		Start();
		Assert.Null(Pane<SysSetPanel>());
	}

	[Fact]
	public void ConfigAndShopLoadAndTheLoadTipStaysHidden()
	{
		LoginPanel panel = Start();
		Assert.True(Until(() => SeverConfig.exchangeItemList.Count == 2));
		// A condition that never holds just runs frames for 3.5 seconds, giving a delayed load tip
		// time to show.
		Until(() => false, 3.5);
		Assert.False(panel.LoadTipGO.activeInHierarchy);
	}

	[Fact]
	public void ConfigErrorsOpenOkCanelPanelAndALoginClickAsksAgain()
	{
		// The root "missing" makes the config request fail. After OK, the web listener is stopped
		// so the next click is refused, then restarted so a third click loads the config.
		LoginPanel panel = Start(false, "missing");
		Assert.True(Until(() => Text("txtContent") == "Server config not found"));
		Until(() => false, 3.5);
		Assert.True(panel.LoadTipGO.activeInHierarchy);
		Click("btnOk");
		web.Stop();
		ServerStandIn.wwwRoot = www;
		Click("btnVistorLogin");
		Assert.True(Until(() => Text("txtContent")?.Contains("refused") == true));
		web = ServerStandIn.StartWeb();
		Click("btnOk");
		Click("btnVistorLogin");
		Assert.True(Until(() => SeverConfig.exchangeItemList.Count == 2));
	}

	[Fact]
	public void TheLanguageButtonSwitchesTheVisitorLabel()
	{
		LoginPanel panel = Start();
		Click("btnSet");
		Click("btnLanguage");
		Assert.Equal("游客登录", panel.LanguagelabelVistorLogin.text);
	}

	[Fact]
	public void VisitorLoginRetriesAFailedConnectAndReachesTheMainScreen()
	{
		// The gate is down for the first connect, so no main screen appears within a second; once
		// it restarts, one more click must get through.
		gate.Stop();
		Login(null, "btnVistorLogin");
		Assert.False(Until(() => Pane<MainUIPanel>() != null, 1));
		gate = ServerStandIn.StartGate();
		Click("btnVistorLogin");
		Assert.True(Until(() => Pane<MainUIPanel>() != null));
		Login(null, "btnVistorLogin");
		Assert.True(Until(() => Pane<MainUIPanel>() != null));
		Assert.Equal("role_" + SystemInfo.deviceUniqueIdentifier, RoleData.GetInstance().RoleId);
		// The login pane is pushed again without Start, so this visitor login runs on a client
		// that is already connected.
		UIManager.instance.PopAll();
		UIManager.instance.PushPane(typeof(LoginPanel));
		Until(() => false, 1);
		Click("btnVistorLogin");
		Assert.True(Until(() => Pane<MainUIPanel>() != null));
	}

	[Fact]
	public void PlatformLoginSignsInTheSdkUserAndAnEmptyIdGoesNoFurther()
	{
		// Set first so that only a new sign-in could fill it. A null user removes the variable, so
		// the stub returns an empty id and AccountId must stay null.
		RoleData.GetInstance().AccountId = null;
		Login(null);
		Assert.False(Until(() => RoleData.GetInstance().AccountId != null, 1));
		Login("user_1");
		Assert.True(Until(() => Pane<MainUIPanel>() != null));
		Assert.Equal("role_user_1", RoleData.GetInstance().RoleId);
	}

	[Fact]
	public void AClosedServerShowsItsDescription()
	{
		Start();
		Until(() => SeverConfig.exchangeItemList.Count > 0);
		// Forced after the config has loaded. The assert runs without Until, so the closed text
		// must appear on the click itself.
		SeverConfig.ServerOpenFlag = "0";
		Click("btnVistorLogin");
		Assert.Equal("Server under maintenance", Text("txtContent"));
	}

	[Fact]
	public void RefusedLoginsShowTheServiceMailOrTheErrorText()
	{
		Login("locked_user");
		Assert.True(Until(() => Text("txtContent") == "Account locked, please mail service@webserver.example"));
		// Changed before the second click, so the FaceBook button signs in banned_user, whose
		// refusal shows on the tip bar and not the dialog.
		Environment.SetEnvironmentVariable("SIGNIN_USER", "banned_user");
		Click("btnOk");
		Click("btnFaceBookLogin");
		Assert.True(Until(() => Text("ScrollTipBarMananger") == "Account banned"));
	}

	[Fact]
	public void TheMailboxShowsTheFirstMailThenTheClickedOne()
	{
		MailPanel panel = OpenMailbox("user_2");
		Assert.Equal("Take", panel.BtnAttachLabel.text);
		// The row named ItemMail 2 must mark grid child 1, the second row, as selected.
		Click("ItemMail 2");
		Assert.Equal("Daily bonus", panel.txtTitle.text);
		Assert.True(panel.gridContainer.transform.GetChild(1).gameObject.GetComponent<ItemMail>().selectedMark.activeInHierarchy);
		Click("btnClose");
		Assert.Null(Pane<MailPanel>());
	}

	[Fact]
	public void TakingAttachmentsShowsTheGoldsOrTheRefusalAndATakenMailSendsNothing()
	{
		// Console output is captured so the played sound, and the absence of an "already taken"
		// line, can be checked.
		StringWriter screen = new StringWriter();
		Console.SetOut(screen);
		OpenMailbox("user_3");
		Click("btnTaked");
		Assert.True(Until(() => Text("ScrollTipBarMananger") == "Got 5000 golds"));
		Assert.Contains("plays sound/mainuifreegoldsTake", screen.ToString());
		Click("btnTaked");
		Click("ItemMail 3");
		Click("btnTaked");
		Assert.True(Until(() => Text("ScrollTipBarMananger") == "This mail has expired"));
		Assert.DoesNotContain("already taken", screen.ToString());
		Click("btnClose");
		Click("btnMail");
		// The reopened mailbox shows the first mail as Taken, so the earlier take was kept.
		Assert.True(Until(() => Pane<MailPanel>().BtnAttachLabel.text == "Taken"));
	}

	private static LoginPanel Start(bool firstRun = false, string root = null)
	{
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:8080");
		// Undoes the last run: panes are popped, each named object is destroyed (made first if
		// absent), the connection is closed, and the shop list is emptied so the count waits see
		// only this run's load.
		MonoSingleton<UIManager>.instance.PopAll();
		foreach (string name in new[] { "ClientLuancher", "ConfigDataManager", "ScrollTipBarMananger" })
		{
			GameObject.Destroy(GameObject.Find(name) ?? new GameObject(name));
		}
		net_manager.getInstance().close();
		SeverConfig.exchangeItemList.Clear();
		ServerStandIn.wwwRoot = root ?? www;
		PlayerPrefs.SetInt("SetPanelShow", firstRun ? 0 : 1);
		new GameObject("ClientLuancher").AddComponent<ClientLuancher>();
		Until(() => Pane<LoginPanel>() != null);
		Engine.Frame();
		return Pane<LoginPanel>();
	}

	private static void Login(string user, string button = "btnFaceBookLogin")
	{
		Environment.SetEnvironmentVariable("SIGNIN_USER", user);
		Start();
		// A non-empty shop list shows the config has loaded before the click.
		Until(() => SeverConfig.exchangeItemList.Count > 0);
		Click(button);
	}

	private static MailPanel OpenMailbox(string user)
	{
		Login(user);
		Until(() => Pane<MainUIPanel>() != null);
		Click("btnMail");
		// Three grid rows show the mail list has arrived.
		Until(() => Pane<MailPanel>().gridContainer.transform.childCount == 3);
		return Pane<MailPanel>();
	}

	private static bool Until(Func<bool> done, double seconds = 10)
	{
		// Runs a frame every 10 ms until done holds or the time is up, then checks done once more,
		// so a condition met on the last frame still counts.
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (!done() && DateTime.Now < end)
		{
			Engine.Frame();
			Thread.Sleep(10);
		}
		return done();
	}

	private static void Click(string name)
	{
		// One frame first, so a button opened by the last step has been through a frame before it
		// is looked up by name.
		Engine.Frame();
		Engine.Click(name);
	}

	private static T Pane<T>() where T : Component
	{
		// Null when no object has the type's name, which the Assert.Null checks rely on.
		return GameObject.Find(typeof(T).Name)?.GetComponent<T>();
	}

	private static string Text(string name)
	{
		// Null when no object has that name, hence the ?. and == true in the refused-text check.
		return GameObject.Find(name)?.GetComponent<UILabel>().text;
	}
}
