/*
 * Shows sand in the excavator hand when a collider named with "Hand" stays in this trigger while
 * vcs.hand_up is set and the hand is empty. The first time, it also shrinks this pile by 0.1 on
 * each axis. If the flag is set, it enables the dumping script on the hand and turns the hand's
 * mesh collider into a trigger.
 */
using UnityEngine;

public class Escavator_Hand_Sand_Detector : MonoBehaviour {
	public Vehicle_Controls_Selected vcs;
	public GameObject inHandSand;
	public bool once;
	public bool turn_on_hand_dumper_Script;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerStay(Collider col){
		if(col.transform.name.Contains("Hand") && vcs.hand_up && !inHandSand.activeInHierarchy){
			if(!once){
				once = true;
				gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x - 0.1f, gameObject.transform.localScale.y - 0.1f, gameObject.transform.localScale.z - 0.1f);
			}
			inHandSand.SetActive (true);
			if(turn_on_hand_dumper_Script){
				inHandSand.transform.parent.GetComponent<Hand_Over_Dump_Truck>().enabled = true;
				inHandSand.transform.parent.GetComponent<MeshCollider>().isTrigger = true;
			}
		}
	}
}
