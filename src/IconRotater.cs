/*
 * Spins the object about the world Z axis by 0.2 degrees every frame.
 */
using UnityEngine;

public class IconRotater : MonoBehaviour {

	// Transform rotation 
	void Update () {	
		transform.Rotate (0, 0, 0.2f, Space.World);
	}
}
