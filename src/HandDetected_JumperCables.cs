/*
 * When a collider whose root is tagged concrete_panels or tile_panels enters, hides the matching
 * ground object and shows this object's first or second child instead.
 */
using UnityEngine;

public class HandDetected_JumperCables : MonoBehaviour {
	public GameObject onGroundPanel,onGroundBricks;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col) {
		if(col.transform.root.tag.Equals("concrete_panels")){
			onGroundPanel.SetActive(false);transform.GetChild(0).gameObject.SetActive(true);
		}
		if(col.transform.root.tag.Equals("tile_panels")){
			onGroundBricks.SetActive(false);transform.GetChild(1).gameObject.SetActive(true);
		}
	}
}
