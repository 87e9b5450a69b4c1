using UnityEngine;



/// <summary>
/// This script needs a GUITexture on the same object. Awake caches it, and Update hit-tests each
/// touch against it. escena is set from the Inspector.
/// </summary>
public class SalirJuego : MonoBehaviour {
	//La variable nivel por si teneis varios niveles poder envíar el nivel a cargar
	public int escena;
	private GUITexture PauBtn;
	
	
	// Use this for initialization
	public virtual void Awake () {
		//Damos el valor del componente GUI Texture que existe en este mismo objeto al que le añadimos el script
		//de esa manera tendremos el componente en las funciones y podremos alterarlo o usarlo segun queramos
		PauBtn=(GUITexture)GetComponent(typeof(GUITexture));
	}
	
//función en actualización
	public virtual void Update () {
		//Si hay toques en la pantalla
		if(Input.touchCount>0){
			//Bucle para recorrer los diferentes toques
			for(int i=0; i<Input.touchCount; i++){
				//si el contacto(la pulsación) está dentro del area del objeto al que está asignado el script
				if(PauBtn.HitTest(Input.GetTouch(i).position)){
					Application.LoadLevel(escena);
				}
			}
		}
	}
}
