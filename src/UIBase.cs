using UnityEngine;

/// <summary>
/// Pane base; UIManager calls these empty hooks on push and pop.
/// </summary>
public class UIBase : MonoBehaviour
{
	public virtual void AddEventLisenter()
	{
	}

	public virtual void RemoveEventLisenter()
	{
	}
}
