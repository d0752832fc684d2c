// Small working replacement for the NGUI widgets that src/ calls (NGUI is not on this machine): TweenPosition,
// UILabel, UIProgressBar and UIInput, with only the members that src/ and the start use.
using System;
using UnityEngine;

// Moves localPosition from `from` to `to` over `duration` seconds on Play(), and back toward `from` on PlayReverse().
public class TweenPosition : MonoBehaviour
{
	public Vector3 from, to;
	public float duration = 1f;
	float factor, direction;

	public void Play() { direction = 1; }

	public void PlayReverse() { direction = -1; }

	void Update()
	{
		if (direction == 0) return;
		factor = Math.Clamp(factor + direction * Time.deltaTime / duration, 0f, 1f);
		transform.localPosition = from + (to - from) * factor;
		if (factor == 0 || factor == 1) direction = 0;
	}
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UIProgressBar : MonoBehaviour
{
	float current;

	public float value
	{
		get { return current; }
		set { current = Math.Clamp(value, 0f, 1f); }
	}
}

public class UIInput : MonoBehaviour
{
	public string value;
}
