/*
 * Hint slot for roof boards and brick panels. When the held piece enters, it places the real one,
 * hides the held copy and reveals the next hint and ground piece, unless this is the named last
 * hint or no next hint is set. The last roof hint shows the full board, starts the brick stage and
 * posts the crane message. The last brick hint shows the level-complete camera and, after 5 s,
 * calls level_complete_dailoug. The once flag stops repeated entries from acting twice.
 */
using UnityEngine;
using System.Collections;

public class HintDetected_SpawnSecond : MonoBehaviour {
	public GameObject original_concretePanel;
	public GameObject onHand_Concrete;
	public GameObject onGround_Concrete;
	public GameObject otherHint,Upper_Board,hintedRoof,hint1stBrick;
	public GameObject original_bricks;
	public GameObject onHand_bricks;
	public GameObject onGround_bricks;
	public GameObject otherHint_bricks;
	public GameObject levelCompleteCamera;
	public Gameplay_Script_Handler gsh;
	public bool once;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col) {
		if (col.transform.name.Equals ("Upper Board on Hand") && !once) {
			once = true;
			original_concretePanel.SetActive(true);onHand_Concrete.SetActive(false);
			if(gameObject.transform.name != "Upper Board Part Hint 1 (3)" && otherHint != null){
				onGround_Concrete.SetActive(true);otherHint.SetActive(true);
			}

			if(gameObject.transform.name == "Upper Board Part Hint 1 (3)"){
				Upper_Board.SetActive (true);hintedRoof.SetActive (false);
				onGround_bricks.SetActive(true);hint1stBrick.SetActive(true);			
				GameObject.Find("Gameplay_Script").GetComponent<Gameplay_Script_Handler>().secondaryDailoug ("Now use crane and drop the roof tiles on the roof");
				// The flag is cleared again on the last roof hint, so it does not block later
				// entries.
				once = false;
			}
			gameObject.SetActive(false);
		}

		if (col.transform.name.Equals ("All Bricks Panel-On Hand") && !once) {
			once = true;
			original_bricks.SetActive(true);onHand_bricks.SetActive(false);
			if(gameObject.transform.name != "All Bricks Panel Hint (3)" && otherHint_bricks != null){
				onGround_bricks.SetActive(true);otherHint_bricks.SetActive(true);
			}

			if(gameObject.transform.name == "All Bricks Panel Hint (3)"){
				// The hint is left active here because Unity stops a coroutine when its GameObject
				// is deactivated. The coroutine hides the hint itself once it has finished.
				StartCoroutine(delayed_levelComplete(gameObject));
			}else{
			gameObject.SetActive(false);}
		}
	}

	IEnumerator delayed_levelComplete(GameObject hint){
		levelCompleteCamera.SetActive (true);
		gsh.hide_all_game_play_buttons ();
		yield return new WaitForSeconds(5.0f);
		gsh.level_complete_dailoug();
		hint.SetActive (false);
	}
}
