using UnityEngine;

[System.Serializable]
public class NivelesChange : MonoBehaviour
{
	//Variables que son necesarias para cargar los niveles
	public GUITexture LevelMas;
	public GUITexture LevelMenos;
	public static bool EsPausado=false; //Variable para saber si esta pausado o no
	/// <summary>
	/// Build index of the scene loaded when Start ran. LevelMas adds one and LevelMenos subtracts
	/// one before loading, so from scene 2 they load scene 3 or scene 1.
	/// </summary>
	private int NumLevel;
	//Función que se ejecuta al inicio al principio de que en Start
	public virtual void Awake(){
		}
	//función al inicio nada más cargar la escena
	public virtual void Start () {
		//Almacenamos en la variable NumLevel el nivel cargado
		NumLevel=Application.loadedLevel;
	}
	//función en actualización
	public virtual void Update () {
		//Si hay toques en la pantalla
		if(Input.touchCount>0){
			//Recorremos cada toque
			for(int i=0; i<Input.touchCount; i++){
				//Si presiona el botón de subir nivel
				if(LevelMas.HitTest(Input.GetTouch(i).position))
					//Si hace el toque en la pantalla, es decir que presione el botón
					if(Input.GetTouch(i).phase ==TouchPhase.Began){
						//Cambiamos de nivel, avanzamos uno
						NumLevel++;
						Application.LoadLevel(NumLevel);
					}
				//Si presiona el botón de retroceder nivel
				if(LevelMenos.HitTest(Input.GetTouch(i).position))
					//Si hace el toque en la pantalla, es decir que presione el botón
					if(Input.GetTouch(i).phase ==TouchPhase.Began){
						//Cambiamos de nivel, retrocedemos uno
						NumLevel--;
						Application.LoadLevel(NumLevel);
					}
			}
		}
	}
}
