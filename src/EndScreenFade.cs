/*
 * Keeps its canvas group hidden and locked for 3 seconds, then fades it in at one third alpha per
 * second, about 3 seconds, before allowing input.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class EndScreenFade : MonoBehaviour {

	void Start () {
		StartCoroutine (DoFade());
	}

	IEnumerator DoFade() {
		CanvasGroup canvasGroup = GetComponent<CanvasGroup>();
		canvasGroup.interactable = false;
		canvasGroup.alpha = 0f; 
		yield return new WaitForSeconds (3);
		while (canvasGroup.alpha < 1){
			canvasGroup.alpha += Time.deltaTime / 3;
			yield return null;
		}
		if (canvasGroup.alpha == 1) {
			canvasGroup.interactable = true;
		}
		yield return null;
	}
}
