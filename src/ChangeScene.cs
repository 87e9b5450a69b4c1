/*
 * Loads the scene at build index level when an object tagged as the player enters this trigger.
 */
using UnityEngine;
using System;

[Serializable]
public class ChangeScene : MonoBehaviour
{

	public int level;

	public virtual void  OnTriggerEnter ( Collider other   ){

		
		if(other.gameObject.tag==Tags.player){
		Application.LoadLevel(level);}
	}
}
