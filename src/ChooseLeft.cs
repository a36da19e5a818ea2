/*
 * Button handler that locks its own canvas group, hides the right-hand button found by name, and
 * loads the room scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChooseLeft : MonoBehaviour {

	public void FadeMe(){
		CanvasGroup canv = GetComponent<CanvasGroup>();
		canv.interactable = false;
		GameObject button = GameObject.Find("Button_Right");
		button.SetActive(false);
		SceneManager.LoadScene ("Prototype_Room");
	}
}
