using System;
using System.Collections;
using Boo.Lang.Runtime;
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
		this.hash = (HashIDs)((GameObject)GameObject.FindGameObjectWithTag("GameController")).GetComponent(typeof(HashIDs));
		this.luzswitch = (Light)this.Luz.GetComponent(typeof(Light));
		this.lentes = (LensFlare)this.Luz.GetComponent(typeof(LensFlare));
		this.playerMov = (CameraRelativeControlExt)this.Chica.GetComponent(typeof(CameraRelativeControlExt));
		this.playerInventory = (PlayerInventory)this.Chica.GetComponent(typeof(PlayerInventory));
		this.playanim = (Animator)this.Chica.GetComponent(typeof(Animator));
		((Behaviour)this.enertext).enabled = false;
	}


	//Copiado de llamadas de Unity inicialziacion
	public virtual void Start()
	{
		this.characterControllerChica = (CharacterController)this.Chica.GetComponent(typeof(CharacterController));
		this.gameObjectCamera1FollowWithZoom = ((Component)this.camera1FollowWithZoom).gameObject;
		this.gameObjectCamera2TopView = ((Component)this.camera2TopView).gameObject;
		this.gameObjectcamera3SideCamera = ((Component)this.camera3SideCamera).gameObject;
		// Start overrides the inspector values: energy starts at 0, so SinEner runs every frame
		// until energia is raised above zero.
		this.isCamera1 = false;
		this.energia = 0;
		this.numdraugar = 0;
		this.recogidas = false;
	}

	public virtual void Update()
	{
		// isCamera1 drains 5 per second and the torch drains 2, so 7 with both on. For example,
		// 100 energy with both on lasts about 14 s. A new ShowEner coroutine starts every draining
		// frame, and each one loops until energy runs out or the pause is set.
		if (!(this.energia <= 0))
		{
			//Para la barra de energia
			if (this.isCamera1)
			{
				((MonoBehaviour)this).StartCoroutine_Auto(this.ShowEner());
				this.energia -= Time.deltaTime * 5;
			}

			if (((Behaviour)this.luzswitch).enabled)
			{
				((MonoBehaviour)this).StartCoroutine_Auto(this.ShowEner());
				this.energia -= Time.deltaTime * 2;
			}
		}

		// At zero or below, the follow camera is forced back on and the torch off every frame, so
		// neither can stay on without energy.
		if (!(this.energia > 0))
			this.SinEner();

		//si un gameobject con este script (draugar) tiene el bool de matouno en true, ponemos a false la pausa pa que deje usar la camara y suelo el bool en false
		if (this.playerMov.matouno)
		{
			// The flag is consumed so each kill is counted once, and the pause is lifted.
			this.numdraugar++;
			this.playerMov.matouno = false;
			DesactivarPausa.Ocupado = false;
			//damos texto al text en ingles que sigue la cadena de texto
			((Component)this).guiText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Draukill : ", this.numdraugar), "/"), this.totaldraugar);
		}

		//si tenemos la pausa activada desactivamos texto para mostrar al jugador
		if (DesactivarPausa.Ocupado)
		{
			((Behaviour)((Component)this.enertext).guiText).enabled = false;
			((Behaviour)((Component)this).guiText).enabled = false;
		}
		else //si no esta activado la pausa hacemos lo contrario
		{
			((Behaviour)((Component)this.enertext).guiText).enabled = true;
			((Behaviour)((Component)this).guiText).enabled = true;
		}
	}

	//si no tenemos energia
	public virtual void SinEner()
	{
		this.usaBotonB = true;
		this.isCamera1 = false;
		((Behaviour)this.luzswitch).enabled = false;
		((Behaviour)this.lentes).enabled = false;
		this.gameObjectCamera2TopView.SetActive(false);
		this.gameObjectCamera1FollowWithZoom.SetActive(true);
		RenderSettings.fogDensity = 0.015f;
		((Component)this.enertext).guiText.text = LanguageManager.GetText("energi");
	}

	//mientras mas tengamos/usemos luz y camaras comienza a disminuir y mostramos el porcentaje
	public virtual IEnumerator ShowEner()
	{
		// The loop ends when energy is gone or the pause is on, and then the text is hidden.
		while (!(this.energia <= 0) && !DesactivarPausa.Ocupado)
		{
			((Behaviour)this.enertext).enabled = true;
			((Component)this.enertext).guiText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Power: ", Mathf.RoundToInt(this.energia)), "%");

			yield return null;
		}

		((Behaviour)this.enertext).enabled = false;
	}

	public virtual void ButtonATouchedDown()
	{
		//si estamos en la vista cenital volvemos a la camara que sigue al personaje, si no y tenemos energia pasamos a la cenital
		if (this.isCamera1)
		{
			this.gameObjectCamera2TopView.SetActive(false);
			this.gameObjectCamera1FollowWithZoom.SetActive(true);
			RenderSettings.fogDensity = 0.015f;
			this.usaBotonB = true;
		}
		else if (!(this.energia <= 0))
		{
			this.gameObjectCamera1FollowWithZoom.SetActive(false);
			this.gameObjectCamera2TopView.SetActive(true);
			// Fog is thinner in the top view; 0.015 is restored whenever the follow camera
			// returns.
			RenderSettings.fogDensity = 0.005f;
			((Behaviour)this.luzswitch).enabled = false;
			((Behaviour)this.lentes).enabled = false;
			// The torch is forced off in the top view, and B cannot toggle it until the follow
			// camera returns.
			this.usaBotonB = false;
		}
		else
			((Component)this).guiText.text = LanguageManager.GetText("ingame1");

		this.isCamera1 = !this.isCamera1;
	}

	//con el boton B encendemos y apagamos camara y luz en caso de que tengamos, tmb usamos este mismo boton para usar la palanca en caso de estar a su lado
	public virtual IEnumerator ButtonBTouchedDown()
	{
		//si estamos cerca de la palanca
		if (this.enpalanca)
		{
			// This is an iterator, so nothing here runs unless the caller uses StartCoroutine.
			// Each message stays for 3 s and is then cleared. BajaPalanca sets the busy flag itself,
			// only with the key.
			this.playerMov.BajaPalanca(); //queremos que el personaje baje la palanca
			if (this.playerInventory.hasKey)
			{
				((Component)this).guiText.text = LanguageManager.GetText("ingame5");
				yield return new WaitForSeconds((float)3);
				((Component)this).guiText.text = string.Empty;
			}
			else
			{
				((Component)this).guiText.text = LanguageManager.GetText("ingame6");
				yield return new WaitForSeconds((float)3);
				((Component)this).guiText.text = string.Empty;
			}
		}

		//lo mismo del anterior pero con el boton para abrir las puertas
		if (this.enbotones)
		{
			DesactivarPausa.Ocupado = true;
			this.playerMov.TocaBotones();
			((Component)this).guiText.text = LanguageManager.GetText("ingame5");
			this.playerInventory.hasKey = true;
			yield return new WaitForSeconds((float)3);
			((Component)this).guiText.text = string.Empty;
		}

		//lo mismo del anterior pero para las llaves de la zona central
		if (this.enLlaves)
		{
			// When enLlaves is set, the else below skips the torch toggle. The lever and button
			// blocks above do not skip it.
			this.recogidas = true;
			((Component)this).guiText.text = LanguageManager.GetText("ingame2");
			this.playerInventory.hasKey = true;
			yield return new WaitForSeconds((float)3);
			((Component)this).guiText.text = string.Empty;
		}

		//si no esta usando el boton, no esta realizando un ataque o una animacion y tampoco esta usando palanca
		else if (this.usaBotonB && !this.playerMov.botonear && !CameraRelativeControlExt.palancar)
			//si tenemos energia puede cambiar la luz
			if (!(this.energia <= 0))
			{
				((Behaviour)this.luzswitch).enabled = !((Behaviour)this.luzswitch).enabled;
				((Behaviour)this.lentes).enabled = !((Behaviour)this.lentes).enabled;
			}
			else if (!(this.energia > 0))
			{
				((Component)this).guiText.text = LanguageManager.GetText("ingame1");
				yield return new WaitForSeconds((float)3);
				((Component)this).guiText.text = string.Empty;
			}
	}	

	public virtual void ButtonCTouchedDownAndContinue()
	{
		//si esta deslizandose realiza la animacion al personaje y lo desliza el salto
		bool tmpDeslizar = true;
		if (this.playerMov.deslizar == tmpDeslizar)
			this.playerMov.PorSuelo();
	}

	public virtual void ButtonCTouchedDown()
	{
		//si esta en contacto con la pared realiza la animacion del personaje saltando
		bool tmpEnPared = true;
		if (this.playerMov.enPared == tmpEnPared)
			this.playerMov.Perraca();
	}

	public virtual void CameraInButton()
	{
		//activamos camara lateral y desactivamos el resto
		this.gameObjectCamera2TopView.SetActive(false);
		this.gameObjectCamera1FollowWithZoom.SetActive(false);
		// Nothing in this class deactivates the side camera again.
		this.gameObjectcamera3SideCamera.SetActive(true);
	}

	public virtual void Main()
	{
	}
}
