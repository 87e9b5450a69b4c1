/*
 * Keeps the listed objects hidden until the player enters this trigger, then shows them all and
 * displays a localized message for three seconds.
 */
using UnityEngine;
using System.Collections;

public class ActivaRay : MonoBehaviour {
	
	public GameObject[] valuesSi;

	GameObject player;
	GUIText trampatext;

	void  Awake (){
		player = GameObject.FindGameObjectWithTag (Tags.player);
		trampatext = GameObject.FindGameObjectWithTag (Tags.gameController).GetComponent <GUIText>();
	}
	
	void  Start (){
		
		for(int i = 0; i<valuesSi.Length; i++){
			valuesSi[i].SetActive (false);}
	}	

	/// <summary>
	/// As a coroutine, the message clears itself three seconds after each entry without holding up
	/// the frame.
	/// </summary>
	IEnumerator OnTriggerEnter ( Collider other  ){
		
		if( other.gameObject == player  ){
			ActivarTodo();
			trampatext.guiText.text = LanguageManager.GetText("ingame4");
			yield return new WaitForSeconds( 3f );
			trampatext.guiText.text = string.Empty;
		}
		
	}
 
	void  ActivarTodo (){
		
		for(int i = 0; i<valuesSi.Length; i++){
			valuesSi[i].SetActive (true);}
	}
}
