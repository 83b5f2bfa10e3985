/*
 * Process-wide event bus keeping one multicast delegate per integer code; dispatching a code with
 * no handlers does nothing.
 */
using System;
using System.Collections.Generic;

public class EventManager
{
	private static EventManager instance;

	private Dictionary<int, Action<object>> listeners = new Dictionary<int, Action<object>>();

	public static EventManager getInstance()
	{
		if (instance == null)
		{
			instance = new EventManager();
		}
		return instance;
	}

	public void AddEventListener(int code, Action<object> handler)
	{
		// GetValueOrDefault yields null for a new code, and null plus a handler is just that
		// handler.
		this.listeners[code] = this.listeners.GetValueOrDefault(code) + handler;
	}

	public void RemoveEventListener(int code, Action<object> handler)
	{
		this.listeners[code] = this.listeners.GetValueOrDefault(code) - handler;
	}

	public void DispatchEvent(int code, object param)
	{
		this.listeners.GetValueOrDefault(code)?.Invoke(param);
	}
}
