// A small working replacement of NGUI's EventDelegate and of UICamera's fall-through object, written from this game's calls.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	private readonly Callback _callback;

	/// <summary>An empty delegate, as a scene holds where no callback is set.</summary>
	public EventDelegate()
	{
	}

	public EventDelegate(Callback callback)
	{
		_callback = callback;
	}

	/// <summary>An empty delegate does nothing.</summary>
	public void Execute()
	{
		if (_callback != null)
		{
			_callback();
		}
	}

	/// <summary>The list then holds just that callback.</summary>
	public static void Set(List<EventDelegate> list, Callback callback)
	{
		list.Clear();
		list.Add(new EventDelegate(callback));
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (var item in list.ToArray())
		{
			item.Execute();
		}
	}
}

public static class UICamera
{
	/// <summary>Where the presses and drags that hit no widget are sent.</summary>
	public static GameObject fallThrough;
}
