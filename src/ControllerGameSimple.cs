using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ControllerGameSimple : MonoBehaviour
{
	public bool Quality;
	public GameObject Chica;
	public Camera camera1FollowWithZoom;
	public Camera camera2TopView;
	public Camera camera3SideCamera;
	private CameraRelativeControlExt playerMov;
	private CharacterController characterControllerChica;
	private PlayerInventory playerInventory;
	public GameObject Luz;
	private Light luzswitch;
	private LensFlare lentes;
	/// <summary>
	/// numdraugar is shown against totaldraugar as "Draukill : n/total".
	/// </summary>
	private int numdraugar = 0;
	public int totaldraugar = 0;
	public int numbateri = 0;
	public int totalbateri = 0;
	private bool isCamera1 = true;
	private GameObject gameObjectCamera1FollowWithZoom;
	private GameObject gameObjectCamera2TopView;
	private GameObject gameObjectcamera3SideCamera;
	//Añadidas por nosotros
	//Para el boton B
	private bool usaBotonB = true;
	public float energia;
	public GUIText enertext; //lo Añadi yo, nosotros porque el guitext del botonB no me funcionaba e hice esto
	private Animator playanim;
	private HashIDs hash;
	//iniciarlizamos el estado inicial para poder usar la palanca 
	public bool enLlaves = false;
	public bool recogidas = false;
	public bool enpalanca = false; //para usar palanca o se activan mas tarde
	public bool enbotones = false; //para deteccion 

	//Copiado de lo Unity standard para llamar a camara al estado inicial
	public virtual void Awake()
	{
		hash = (HashIDs)GameObject.FindGameObjectWithTag(Tags.gameController).GetComponent(typeof(HashIDs));
		luzswitch = (Light)Luz.GetComponent(typeof(Light));
		lentes = (LensFlare)Luz.GetComponent(typeof(LensFlare));
		playerMov = (CameraRelativeControlExt)Chica.GetComponent(typeof(CameraRelativeControlExt));
		playerInventory = (PlayerInventory)Chica.GetComponent(typeof(PlayerInventory));
		playanim = (Animator)Chica.GetComponent(typeof(Animator));
		enertext.enabled = false;
	}


	//Copiado de llamadas de Unity inicialziacion
	public virtual void Start()
	{
		characterControllerChica = (CharacterController)Chica.GetComponent(typeof(CharacterController));
		gameObjectCamera1FollowWithZoom = camera1FollowWithZoom.gameObject;
		gameObjectCamera2TopView = camera2TopView.gameObject;
		gameObjectcamera3SideCamera = camera3SideCamera.gameObject;
		// Start overrides the inspector values: energy starts at 0, so SinEner runs every frame
		// until energia is raised above zero.
		isCamera1 = false;
		energia = 0;
		numdraugar = 0;
		recogidas = false;
	}

	public virtual void Update()
	{
		// isCamera1 drains 5 per second and the torch drains 2, so 7 with both on. For example,
		// 100 energy with both on lasts about 14 s. A new ShowEner coroutine starts every draining
		// frame, and each one loops until energy runs out or the pause is set.
		if (!(energia <= 0))
		{
			//Para la barra de energia
			if (isCamera1)
			{
				StartCoroutine(ShowEner());
				energia -= Time.deltaTime * 5;
			}

			if (luzswitch.enabled)
			{
				StartCoroutine(ShowEner());
				energia -= Time.deltaTime * 2;
			}
		}

		// At zero or below, the follow camera is forced back on and the torch off every frame, so
		// neither can stay on without energy.
		if (!(energia > 0))
			SinEner();

		//si un gameobject con este script (draugar) tiene el bool de matouno en true, ponemos a false la pausa pa que deje usar la camara y suelo el bool en false
		if (playerMov.matouno)
		{
			// The flag is consumed so each kill is counted once, and the pause is lifted.
			numdraugar++;
			playerMov.matouno = false;
			DesactivarPausa.Ocupado = false;
			//damos texto al text en ingles que sigue la cadena de texto
			guiText.text = "Draukill : " + numdraugar + "/" + totaldraugar;
		}

		//si tenemos la pausa activada desactivamos texto para mostrar al jugador
		if (DesactivarPausa.Ocupado)
		{
			enertext.enabled = false;
			guiText.enabled = false;
		}
		else //si no esta activado la pausa hacemos lo contrario
		{
			enertext.enabled = true;
			guiText.enabled = true;
		}
	}

	//si no tenemos energia
	public virtual void SinEner()
	{
		usaBotonB = true;
		isCamera1 = false;
		luzswitch.enabled = false;
		lentes.enabled = false;
		gameObjectCamera2TopView.SetActive(false);
		gameObjectCamera1FollowWithZoom.SetActive(true);
		RenderSettings.fogDensity = 0.015f;
		enertext.text = LanguageManager.GetText("energi");
	}

	//mientras mas tengamos/usemos luz y camaras comienza a disminuir y mostramos el porcentaje
	public virtual IEnumerator ShowEner()
	{
		// The loop ends when energy is gone or the pause is on, and then the text is hidden.
		while (!(energia <= 0) && !DesactivarPausa.Ocupado)
		{
			enertext.enabled = true;
			enertext.text = "Power: " + Mathf.RoundToInt(energia) + "%";

			yield return null;
		}

		enertext.enabled = false;
	}

	public virtual void ButtonATouchedDown()
	{
		//si estamos en la vista cenital volvemos a la camara que sigue al personaje, si no y tenemos energia pasamos a la cenital
		if (isCamera1)
		{
			gameObjectCamera2TopView.SetActive(false);
			gameObjectCamera1FollowWithZoom.SetActive(true);
			RenderSettings.fogDensity = 0.015f;
			usaBotonB = true;
		}
		else if (!(energia <= 0))
		{
			gameObjectCamera1FollowWithZoom.SetActive(false);
			gameObjectCamera2TopView.SetActive(true);
			// Fog is thinner in the top view; 0.015 is restored whenever the follow camera
			// returns.
			RenderSettings.fogDensity = 0.005f;
			luzswitch.enabled = false;
			lentes.enabled = false;
			// The torch is forced off in the top view, and B cannot toggle it until the follow
			// camera returns.
			usaBotonB = false;
		}
		else
			guiText.text = LanguageManager.GetText("ingame1");

		isCamera1 = !isCamera1;
	}

	//con el boton B encendemos y apagamos camara y luz en caso de que tengamos, tmb usamos este mismo boton para usar la palanca en caso de estar a su lado
	public virtual IEnumerator ButtonBTouchedDown()
	{
		//si estamos cerca de la palanca
		if (enpalanca)
		{
			// This is an iterator, so nothing here runs unless the caller uses StartCoroutine.
			// Each message stays for 3 s and is then cleared. BajaPalanca sets the busy flag itself,
			// only with the key.
			playerMov.BajaPalanca(); //queremos que el personaje baje la palanca
			if (playerInventory.hasKey)
			{
				guiText.text = LanguageManager.GetText("ingame5");
				yield return new WaitForSeconds(3);
				guiText.text = string.Empty;
			}
			else
			{
				guiText.text = LanguageManager.GetText("ingame6");
				yield return new WaitForSeconds(3);
				guiText.text = string.Empty;
			}
		}

		//lo mismo del anterior pero con el boton para abrir las puertas
		if (enbotones)
		{
			DesactivarPausa.Ocupado = true;
			playerMov.TocaBotones();
			guiText.text = LanguageManager.GetText("ingame5");
			playerInventory.hasKey = true;
			yield return new WaitForSeconds(3);
			guiText.text = string.Empty;
		}

		//lo mismo del anterior pero para las llaves de la zona central
		if (enLlaves)
		{
			// When enLlaves is set, the else below skips the torch toggle. The lever and button
			// blocks above do not skip it.
			recogidas = true;
			guiText.text = LanguageManager.GetText("ingame2");
			playerInventory.hasKey = true;
			yield return new WaitForSeconds(3);
			guiText.text = string.Empty;
		}

		//si no esta usando el boton, no esta realizando un ataque o una animacion y tampoco esta usando palanca
		else if (usaBotonB && !playerMov.botonear && !CameraRelativeControlExt.palancar)
			//si tenemos energia puede cambiar la luz
			if (!(energia <= 0))
			{
				luzswitch.enabled = !luzswitch.enabled;
				lentes.enabled = !lentes.enabled;
			}
			else if (!(energia > 0))
			{
				guiText.text = LanguageManager.GetText("ingame1");
				yield return new WaitForSeconds(3);
				guiText.text = string.Empty;
			}
	}	

	public virtual void ButtonCTouchedDownAndContinue()
	{
		//si esta deslizandose realiza la animacion al personaje y lo desliza el salto
		if (playerMov.deslizar)
			playerMov.PorSuelo();
	}

	public virtual void ButtonCTouchedDown()
	{
		//si esta en contacto con la pared realiza la animacion del personaje saltando
		if (playerMov.enPared)
			playerMov.Perraca();
	}

	public virtual void CameraInButton()
	{
		//activamos camara lateral y desactivamos el resto
		gameObjectCamera2TopView.SetActive(false);
		gameObjectCamera1FollowWithZoom.SetActive(false);
		// Nothing in this class deactivates the side camera again.
		gameObjectcamera3SideCamera.SetActive(true);
	}
}
