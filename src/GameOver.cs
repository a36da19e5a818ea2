/*
 * When PlayerDied runs, fades its canvas group out from its current alpha, about 2 seconds from
 * full, disables interaction and loads the game-over scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour {

	void PlayerDied(){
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
			SceneManager.LoadScene ("Prototype_GameOver");
		}
		yield return null;
	}
}
