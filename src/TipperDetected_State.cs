/*
 * Tracks whether this trigger currently overlaps an object named Parking Spot; leaving any such
 * object clears fromBack.
 */
using UnityEngine;

public class TipperDetected_State : MonoBehaviour {

	public bool fromBack;
	// Use this for initialization
	void Start () {
	
	}
	

	void Update () {
	
	}


	void OnTriggerEnter(Collider col){
		if(col.transform.name.Equals("Parking Spot"))
			fromBack = true;
	}

	void OnTriggerExit(Collider col)
	{
		if(col.transform.name.Equals("Parking Spot"))
			fromBack = false;
	}

}
