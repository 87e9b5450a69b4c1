/*
 * Hides the listed objects when the player leaves this trigger and, if cierrouna is set, also
 * closes the door on miPuerta.
 */
using UnityEngine;

public class DesActivaRay : MonoBehaviour {

	public GameObject[] valuesNO;

	GameObject player;
	DoorAnimation puertascrip;
	public GameObject miPuerta;

	public bool cierrouna;
	

	void  Awake (){
		player = GameObject.FindGameObjectWithTag (Tags.player);
		// Awake needs miPuerta assigned even when cierrouna is false.
		puertascrip = miPuerta.GetComponent <DoorAnimation>();
	}
	
	void  OnTriggerExit ( Collider other  ){
		
		if( other.gameObject == player  ){
			DesactivarTodo();
			if (cierrouna){
				puertascrip.Cerrar();
			}
		}
		
	}	
	
	void  DesactivarTodo (){
		
		for(int i = 0; i<valuesNO.Length; i++){
			valuesNO[i].SetActive (false);}
	}
}
