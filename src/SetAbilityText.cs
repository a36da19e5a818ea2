/*
 * Fills three labels, Text1 to Text3, from boolean dialogue variables when the scene starts. Each
 * label shows the first true variable in its own priority chain, or an empty string if none is
 * true. Text3 reuses traits from the other two chains but skips any already shown in Text2 or
 * Text1. Because it reads those labels, the three blocks must keep this order.
 */
using UnityEngine;
using UnityEngine.UI;
using PixelCrushers.DialogueSystem;

public class SetAbilityText : MonoBehaviour {

	void Start () {
		// If both Demon-kin and Old Gods are true, Text1 shows Demon-kin, which leaves Old Gods
		// free to appear in Text3.
		if (DialogueLua.GetVariable("Faerie-kin").AsBool == true) {
			GameObject myObject = GameObject.Find("Text1");
			myObject.GetComponent<Text>().text = "Faerie-kin";
		}


		else if (DialogueLua.GetVariable("Demon-kin").AsBool == true) {
			GameObject myObject = GameObject.Find("Text1");
			myObject.GetComponent<Text>().text = "Demon-kin";
		}

		else if (DialogueLua.GetVariable("Forgotten Gods").AsBool == true) {
			GameObject myObject = GameObject.Find("Text1");
			myObject.GetComponent<Text>().text = "Forgotten Gods";
		}

		else if (DialogueLua.GetVariable("Old Gods").AsBool == true) {
			GameObject myObject = GameObject.Find("Text1");
			myObject.GetComponent<Text>().text = "Old Gods";
		}

		else {
			GameObject myObject = GameObject.Find ("Text1");
			myObject.GetComponent<Text> ().text = string.Empty;
		     }	

		// Text2 checks Luck first and Tough last; with Strong Will and Tough both true, Text2
		// shows Strong Will.
		if (DialogueLua.GetVariable("Luck").AsBool == true) {
			GameObject myObject = GameObject.Find("Text2");
			myObject.GetComponent<Text>().text = "Luck";
		}

		else if (DialogueLua.GetVariable("Strong Will").AsBool == true) {
			GameObject myObject = GameObject.Find("Text2");
			myObject.GetComponent<Text>().text = "Strong Will";
		}

		else if (DialogueLua.GetVariable("Old Words").AsBool == true) {
			GameObject myObject = GameObject.Find("Text2");
			myObject.GetComponent<Text>().text = "Old Words";
		}

		else if (DialogueLua.GetVariable("Strong").AsBool == true) {
			GameObject myObject = GameObject.Find("Text2");
			myObject.GetComponent<Text>().text = "Strong";
		}

		else if (DialogueLua.GetVariable("Perceptive").AsBool == true) {
			GameObject myObject = GameObject.Find("Text2");
			myObject.GetComponent<Text>().text = "Perceptive";
		}

		else if (DialogueLua.GetVariable("Tough").AsBool == true) {
			GameObject myObject = GameObject.Find("Text2");
			myObject.GetComponent<Text>().text = "Tough";
		}

		else {
			GameObject myObject = GameObject.Find("Text2");
			myObject.GetComponent<Text>().text = string.Empty;
		}

		// Text3 takes Mighty if set. Otherwise it walks the Text2 traits in reverse without Luck,
		// then the two god traits, skipping whatever Text2 or Text1 already shows. With Strong
		// Will plus Tough, Text3 becomes Tough; with Tough alone, Text2 takes it and Text3 ends
		// empty.
		if (DialogueLua.GetVariable("Mighty").AsBool == true) {
			GameObject myObject = GameObject.Find("Text3");
			myObject.GetComponent<Text>().text = "Mighty";
		}

		else if (DialogueLua.GetVariable("Tough").AsBool == true && GameObject.Find("Text2").GetComponent<Text>().text != "Tough") {
			GameObject myObject = GameObject.Find("Text3");
			myObject.GetComponent<Text>().text = "Tough";
		}

		else if (DialogueLua.GetVariable("Perceptive").AsBool == true && GameObject.Find("Text2").GetComponent<Text>().text != "Perceptive") {
			GameObject myObject = GameObject.Find("Text3");
			myObject.GetComponent<Text>().text = "Perceptive";
		}

		else if (DialogueLua.GetVariable("Strong").AsBool == true && GameObject.Find("Text2").GetComponent<Text>().text != "Strong") {
			GameObject myObject = GameObject.Find("Text3");
			myObject.GetComponent<Text>().text = "Strong";
		}

		else if (DialogueLua.GetVariable("Old Words").AsBool == true && GameObject.Find("Text2").GetComponent<Text>().text != "Old Words") {
			GameObject myObject = GameObject.Find("Text3");
			myObject.GetComponent<Text>().text = "Old Words";
		}

		else if (DialogueLua.GetVariable("Strong Will").AsBool == true && GameObject.Find("Text2").GetComponent<Text>().text != "Strong Will") {
			GameObject myObject = GameObject.Find("Text3");
			myObject.GetComponent<Text>().text = "Strong Will";
		}

		else if (DialogueLua.GetVariable("Forgotten Gods").AsBool == true  && GameObject.Find("Text1").GetComponent<Text>().text != "Forgotten Gods") {
			GameObject myObject = GameObject.Find("Text3");
			myObject.GetComponent<Text>().text = "Forgotten Gods";
		}

		else if (DialogueLua.GetVariable("Old Gods").AsBool == true && GameObject.Find("Text1").GetComponent<Text>().text != "Old Gods") {
			GameObject myObject = GameObject.Find("Text3");
			myObject.GetComponent<Text>().text = "Old Gods";
		}

		else {
			GameObject myObject = GameObject.Find("Text3");
			myObject.GetComponent<Text>().text = string.Empty;
		}
	}
}
