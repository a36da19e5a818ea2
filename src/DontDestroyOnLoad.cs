/*
 * Marks this component's GameObject to survive scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using PixelCrushers.DialogueSystem;

public class DontDestroyOnLoad : MonoBehaviour {

	void Awake(){
		DontDestroyOnLoad (transform.gameObject);
	}
}
