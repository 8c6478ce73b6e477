/*
 * Exposes a public method that loads a scene by its name.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour {

	// Loading level
	public void LoadLevel (string levelName) {
		Application.LoadLevel(levelName);
	}
}
