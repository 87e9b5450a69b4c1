/*
 * Lifts this camera 18 units at start, then turns it every frame to face the tagged player.
 */
using UnityEngine;

public class CameraDesliz : MonoBehaviour {
	
	private GameObject MiCamDesliz;
	
	void  Start (){
		MiCamDesliz = GameObject.FindGameObjectWithTag(Tags.player); 
		Vector3 pos = transform.position;
		pos.y = transform.position.y+18;
		transform.position = pos;}
	
	void  Update (){
	transform.LookAt(MiCamDesliz.transform);}
}
