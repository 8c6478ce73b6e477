/*
 * Reacts to the vehicle entering and leaving parking triggers. In Level1, entering a spot tagged
 * Parkingspot turns it green, hides the glow and gameplay buttons, makes the body kinematic and
 * swaps the main camera for the level-complete camera.
 */
using UnityEngine;

public class Simple_parking : MonoBehaviour {

	public Material green;
	public Material red;
	public GameObject glow;
	public GameObject levelComCam;
	public GameObject Maincamera;
	public GameObject GamePlayButtons;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider col){
		if(Application.loadedLevelName=="Level1"){
		if(col.transform.gameObject.tag=="Parkingspot"){
				col.transform.gameObject.GetComponent<MeshRenderer> ().material = green;
			glow.SetActive (false);
			this.gameObject.GetComponent<Rigidbody> ().isKinematic = true;

			GamePlayButtons.SetActive (false);

			levelComCam.SetActive (true);
			Maincamera.SetActive(false);
		
			}
		}
	}
	
	void OnTriggerExit(Collider col){
		// Exit matches by object name rather than tag, and turns that spot red.
		if(col.gameObject.name.Equals("Parking Spot"))
		col.transform.gameObject.GetComponent<MeshRenderer>().material = red;
	}
}
