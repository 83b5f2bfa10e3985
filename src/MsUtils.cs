/*
 * Coroutine over WWW: after the download, it passes the error to onError, if one is given, or else
 * the text to onFinish.
 */
using System;
using System.Collections;
using UnityEngine;

public static class MsUtils
{
	public static IEnumerator LoadWWWText(string url, Action<object> onFinish, Action<object> onError = null)
	{
		WWW www = new WWW(url);
		yield return www;
		if (www.error != null)
		{
			onError?.Invoke(www.error);
		}
		else
		{
			onFinish(www.text);
		}
	}
}
