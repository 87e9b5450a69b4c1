/*
 * Runs a touch-driven options menu that shows one panel group at a time and saves settings to
 * PlayerPrefs: subtitles, the sign of the two joystick axes, graphics quality and particles.
 * Private bool flags record which panel is open, and SwitchCosas turns the matching GameObject
 * arrays on or off after each panel method changes them. Awake loads saved values and finds the
 * button textures, Start opens the main menu, and Update checks taps against each button only
 * while its panel flag is set.
 */
using UnityEngine;


[System.Serializable]
public class CtrlEstados : MonoBehaviour {
	
	private bool menu;
	private bool opt1;
	private bool idio;
	private bool social;
	private bool Ctrlw;
	private bool Graph;
	
	public GameObject[] tbObOp;
	public GameObject[] tbObMen;
	public GameObject[] tbObIdio;
	public GameObject[] tbObGraph; 
	public GameObject[] tbObSocial; 
	public GameObject[] tbObCtrl; 
	
	public GUITexture Idioma;
	public GUITexture subti; 
	public GUITexture Controles; 
	public GUITexture Grafis;
	public GUITexture Salir;
	
	public GameObject Tinvejex;
	public GameObject Tinvejey;
	public GameObject TQuality;
	public GameObject TAntialias;
	
	//botones
	private GUITexture tocoejex;
	private GUITexture tocoejey;
	private GUITexture tocoquali;
	private GUITexture tocoalias;
	
	private LanguageManager csLanguage; 
	
	private int pulsados;
	public GUIText textohd;
	public GUIText textopart;
	public GUIText textejey;
	public GUIText textejex;
	private int qualityLevel;
	private bool particulas;
	private int saveparti;
	private float ejex;
	private float ejey;
	private bool usadoejes;
	
	private int subtitulos;
	private bool subtitulox;
	
	public AudioClip audioclick;
	
	public void Awake ()
	{
		//subtitulos
		subtitulos = PlayerPrefs.GetInt("subti");
		
		// Only stored values 0 and 1 are handled; any other value leaves subtitulox at its default
		// false and the key unchanged.
		if(subtitulos == 1)
		{
			PlayerPrefs.SetInt("subti", 1);
			subtitulox = true;
		}
		
		if(subtitulos == 0)
		{
			PlayerPrefs.SetInt("subti", 0);
			subtitulox = false;
		}
		
		//ejes
		ejex =PlayerPrefs.GetFloat("elejex", 100);
		ejey = PlayerPrefs.GetFloat("elejey", -100);
		
		// ejes ya guardados se conservan; si no hay, se guardan 100 y -100
		usadoejes = PlayerPrefs.HasKey("elejex");
		if(!usadoejes)
		{
			PlayerPrefs.SetFloat("elejex", 100);
			PlayerPrefs.SetFloat("elejey", -100);
		}else
		{
			PlayerPrefs.SetFloat("elejex", ejex);
			PlayerPrefs.SetFloat("elejey", ejey);
		}
		
		// The four axis, quality and particle buttons are tested through the GUITexture found on
		// each assigned GameObject.
		tocoejex = (GUITexture)Tinvejex.GetComponent(typeof(GUITexture));
		tocoejey = (GUITexture)Tinvejey.GetComponent(typeof(GUITexture));
		tocoquali = (GUITexture)TQuality.GetComponent(typeof(GUITexture));
		tocoalias = (GUITexture)TAntialias.GetComponent(typeof(GUITexture));
		
		// particulas has not been read from PlayerPrefs yet, so this is always red; Start sets the
		// real color.
		textopart.color = !particulas ? Color.red : Color.green;
		
		// A missing key reads as 0 (low quality); pulsados starts from the saved level so quality
		// taps cycle on from it.
		qualityLevel = PlayerPrefs.GetInt("Quality");
		pulsados = qualityLevel;
		
		//por defecto
		if(qualityLevel == 0)
		{
			textohd.text = "Baja";
			QualitySettings.SetQualityLevel (0);
			
		}
		if(qualityLevel == 1)
		{
			textohd.text = "Media"; 
			QualitySettings.SetQualityLevel(1);
		}
		if(qualityLevel == 2)
		{ 
			textohd.text = "Alta"; 
			QualitySettings.SetQualityLevel(2);
		}
		
		
		
		
	
	}
	
	/// <summary>
	/// menunw runs before the particle setting loads, so every panel except the main menu starts
	/// hidden.
	/// </summary>
	public void Start()
	{
		menunw();
		
		//particulas
		saveparti = PlayerPrefs.GetInt("Particulas"); 
		
		if(saveparti == 0)
		{
			particulas = false;
			textopart.color = Color.red;
		}else 
			if(saveparti == 1)
			{
				particulas = true;
				textopart.color = Color.green;
			}
			
			SwithColor();
		SwithColorY();
	
	}
	public void SwithColor()
	{
		// ejex only ever holds 100 or -100 after Awake's defaults, so anything but 100 is shown as
		// the negative direction.
		if(ejex == 100)
		{
			textejex.text ="joy horizontal +";
			
			textejex.color = Color.green;
		}else
		{
			textejex.text ="joy horizontal -";
			textejex.color = Color.magenta;
		}
	}
	
	public void SwithColorY()
	{
		if(ejey == 100)
		{
			textejey.text ="joy vertical +"; 
			textejey.color = Color.green;
		}else
		{ 
			textejey.text ="joy vertical -"; 
			textejey.color = Color.magenta;
		}	
			
	}

	public void Update () 
	{
		
			
			
			// Buttons are checked only on the frame the first touch begins, but that frame tests
			// every touch currently on screen.
			if (Input.touchCount > 0)
			{
			
				if (Input.GetTouch(0).phase == TouchPhase.Began) 
				{
					for(int i=0; i<Input.touchCount;i++)
					{
						 
						// Each check requires its panel flag to be set; a single touch can
						// trigger every button whose area contains it.
						if(Idioma.HitTest(Input.GetTouch(i).position)&& opt1)
		{
			idioma();
			audio.PlayOneShot(audioclick);
		}
		
		
			if(Controles.HitTest(Input.GetTouch(i).position)&& opt1)
		{
			Ctrlwind ();
			audio.PlayOneShot(audioclick);
		}							
			
		
			if(subti.HitTest(Input.GetTouch(i).position)&& idio)
		{
			subtitulox = !subtitulox;
			switchtx ();
			audio.PlayOneShot(audioclick);
		}
		
			if(Grafis.HitTest(Input.GetTouch(i).position)&& opt1)
		{
			Graficos();
			audio.PlayOneShot(audioclick);
		}
				
				if(this.Salir.HitTest(Input.GetTouch(i).position)&& opt1)
		{
			menunw();
			audio.PlayOneShot(audioclick);
		}
				
				if(tocoejex.HitTest(Input.GetTouch(i).position)&& Ctrlw)
				{
					
					usadoejes = true;
					// Multiplying by -1 flips the sign and keeps the magnitude, so 100 becomes
					// -100 and back again.
					ejex *= -1;
					PlayerPrefs.SetFloat("elejex",ejex);
					SwithColor();
					
					audio.PlayOneShot(audioclick);
				}
				
				
			if(tocoejey.HitTest(Input.GetTouch(i).position)&& Ctrlw)
				{
					
					
					usadoejes = true;
					ejey *= -1;
					PlayerPrefs.SetFloat("elejey",ejey);
					SwithColorY();
					
				audio.PlayOneShot(audioclick);	
				}
			
			
			if(tocoalias.HitTest(Input.GetTouch(i).position)&& Graph)
				{
					// This only flips the flag; the color and the saved value are updated at the
					// end of this loop pass.
					particulas = !particulas;
				
					
					audio.PlayOneShot(audioclick);
				}
			
			//grafixs
			if(tocoquali.HitTest(Input.GetTouch(i).position)&& Graph)
				{
					// Cycles 0→1→2→0: from 2, adding 1 gives 3 and 3 % 3 is 0.
					pulsados +=1;
					 pulsados %=3;
					
						SwitchQHD ();
						
						
					audio.PlayOneShot(audioclick);
				}
					// Runs for every touch, whether or not a button was hit, so the particle color
					// and saved value always match particulas.
					textopart.color = !particulas ? Color.red : Color.green;
						if(particulas)PlayerPrefs.SetInt("Particulas", 1);
						if(!particulas)PlayerPrefs.SetInt("Particulas", 0);
						
						
						
					
				}
			}
		}
	}
	
public void switchtx()
	{
		if(subtitulox)PlayerPrefs.SetInt("subti", 1);
		if(!subtitulox)PlayerPrefs.SetInt("subti", 0);
	}
	
	
	
	
	
	
	/// <summary>
	/// Saves the level and changes the label only; QualitySettings is applied in Awake from the
	/// saved key.
	/// </summary>
	public void SwitchQHD ()
	{
	
		if(pulsados ==0)
		{
			PlayerPrefs.SetInt("Quality", 0);
			textohd.text = "Baja";
		}else
			if(pulsados == 1)
		{
			PlayerPrefs.SetInt("Quality",1);
			textohd.text = "Media";
		}else
			if(pulsados == 2)
		{
			PlayerPrefs.SetInt("Quality",2);
			textohd.text = "Alta";
		}
		
	}
	
/// <summary>
/// social is never set in the shown code, so the tbObSocial group is always set inactive.
/// </summary>
public void SwitchCosas ()
{
	for(int i=0; i< tbObMen.Length; i++) tbObMen[i].SetActive(menu);
	for(int i=0; i< tbObOp.Length; i++) tbObOp[i].SetActive(opt1);
	for(int i=0; i< tbObIdio.Length; i++) tbObIdio[i].SetActive(idio);
	for(int i=0; i< tbObGraph.Length; i++) tbObGraph[i].SetActive(Graph);
	for(int i=0; i< tbObSocial.Length; i++) tbObSocial[i].SetActive(social);
	for(int i=0; i< tbObCtrl.Length; i++) tbObCtrl[i].SetActive(Ctrlw);
}

/// <summary>
/// Returns to the main menu with every options flag cleared, so none of the option buttons in
/// Update react.
/// </summary>
public void menunw()
{
	opt1 = false;
	idio = false;
	Ctrlw = false;
	menu = true;
	Graph = false;
	SwitchCosas ();
}
public void option()
{
	opt1 = true; 
		menu = false;
		idio = false;
		Graph = false;
		Ctrlw = false;
	SwitchCosas ();
}

/// <summary>
/// opt1 stays true in each sub-panel method so the main option buttons stay tappable and can switch
/// panels directly.
/// </summary>
public void idioma()
{
	opt1 = true; 
		menu = false;
		idio = true;
		Graph = false;
		Ctrlw = false;
	SwitchCosas ();
	
}

public void Graficos()
{
	opt1 = true; 
		menu = false;
		idio = false;
		Graph = true;
		Ctrlw = false;
	SwitchCosas ();
	
}

public void Ctrlwind()
{
	opt1 = true; 
		menu = false;
		idio = false;
		Graph = false;
		Ctrlw = true;
	SwitchCosas ();
	
}
}
