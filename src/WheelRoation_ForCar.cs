using UnityEngine;

public class WheelRoation_ForCar : MonoBehaviour {

	public float speed;
	public bool stopRotation;
	// Use this for initialization
	void Start () {
	
		// Wheels never spin in Level1 because stopRotation is set here.
		if (Application.loadedLevelName == "Level1") {
			 stopRotation = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if (!stopRotation) {
						// Scaled by deltaTime, so speed is degrees per second about local x.
						gameObject.transform.Rotate (Time.deltaTime * speed, 0, 0);
				}
	}
}
