/*
 * Tracks sand dropped from the excavator hand into the dump truck. While the hand stays in a
 * collider with that name, tilted past 300 degrees on x and holding sand, particles play. After 2
 * s the held sand hides, and if inDumpTruck is set, the next truck pile appears. At three piles,
 * Update tears down the excavator controls through pt and posts the next objective. After 3 s
 * more, it swaps the piles for the tipper sand and, in the listed levels, moves to the dump truck
 * camera.
 */
using UnityEngine;
using System.Collections;

public class Hand_Over_Dump_Truck : MonoBehaviour {
	public GameObject sandParticles;
	public GameObject sand_InHand,sandDumped_Tipper;
	public GameObject[] sands_InDumpTruck;
	public bool inDumpTruck;
	public bool once_inStay;
	public bool once_Update;
	public int sands_InDumpTruckLength;
	public Parking_Truck pt;
	public Vehicle_Controls_Selected vcs;
	// Use this for initialization
	void Start () {
		sand_InHand = transform.GetChild (0).gameObject;
		sandParticles = transform.GetChild (1).gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		if (!once_Update && sands_InDumpTruckLength ==3) {
			once_Update = true;
			pt.escavator_deInitalizing ();
			pt.displaySecondary_Objective ("Now Dump the sand in the mixing area to make concrete mixture");
			StartCoroutine (delayedTurnOff());
		}
	}
	void OnTriggerStay(Collider col){
		if (col.transform.name.Contains ("Sand_Getting_Dump_Truck_Escavator") ){
			// eulerAngles.x runs from 0 to 360, so values above 300 mean a tilt of less than 60
			// degrees in the negative direction.
			if (gameObject.transform.eulerAngles.x > 300 ) {
				// once_inStay stays set until delayed_spawn finishes, so a long stay starts only
				// one drop at a time.
				if(sand_InHand.activeSelf && !once_inStay){
					once_inStay = true;
					sandParticles.SetActive (true);
					StartCoroutine (delayed_spawn());
				}
			}
		}
	}
	IEnumerator delayed_spawn(){
		yield return new WaitForSeconds(2.0f);
		sand_InHand.SetActive (false);
		sand_InHand.transform.parent.GetComponent<MeshCollider> ().isTrigger = false;
		if (inDumpTruck) {
			// The count indexes the pile array, so each drop into the truck reveals the next pile
			// in order.
			sands_InDumpTruck[sands_InDumpTruckLength].SetActive(true);
			sands_InDumpTruckLength ++;
			sand_InHand.SetActive(false);
		}
		sandParticles.SetActive (false);
		once_inStay = false;
	}
	IEnumerator delayedTurnOff(){
		yield return new WaitForSeconds (3.0f);
		sandDumped_Tipper.SetActive (true);
		int i =0;
		while(i<sands_InDumpTruck.Length){
			sands_InDumpTruck[i].SetActive(false);
			i++;
		}
		if (Application.loadedLevelName == "Level3" || Application.loadedLevelName == "Level5" || Application.loadedLevelName == "Level8" || Application.loadedLevelName == "Level9") {
			vcs.dumper_truk_camera_settings();
		}
	}
}
