/*
 * Kills the parent's enemy when a collider tagged Laser enters. It calls Matar on the parent's
 * Morir, removes its own sphere trigger, and destroys the whole root object seven seconds later.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class MuereLaser : MonoBehaviour
{
Morir ejecutaMorir;
	public virtual void  Awake (){
		
		
		ejecutaMorir = (Morir)	 transform.parent.GetComponent (typeof(Morir));
	}

	public virtual IEnumerator OnTriggerEnter ( Collider other   ){

		if (other.gameObject.tag=="Laser"){
			ejecutaMorir.Matar();
			// Removing the trigger stops later Laser hits from restarting this sequence.
			Destroy(GetComponent(typeof(SphereCollider)));
			yield return new WaitForSeconds (7);
			Destroy(transform.root.gameObject);
		}
	}
	

}
