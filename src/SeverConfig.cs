/*
 * Process-wide static settings, each held as a raw string, numbers and flags included, so readers
 * must parse them, plus share and exchange item lists.
 */
using System.Collections.Generic;

public static class SeverConfig
{
	public static string ServerOpenFlag;

	public static string ServerOpenDes;

	public static string UrlExchangeShop;

	public static string UrlslotOdds;

	public static string UrlNotes;

	public static string SharedFreeCountPerDay;

	public static string UrlBuyGolds;

	public static string UrlSlotDiamondOddsConfig;

	public static string highRoomMaxBetCount;

	public static string normalRoomMaxBetCount;

	public static string JackBonusMaxCount;

	public static string FaceBookReview;

	public static string AppleReview;

	public static string FBShareMaxCount;

	public static string FreeGoldsCount;

	public static string normalRoomMinBetCount;

	public static string highRoomMinBetCount;

	public static string diamondRatio;

	public static string ServiceMail;

	public static string LoginCheckUrl;

	/// <summary>
	/// Both lists start empty, so they can be iterated or added to without a null check.
	/// </summary>
	public static List<FacebookShareItem> listFacebookShareItem = new List<FacebookShareItem>();

	public static List<ExchangeItemInfo> exchangeItemList = new List<ExchangeItemInfo>();
}
