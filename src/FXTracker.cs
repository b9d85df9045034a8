/*
 * Forwards a mouse click on this object to the FXToggle on the "Sound Buttons" object, identifying
 * itself by IamA.
 */
using UnityEngine;

public class FXTracker : MonoBehaviour {

    public soundButtonType IamA;
    private FXToggle myMaster;
    private bool isScriptBroken;

    void OnMouseUpAsButton(){
        if (!isScriptBroken) {
            myMaster.slaveClick(IamA);
        }
    }

	// Use this for initialization
	void Awake () {

        GameObject soundButtons = GameObject.Find("Sound Buttons");
        if (soundButtons != null) {
            myMaster = soundButtons.GetComponent<FXToggle>();
        }

        // If that object or its FXToggle is missing, isScriptBroken turns clicks into no-ops.
        if (myMaster == null) {
            Debug.Log("You changed the \"Sound Button\" game object! revise the FXTracker script!");
            isScriptBroken = true;
        }

	}
	
}
