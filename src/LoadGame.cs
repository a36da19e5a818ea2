/*
 * Play button handler that loads the main menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using PixelCrushers.DialogueSystem;

public class LoadGame : MonoBehaviour {

	public void Play(){
		SceneManager.LoadScene ("Prototype_MainMenu");
	}
}
