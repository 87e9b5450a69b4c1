using System;
using System.Collections.Generic;
using UnityScript.Lang;

[Serializable]
public class Tutorial : UnityEngine.MonoBehaviour
{
    private UnityEngine.GUIText frasenum;

    public UnityEngine.GameObject textos;

    private FormatText miformat;

    public UnityEngine.GameObject playeruco;

    private HashIDs hash;

    private UnityEngine.Animator animintro;

    private SceneFadeInOut sceneFadeInOut;

    public UnityEngine.GUITexture botona;

    public UnityEngine.GUITexture botonb;

    public UnityEngine.GUITexture botonc;

    private bool paso1;

    public bool dentrozona;

    public int pasos;

    public UnityEngine.GUITexture texfade;

    public UnityEngine.GameObject bateria;

    public UnityEngine.GameObject nexstep;

    private UnityEngine.GUITexture nextex;

    public UnityEngine.GameObject capsula;

    public UnityEngine.GameObject millave;

    public UnityEngine.AudioClip audioclick;

    public UnityEngine.GameObject andamiso;

    public UnityEngine.GameObject cajasdos;

    public UnityEngine.GameObject cajasdosb;

    public UnityEngine.GameObject Draugar;

    private CameraRelativeControlExt sipared;

    public UnityEngine.GameObject mispared;

    private DoorAnimation abriendo;

    public UnityEngine.GUITexture fondontex;

    public UnityEngine.GUITexture pausa;

    public UnityEngine.GUIText siguiente;

    private int subtitulos;

    public UnityEngine.GUITexture skypB;

    public Tutorial()
    {
    }

    public virtual void Awake()
    {
        abriendo = (DoorAnimation)mispared.GetComponent(typeof(DoorAnimation));
        sipared = (CameraRelativeControlExt)playeruco.GetComponent(typeof(CameraRelativeControlExt));
        frasenum = (UnityEngine.GUIText)textos.GetComponent(typeof(UnityEngine.GUIText));
        miformat = (FormatText)textos.GetComponent(typeof(FormatText));
        animintro = (UnityEngine.Animator)playeruco.GetComponent(typeof(UnityEngine.Animator));
        hash = (HashIDs)UnityEngine.GameObject.FindGameObjectWithTag("GameController").GetComponent(typeof(HashIDs));
        sceneFadeInOut = (SceneFadeInOut)UnityEngine.GameObject.FindGameObjectWithTag(Tags.fader).GetComponent(typeof(SceneFadeInOut));
        paso1 = true;
        // Deactivate nexstep first; GetComponent still finds its GUITexture below while the object
        // is inactive.
        nexstep.SetActive(false);
        nextex = (UnityEngine.GUITexture)nexstep.GetComponent(typeof(UnityEngine.GUITexture));
        dentrozona = false;
        millave.SetActive(false);
    }

    public virtual void Start()
    {
        ((UnityEngine.Behaviour)botona).enabled = false;
        ((UnityEngine.Behaviour)botonb).enabled = false;
        ((UnityEngine.Behaviour)botonc).enabled = false;
        // Paso1 runs before pasos is set to 1, so the first hint is already on screen when the
        // first zone raises pasos to 2.
        Paso1();
        pasos = 1;
        // Read the saved subtitle setting once at startup.
        subtitulos = UnityEngine.PlayerPrefs.GetInt("subti");
        miformat.cleanUp();
        ((UnityEngine.Component)frasenum).guiText.text = LanguageManager.GetText("tuto1");
        miformat.cleanUp();
    }

    public virtual void Update()
    {
        // The subtitle, its backdrop, the pause button and the "next" label are shown only while
        // DesactivarPausa.Ocupado is false, and this is re-checked every frame.
        if (DesactivarPausa.Ocupado == false)
        {
            ((UnityEngine.Behaviour)frasenum).enabled = true;
            ((UnityEngine.Behaviour)fondontex).enabled = true;
            ((UnityEngine.Behaviour)pausa).enabled = true;
            ((UnityEngine.Behaviour)siguiente).enabled = true;
        }
        else
        {
            ((UnityEngine.Behaviour)frasenum).enabled = false;
            ((UnityEngine.Behaviour)fondontex).enabled = false;
            ((UnityEngine.Behaviour)pausa).enabled = false;
            ((UnityEngine.Behaviour)siguiente).enabled = false;
        }

        if (UnityEngine.Input.touchCount > 0)
        {
            // The skip button is tested only on frames where the first touch has just begun. Once
            // that holds, every active touch is hit-tested, so a second finger can also trigger
            // the skip.
            if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began)
            {
                int t;
                for (t = 0; t < UnityEngine.Input.touchCount; t++)
                {
                    if (((UnityEngine.GUIElement)skypB).HitTest((UnityEngine.Vector3)UnityEngine.Input.GetTouch(t).position))
                    {
                        ((UnityEngine.Component)this).audio.PlayOneShot(audioclick);
                        // Store level 2 as the saved progress before loading it, so the skip is
                        // remembered as well as performed.
                        UnityEngine.PlayerPrefs.SetInt("Nivel", 2);
                        UnityEngine.Application.LoadLevel(2);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each time the player enters a zone, Zonecoll adds one to pasos and then calls this. The case
    /// numbers do not match the method names: 4 runs Paso5, 5 runs Paso6 and 6 runs Paso7. Paso4
    /// runs only at the end of Paso3. Any value outside 1..6 does nothing.
    /// </summary>
    public virtual void CambiaPasos()
    {
        int step = pasos;
        switch (step)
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
                // Paso3 is a coroutine, so it has to be started rather than called, or its body
                // would never run.
                StartCoroutine_Auto(Paso3());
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
                StartCoroutine_Auto(Paso7());
                break;
            }

            default:
            {
                break;
            }
        }
    }

    public virtual void Paso1()
    {
        ((UnityEngine.Component)frasenum).guiText.text = LanguageManager.GetText("tuto1");
        miformat.cleanUp();
        ((UnityEngine.Behaviour)texfade).enabled = true;
        // The hint depends on which half of the screen a live touch is on. A touch strictly left
        // of centre shows tuto2 and one strictly right shows tuto3. Screen.width / 2 uses integer
        // division, so a touch exactly on that x value changes neither.
        if (DesactivarPausa.Ocupado == false)
        {
            UnityEngine.Touch[] touches = UnityEngine.Input.touches;
            int index = 0;
            while (index < touches.Length)
            {
                UnityEngine.Touch ua = touches[index];
                if (ua.phase != UnityEngine.TouchPhase.Ended && ua.phase != UnityEngine.TouchPhase.Canceled)
                {
                    if (!(ua.position.x >= (UnityEngine.Screen.width / 2)))
                    {
                        ((UnityEngine.Component)frasenum).guiText.text = LanguageManager.GetText("tuto2");
                        miformat.cleanUp();
                    }

                    if (!(ua.position.x <= (UnityEngine.Screen.width / 2)))
                    {
                        ((UnityEngine.Component)frasenum).guiText.text = LanguageManager.GetText("tuto3");
                        miformat.cleanUp();
                    }
                }

                index++;
            }
        }
    }

    /// <summary>
    /// This puts the target marker at the second zone and shows the battery. It also sets
    /// DesactivarPausa.Ocupado to false, which makes Update show the HUD again.
    /// </summary>
    public virtual void Paso2()
    {
        ((UnityEngine.Behaviour)texfade).enabled = true;
        dentrozona = false;
        capsula.transform.position = new UnityEngine.Vector3(-34.6F, 1.3F, -23);
        nexstep.SetActive(false);
        ((UnityEngine.Component)frasenum).guiText.text = LanguageManager.GetText("tuto4");
        miformat.cleanUp();
        bateria.SetActive(true);
        DesactivarPausa.Ocupado = false;
        capsula.SetActive(true);
    }

    public virtual System.Collections.IEnumerator Paso3()
    {
        // dentrozona is set to true by Zonecoll just before CambiaPasos runs. If the flag is false
        // here, this step does nothing.
        if (dentrozona == true)
        {
            capsula.SetActive(false);
            ((UnityEngine.Behaviour)botonb).enabled = true;
            // Clear the flag before the long text sequence, so the zone state does not stay true
            // while Textos3 is running.
            dentrozona = false;
            // Paso4 moves the marker and removes the obstacles, and it runs only after all of
            // Textos3 has finished.
            yield return StartCoroutine(Textos3(12));
            Paso4();
        }
    }

    /// <summary>
    /// Each of the three waits lasts waitTime * 0.3. With the 12 passed by Paso3, that is 3.6 s
    /// each and 10.8 s before tuto8 appears. Button A is enabled partway through, at the same
    /// moment tuto7 is shown.
    /// </summary>
    public virtual System.Collections.IEnumerator Textos3(float waitTime)
    {
        ((UnityEngine.Component)frasenum).guiText.text = LanguageManager.GetText("tuto5");
        miformat.cleanUp();
        // Every text change is followed by miformat.cleanUp(), and the rest of the class keeps the
        // same order: set the text first, then clean up.
        yield return new UnityEngine.WaitForSeconds(waitTime * 0.3F);
        ((UnityEngine.Component)frasenum).guiText.text = LanguageManager.GetText("tuto6");
        miformat.cleanUp();
        yield return new UnityEngine.WaitForSeconds(waitTime * 0.3F);
        ((UnityEngine.Behaviour)botona).enabled = true;
        ((UnityEngine.Component)frasenum).guiText.text = LanguageManager.GetText("tuto7");
        miformat.cleanUp();
        yield return new UnityEngine.WaitForSeconds(waitTime * 0.3F);
        ((UnityEngine.Component)frasenum).guiText.text = LanguageManager.GetText("tuto8");
        miformat.cleanUp();
    }

    public virtual void Paso4()
    {
        capsula.transform.position = new UnityEngine.Vector3(-5.1F, 3.4F, -25.8F);
        // The first set of crates and the scaffold are destroyed rather than deactivated, so later
        // steps must not refer to them.
        UnityEngine.Object.Destroy(cajasdos);
        UnityEngine.Object.Destroy(andamiso);
        ((UnityEngine.Component)frasenum).guiText.text = LanguageManager.GetText("tuto9");
        miformat.cleanUp();
        capsula.SetActive(true);
    }

    public virtual void Paso5()
    {
        capsula.transform.position = new UnityEngine.Vector3(58.6F, 3.4F, -2.9F);
        capsula.SetActive(true);
        ((UnityEngine.Component)frasenum).guiText.text = LanguageManager.GetText("tuto10");
        miformat.cleanUp();
        ((UnityEngine.Behaviour)botonc).enabled = true;
    }

    public virtual void Paso6()
    {
        UnityEngine.Object.Destroy(cajasdosb);
        ((UnityEngine.Component)frasenum).guiText.text = LanguageManager.GetText("tuto11");
        miformat.cleanUp();
        capsula.transform.position = new UnityEngine.Vector3(39.6F, 0.7F, 5.6F);
        dentrozona = false;
        // The key object was hidden in Awake and appears only from this step on.
        millave.SetActive(true);
    }

    public virtual System.Collections.IEnumerator Paso7()
    {
        // Enable the enemy's AI and sight components here, so the enemy stays passive until this
        // final step.
        capsula.SetActive(true);
        ((UnityEngine.Behaviour)(EnemyAI)Draugar.GetComponent(typeof(EnemyAI))).enabled = true;
        ((UnityEngine.Behaviour)(EnemySight)Draugar.GetComponent(typeof(EnemySight))).enabled = true;
        capsula.transform.position = new UnityEngine.Vector3(68.6F, 3.4F, -0.3F);
        ((UnityEngine.Component)frasenum).guiText.text = LanguageManager.GetText("tuto12");
        miformat.cleanUp();
        // There are 12 s here and another 12 s in Paso8, so the next level loads 24 s after Paso7
        // starts.
        yield return new UnityEngine.WaitForSeconds(12);
        yield return StartCoroutine(Paso8(16));
    }

    public virtual System.Collections.IEnumerator Paso8(float waitTime)
    {
        ((UnityEngine.Component)frasenum).guiText.text = LanguageManager.GetText("tuto13");
        miformat.cleanUp();
        yield return new UnityEngine.WaitForSeconds(12);
        UnityEngine.Application.LoadLevel(5);
    }

    public virtual void Main()
    {
    }
}

[Serializable]
public class Zonecoll : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject tutoclass;

    private Tutorial tutoscrip;

    public Zonecoll()
    {
    }

    public virtual void Awake()
    {
        tutoscrip = (Tutorial)tutoclass.GetComponent(typeof(Tutorial));
    }

    /// <summary>
    /// Only objects tagged "Player" count. Entering a zone sets the flag, moves on to the next step
    /// and runs it, in that order.
    /// </summary>
    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        if (((UnityEngine.Component)other).gameObject.tag == "Player")
        {
            tutoscrip.dentrozona = true;
            tutoscrip.pasos = tutoscrip.pasos + 1;
            tutoscrip.CambiaPasos();
        }
    }

    public virtual void OnTriggerExit(UnityEngine.Collider other)
    {
        if (((UnityEngine.Component)other).gameObject.tag == "Player")
        {
            // Leaving the zone clears the flag that Paso3 checks.
            tutoscrip.dentrozona = false;
        }
    }

    public virtual void Main()
    {
    }
}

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
