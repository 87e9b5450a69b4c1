/*
 * Runs a touch-driven tutorial as a chain of numbered stages, with several serializable enums
 * after it. Tutorial keeps the stage number in pasos. Each Zonecoll trigger adds one to it when
 * the player enters, then calls CambiaPasos, which runs the matching stage method. Each stage
 * writes a localized string into the GUIText, moves the capsula object to a new spot and changes
 * what is active, destroyed or enabled in the scene. Awake must cache components before Start runs
 * Paso1. The final stage loads level 5, and a skip touch loads level 2.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Tutorial : MonoBehaviour
{
    private GUIText frasenum;

    public GameObject textos;

    private FormatText miformat;

    public GameObject playeruco;

    private HashIDs hash;

    private Animator animintro;

    private SceneFadeInOut sceneFadeInOut;

    public GUITexture botona;

    public GUITexture botonb;

    public GUITexture botonc;

    private bool paso1;

    /// <summary>
    /// Set true by Zonecoll on trigger entry and false on exit, and cleared by several stages.
    /// Paso3 does nothing unless it is true when that stage runs.
    /// </summary>
    public bool dentrozona;

    /// <summary>
    /// Start sets this to 1. Zonecoll adds one before calling CambiaPasos, so the first zone entry
    /// runs stage 2.
    /// </summary>
    public int pasos;

    public GUITexture texfade;

    public GameObject bateria;

    public GameObject nexstep;

    private GUITexture nextex;

    public GameObject capsula;

    public GameObject millave;

    public AudioClip audioclick;

    public GameObject andamiso;

    public GameObject cajasdos;

    public GameObject cajasdosb;

    public GameObject Draugar;

    private CameraRelativeControlExt sipared;

    public GameObject mispared;

    private DoorAnimation abriendo;

    public GUITexture fondontex;

    public GUITexture pausa;

    public GUIText siguiente;

    private int subtitulos;

    public GUITexture skypB;

    /// <summary>
    /// Caches components that the stage methods and Update use. The tags must resolve to objects
    /// carrying HashIDs and SceneFadeInOut, or the casts fail. millave stays hidden until Paso6 and
    /// nexstep stays hidden throughout.
    /// </summary>
    public virtual void Awake()
    {
        abriendo = (DoorAnimation)mispared.GetComponent(typeof(DoorAnimation));
        sipared = (CameraRelativeControlExt)playeruco.GetComponent(typeof(CameraRelativeControlExt));
        frasenum = (GUIText)textos.GetComponent(typeof(GUIText));
        miformat = (FormatText)textos.GetComponent(typeof(FormatText));
        animintro = (Animator)playeruco.GetComponent(typeof(Animator));
        hash = (HashIDs)GameObject.FindGameObjectWithTag(Tags.gameController).GetComponent(typeof(HashIDs));
        sceneFadeInOut = (SceneFadeInOut)GameObject.FindGameObjectWithTag(Tags.fader).GetComponent(typeof(SceneFadeInOut));
        paso1 = true;
        nexstep.SetActive(false);
        nextex = (GUITexture)nexstep.GetComponent(typeof(GUITexture));
        dentrozona = false;
        millave.SetActive(false);
    }

    /// <summary>
    /// Paso1 may pick a touch-dependent string. The text is then reset to tuto1, so Start always
    /// ends showing tuto1. The stored "subti" value is read here and is never used again in this
    /// class.
    /// </summary>
    public virtual void Start()
    {
        botona.enabled = false;
        botonb.enabled = false;
        botonc.enabled = false;
        Paso1();
        pasos = 1;
        subtitulos = PlayerPrefs.GetInt("subti");
        miformat.cleanUp();
        frasenum.guiText.text = LanguageManager.GetText("tuto1");
        miformat.cleanUp();
    }

    /// <summary>
    /// The HUD text and textures are shown only while DesactivarPausa.Ocupado is false, and every
    /// frame re-applies that state.
    /// </summary>
    public virtual void Update()
    {
        if (DesactivarPausa.Ocupado == false)
        {
            frasenum.enabled = true;
            fondontex.enabled = true;
            pausa.enabled = true;
            siguiente.enabled = true;
        }
        else
        {
            frasenum.enabled = false;
            fondontex.enabled = false;
            pausa.enabled = false;
            siguiente.enabled = false;
        }

        // Runs only on the frame the first touch begins. Every touch is then tested against skypB,
        // and a hit stores 2 under "Nivel" and loads level 2.
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                int t;
                for (t = 0; t < Input.touchCount; t++)
                {
                    if (skypB.HitTest(Input.GetTouch(t).position))
                    {
                        audio.PlayOneShot(audioclick);
                        PlayerPrefs.SetInt("Nivel", 2);
                        Application.LoadLevel(2);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The numbers do not match the method names past 3: 4 runs Paso5, 5 runs Paso6 and 6 runs
    /// Paso7. Paso4 is reached only at the end of Paso3, and values above 6 do nothing.
    /// </summary>
    public virtual void CambiaPasos()
    {
        switch (pasos)
        {
            case 1:
            {
                Paso1();
                break;
            }

            case 2:
            {
                Paso2();
                break;
            }

            case 3:
            {
                StartCoroutine(Paso3());
                break;
            }

            case 4:
            {
                Paso5();
                break;
            }

            case 5:
            {
                Paso6();
                break;
            }

            case 6:
            {
                StartCoroutine(Paso7());
                break;
            }

            default:
            {
                break;
            }
        }
    }

    /// <summary>
    /// Screen.width / 2 is integer division, so a width of 1025 gives 512. A touch left of that
    /// shows tuto2 and one right of it shows tuto3. A touch exactly on the midpoint fails both
    /// tests and leaves tuto1. Later touches in the loop overwrite earlier ones.
    /// </summary>
    public virtual void Paso1()
    {
        frasenum.guiText.text = LanguageManager.GetText("tuto1");
        miformat.cleanUp();
        texfade.enabled = true;
        if (DesactivarPausa.Ocupado == false)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
                {
                    if (!(touch.position.x >= (Screen.width / 2)))
                    {
                        frasenum.guiText.text = LanguageManager.GetText("tuto2");
                        miformat.cleanUp();
                    }

                    if (!(touch.position.x <= (Screen.width / 2)))
                    {
                        frasenum.guiText.text = LanguageManager.GetText("tuto3");
                        miformat.cleanUp();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clears dentrozona and DesactivarPausa.Ocupado, then reactivates capsula at its new spot so
    /// the next entry can start stage 3.
    /// </summary>
    public virtual void Paso2()
    {
        texfade.enabled = true;
        dentrozona = false;
        capsula.transform.position = new Vector3(-34.6F, 1.3F, -23);
        nexstep.SetActive(false);
        frasenum.guiText.text = LanguageManager.GetText("tuto4");
        miformat.cleanUp();
        bateria.SetActive(true);
        DesactivarPausa.Ocupado = false;
        capsula.SetActive(true);
    }

    /// <summary>
    /// If dentrozona is false here, the stage number has still advanced but nothing happens.
    /// Otherwise the text sequence runs to its end before Paso4 starts.
    /// </summary>
    public virtual IEnumerator Paso3()
    {
        if (dentrozona == true)
        {
            capsula.SetActive(false);
            botonb.enabled = true;
            dentrozona = false;
            yield return StartCoroutine(Textos3(12));
            Paso4();
        }
    }

    /// <summary>
    /// Each pause is waitTime * 0.3. With 12 passed in, that is 3.6 seconds per pause and 10.8
    /// seconds in all. botona turns on just before tuto7 appears.
    /// </summary>
    public virtual IEnumerator Textos3(float waitTime)
    {
        frasenum.guiText.text = LanguageManager.GetText("tuto5");
        miformat.cleanUp();
        yield return new WaitForSeconds(waitTime * 0.3F);
        frasenum.guiText.text = LanguageManager.GetText("tuto6");
        miformat.cleanUp();
        yield return new WaitForSeconds(waitTime * 0.3F);
        botona.enabled = true;
        frasenum.guiText.text = LanguageManager.GetText("tuto7");
        miformat.cleanUp();
        yield return new WaitForSeconds(waitTime * 0.3F);
        frasenum.guiText.text = LanguageManager.GetText("tuto8");
        miformat.cleanUp();
    }

    /// <summary>
    /// Removes the cajasdos and andamiso objects and moves capsula on for the next zone entry.
    /// </summary>
    public virtual void Paso4()
    {
        capsula.transform.position = new Vector3(-5.1F, 3.4F, -25.8F);
        Destroy(cajasdos);
        Destroy(andamiso);
        frasenum.guiText.text = LanguageManager.GetText("tuto9");
        miformat.cleanUp();
        capsula.SetActive(true);
    }

    public virtual void Paso5()
    {
        capsula.transform.position = new Vector3(58.6F, 3.4F, -2.9F);
        capsula.SetActive(true);
        frasenum.guiText.text = LanguageManager.GetText("tuto10");
        miformat.cleanUp();
        botonc.enabled = true;
    }

    /// <summary>
    /// Removes cajasdosb and shows millave, which Awake kept hidden.
    /// </summary>
    public virtual void Paso6()
    {
        Destroy(cajasdosb);
        frasenum.guiText.text = LanguageManager.GetText("tuto11");
        miformat.cleanUp();
        capsula.transform.position = new Vector3(39.6F, 0.7F, 5.6F);
        dentrozona = false;
        millave.SetActive(true);
    }

    /// <summary>
    /// Turns on EnemyAI and EnemySight on Draugar, then waits 12 seconds before the closing text.
    /// </summary>
    public virtual IEnumerator Paso7()
    {
        capsula.SetActive(true);
        ((EnemyAI)Draugar.GetComponent(typeof(EnemyAI))).enabled = true;
        ((EnemySight)Draugar.GetComponent(typeof(EnemySight))).enabled = true;
        capsula.transform.position = new Vector3(68.6F, 3.4F, -0.3F);
        frasenum.guiText.text = LanguageManager.GetText("tuto12");
        miformat.cleanUp();
        yield return new WaitForSeconds(12);
        yield return StartCoroutine(Paso8(16));
    }

    /// <summary>
    /// Shows tuto13 and loads level 5 after a fixed 12 seconds.
    /// </summary>
    public virtual IEnumerator Paso8(float waitTime)
    {
        frasenum.guiText.text = LanguageManager.GetText("tuto13");
        miformat.cleanUp();
        yield return new WaitForSeconds(12);
        Application.LoadLevel(5);
    }
}

[Serializable]
public class Zonecoll : MonoBehaviour
{
    public GameObject tutoclass;

    private Tutorial tutoscrip;

    /// <summary>
    /// Needs tutoclass to carry a Tutorial component. Every trigger event below uses it.
    /// </summary>
    public virtual void Awake()
    {
        tutoscrip = (Tutorial)tutoclass.GetComponent(typeof(Tutorial));
    }

    /// <summary>
    /// Any player entry advances the stage by one, so entering the same zone again also moves the
    /// tutorial on.
    /// </summary>
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == Tags.player)
        {
            tutoscrip.dentrozona = true;
            tutoscrip.pasos = tutoscrip.pasos + 1;
            tutoscrip.CambiaPasos();
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == Tags.player)
        {
            tutoscrip.dentrozona = false;
        }
    }
}

/// <summary>
/// Each member has an explicit value, so reordering members does not change the integers stored for
/// them.
/// </summary>
[Serializable]
public enum AAMode
{
    FXAA2 = 0,

    FXAA3Console = 1,

    FXAA1PresetA = 2,

    FXAA1PresetB = 3,

    NFAA = 4,

    SSAA = 5,

    DLAA = 6,
}

[Serializable]
public enum AspectRatioExtended
{
    NAN = 0,

    iPhone = 1,

    iPad = 2,
}

[Serializable]
public enum BlurMode
{
    GodRays = 0,

    Radialblur = 1,
}

[Serializable]
public enum MisEstados
{
    EnSigilo = 0,

    EnCarrera = 1,

    EnPared = 2,

    EnDesliz = 3,

    EnBotones = 4,

    EnPalanca = 5,

    EnPose = 6,
}

[Serializable]
public enum OutputForceType
{
    Linear = 0,

    Cubic = 1,

    Exponential = 2,
}

[Serializable]
public enum ScaleModeExtended
{
    NAN = 0,

    ScaleToFit = 1,

    ScaleToFill = 2,
}
