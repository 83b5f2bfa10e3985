// Stand-in for the NGUI widgets the game calls.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
}

public class UILabel : UIWidget
{
	private string labelText;

	public string text
	{
		get { return this.labelText; }
		set
		{
			this.labelText = value;
			// Prints the object's path and the new text to the console; NGUI's UILabel prints
			// nothing.
			Console.WriteLine(this.gameObject.Path + ": " + value);
		}
	}
}

public class UISprite : UIWidget
{
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
}

public class UIGrid : MonoBehaviour
{
	public float cellHeight = 80f;

	public void Reposition()
	{
		for (int i = 0; i < this.transform.childCount; i++)
		{
			this.transform.GetChild(i).localPosition = new Vector3 { y = -i * this.cellHeight };
		}
	}
}

public class TweenAlpha : MonoBehaviour
{
	public float tweenFactor;

	public void PlayForward()
	{
		this.enabled = true;
	}
}
