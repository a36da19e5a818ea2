using UnityEngine;

public class EscapeQuit : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Debug.Log ("ESCAPEQUIT");
			Application.Quit();
		}
	}
}
