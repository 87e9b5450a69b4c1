using UnityEngine;


//Aqui se preparan y se configuran los botones del menu de pausa y dan funciones
public class PauseMenu : MonoBehaviour {

	// Use this for initialization
	public virtual void Awake () {
	
		//Mostramos el menú de pausa
		for (int i=0; i<transform.childCount;i++) {
					
					transform.GetChild(i).gameObject.SetActive(true);
				
				
		}
		}
		
		// Update is called once per frame
	public virtual void Update () {
		//Mostramos el menú de pausa
		if(Time.timeScale==0.01f){

			// Visibility follows the time scale, not a flag. The children show only while
			// timeScale is exactly 0.01f, the value the pause scripts set, and are hidden
			// otherwise.
			for (int i=0; i<transform.childCount;i++) {				
				
				transform.GetChild(i).gameObject.SetActive(true);							
				
			}
		}
		//Desactivamos el menu de pausa
		else {

			for (int i=0; i<transform.childCount;i++) {
				
				transform.GetChild(i).gameObject.SetActive(false);							
				
			}
			
		}
	}
}
