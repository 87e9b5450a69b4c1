/*
 * Lever that opens a door, found by name, when the player pulls it inside its trigger. Entering
 * shows this lever's camera and flags the controller, and leaving undoes both. While the player's
 * palanqueando flag is true inside the trigger, the door's Abrir runs, the player snaps to this
 * lever's third child and the lever animation starts. The flag is then cleared, so the door opens
 * once per pull.
 */
using UnityEngine;

public class Palnca : MonoBehaviour
{
    GameObject miPuerta;
    private Animator anim;												 // Reference to the animator component.
    private HashIDs hash;

    public GameObject micam;
    GameObject player;
    public bool requireKey;

    public AudioClip ActivaPal;
    public AudioClip DeniPal;
    public bool abrirSI;
    DoorAnimation puertascrip;
    public string nombrePuerta;
    public bool puedepal;
    CameraRelativeControlExt presionado;
    ControllerGameSimple controlador;
    Transform miselo;


    public void Awake()
    {
        anim = GetComponent<Animator>();
        controlador = (ControllerGameSimple)GameObject.FindGameObjectWithTag(Tags.gameController).GetComponent(typeof(ControllerGameSimple));
        hash = (HashIDs)GameObject.FindGameObjectWithTag(Tags.gameController).GetComponent(typeof(HashIDs));
        player = GameObject.FindGameObjectWithTag(Tags.player);
        anim.SetLayerWeight(0, 1f);
        // If nombrePuerta matches no object, Find returns null and the next line throws.
        miPuerta = GameObject.Find(nombrePuerta) ;
        puertascrip = (DoorAnimation)miPuerta.GetComponent(typeof(DoorAnimation));
        presionado = (CameraRelativeControlExt)player.GetComponent(typeof(CameraRelativeControlExt));
        // GetChild(2) is the third child and sets where the player stands while pulling, so the
        // lever needs at least three children.
        miselo = this.transform.GetChild(2);
    }

    public void Start()
    {
        micam.SetActive(false);
        abrirSI = false;
    }


    public void AbrirUna()
    {
        // Does nothing unless abrirSI is set; both trigger handlers set it just before calling.
        if (abrirSI)
        {
            puertascrip.Abrir(); //Abro Puerta
            audio.PlayOneShot(ActivaPal); //Reproduzco Sonido de Palanca Accionada
            presionado.palanqueando = false;
        }
    }

    public void Stop()
    {
        // Clears the lever animation bool that OnTriggerStay sets.
        anim.SetBool(hash.BajoBool, false);
    }

    
    public void OnTriggerStay(Collider other)
    {
        // Runs every physics step while the player is inside, so a pull is caught even when
        // palanqueando turns true after entering.
        if (other.gameObject == player && presionado.palanqueando == true)
        {
            abrirSI = true;
            AbrirUna();
            player.transform.position = miselo.position;
            player.transform.rotation = miselo.rotation;

            anim.SetBool(hash.BajoBool, true);
            presionado.palanqueando = false;
            
        }
    }


    public void OnTriggerEnter(Collider other)
    {

        if (other.gameObject == player)
        {

            micam.SetActive(true);
            // Raising depth by one draws this camera over others of equal depth; OnTriggerExit
            // lowers it by one, so repeated visits keep it balanced.
            micam.camera.depth = micam.camera.depth + 1;

            puedepal = true;

            controlador.enpalanca = true;

            // A pull already pending on entry opens the door at once, but without the snap and
            // lever animation that OnTriggerStay adds.
            if (presionado.palanqueando == true)
            {
                abrirSI = true;

                AbrirUna();
            }
        }    
             
    }


    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject == player)
        {
            controlador.enpalanca = false;
            puedepal = false;
        
                micam.SetActive(false);
                        micam.camera.depth = micam.camera.depth - 1;
        }
 
    }
}
