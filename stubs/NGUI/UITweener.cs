// Stands in for NGUI's UITweener, the base of TweenAlpha/TweenPosition/TweenScale/TweenColor:
// runs a factor from 0 to 1 (or back) over duration after delay, applies it to the object each frame
// and runs onFinished at the end. Linear curve, as NGUI's default.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	/// <summary>The tweener whose onFinished list is running.</summary>
	public static UITweener current;

	public bool ignoreTimeScale = true;
	public float delay;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool mStarted;
	float mStartTime;
	float mDuration;
	float mAmountPerDelta = 1000f;
	float mFactor;

	float amountPerDelta {
		get {
			if (duration == 0f) return 1000f * MathF.Sign(mAmountPerDelta);
			if (mDuration != duration) {
				mDuration = duration;
				mAmountPerDelta = MathF.Abs(1f / duration) * MathF.Sign(mAmountPerDelta);
			}
			return mAmountPerDelta;
		}
	}

	void Start() { Update(); }

	protected void Update() {
		float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
		float time = ignoreTimeScale ? RealTime.time : Time.time;
		if (!mStarted) {
			delta = 0f;
			mStarted = true;
			mStartTime = time + delay;
		}
		if (time < mStartTime) return;

		mFactor += duration == 0f ? MathF.Sign(mAmountPerDelta) : amountPerDelta * delta;
		if (duration == 0f || mFactor > 1f || mFactor < 0f) {
			mFactor = Math.Clamp(mFactor, 0f, 1f);
			OnUpdate(mFactor);
			enabled = false;
			if (current != this) {
				UITweener before = current;
				current = this;
				EventDelegate.Execute(onFinished);
				current = before;
			}
		} else {
			OnUpdate(mFactor);
		}
	}

	void OnDisable() { mStarted = false; }

	public void Play(bool forward) {
		mAmountPerDelta = MathF.Abs(amountPerDelta);
		if (!forward) mAmountPerDelta = -mAmountPerDelta;
		if (!enabled) {
			enabled = true;
			mStarted = false;
		}
		Update();
	}

	public void PlayForward() { Play(true); }

	public void PlayReverse() { Play(false); }

	/// <summary>Rewinds to the start of the current direction (0 forward, 1 reversed) and applies it.</summary>
	public void ResetToBeginning() {
		mStarted = false;
		mFactor = amountPerDelta < 0f ? 1f : 0f;
		OnUpdate(mFactor);
	}

	/// <summary>Turns the direction around (forward when at the very start) and runs on.</summary>
	public void Toggle() {
		if (mFactor > 0f) mAmountPerDelta = -amountPerDelta;
		else mAmountPerDelta = MathF.Abs(amountPerDelta);
		enabled = true;
	}

	/// <summary>Applies the tween at factor 0..1 to the object.</summary>
	protected abstract void OnUpdate(float factor);
}
