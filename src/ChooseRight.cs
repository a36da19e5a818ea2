/*
 * Mirror of the left choice: locks its own canvas group, hides the left-hand button found by name,
 * then loads the room scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChooseRight : MonoBehaviour {

	public void FadeMe(){
		CanvasGroup canv = GetComponent<CanvasGroup>();
		canv.interactable = false;
		GameObject button = GameObject.Find("Button_Left");
		button.SetActive(false);
		SceneManager.LoadScene ("Prototype_Room");
	}
}
