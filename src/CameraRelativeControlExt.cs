/*
 * Drives the player's CharacterController from an on-screen joystick through a state machine held
 * in MisEstados. Update moves the player relative to the camera in EnPose, along a wall in EnPared
 * and straight ahead in EnDesliz, and does not move it in any other state. Public methods such as
 * TocaBotones, BajaPalanca, PorSuelo and Perraca switch into an action state, set an Animator bool
 * and usually lock the static DesactivarPausa.Ocupado flag. Their End/Stop counterparts return to
 * EnPose and release that lock. The wall trigger scripts set enPared and activePared and call
 * ParedNorte and ParedOut, and Palnca reads palanqueando to open its door.
 */
using UnityEngine;
using System.Collections;
using System;

[RequireComponent(typeof(CharacterController))]
[System.Serializable]
public class CameraRelativeControlExt : MonoBehaviour
{
    public JoystickCircle joystickCircle;			// Reference to the JoystickCircle script for the Joystick Circle image.
    public Transform cameraPivot;					// The pivot point for camera's horizontal rotation. 
							// Moving camera pivot allows for different over-the-shoulder setups.
    public Transform cameraTransform;				// Reference to the Main Camera's Transform component.
    public Transform cameraSide;

    /// <summary>
    /// Prefab cloned by ReduceCol for the slide; the clone is kept in CameraDEslizNew so Stop can
    /// destroy it.
    /// </summary>
    public GameObject CameraDEsliz;
    GameObject CameraDEslizNew;
    Camera CameraBoton; //camara de botones


    public float speed = 5;							// Speed of the player locomotion.
    public Vector2 rotationSpeed = new Vector2(50, 25);		// Speed of rotation for the axes.
    bool deslizando;
    bool winner;

    /// <summary>
    /// Hidden while sliding or attached to a wall, and shown again by ParedOut, Perraca's release
    /// branch and Stop.
    /// </summary>
    public GameObject misombra;

    Transform thisTransform;						// Reference to the transform of this gameobject - the player.
    CharacterController character;						// Reference to the CharacterController component of this gameobject - the player.
    Vector3 velocity;								// Local variable for storing the calculated velocity.
    public float speedDampTime = 0.1f; 				// Speed for updating animation blend tree.

    private Animator anim2;
    private HashIDs hash;
    private PlayerHealth playerhealth;

    public bool botonear;
    public bool botoneando;

    [NonSerialized]
    static public bool palancar; //estoy dandole a la palanca
    /// <summary>
    /// Set true by BajaPalanca and EndPalan; Palnca opens its door while this is true and the
    /// player is inside its trigger, then sets it back to false.
    /// </summary>
    public bool palanqueando; //he entrado en el area de palanca
    public bool recoger;
    public bool recogida;

    public bool deslizar;

    Palnca RequireKey;
    PlayerInventory playerInventory;
    LaserSwitchDeactivation laseres;
    Palnca palankas;

    private int paredes;
    public AudioClip walk;
    public AudioClip runi;
    public AudioClip respiro;
    public AudioClip Botoneo;
    public AudioClip DeslizSound;

    public AudioClip llavesmias;
    public AudioClip Energia;

    //AudioSources
    AudioSource audioWalk;
    AudioSource audioRuni;
    AudioSource audioRespi;
    AudioSource audioBoton;
    AudioSource audioDesliz;
    AudioSource audioLlaves;

    public bool matouno;
    /// <summary>
    /// enPared means the player is inside a wall trigger; activePared means the player has attached
    /// to that wall through Perraca. ParedNorte needs both before it switches to EnPared.
    /// </summary>
    public bool enPared;
    public bool activePared;
    GameObject LaPared;
    AudioSource AudioMain;
    /// <summary>
    /// Read by Update each frame; EnCarrera, EnBotones, EnPalanca and any other unhandled value
    /// leave the player where it is.
    /// </summary>
    public MisEstados MisEstados = MisEstados.EnPose;


  
    /// <summary>
    /// Each call adds one more AudioSource to this GameObject, so every clip has its own source and
    /// several can sound at once; Awake calls it six times.
    /// </summary>
    public AudioSource AddAudio(AudioClip clip, bool loop, bool playAwake, float vol)
    {
        AudioSource newAudio = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        newAudio.clip = clip;
        newAudio.loop = loop;
        newAudio.playOnAwake = playAwake;
        newAudio.volume = vol;

        return newAudio;


    }

    public void Awake()
    {
        anim2 = (Animator)GetComponent(typeof(Animator));
        // If no object carries the tag, GetComponent is called on null and throws a
        // NullReferenceException, so the rest of Awake does not run.
        hash = (HashIDs)GameObject.FindGameObjectWithTag(Tags.gameController).GetComponent(typeof(HashIDs));
        // A GameObject tagged Palanca must also exist, for the same reason.
        palankas = (Palnca)GameObject.FindGameObjectWithTag("Palanca").GetComponent(typeof(Palnca));
        // The main audio source sits on the same object as HashIDs; PorSuelo and Stop change its
        // pitch.
        AudioMain = (AudioSource)hash.GetComponent(typeof(AudioSource));

        playerInventory = (PlayerInventory)GetComponent(typeof(PlayerInventory));
     
        anim2.SetLayerWeight(0, 1f);

        // The walk, run, breathing and slide clips loop, while the button and key clips play once.
        // Because playOnAwake is false, none of them starts on its own.
        audioWalk = AddAudio(walk, true, false, 0.6f);
        audioRuni = AddAudio(runi, true, false, 0.9f);

        audioRespi = AddAudio(respiro, true, false, 1);
        audioBoton = AddAudio(Botoneo, false, false, 1);
        audioDesliz = AddAudio(DeslizSound, true, false, 1);


        audioLlaves = AddAudio(llavesmias, false, false, 1);
    }

    //Levanto la camara para arriba 
    public void Start()
    {
        activePared = false;
        anim2.SetBool(hash.InicioBool, false); //juego animacion cuerpo sube
        // thisTransform and character are only set here, so ReduceCol or IncreaseCol called by
        // another script before this Start runs would hit null references.
        thisTransform = (Transform)GetComponent(typeof(Transform));
        character = (CharacterController)GetComponent(typeof(CharacterController));

        // The spawn point is optional: if no object is named PlayerSpawn, the player keeps its
        // scene position.
        GameObject Mispawn = GameObject.Find("PlayerSpawn");
        if (Mispawn)
            thisTransform.position = Mispawn.transform.position;
    }

    // Es la coroutina de la levantada del player
    public IEnumerator Levantada()
    {
        // Releases the input lock and starts the stand-up animation; nothing follows the 0.5 s
        // wait.
        DesactivarPausa.Ocupado = false;

        anim2.SetBool(hash.InicioBool, true);	// inicio true para que se levante (solo se da una vez al principio)

        yield return new WaitForSeconds(0.5f);
    }

    // Move towards the movement direction.
    public void FaceMovementDirection()
    {
        //Horizontal Velocity
        Vector3 velocidad = character.velocity;
        // Only the planar speed is used below, so vertical movement such as gravity does not turn
        // the player.
        //Vertical Velocity = 0;
        velocidad.y = 0;

        // Facing, walk blending and footsteps run only while the player is not attached to a wall.
        if (activePared == false)
        {

            // If the player is moving, face the direction they are travelling.
            if (velocidad.magnitude > 0.1f && DesactivarPausa.Ocupado != true)
            {

                // Speeds of 0.1 units/s or less leave the facing unchanged, and so does an active
                // input lock. Between 0 and 0.1 neither this branch nor the idle branch below
                // runs, so the animator keeps its last speed.
                thisTransform.forward = velocidad.normalized;

                //Esto es para que suenen los pasos a distintas velocidades

                anim2.SetFloat(hash.speedFloat, velocidad.magnitude, speedDampTime*2 , Time.deltaTime); //LERP HIPER

                // audio is the legacy shortcut to this GameObject's AudioSource component, which
                // need not be audioWalk; the walk loop restarts only while that source is silent.
                if (audio.isPlaying == false)
                {
                    audioWalk.Play();

                    // The volume is multiplied, not assigned, by four times the planar speed: at
                    // 0.5 units/s the factor is 2, so a volume of 0.6 becomes 1.2.
                    audio.volume = (audio.volume) * ((velocidad.magnitude) * 4);
                }
            }

            //Anim 0 - Reposo (En 0 Tambien reproduce las animaciones que hemos editado)

            if (velocidad.magnitude == 0)
            {
                // Only an exactly zero planar speed counts as idle; it sets the blend speed to 0
                // without damping and stops both step loops.
                anim2.SetFloat(hash.speedFloat, 0);

                audioRuni.Stop();
                audioWalk.Stop();


            }
        } // Aqui cierro el activePared para que no haga las acciones de Caminar si estoy en la PARED

        // While attached, breathing follows the animator state. The wall blend parameter takes
        // twice the joystick angle in radians, damped by speedDampTime.
        if (activePared == true && DesactivarPausa.Ocupado != true)
        {

            AudioManagement();

            anim2.SetFloat(hash.spidpared, joystickCircle.outputAngleRad * 2, speedDampTime, Time.deltaTime);
        }
    }



    // PAREDDDDEESSS

    public void ParedNorte()
        // Pongo esto para que no me salto el codigo porque estoy en la Pared
    {
		// Called every physics step by the wall triggers. It enters EnPared only after Perraca has
		// attached the player, so standing in a trigger alone changes nothing here.
		if (activePared && enPared) {
			MisEstados = MisEstados.EnPared;
		}
    }

    public void ParedOut()
        // Vuelvo al codigo
    {
        // Returns to normal walking and undoes what Perraca's attach branch set: the wall bool,
        // both wall flags, the breathing loop and the hidden shadow.
        MisEstados = MisEstados.EnPose;

        activePared = false;

        anim2.SetBool(hash.ParedBool, false);

        anim2.SetFloat(hash.speedFloat, 0);

        enPared = false;
        audioRespi.Stop();

        misombra.SetActive(true);

    }

    //Lo de tocar la pared
    public void OnTriggerEnter(Collider other)
    {

        // The tags ParedSur, ParedEste and ParedOeste make a wall available to Perraca, and any
        // other tag is ignored; the wall scripts clear enPared on exit.
        switch (other.gameObject.tag)
        {
            case "ParedSur":
                enPared = true;
                break;

            case "ParedEste":
                enPared = true;
                break;

            case "ParedOeste":
                enPared = true;
                break;

            default:
 
                    break;


        }
    }
    //BOTONESSSS
    public void EndBoton()
    {
        // Ends the button action begun by TocaBotones and releases the input lock.
        anim2.SetBool(hash.BotonesBool, false);
        botoneando = false;
        DesactivarPausa.Ocupado = false;
        
        MisEstados = MisEstados.EnPose;
    }

    public void EndPalan()
    {
        anim2.SetBool(hash.palanQueando, false);
        // palanqueando stays true so that Palnca, on its next OnTriggerStay with the player
        // inside, opens its door and clears the flag; the key is consumed here.
        palanqueando = true;

		playerInventory.hasKey = false;

        DesactivarPausa.Ocupado = false;

        MisEstados = MisEstados.EnPose;
    }


    public void PlayerBoton()
    {
        // The key sound plays through the breathing source at volume 0.6, and only once recogida
        // is set.
        if (recogida)
        {
            audioRespi.PlayOneShot(llavesmias, 0.6f);


        }
    }

    public void TocaBotones()
    {
        // EnBotones has no case in Update, so the player stays in place until EndBoton restores
        // EnPose.
        DesactivarPausa.Ocupado = true;
        MisEstados = MisEstados.EnBotones;

        botoneando = true;
        anim2.SetFloat(hash.speedFloat, 0);

        anim2.SetBool(hash.BotonesBool, true);

        // tiro del sonido

        audioRespi.PlayOneShot(Botoneo, 0.2f);

    }


    public void BajaPalanca()
    {
		// Without a key nothing happens. With one, the player stops and is held in EnPalanca,
		// which Update does not move, until EndPalan runs.
		if (playerInventory.hasKey) {
			anim2.SetFloat (hash.speedFloat, 0);

			MisEstados = MisEstados.EnPalanca;
			palanqueando = true;

			DesactivarPausa.Ocupado = true;

			anim2.SetBool (hash.palanQueando, true);
		}
    }
    public void PorSuelo()
    {
        // A slide can start only from the locomotion state on animator layer 0; in any other state
        // the call does nothing.
        if (anim2.GetCurrentAnimatorStateInfo(0).nameHash == hash.locomotionState)
        {
            misombra.SetActive(false);

            // This is a single lerp step from this object's own source pitch toward 0.1, not a
            // full fade. With pitch 1 and deltaTime 0.02, t is 0.04 and the pitch becomes 0.964.
            AudioMain.pitch = Mathf.Lerp(this.audio.pitch, 0.1f, 2 * Time.deltaTime);

           
            DesactivarPausa.Ocupado = true;
            audioDesliz.Play();
            // Slows the whole game to 0.15 of normal speed for the slide; Stop sets it back to 1.
            Time.timeScale = 0.15f;

            anim2.SetBool(hash.DeslizBool, true);
            MisEstados = MisEstados.EnDesliz;

            // Starting a slide also drops any wall attachment.
            anim2.SetBool(hash.ParedBool, false);
            activePared = false;

        }
    }

    public void ReduceCol()
    {
        // The slide camera is cloned one unit to the player's right plus 35 units along world X,
        // with the player's rotation. ReduceCol must run before Stop, which destroys this clone.
        CameraDEslizNew = (GameObject)Instantiate(CameraDEsliz, thisTransform.position + thisTransform.right + (Vector3.right * 35), thisTransform.rotation);

        // Shrinks the capsule to 3.2 high with its centre at 1.7; IncreaseCol restores 7.48 and
        // 3.8.
        character.height = 3.2f;
        Vector3 cent = character.center;
        cent.y = 1.7f;
        character.center = cent;
    }

    public void IncreaseCol()
    {
        character.height = 7.48f;
        Vector3 cent = character.center;
        cent.y = 3.8f;
        character.center = cent;
    }

    public void DesplazoDesliz()
    {
        // Marks a slide as running, so Check keeps the input lock; Stop clears it.
        deslizando = true;

    }

    public IEnumerator Stop()
    {
        
        // Time scale goes back to 1 before the wait. WaitForSeconds counts scaled time, so a full
        // 0.5 s of normal time passes before the lock is released and the slide camera removed.
        anim2.SetBool(hash.DeslizBool, false);

        anim2.SetFloat(hash.speedFloat, 0);
        misombra.SetActive(true);
        deslizando = false;
        Time.timeScale = 1;


        MisEstados = MisEstados.EnPose;

        audioDesliz.Stop();

        AudioMain.pitch = Mathf.Lerp(this.audio.pitch, 1, 2 * Time.deltaTime);

        anim2.SetBool(hash.WinnerBool, false);

        yield return new WaitForSeconds(0.5f);
        DesactivarPausa.Ocupado = false;
        Destroy(CameraDEslizNew);
    }

    public void Check()
    {
        // Releases the input lock only when neither a slide nor a button action is in progress.
        if (deslizando != true && botoneando != true)
        {
            DesactivarPausa.Ocupado = false;
        }
    }

    public void StopCele()
    {
        matouno = true;

        anim2.SetBool(hash.WinnerBool, false);
        MisEstados = MisEstados.EnPose;
        DesactivarPausa.Ocupado = false;

    }


    public void Perraca() {

        // Toggles wall attachment while inside a wall trigger: it attaches when detached and
        // detaches when attached, and outside a trigger it does nothing. Once attached, the wall
        // script's next OnTriggerStay calls ParedNorte, which enters EnPared, and snaps the player
        // to the wall.
        if (enPared == true && activePared == false)
        {
            anim2.SetFloat(hash.speedFloat, 0);
            anim2.SetBool(hash.ParedBool, true);
            misombra.SetActive(false);
            activePared = true;
            audioRespi.Play();
            audioRespi.volume = 1;

            AudioManagement();
        }
        else if (enPared == true && activePared)
        {
            activePared = false;

            anim2.SetBool(hash.ParedBool, false);
            MisEstados = MisEstados.EnPose;
            misombra.SetActive(true);

            audioRespi.Stop();
        }
    }


    public void Update()
    {

        switch(MisEstados) {
            
            case MisEstados.EnCarrera:
                break;

            case MisEstados.EnPared:
                // Wall movement uses local Y and Z: angle 0 gives local up and pi/2 gives local
                // forward. The unit vector is scaled by -4 times outputForce, so full force at
                // pi/2 moves the player backward at 4 units/s.
                Vector3 velocidad3 = thisTransform.TransformDirection((new Vector3(0, Mathf.Cos(joystickCircle.outputAngleRad), Mathf.Sin(joystickCircle.outputAngleRad))));
                velocidad3.Normalize();
                velocidad3 *= 10 * joystickCircle.outputForce * -0.4f;
                velocidad3 += velocity;
                // Gravity is added as a constant velocity because CharacterController.Move applies
                // none itself; the sum is then scaled by deltaTime into this frame's displacement.
                velocidad3 += Physics.gravity;

                velocidad3 *= Time.deltaTime;

                character.Move(velocidad3);
                velocity = Vector3.zero;
                FaceMovementDirection();
                break;

            case MisEstados.EnDesliz:
                Vector3 velocidad2 = thisTransform.TransformDirection(Vector3.forward);
                // SimpleMove takes a speed, applies gravity and deltaTime itself and ignores Y, so
                // the slide runs at 30 units/s along the player's forward.
                character.SimpleMove(velocidad2 * 30);
                break;

            case MisEstados.EnPose:

                //Locomocion Normal
                Vector3 dir = cameraTransform.TransformDirection(new Vector3(Mathf.Sin(joystickCircle.outputAngleRad), 0, Mathf.Cos(joystickCircle.outputAngleRad)));
                // Normalize the velocity so transformed diagonals aren't faster.
                dir.y = 0;
                // Zeroing Y before normalizing keeps a tilted camera from shortening the step, and
                // a zero vector stays zero.
                dir.Normalize();
                // With speed 5 and full outputForce 1 the horizontal speed is 10 units/s; an
                // outputForce of 0.5 gives 5.
                dir *= speed * joystickCircle.outputForce * 2;
                dir += velocity;
                dir += Physics.gravity;
                dir *= Time.deltaTime;



                character.Move(dir);
                // velocity is cleared after each Move, so anything added to it affects a single
                // frame only.
                velocity = Vector3.zero;
                FaceMovementDirection();
                break;

            default:
                
                break;

        }



        if (enPared == false && deslizar == false)
        {

            anim2.SetBool(hash.ParedBool, false);

            //Rotacion Camara Normal
            Vector2 rot = new Vector2(Mathf.Sin(joystickCircle.outputAngleRad), Mathf.Cos(joystickCircle.outputAngleRad));

            rot.x = rot.x * rotationSpeed.x;
            rot.y = rot.y * rotationSpeed.y;

            rot *= Time.deltaTime;
        }
    }



    public void AudioManagement()
    {
        // Breathing plays at full volume only while layer 0 is in sandaliasState and stops in any
        // other state; the isPlaying check keeps the loop from restarting each frame.
        if (anim2.GetCurrentAnimatorStateInfo(0).nameHash == hash.sandaliasState)
        {
            audioRespi.volume = 1;
            if (audioRespi.isPlaying == false)
                audioRespi.Play();


        }

        else audioRespi.Stop();
    }


    public void OnLevelWasLoaded()
    {
        // After each level load, frees assets that are no longer referenced and forces a garbage
        // collection, which can cost a frame.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
}
