/*
 * Endlessly recolours the attached GradationUI, fading one randomly chosen colour entry at a time
 * toward a random colour.
 */
using UnityEngine;
using System.Collections;
using uCPf;

[RequireComponent(typeof(GradationUI))]
public class BackGroundEffect : MonoBehaviour {

	private GradationUI gradationUI;
	
	void Start(){
		gradationUI = GetComponent<GradationUI>();
		StartCoroutine(ColorChanger());
	}

	private IEnumerator ColorChanger(){
		while(true){
			int vertex = Random.Range(0, 3);
			Color fromColor = gradationUI.colors[vertex];
			Color toColor = new Color(Random.value, Random.value, Random.value);
			float lerpTime = 0f;
			// Lerp clamps t at 1, so once lerpTime reaches 5 seconds the entry equals toColor and
			// the inner loop ends.
			while(gradationUI.colors[vertex] != toColor){
				gradationUI.colors[vertex] = Color.Lerp(fromColor, toColor, lerpTime / 5f);
				lerpTime += Time.deltaTime;
				gradationUI.UpdateColors();
				yield return null;
			}
			yield return null;
		}
	}
}
