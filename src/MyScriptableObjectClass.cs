/*
 * Shared asset whose counter i other scripts read to choose scenes, music and transition text; the
 * arrays are serialized lists.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MyScriptableObjectClass : ScriptableObject {

	public string objectName = "New MyScriptableObject";

	[SerializeField]
	public int i;
	public int[] visitedList;
	public string[] doorList;
	public Sprite[] imageList;
	public string[] roomList;
	public string[] transitionList;

}
