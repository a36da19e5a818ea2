/*
 * Locks its canvas group; only in build index 0 does it wait 3 seconds and then fade out at half
 * alpha per second, about 2 seconds from full.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class TitleFade : MonoBehaviour {

		void Start () {
			StartCoroutine (DoFade());
		}

		IEnumerator DoFade() {
			CanvasGroup canvasGroup = GetComponent<CanvasGroup>();
			canvasGroup.interactable = false;

			if (SceneManager.GetActiveScene ().buildIndex == 0) {
				yield return new WaitForSeconds (3);

				while (canvasGroup.alpha > 0) {
					canvasGroup.alpha -= Time.deltaTime / 2;
					yield return null;
				}
				yield return null;
			}
		}
	}
