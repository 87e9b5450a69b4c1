/*
 * Shows its direct children only while play runs. Each frame they are deactivated if
 * Time.timeScale is 0 or the static Ocupado flag is set, and activated otherwise.
 */
using UnityEngine;
using System;

[Serializable]
public class DesactivarPausa : MonoBehaviour
{

	public Transform Chica;
private PlayerHealth ChicaVida;
	

	
	/// <summary>
	/// Static, so Final, FinalFree and Morir can set it. Start sets it, so the children stay hidden
	/// until it becomes false.
	/// </summary>
	[NonSerialized] public static bool Ocupado;
	


public virtual void  Awake (){


	ChicaVida =(PlayerHealth) Chica.gameObject.GetComponent (typeof(PlayerHealth));


}



	public virtual void  Start (){
		
		Ocupado=true;
	}

public virtual void  Update (){
		
		if(Time.timeScale==0||Ocupado)
		{
			ObjDisable(false);
			
		}
		else{
			ObjDisable(true);
		}
		
}

public virtual void  ObjDisable ( bool activo   ){
	
	foreach(Transform go in transform){
		go.gameObject.SetActive(activo);}
	
	
	
	
}

}
