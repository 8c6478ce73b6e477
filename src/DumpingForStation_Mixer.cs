/*
 * Runs a filling step between this object and a collider whose root is tagged "Stationed Mixer and
 * Pump". Entering shows the pump slider and enables the dumper button. While pumpAndMixerSlider is
 * set, each frame drains the mixer slider and fills the pump slider. When both pass their
 * thresholds, filling is marked done for good and the final parking spot is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class DumpingForStation_Mixer : MonoBehaviour {
	public GameObject dumperButton;
	public GameObject mixerSlider;
	public GameObject pumpSlider;
	public GameObject parkingSpotFinal;
	public bool pumpAndMixerSlider;
	public bool doneFilling;
	// Use this for initialization

	void Start () {

	}
	// Update is called once per frame
	void Update () {
		// The steps are per frame and not scaled by Time.deltaTime, so the fill rate follows the
		// frame rate.
		if (pumpAndMixerSlider && !doneFilling) {
			mixerSlider.GetComponent<Slider>().value -= 0.1f;
			pumpSlider.GetComponent<Slider>().value += 0.2f;
			dumperButton.GetComponent<Button>().interactable = false;
		}
		if (!doneFilling && mixerSlider.GetComponent<Slider>().value < 0.1f && pumpSlider.GetComponent<Slider>().value > 99.0f) {
			doneFilling = true;
			pumpAndMixerSlider = false;
			parkingSpotFinal.SetActive (true);
		}
	}
	void OnTriggerEnter(Collider col){
		if (col.transform.root.tag == "Stationed Mixer and Pump" &&  !doneFilling) {
			pumpSlider.SetActive(true);
			dumperButton.GetComponent<Button>().interactable = true;
		}
	}
	/// <summary>
	/// Leaving before filling is done stops any fill in progress and disables the button, so
	/// re-entering has to start it again.
	/// </summary>
	void OnTriggerExit(Collider col){
		if (col.transform.root.tag == "Stationed Mixer and Pump" &&  !doneFilling) {
			pumpSlider.SetActive(false);
			pumpAndMixerSlider = false;
			dumperButton.GetComponent<Button>().interactable = false;
		}
	}
}
