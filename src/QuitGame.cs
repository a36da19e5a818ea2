/*
 * Exit button handler that quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using PixelCrushers.DialogueSystem;

public class QuitGame : MonoBehaviour {

	public void ClickExit(){
		Application.Quit ();
	}
}
