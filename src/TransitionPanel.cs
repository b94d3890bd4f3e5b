using System;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Covers a screen switch: shows, runs the switch at the middle, hides, then calls back.
/// </summary>
public class TransitionPanel : MonoBehaviour {
	bool isPlaying;
	Action onEnd;

	public void play(Action onMiddle, Action onEnd) {
		isPlaying = true;
		this.onEnd = onEnd;
		gameObject.playTween(true, null, a => {
			onMiddle();
			if (isPlaying) {
				gameObject.playTween(false, null, b => endTransition());
			}
		});
	}

	public void forceEndTransition() {
		transform.DOKill();
		endTransition();
	}

	void endTransition() {
		isPlaying = false;
		gameObject.SetActive(false);
		Action action = onEnd;
		onEnd = null;
		if (action != null) {
			action();
		}
	}
}
