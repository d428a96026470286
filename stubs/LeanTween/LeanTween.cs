// A small working replacement of the LeanTween tweening plug-in, written from its callers in this game:
// tweens of an LTRect's place and alpha and of a rotation about an axis, eased, and advanced each frame
// by a hidden GameObject of its own.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeOutQuad, easeOutBounce, easeShake }

public class LTRect
{
	public Rect rect;
	public float alpha = 1;

	public LTRect(float x, float y, float width, float height) => rect = new Rect(x, y, width, height);
}

public class LTDescr
{
	readonly float time;
	readonly Func<Action<float>> begin;
	Action<float> apply;
	float delay, passed;
	LeanTweenType ease;

	internal LTDescr(float time, Func<Action<float>> begin)
	{
		this.time = time;
		this.begin = begin;
	}

	public LTDescr setEase(LeanTweenType easeType)
	{
		ease = easeType;
		return this;
	}

	public LTDescr setDelay(float delay)
	{
		this.delay = delay;
		return this;
	}

	// Moves the value one frame on; false once the tween is over. The start value is taken when the delay is over.
	internal bool Update(float deltaTime)
	{
		if ((delay -= deltaTime) > 0)
			return true;
		apply ??= begin();
		passed = Math.Min(passed + deltaTime, time);
		apply(Ease(passed / time));
		return passed < time;
	}

	float Ease(float t)
	{
		switch (ease)
		{
			case LeanTweenType.easeOutQuad:
				return t * (2 - t);
			case LeanTweenType.easeOutBounce:
				const float bounce = 7.5625f;
				if (t < 1 / 2.75f)
					return bounce * t * t;
				if (t < 2 / 2.75f)
					return bounce * (t -= 1.5f / 2.75f) * t + 0.75f;
				if (t < 2.5f / 2.75f)
					return bounce * (t -= 2.25f / 2.75f) * t + 0.9375f;
				return bounce * (t -= 2.625f / 2.75f) * t + 0.984375f;
			case LeanTweenType.easeShake:
				return MathF.Sin(t * MathF.PI * 4) * (1 - t);
			default:
				return t;
		}
	}
}

public class LeanTween : MonoBehaviour
{
	static LeanTween tweener;
	readonly List<LTDescr> tweens = new List<LTDescr>();

	void Update() => tweens.RemoveAll(tween => !tween.Update(Time.deltaTime));

	static LTDescr Add(float time, Func<Action<float>> begin)
	{
		if (!tweener)
			tweener = new GameObject("~LeanTween").AddComponent<LeanTween>();
		var tween = new LTDescr(time, begin);
		tweener.tweens.Add(tween);
		return tween;
	}

	public static LTDescr move(LTRect ltRect, Vector2 to, float time, object[] optional)
	{
		var tween = Add(time, () =>
		{
			var from = ltRect.rect;
			return e =>
			{
				ltRect.rect.x = from.x + (to.x - from.x) * e;
				ltRect.rect.y = from.y + (to.y - from.y) * e;
			};
		});
		// Only the "ease" pair of the options is read here; the real LeanTween also takes other
		// option keys.
		for (int i = 0; i + 1 < optional.Length; i += 2)
			if (optional[i] as string == "ease")
				tween.setEase((LeanTweenType)optional[i + 1]);
		return tween;
	}

	public static LTDescr alpha(LTRect ltRect, float to, float time) => Add(time, () =>
	{
		float from = ltRect.alpha;
		return e => ltRect.alpha = from + (to - from) * e;
	});

	public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time) => Add(time, () =>
	{
		float done = 0;
		return e =>
		{
			gameObject.transform.localRotation = gameObject.transform.localRotation * Quaternion.AngleAxis((e - done) * add, axis);
			done = e;
		};
	});
}
