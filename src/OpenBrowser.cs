/*
 * Exposes a public method that opens a given URL through Unity.
 */
using UnityEngine;

public class OpenBrowser : MonoBehaviour {

	// Open URL
	public void OpenHTML (string url) {
		Application.OpenURL(url);
	}
}
