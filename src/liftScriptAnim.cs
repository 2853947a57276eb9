/*
 * Parents every collider entering the trigger to this object so it rides along; a
 * ThirdPerson-tagged one sets Up to start the lift.
 */
using UnityEngine;

public class liftScriptAnim : MonoBehaviour {
	
	public Animator Lift;
	
	void OnTriggerEnter(Collider othr){
		othr.transform.parent = gameObject.transform;
		if(othr.gameObject.tag == "ThirdPerson"){
			Lift.SetBool ("Up", true);
		}	
	}
	void OnTriggerExit(Collider othr){
		// Detaching on exit lets the collider move independently of the lift again.
		othr.transform.parent = null;
		
	}

}
