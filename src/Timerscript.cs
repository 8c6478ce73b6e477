/*
 * Runs a minutes-and-seconds countdown each frame, fills an image at a rate scaled by the
 * remaining minutes, and shows a fail dialog and almost stops game time when it reaches zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Timerscript : MonoBehaviour {
    public float timeleft = 0.0f;
	public float min = 0.0f;
	public Text timer;
	public GameObject Level_fail_dialog;
	public GameObject Sprite;
	public float speed;
	public float Prev_min = 0.0f;
	
	void Awake(){
	}
	
	void Start ()
	{
		timer.text = min+":"+timeleft.ToString();
	}
	// Update is called once per frame
	void Update () {
		timeleft -= Time.deltaTime;
		// The divisor is (min+1)/60, so with min 2 the fill grows by speed*20 per second.
		Sprite.GetComponent<Image> ().fillAmount += (speed/((min+1.0f)/60.0f))*Time.deltaTime;
		// Once a minute remains and the seconds fall below 1, the seconds wrap to 60 and min drops
		// by one.
		if (timeleft < 1.0f && min >= 1.0f)
		{
			Prev_min = min;
			timer.text = min+":"+Mathf.Round(timeleft).ToString();
			timeleft = 60.0f;
			min--;
		} 
		else if (timeleft < 0.5f  && min == 0.0f)
		{
			timer.text = min+":"+Mathf.Round(timeleft).ToString();
			Level_fail_dialog.SetActive (true);
			Time.timeScale = 0.000001f;
		}

		timer.text = min+":"+Mathf.Round(timeleft).ToString();
	}
}
