/*
 * Culls and fades one enemy by its distance to the player. Each frame, inside availableDistance
 * the renderer, the parent's EnemySight and migliht are enabled; beyond it they are disabled. Once
 * the parent Morir reports vivoSoy false, the material gets a transparent shader and is lerped
 * toward endColor at fadeSpeed.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class OnBecome : MonoBehaviour
{

private GameObject player;
	public float availableDistance;
	private  Morir Muere;

	public  float fadeSpeed = 1.0f;
	public  Color endColor;

	private EnemySight enemySight;
	
public Light migliht;

	
	public virtual void  Awake (){
		player             = GameObject.FindGameObjectWithTag(Tags.player);	
		Muere =(Morir) transform.parent.GetComponent (typeof(Morir));
		enemySight =(EnemySight)GetComponentInParent (typeof(EnemySight));
       migliht.enabled =false;
		
		}
	
		
		
		
		public virtual void  Update (){

			float distance = Vector3.Distance(player.transform.position, transform.position);
						
					
					// At exactly availableDistance neither branch runs, so the previous state is
					// kept.
					if(!(distance >= availableDistance)){
						
						renderer.enabled = true;
						enemySight.enabled = true;
						migliht.enabled = true;
					}
					
					
					if(!(distance <= availableDistance)){
						
						renderer.enabled = false;
						enemySight.enabled = false;
						migliht.enabled = false;
					}

				if (!Muere.vivoSoy){
				     // The shader is looked up and set again on every frame while dead.
				     renderer.material.shader = Shader.Find("Transparent/Diffuse");
						       // Each frame closes the fraction fadeSpeed*deltaTime of the gap;
						       // with fadeSpeed 1 at 50 fps that is 2% per frame. Color.Lerp
						       // clamps t to 0..1, so the colour never overshoots.
						       renderer.material.color = Color.Lerp(renderer.material.color, endColor, fadeSpeed * Time.deltaTime);
						}  
	
		}

  
  
  
 
	
	/// <summary>
	/// Fades toward the current colour at alpha 0, ten times faster than the death fade in
	/// Update, until the alpha is below 0.01.
	/// </summary>
	public virtual IEnumerator Vanish (){
	
		while (renderer.material.color.a >= 0.01f){
			
			// endColor is rebuilt each step from the current colour with alpha 0, so the RGB
			// values stay and only alpha falls; this replaces the inspector value.
			endColor=renderer.material.color;
			endColor.a=0f;
			
			
			
			
			renderer.material.color = Color.Lerp(renderer.material.color, endColor, fadeSpeed * Time.deltaTime*10);
			
			
			yield return null;
		}
	}
	
	
}
