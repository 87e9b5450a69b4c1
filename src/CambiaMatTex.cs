/*
 * Picks a shader by quality level in Awake and assigns it to the material of each direct child's
 * renderer.
 */
using UnityEngine;
using System;

[Serializable]
public class CambiaMatTex : MonoBehaviour
{
	private int qualityLevel ;
	private Shader mat;
	private Transform go;

public virtual void  Awake (){

	qualityLevel=QualitySettings.GetQualityLevel();
	
	
	
	// Quality levels 0 and 1 get the mobile bumped shader; any higher level gets the standard one.
	if (qualityLevel < 2 ){
		
		mat=Shader.Find("Mobile/Bumped Diffuse");
		setMaterial(mat);
		
		
		
		
		
	}else{
		
		mat=Shader.Find("Bumped Diffuse");
		setMaterial(mat);
		
		
		
		
	}
	
}



public virtual void  Start (){

}



public virtual void  Update (){
	


}

public virtual void  setMaterial ( Shader mat   ){

	// Only direct children are visited, not deeper descendants.
	foreach(Transform go in transform){
		go.renderer.material.shader = mat ;}

}





}
