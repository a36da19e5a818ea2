/*
 * On start, sets this label from transitionList by the shared counter. i = 0, 3, 6, 8 and 10 pick
 * entries 0 to 4, the same values at which LeaveRoom loads the transition screen. Any other i
 * leaves the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using PixelCrushers.DialogueSystem;
using UnityEngine.SceneManagement;

public class SetText : MonoBehaviour {

	public MyScriptableObjectClass myScriptableObject;

	//should be zero, three, six, eight, ten

	void Start () {
		if (myScriptableObject.i == 0) {
			GetComponent<Text> ().text = myScriptableObject.transitionList [0];
		}

			
		if (myScriptableObject.i == 3) {
			GetComponent<Text> ().text = myScriptableObject.transitionList [1];
		}

		if (myScriptableObject.i == 6) {
			GetComponent<Text> ().text = myScriptableObject.transitionList [2];
		}

		if (myScriptableObject.i == 8) {
			GetComponent<Text> ().text = myScriptableObject.transitionList [3];
		}


		if (myScriptableObject.i == 10) {
			GetComponent<Text> ().text = myScriptableObject.transitionList [4];
		}
	}
}
