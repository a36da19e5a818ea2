/*
 * Skips text by loading the next scene: the main menu from build index 0, otherwise the hallway,
 * or the end screen once the shared counter i is 10.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class ClickOn : MonoBehaviour {

	public MyScriptableObjectClass myScriptableObject;

	public void SkipText(){
		Debug.Log ("SkipText");
		if (SceneManager.GetActiveScene ().buildIndex == 0){
			SceneManager.LoadScene ("Prototype_MainMenu");
		}
		else if (SceneManager.GetActiveScene ().buildIndex != 0 && myScriptableObject.i != 10) {
			SceneManager.LoadScene ("Prototype_Hallway");
		}
		else{
			if (myScriptableObject.i == 10) { Debug.Log ("ENDSCREEN"); SceneManager.LoadScene ("Prototype_EndScreen"); }
		}
	}
}
