/*
 * Sets the bike's pickup value from a text field: EnterInput parses the text as a float and logs a
 * message if parsing fails.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputFromUser : MonoBehaviour {

	public InputField mainInputField;

	// Use this for initialization
	void Start () {
		mainInputField.text = "Enter pickup Value...";
	}

	public void EnterInput(){
		try {
			BikeManager.myScript.mf_pickupValue = float.Parse (mainInputField.text);
			Debug.Log ("The mf_pickValue: " + BikeManager.myScript.mf_pickupValue);
		} catch {
			Debug.Log ("This is an error");
		}
	}
}
