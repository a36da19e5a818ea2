/*
 * Fades its canvas group in from zero at half alpha per second, roughly 2 seconds, both on Start
 * and whenever Unity reports a level load, then enables interaction.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class FadeIn : MonoBehaviour {

	
	void Start () {
		Debug.Log ("REGULAR DoFade");
		StartCoroutine (DoFade());
	}

	void OnLevelWasLoaded(int level){
		Debug.Log ("OTHER DoFade");
		StartCoroutine (DoFade());
	}

	IEnumerator DoFade() {
		CanvasGroup canvasGroup = GetComponent<CanvasGroup>();
		canvasGroup.alpha = 0;
		while (canvasGroup.alpha < 1){
			canvasGroup.alpha += Time.deltaTime / 2;
			yield return null;
		}
		if (canvasGroup.alpha == 1) {
			canvasGroup.interactable = true;
		}
		yield return null;
	}
}
