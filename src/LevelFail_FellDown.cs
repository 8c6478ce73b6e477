/*
 * Fall zone: when a collider whose root has one of the vehicle tags enters, it clears the main
 * camera's follow target. Two seconds later, it shows the fail dialog through the gameplay
 * handler, which is found by name.
 */
using UnityEngine;
using System.Collections;
using EVP;
public class LevelFail_FellDown : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col) {
		if (col.transform.root.tag.Equals("Escavator")||col.transform.root.tag.Equals("Dump_Truck")||col.transform.root.tag.Equals("Mixer Truck")
		    ||col.transform.root.tag.Equals("Pickup Bus")||col.transform.root.tag.Equals("Road Painter")||col.transform.root.tag.Equals("Road Painter")) {
			GameObject.Find("Main Camera").GetComponent<VehicleCameraController>().target = null;
			StartCoroutine(delayed_Fail());
		}
	}

	IEnumerator delayed_Fail(){
		yield return new WaitForSeconds(2.0f);
		GameObject.Find ("Gameplay_Script").GetComponent<Gameplay_Script_Handler> ().level_fail_dailoug ();
	}
}
