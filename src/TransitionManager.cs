/*
 * Loads the named scene at once through Unity's SceneManager.
 */
using UnityEngine.SceneManagement;

public class TransitionManager : CustomUnitySingletonPersistent<TransitionManager> {
	public void navigateToScene(string name) {
		SceneManager.LoadScene(name);
	}
}
