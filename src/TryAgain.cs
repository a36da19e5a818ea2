/*
 * Retry handler that fades its canvas group out from its current alpha at half alpha per second,
 * disables interaction, then loads the main menu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using PixelCrushers.DialogueSystem;

public class TryAgain : MonoBehaviour {

	public void retry(){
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
			SceneManager.LoadScene ("Prototype_MainMenu");
		}
		yield return null;
	}
}
