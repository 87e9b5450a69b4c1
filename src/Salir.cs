using UnityEngine;



//Botón para salir del juego
public class Salir : MonoBehaviour {
	public int escena;
	/// <summary>
	/// A touch over this texture quits in any phase. Application.Quit is ignored in the editor and
	/// in the web player.
	/// </summary>
	private GUITexture PauBtn;
	
	// Use this for initialization
	public virtual void Awake () {
		//Asociamos el script con el GUITexture que existe en el objeto al que se le asocia el script
		PauBtn=(GUITexture)GetComponent(typeof(GUITexture));
	}
	
//función en actualización
	public virtual void Update () {
		//Si hay toques en la pantalla
		if(Input.touchCount>0){
			//Bucle para recorrer los diferentes toques
			for(int i=0; i<Input.touchCount; i++){
				//si el contacto(la pulsación) está dentro del area del objeto al que está asignado el script
				//Entonces salimos del juego
				if(PauBtn.HitTest(Input.GetTouch(i).position))
										
						Application.Quit();
			}
		}
	}
}
