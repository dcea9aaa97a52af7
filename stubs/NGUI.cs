// Stand-in for the NGUI widgets the scripts use: a small working replacement written from its
// callers, not NGUI's own code. The host fires a widget's events as NGUI's UICamera would, by
// sending OnClick or OnPress to an active widget; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	public VoidDelegate onClick;
	public BoolDelegate onPress;

	/// <summary>The listener on the object, added the first time it is asked for.</summary>
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}

	void OnClick() { if (onClick != null) onClick(gameObject); }
	void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
}

/// <summary>Plays a widget's tween forward or back; it keeps the way it last played.</summary>
public class UIPlayTween : MonoBehaviour
{
	public bool? lastForward { get; private set; }

	public void Play(bool forward) { lastForward = forward; }
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class EventDelegate
{
	public delegate void Callback();

	Callback callback;

	public EventDelegate(Callback call) { callback = call; }

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate del in list.ToArray()) del.callback();
	}
}

/// <summary>
/// A bar from 0 to 1. A change of value runs onChange, with current set to this bar meanwhile.
/// </summary>
public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	float barValue;

	public float value
	{
		get { return barValue; }
		set
		{
			float clamped = Mathf.Clamp01(value);
			if (clamped == barValue) return;
			barValue = clamped;
			UIProgressBar before = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = before;
		}
	}
}

public class UIScrollBar : UIProgressBar { }
