/*
 * While the player is inside this trigger, sliding is on in their camera-relative controller and
 * botonC is moved to layer 5 and enabled; leaving sets it back to layer 12 and reverses both.
 */
using UnityEngine;

public class PlayerDesliz : MonoBehaviour {
	
	GameObject player;
	CameraRelativeControlExt CamRel;
	public GameObject botonC;
	ControllerGUIButton guiC;

	void  Awake (){
		player = GameObject.FindGameObjectWithTag (Tags.player);
		CamRel = player.GetComponent<CameraRelativeControlExt>();
		guiC = botonC.GetComponent <ControllerGUIButton>();
	}
	
	void OnTriggerEnter ( Collider other  ){
		if( other.gameObject == player  ){
			botonC.layer = 5;
			guiC.enabled = true;
			CamRel.deslizar = true;
		}
	}
	
	
	void OnTriggerExit (Collider other  ){
		if( other.gameObject == player  ){
			CamRel.deslizar = false;
			botonC.layer = 12;
			guiC.enabled = false;
		}
	}
}
