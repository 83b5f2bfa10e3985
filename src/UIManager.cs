/*
 * Stack of open panes: PushPane instantiates the type's prefab under this object and hooks its
 * listeners; PopPane unhooks and destroys one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIManager : MonoSingleton<UIManager>
{
	private List<UIBase> panes = new List<UIBase>();

	public UIBase PushPane(Type type)
	{
		GameObject gameObject = Instantiate(Resources.Load("Prefabs/ui/" + type.Name)) as GameObject;
		gameObject.transform.parent = this.transform;
		UIBase pane = gameObject.GetComponent(type) as UIBase;
		pane.AddEventLisenter();
		this.panes.Add(pane);
		return pane;
	}

	// Pops the given pane, or the top one.
	public void PopPane(UIBase pane = null)
	{
		pane = pane ?? this.panes[this.panes.Count - 1];
		this.panes.Remove(pane);
		pane.RemoveEventLisenter();
		Destroy(pane.gameObject);
	}

	public void PopAll()
	{
		// Loops on the count, because a no-argument pop on an empty stack would throw.
		while (this.panes.Count > 0)
		{
			this.PopPane();
		}
	}
}
