/*
 * When EndGame runs, fades its canvas group out from its current alpha at half alpha per second,
 * disables interaction and loads the end screen.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadEndGame : MonoBehaviour {
	
	void EndGame(){
		StartCoroutine (DoFade());
	}

	IEnumerator DoFade() {
		CanvasGroup canvasGroup = GetComponent<CanvasGroup>();
		while (canvasGroup.alpha > 0){
			canvasGroup.alpha -= Time.deltaTime / 2;
			yield return null;
		}
		canvasGroup.interactable = false;

		if (canvasGroup.alpha == 0) {
			SceneManager.LoadScene ("Prototype_EndScreen");
		}
		yield return null;
	}
}
