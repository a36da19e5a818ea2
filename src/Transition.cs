/*
 * Drives a transition screen. It locks the canvas group and, only in build index 5, fades it in
 * over about 2 seconds. Then, in every scene, it waits 6 seconds, fades out and loads the next
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using PixelCrushers.DialogueSystem;


public class Transition : MonoBehaviour {

	public MyScriptableObjectClass myScriptableObject;

	void Start () {
		StartCoroutine (DoFade());
	}

	IEnumerator DoFade() {
		CanvasGroup canvasGroup = GetComponent<CanvasGroup>();

		canvasGroup.interactable = false;

		if (SceneManager.GetActiveScene().buildIndex == 5) {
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
		yield return new WaitForSeconds (6);
		while (canvasGroup.alpha > 0) {
			canvasGroup.alpha -= Time.deltaTime / 2;
			yield return null;

			}
		if (canvasGroup.alpha == 0) {
			// The end screen follows only when the counter is 10 outside build index 9; every
			// other case, including i = 10 in build index 9, returns to the hallway.
			if (myScriptableObject.i == 10 && SceneManager.GetActiveScene ().buildIndex != 9) {Debug.Log("ENDSCREEN"); SceneManager.LoadScene ("Prototype_EndScreen"); }
			else {SceneManager.LoadScene ("Prototype_Hallway"); }
		}

		yield return null;
	}
}
