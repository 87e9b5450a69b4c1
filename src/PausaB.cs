using UnityEngine;





//Variables pausa
[System.Serializable]
public class PausaB : MonoBehaviour {
	//Variables que son necesarias para la pausa
	private GUITexture PauBtn;
	/// <summary>
	/// This flag is static and separate from Pausa.EsPausado. Start resets it on each scene load.
	/// </summary>
	public static  bool EsPausado=false; //Variable para saber si esta pausado o no
	private	ParametrosGUITexture funciones;


	public GUITexture camerabu;
	/// <summary>
	/// It starts at 0 on every load and is not read back from the saved CamMode here, so the first
	/// press always selects mode 1.
	/// </summary>
	private int camnum=0;	// Esta variable guarda el modo de cámara: isométrica (0), tercera persona (1) o suave (2)
	
	// camara
	public Camera micam;
	
	//funciones de cada camara
	private ZoomCameraPenelope zoomCam;
	private ZoomCam2 smoothCam;
	public GUITexture Marco;
	public AudioClip audioclick;
	public GameObject controlador;
	public GUIText contador;
	public Transform targetn;




	//Función que se ejecuta al inicio al principio de que en Start
	public virtual void Awake(){
		//Damos a la variable local PauBtn el gameobject que ejecuta este codigo, el gameobbject en Unity Pausa
		PauBtn=(GUITexture)GetComponent(typeof(GUITexture));
		// micam must carry both ZoomCameraPenelope and ZoomCam2. SwCam enables at most one of them
		// at a time.
		zoomCam=(ZoomCameraPenelope)micam.GetComponent(typeof(ZoomCameraPenelope));
		smoothCam=(ZoomCam2)micam.GetComponent(typeof(ZoomCam2));

	}

	//función al inicio nada más cargar la escena
	public virtual void Start () {
	//ponemos el tiempo a 1 que equivale a un tiempo normal
		Time.timeScale=1;
		//la variable ispause la ponemos a false
		EsPausado=false;
		// The frame stays hidden until the pause button is pressed. Pausado hides it again.
		Marco.enabled=false;
		funciones=(ParametrosGUITexture)GetComponent(typeof(ParametrosGUITexture));

	}
	
//función que se ejecuta en cada frame
	public virtual void Update () {
		//si hay contacto con la pantalla
		if(Input.touchCount>0){
		//reccoremos todos los contactos 
		for(int i=0; i<Input.touchCount; i++){
		
			//si el contacto(la pulsación) está dentro del area del objeto al que está    asignado el script
			if(PauBtn.HitTest(Input.GetTouch(i).position)){
					//cambiamos la variable de pausado cuando el toque es el initbegan
					if(Input.GetTouch(i).phase ==TouchPhase.Began){
						// This branch only enters the pause. Pausado reverses the counter, the
						// frame, timeScale and the controller.
						EsPausado=true;
						contador.enabled=false;
						DesactivarPausa.Ocupado=true;
						Marco.enabled=true;
						//la variable timeScale nos sirve para multiplicar el tiempo fisico por el valor que le asignamos, por ejemplo a 1 el tiempo lo multiplicamos por 1 por lo que no variamos el tiempo y se queda normal, si lo ponemos a 0.1f estamos multiplicando por 0.1 por lo que por ejemplo un segundo pasaria a ser 0.1 sengundos por lo que habria formado una camara lenta
						//si el valor es 0.01f significa que estamos casi parados, ya que pasar cada frame pasaria de 1 sengundo a 0.01, con lo que obtendriamos prácticamente una pausa completa
						//en nuestro juego no solo usamos estos tiempos en nuestro movimiento del personaje, sino que usamos estos tiempos en la pausa tambien
						Time.timeScale=0.01f;
																		
						//activamos los botones del menu de pausa
						controlador.SetActive(true);
					}
		   
					
			}
			
			//detectamos los cambios de camaras
			if(camerabu.HitTest(Input.GetTouch(i).position)){
			
				//aplicamos el cambio de cámara en función de sus respectivos scripts
				if(Input.GetTouch(i).phase ==TouchPhase.Began){
					//aplicamos el cambio de cámara
					camnum+=1;
					//Mandamos el audio del click de los botones
					
					audio.PlayOneShot(audioclick);
					//Ponemos el número a 0 si llega a 3
					camnum= camnum %3; //Tres cámaras
					// camnum has already wrapped here, so presses cycle 0, 1, 2, 0. For example,
					// from 2 the press gives 3, and 3 % 3 gives 0.
					SwCam();
				}

			}
		   }
		}
	}
	
	
	
	/// <summary>
	/// SwCam saves camnum as CamMode, enables the matching script (none for 0, ZoomCameraPenelope
	/// for 1, ZoomCam2 for 2), tints the button and re-aims micam at targetn. Values outside 0 to 2
	/// change nothing.
	/// </summary>
	public virtual void SwCam(){
	
		//usamos un modo llamado SWCam o switch cam

		//utilizamos esta variable camnum donde guardamos el número de pulsaciones dadas
		//y le damos diferentes acciones en función de la pulsación número

		
		//isométrica
		if(camnum == 0) {
			//guardamos
			PlayerPrefs.SetInt("CamMode",0);
			// With both scripts disabled, the camera keeps its position and is only re-aimed
			// below.
			zoomCam.enabled = false;
			smoothCam.enabled=false;
			//cambiamos el color de cámara para dar claridad al usuario
			camerabu.color=Color.blue;
			//dirigimos la cámara siempre a su objetivo para que no haya errores
			micam.transform.LookAt(targetn,targetn.up);
			
		//tercera persona
		} else if(camnum == 1) {

			PlayerPrefs.SetInt("CamMode",1);
			zoomCam.enabled = true;
			smoothCam.enabled=false;
			//cambiamos el color de la cámara
			camerabu.color=Color.red;
			micam.transform.LookAt(targetn,targetn.up);
			
		}else if(camnum==2){
			
			PlayerPrefs.SetInt("CamMode",2);
			zoomCam.enabled = false;
			smoothCam.enabled=true;
			camerabu.color=Color.green;
			micam.transform.LookAt(targetn,targetn.up);
			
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
				// This restores the counter and hides the frame, undoing the pause branch in
				// Update.
				contador.enabled=true;
				Marco.enabled=false;
					//Ponemos el tiempo a 1s
					Time.timeScale=1;
						//Desactivamos los botones de pausa
						controlador.SetActive(false);
				}
			}
		}
}
}
