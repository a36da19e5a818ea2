/*
 * Exitlevel re-reads the dialogue variable Death and starts FadeOut only when it is false. FadeOut
 * does nothing in build index 5. In build index 4 it first runs a door fade. It then uses the
 * shared counter i to load either the hallway or the transition screen, and it blends the audio
 * mixer between music snapshots at i = 0, 3, 6, 8 and 10. The counter is only read here.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using PixelCrushers.DialogueSystem;

public class LeaveRoom : MonoBehaviour {

	public MyScriptableObjectClass myScriptableObject;

	public AudioMixerSnapshot Intro;
	public AudioMixerSnapshot Tier00;
	public AudioMixerSnapshot Tier02;
	public AudioMixerSnapshot Tier03;
	public AudioMixerSnapshot Outro;

	/// <summary>
	/// Snapshot blend times in seconds: the newly chosen snapshot gets 5 s, the one being left gets
	/// 50 s.
	/// </summary>
	float m_TransitionIn = 5;
	float m_TransitionOut = 50;

	bool playerdied = DialogueLua.GetVariable ("Death").AsBool;

	public void Exitlevel(){

		// Read again so the check uses the value at exit time, not the one captured when the
		// component was created.
		playerdied = DialogueLua.GetVariable ("Death").AsBool;

		if (playerdied == false) {
			StartCoroutine (FadeOut ());
		} else {
		}
	}

	IEnumerator FadeOut() {
		if (SceneManager.GetActiveScene ().buildIndex == 5) {
			Debug.Log ("RETURN NULL");
			yield return null;
		} else {
			if (SceneManager.GetActiveScene ().buildIndex == 4) {
				Debug.Log ("DOOR FADE");
				// Shows the door canvas at full alpha and fades it out at half alpha per second,
				// so the scene load below waits about 2 seconds here.
				CanvasGroup doorCanvas = GameObject.Find ("DoorCanvas").GetComponent<CanvasGroup> ();
				doorCanvas.alpha = 1;
				while (doorCanvas.alpha > 0) {
					doorCanvas.alpha -= Time.deltaTime / 2;
					yield return null;
				}
				if (doorCanvas.alpha == 0) {
					doorCanvas.interactable = true;
				}	
			}


			// The ranges below do not overlap, so one i loads one scene. For example, i = 4
			// matches only 4 to 5 and loads the hallway, while i = 6 swaps Tier00 for Tier02 and
			// loads the transition screen. A negative i matches nothing.
			if (myScriptableObject.i == 0) {
				Debug.Log ("TIER00");
				Intro.TransitionTo (m_TransitionIn);
				SceneManager.LoadScene ("Prototype_TransitionScreen");	
				yield return null;
			}
			if (myScriptableObject.i > 0 && myScriptableObject.i < 3) {
				Debug.Log ("HALLWAY");
				SceneManager.LoadScene ("Prototype_Hallway");	
				yield return null;
			}
			if (myScriptableObject.i == 3) {
				Debug.Log ("TIER01");
				Debug.Log ("Main Theme Tier00");
				Intro.TransitionTo (m_TransitionOut);
				Tier00.TransitionTo (m_TransitionIn);
				SceneManager.LoadScene ("Prototype_TransitionScreen");	
				yield return null;
			}
			if (myScriptableObject.i > 3 && myScriptableObject.i < 6) {
				Debug.Log ("HALLWAY");
				SceneManager.LoadScene ("Prototype_Hallway");	
				yield return null;
			}
			if (myScriptableObject.i == 6) {
				Debug.Log ("TIER02");
				Debug.Log ("Main Theme Tier02");
				Tier00.TransitionTo (m_TransitionOut);
				Tier02.TransitionTo (m_TransitionIn);
				SceneManager.LoadScene ("Prototype_TransitionScreen");	
				yield return null;
			}
			if (myScriptableObject.i > 6 && myScriptableObject.i < 8) {
				Debug.Log ("HALLWAY");
				SceneManager.LoadScene ("Prototype_Hallway");	
				yield return null;
			}
			if (myScriptableObject.i == 8) {
				Debug.Log ("TIER03");
				Debug.Log ("Main Theme Tier03");
				Tier02.TransitionTo (m_TransitionOut);
				Tier03.TransitionTo (m_TransitionIn);
				SceneManager.LoadScene ("Prototype_TransitionScreen");	
				yield return null;
			}
			if (myScriptableObject.i > 8 && myScriptableObject.i < 10) {
				Debug.Log ("HALLWAY");
				SceneManager.LoadScene ("Prototype_Hallway");	
				yield return null;
			}
			if (myScriptableObject.i == 10) {
				Debug.Log ("Outro Theme");
				Tier03.TransitionTo (m_TransitionOut);
				Outro.TransitionTo (m_TransitionIn);
				SceneManager.LoadScene ("Prototype_TransitionScreen");	
				yield return null;
			}
			if (myScriptableObject.i > 10) {
				SceneManager.LoadScene ("Prototype_EndScreen");
				yield return null;
			}
			yield return null;
		}
	}
}
