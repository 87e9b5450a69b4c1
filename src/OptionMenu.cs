using UnityEngine;



//Aqui se preparan y se configuran los botones del menu de opción y dan funciones
public class OptionMenu : MonoBehaviour {
	/// <summary>
	/// Update sets every child's active state from this flag on every frame. While it is false, the
	/// children shown by Awake are hidden again on the first Update.
	/// </summary>
	public bool muestroOpt=false;


	// Use this for initialization
	public virtual void Awake () {

		//Mostramos el menú de opciones
		for (int i=0; i<transform.childCount;i++) {
		
			transform.GetChild(i).gameObject.SetActive(true);
		}
		}
	
	
	// Update is called once per frame
	public virtual void Update () {
		//Mostramos el menú de opciones
		if(muestroOpt==true){
	
			for (int i=0; i<transform.childCount;i++) {
								
								transform.GetChild(i).gameObject.SetActive(true);								
						
							}
		}
			//Desactivamos el menu de opciones
		else {

			for (int i=0; i<transform.childCount;i++) {
				
				transform.GetChild(i).gameObject.SetActive(false);							
				
			}
			
		}
	}
}
