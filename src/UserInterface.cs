/*
 * changeScreen swaps screens at the middle of the transition panel's cover, activating the screens
 * entry whose index is the ScreenName value, so the array must follow the enum's order. Panels
 * form a stack: goToPanel either unwinds to a panel already on it or hides the top and pushes a
 * new one, and back pops. Showing and hiding go through Utils' scale tweens.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public enum ScreenName { Titlescreen, Garage, Game }

/// <summary>
/// Switches screens behind the transition panel and keeps a stack of panels whose top one is shown.
/// </summary>
public class UserInterface : CustomUnitySingleton<UserInterface> {
	public GameObject[] screens;
	public GameObject storePanel;
	public GameObject levelSelect;
	public TransitionPanel transitionPanel;
	public AudioListener audioListener;
	public Dictionary<string, Sprite> flagSprites = new Dictionary<string, Sprite>();

	readonly List<GameObject> panels = new List<GameObject>();

	GameObject topPanel {
		// Fails on an empty stack, so back needs at least one open panel.
		get { return panels[panels.Count - 1]; }
	}

	public void changeScreen(ScreenName screen, GameObject panel, Action onEnd) {
		transitionPanel.play(() => {
			foreach (GameObject go in screens) {
				go.SetActive(false);
			}
			screens[(int)screen].SetActive(true);
			if (panel != null) {
				goToPanel(panel);
			}
		}, onEnd);
	}

	public void setPanelEnabled() {
		foreach (GameObject panel in panels) {
			hide(panel);
		}
		panels.Clear();
	}

	public void setBasePanel(GameObject panel) {
		panels.Clear();
		panels.Add(panel);
		show(panel);
	}

	public void setNewBasePanel(GameObject panel, Action onEnd = null) {
		setPanelEnabled();
		if (panel != null) {
			setBasePanel(panel);
		}
		if (onEnd != null) {
			onEnd();
		}
	}

	public void goToPanel(GameObject panel) {
		// For example, with stack A, B, C, goToPanel(A) hides C and then B, leaving A shown, while
		// goToPanel(D) hides C and pushes D.
		int index = panels.IndexOf(panel);
		if (index >= 0) {
			while (panels.Count > index + 1) {
				hide(topPanel);
				panels.RemoveAt(panels.Count - 1);
			}
		}
		else {
			if (panels.Count > 0) {
				hide(topPanel);
			}
			panels.Add(panel);
		}
		show(panel);
	}

	public void back() {
		hide(topPanel);
		panels.RemoveAt(panels.Count - 1);
		if (panels.Count > 0) {
			show(topPanel);
		}
	}

	public bool isPanelActive(GameObject panel) {
		return panels.Count > 0 && topPanel == panel;
	}

	void show(GameObject panel) {
		Utils.setActiveTween(panel, true);
	}

	void hide(GameObject panel) {
		Utils.setActiveTween(panel, false);
	}
}
