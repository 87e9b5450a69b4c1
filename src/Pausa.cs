using UnityEngine;


//Variables pausa
[System.Serializable]
public class Pausa : MonoBehaviour {
	//Variables que son necesarias para la pausa
	private GUITexture PauBtn;
	/// <summary>
	/// This flag is static, so all Pausa instances share it, and Start resets it on each scene
	/// load. Update flips both the flag and timeScale when a touch begins on the button or escape
	/// is pressed.
	/// </summary>
	public static  bool EsPausado=false; //Variable para saber si esta pausado o no
	private	ParametrosGUITexture funciones;

	//Función que se ejecuta al inicio al principio de que en Start
	public virtual void Awake(){
		//Damos a la variable local PauBtn el gameobject que ejecuta este codigo, el gameobbject en Unity Pausa
		PauBtn=(GUITexture)GetComponent(typeof(GUITexture));
		
	}

	//función al inicio nada más cargar la escena
	public virtual void Start () {
	//ponemos el tiempo a 1 que equivale a un tiempo normal
		Time.timeScale=1;
		//la variable ispause la ponemos a false
		EsPausado=false;
		funciones=(ParametrosGUITexture)GetComponent(typeof(ParametrosGUITexture));

	}
	
//función que se ejecuta en cada frame
	public virtual void Update () {
		//si hay contacto con la pantalla
		if(Input.touchCount>0){
		//reccoremos todos los contactos 
		for(int i=0; i<Input.touchCount; i++){
		
			//si el contacto(la pulsación) está dentro del area del objeto al que está    asignado el script
			if(Input.GetTouch(i).phase==TouchPhase.Began && PauBtn.HitTest(Input.GetTouch(i).position)){
					//cambiamos la variable ispausado a true, El ! esta para poner en el estado contrario lo que tenga, es decir
					//si es true lo pone a false y si es false lo pone a true, al principio era false, al pulsar se tornaria true, etc.
					EsPausado=!EsPausado;
				//la variable timeScale nos sirve para multiplicar el tiempo fisico por el valor que le asignamos, por ejemplo a 1 el tiempo lo multiplicamos por 1 por lo que no variamos el tiempo y se queda normal, si lo ponemos a 0.1f estamos multiplicando por 0.1 por lo que por ejemplo un segundo pasaria a ser 0.1 sengundos por lo que habria formado una camara lenta
				//si el valor es 0.01f significa que estamos casi parados, ya que pasar cada frame pasaria de 1 sengundo a 0.01, con lo que obtendriamos prácticamente una pausa completa
				//en nuestro juego no solo usamos estos tiempos en nuestro movimiento del personaje, sino que usamos estos tiempos en la pausa tambien

				if(Time.timeScale==0.01f) 
		   			Time.timeScale=1;
		  		else 
		   			Time.timeScale=0.01f;

			
		   
		   }
		   }
		}
		//Buscamos cuando se pulsa el botón escape para pausar el juego
		//SI pulsamos a la vez que no estaba pausado
		if(Input.GetKeyDown("escape")&&EsPausado==false) {
		// Read here, once per press: FixedUpdate runs a hundredth as often at timeScale 0.01, and a
		// held key would switch the state on every step.
		EsPausado=true;
		// The pause uses 0.01 rather than 0, so scaled time still moves at a hundredth of normal
		// speed. PauseMenu compares timeScale with exactly 0.01f to show its children, so the two
		// values must stay equal.
		Time.timeScale=0.01f;
		}
		//Si pulsamos y están pausado
		else if(Input.GetKeyDown("escape")) {
		// This branch is reached only when escape is pressed and the flag is already true. It
		// restores normal time.
		EsPausado=false;
		Time.timeScale=1;
		}
	}	
	
	//función que ejecuta si estas en modo pausado
	public virtual void Pausado () {

		//si hay contacto con la pantalla
		if(Input.touchCount>0){
			//reccoremos todos los contactos 
			for(int i=0; i<Input.touchCount; i++){
				
				//si el contacto(la pulsación) está dentro del area del objeto al que está  asignado el script
				//significa que hay que desactivar la pausa
				if(PauBtn.HitTest(Input.GetTouch(i).position)){
					//Cambiamos variable a false
					EsPausado=false;
					//Ponemos el tiempo a 1s
					Time.timeScale=1;
				}
			}
		}
}
}
