/*
 * Shows queued tips in turn, two seconds each, in a label on this object, then clears the label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScrollTipBarMananger : MonoSingleton<ScrollTipBarMananger>
{
	private Queue<TipInfo> tips = new Queue<TipInfo>();

	private UILabel label;

	private bool showing;

	private void Awake()
	{
		this.label = this.gameObject.AddComponent<UILabel>();
	}

	public void Enqueue(TipInfo tipInfo)
	{
		this.tips.Enqueue(tipInfo);
		// A running coroutine drains later tips itself, so a new one starts only when idle.
		if (!this.showing)
		{
			base.StartCoroutine(this.ShowTips());
		}
	}

	private IEnumerator ShowTips()
	{
		this.showing = true;
		while (this.tips.Count > 0)
		{
			TipInfo tipInfo = this.tips.Dequeue();
			// An errorCode of 7 shows the language text of id errcode_7; an errorCode of 0 shows
			// str.
			this.label.text = tipInfo.errorCode != 0 ? MonoSingleton<ConfigDataManager>.instance.GetLanguageStrById("errcode_" + tipInfo.errorCode) : tipInfo.str;
			yield return new WaitForSeconds(2f);
		}
		this.label.text = string.Empty;
		this.showing = false;
	}
}
