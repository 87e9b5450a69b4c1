using UnityEngine;

/// <summary>
/// Pause menu state. Seven flags choose which object groups are visible, and the touch handlers
/// switch them and save settings to PlayerPrefs.
/// </summary>
[System.Serializable]
public class CtrlEstadosGame : MonoBehaviour {
	private bool menu;
	private bool opt1;
	private bool idio;
	private bool social;
	private bool Ctrlw;
	private bool Graph;
	private bool ComoJug;
	public GameObject[] tbObOp;
	public GameObject[] tbObMen;
	public GameObject[] tbObIdio;
	public GameObject[] tbObGraph;
	public GameObject[] tbObSocial;
	public GameObject[] tbObCtrl;
	public GameObject[] tbObComo;
	public GUITexture ComoJG;
	public GUITexture tutos;
	public GUITexture pistas;
	public GUITexture Idioma;
	public GUITexture subti;
	public GUITexture Controles; 
	public GUITexture Grafis;
	public GUITexture Salirop;
	public GUITexture Salirjueg;
	public GUITexture OptionBu;
	public GUITexture pausa;
	public GUITexture reanudar;
	public GUITexture Marco;
	public GameObject Tinvejex;
	public GameObject Tinvejey;
	public GameObject TQuality;
	public GameObject TAntialias;
	private GUITexture tocoejex;
	private GUITexture tocoejey;
	private GUITexture tocoquali;
	private GUITexture tocoalias;
	public int nexlev;

	private LanguageManager csLanguage;
	//valores del touch
	private int pulsados;
	public GUIText textohd;
	public GUIText textopart;
	public GUIText textejey;
	public GUIText textejex;
	//guarda nivel gráficos.
	private int qualityLevel;
	private bool particulas;
	private int saveparti;
	//valores para el switch de eje X e Y
	private float ejex;
	private float ejey;
	private bool usadoejes;

	//valores para los subtítulos
	private int subtitulos;
	private bool subtitulox;

	//sonido
	//El nombre del sonido.
	public AudioClip audioclick;
	// todo lo referente a las pistas de subtítulos
	public GameObject miguia;
	// variable de pistas 
	private Pistas subloq;
	public GameObject pauboton;
	public GUITexture siguia;
	// Use this for initialization

	// el awake está preparado para cuando cargue el programa. Además, los sitch on o off, 
	// deberian aparacer en el awake, para que cuando el programa empieze ya estén cargadas las variables
	// y por lo tanto, cargue al comenzar todo, y luego me lo pille el start.

	public void Awake () {
		//Hacemos el chequeo de los subtítulos
		subtitulos = PlayerPrefs.GetInt("subti");
		// A missing key reads as 0, so subtitles start off. Any value other than 0 or 1 also
		// leaves them off.
		if (subtitulos == 1) { PlayerPrefs.SetInt("subti", 1); subtitulox = true; }
		if (subtitulos == 0) { PlayerPrefs.SetInt("subti",0); subtitulox = false; }
		guiText.text = "";
		ejex = PlayerPrefs.GetFloat("elejex", 100);
		ejey = PlayerPrefs.GetFloat("elejey", -100);
		//usadoejes, comprueba si ya hemos usado el botón de los ejes(crea la variable)
		usadoejes = PlayerPrefs.HasKey("elejex");
		if (!usadoejes) {
			PlayerPrefs.SetFloat("elejex", 100);
			PlayerPrefs.SetFloat("elejey", -100);
		} else {	
			PlayerPrefs.SetFloat("elejex",ejex);
			PlayerPrefs.SetFloat("elejey", ejey);
		}
		//obtenemos la textura para los click de los ejes
		tocoejex = Tinvejex.GetComponent(typeof(GUITexture)) as GUITexture;
		tocoejey = Tinvejey.GetComponent(typeof(GUITexture)) as GUITexture;
		tocoquali = TQuality.GetComponent(typeof(GUITexture)) as GUITexture;
		tocoalias = TAntialias.GetComponent(typeof(GUITexture)) as GUITexture;

		//guardar los parametros de graficos privados

		textopart.color = !particulas ? Color.red : Color.green; 
		// A missing key reads as 0, so a first run gets the low level. Values other than 0 to 2
		// leave both the label and the quality untouched.
		qualityLevel = PlayerPrefs.GetInt("Quality");
		pulsados = qualityLevel;
		if (qualityLevel == 0) {
			textohd.text = "Baja";
			QualitySettings.SetQualityLevel(0);
		}
		if (qualityLevel == 1) {
			textohd.text = "Media";
			QualitySettings.SetQualityLevel(1);
		}
		if (qualityLevel == 2) {
			textohd.text = "Alta";
			QualitySettings.SetQualityLevel(2);
		}
	}

	public void Start () {
		subloq = miguia.GetComponent(typeof(Pistas)) as Pistas;

		guiText.text = "";
		playing ();
		saveparti = PlayerPrefs.GetInt("Particulas");
		// A stored value other than 0 or 1 keeps particulas false and keeps the color set in
		// Awake.
		if (saveparti == 0) {particulas = false; textopart.color = Color.red;}
		else if (saveparti == 1)  {particulas = true; textopart.color = Color.green;}

		//Carga la picha de las teclas
		SwithColor ();
		SwithColorY ();
	}

	// Puesta en marcha boton para cambiar los ejex
	public void SwithColor () {
		if (ejex == 100) {
			textejex.text = "joy horizontal +";
			textejex.color = Color.green;
		} else {
			textejex.text = "joy horizontal -";
			textejex.color = Color.magenta;
		}
	}

	// Puesta en marcha boton para cambiar los ejey
	public void SwithColorY () {
		if (ejey == 100) {
			textejey.text = "joy vertical +";
			textejey.color = Color.green;
		} else {
			textejey.text = "joy vertical -";
			textejey.color = Color.magenta;
		}
	}

	// Update is called once per frame
	public void Update () {

		if (DesactivarPausa.Ocupado) 
			miguia.SetActive(false);
		else
			miguia.SetActive(true);

		//Activa la guia de teclado si detecta que esta el muestropistas activo
		if (subloq.muestropistas) { 
			pauboton.SetActive(false);
			miguia.SetActive(true);
		} else
		{
			pauboton.SetActive(true);
			miguia.SetActive(false);
		}

		if(Input.touchCount > 0) {
			int i;
			// Buttons fire only on the frame the first touch begins. Every touch present on that
			// frame is tested, not only touch 0.
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				for (i = 0; i < Input.touchCount; i++) {
					// Handlers run in this order and each one changes the panel flags, so a later
					// button in the same pass sees the new panel; overlapping buttons can fire
					// together.
					if (OptionBu.HitTest(Input.GetTouch(i).position) && menu) {
							option ();
							audio.PlayOneShot (audioclick);
						}

					// reanudar la partida
					if (reanudar.HitTest(Input.GetTouch(i).position) && menu) {
						playing ();
						Time.timeScale = 1;
						Marco.enabled = false;
						DesactivarPausa.Ocupado = false;
						audio.PlayOneShot (audioclick);
						guiText.text = "";
					}

					//boton pausa con desactivador de función
					if (pausa.HitTest(Input.GetTouch(i).position) && !subloq.muestropistas) {
						menunw ();
						audio.PlayOneShot (audioclick);
					}
						
					if (ComoJG.HitTest(Input.GetTouch(i).position) && menu) {
							ComoXug ();
							audio.PlayOneShot (audioclick);
						}
					
					if (tutos.HitTest(Input.GetTouch(i).position) && ComoJug) {
							// Time.timeScale is global and carries over to the loaded scene, so it
							// is reset to 1 first.
							Time.timeScale = 1;
							PlayerPrefs.SetInt ("Nivel", 0);
							Application.LoadLevel (2);
							audio.PlayOneShot (audioclick);
						}

					//boton salir al juego
					if (siguia.HitTest(Input.GetTouch(i).position) && ComoJug && !subloq.soytuto) {
							playing ();
							Time.timeScale = 1;
							Marco.enabled = false;
							DesactivarPausa.Ocupado = false;
							audio.PlayOneShot (audioclick);
							guiText.text = "";
							// Closes the menu the same way resume does, then turns on hints, which
							// makes the next Update hide the pause button and show the guide. This
							// button is not offered while soytuto is set.
							subloq.muestropistas = true;
						}

					//Boton para idiomas 
					if (Idioma.HitTest(Input.GetTouch(i).position) && opt1) {
						idioma ();
						audio.PlayOneShot(audioclick);
					}

					//Boton para cambiar subtitulos
					if (subti.HitTest(Input.GetTouch(i).position) && idio) {
						subtitulox = !subtitulox;
						switchtx();
						audio.PlayOneShot (audioclick);
					}

					//botón ctrl PAD
					if (Controles.HitTest(Input.GetTouch(i).position) && opt1) {
						Ctrlwind ();
						audio.PlayOneShot (audioclick);
					}

					//botón ctrl Graficos
					if (Grafis.HitTest(Input.GetTouch(i).position) && opt1) {
						Graficos ();
						audio.PlayOneShot (audioclick);
					}

					//botón para salir de opciones
					if (Salirop.HitTest(Input.GetTouch(i).position) && opt1) {
						menunw ();
						audio.PlayOneShot (audioclick);
					}
					
					//botón para salir al juego
					if (Salirjueg.HitTest(Input.GetTouch(i).position) && menu) {
						Application.LoadLevel (1);
						Time.timeScale = 1;
						audio.PlayOneShot (audioclick);
						guiText.text = "";
					}

					//botones para los joystick
					if (tocoejex.HitTest(Input.GetTouch(i).position) && Ctrlw) {
						usadoejes = true;
						// Flips between 100 and -100. SwithColor shows "-" for any value other
						// than exactly 100.
						ejex = ejex * -1;
						PlayerPrefs.SetFloat("elejex", ejex);
						audio.PlayOneShot (audioclick);
						SwithColor ();
					}

					if (tocoejey.HitTest(Input.GetTouch(i).position) && Ctrlw) {
						usadoejes = true;
						ejey = ejey * -1;
						PlayerPrefs.SetFloat("elejey", ejey);
						audio.PlayOneShot (audioclick);
						SwithColorY ();
					}

					//cambia el nivel de particulas
					if (tocoalias.HitTest(Input.GetTouch(i).position) && Graph) {
						audio.PlayOneShot (audioclick);
						particulas = !particulas;
						guiText.text = "Debes reiniciar la escena para aplicar cambios";
					}

					//menu para calidad gráfica
					if (tocoquali.HitTest(Input.GetTouch(i).position) && Graph) {					
						// Cycles 0, 1, 2, 0: from 2, ++ gives 3 and % 3 gives 0. Only the saved
						// value changes here. Awake applies it on the next load, hence the restart
						// notice.
						++pulsados;
						audio.PlayOneShot (audioclick);
						pulsados = pulsados % 3;
						SwitchQHD ();
						guiText.text = "Debes reiniciar la escena para aplicar cambios";
					}

					//cambiar colores graficos
					textopart.color = !particulas ? Color.red : Color.green; 
				
					if (particulas)
						PlayerPrefs.SetInt ("Particulas", 1);
					if (!particulas)
						PlayerPrefs.SetInt ("Particulas", 0);

				} //fin for
			} //fin phase
		} // fin if Input
	} // fin Update

	public void switchtx () {

		if (subtitulox) 
			PlayerPrefs.SetInt("subti", 1);
		if (!subtitulox)
			PlayerPrefs.SetInt("subti", 0);
	}

	//HQ sin touch
	public void SwitchQHD () {
		if (pulsados == 0) {
			PlayerPrefs.SetInt ("Quality", 0);
			textohd.text = "Baja";
		} else if (pulsados == 1) {
			PlayerPrefs.SetInt ("Quality", 1);
			textohd.text = "Media";
		} else if (pulsados == 2) {
			PlayerPrefs.SetInt ("Quality", 2);
			textohd.text = "Alta";
		}
	}

	//cambiar secciones del menu
	public void SwitchCosas () {

		// Every group is set on each call, so exactly the groups whose flag is true stay active.
		for (int i=0; i< tbObMen.Length; i++)
			tbObMen[i].SetActive(menu);

		for (int i=0; i< tbObOp.Length; i++)
			tbObOp[i].SetActive(opt1);

		for (int i=0; i< tbObIdio.Length; i++)
			tbObIdio[i].SetActive(idio);

		for (int i=0; i< tbObGraph.Length; i++)
			tbObGraph[i].SetActive(Graph);

		for (int i=0; i< tbObSocial.Length; i++)
			tbObSocial[i].SetActive(social);
	
		for (int i=0; i< tbObCtrl.Length; i++)
			tbObCtrl[i].SetActive(Ctrlw);

		for (int i=0; i< tbObComo.Length; i++)
			tbObComo[i].SetActive(ComoJug);
	}

	//scripts para menus

		public void playing () {
		opt1 = false;
		idio = false;
		Ctrlw = false;
		menu = false;
		Graph = false;
		ComoJug = false;
		SwitchCosas ();
	}

	public void menunw () {
		opt1 = false;
		idio = false;
		Ctrlw = false;
		menu = true;
		Graph = false;
		ComoJug = false;
		SwitchCosas ();
	}

	/// <summary>
	/// menu stays true so the main-menu buttons keep working beside the how-to-play page.
	/// </summary>
	public void ComoXug() {
		opt1 = false;
		menu = true;
		idio = false;
		Graph = false;
		Ctrlw = false;
		ComoJug = true;
		SwitchCosas ();
	}

	public void option () {
		opt1 = true;
		menu = false;
		idio = false;
		Graph = false;
		Ctrlw = false;
		ComoJug = false;
		SwitchCosas ();
	}
	//botones de opciones
	public void idioma () {
		// Options sub-pages keep opt1 true so the options buttons stay live beside the open
		// sub-page.
		opt1 = true;
		menu = false;
		idio = true;
		Graph = false;
		Ctrlw = false;
		ComoJug = false;
		SwitchCosas ();
	}

	public void Graficos () {
		opt1 = true;
		menu = false;
		idio = false;
		Graph = true;
		Ctrlw = false;
		ComoJug = false;
		SwitchCosas ();
	}

	public void Ctrlwind () {
		opt1 = true;
		menu = false;
		idio = false;
		Graph = false;
		Ctrlw = true;
		ComoJug = false;
		SwitchCosas ();
	}
}
