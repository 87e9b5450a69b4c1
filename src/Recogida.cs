using UnityEngine;

/// <summary>
/// Key pickup that lets the controller know the player is near a key and removes the key once
/// controlador.recogidas is set. The script goes at once, so the pickup happens once; the key,
/// with its sound, half a second later.
/// </summary>
public class Recogida : MonoBehaviour
{
    GameObject player;
    public bool puede;
    ControllerGameSimple controlador;
    public AudioClip llavesoun;

    public void Awake()
    {
        player = GameObject.FindGameObjectWithTag(Tags.player);
        controlador = (ControllerGameSimple)GameObject.FindGameObjectWithTag(Tags.gameController).GetComponent(typeof(ControllerGameSimple));
    }

    public void Start()
    {
        puede = false;
    }

    public void OnTriggerStay(Collider other)
    {
        if (other.gameObject == player)
        {
            puede = true;
            // The controller reads enLlaves to know a key is in reach, and it is cleared again on
            // pickup or on exit.
            controlador.enLlaves = true;

            // Pickup waits for the controller's recogidas flag rather than acting on contact
            // alone.
            if (controlador.recogidas)
            {
                controlador.enLlaves = false;
                audio.PlayOneShot(llavesoun);
                Destroy(this.gameObject, 0.5f);
                Destroy(this);
            }
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject == player)
        {
            puede = false;
            controlador.enLlaves = false;
            // Also picks up on exit in case recogidas turned true on the same step the player
            // left.
            if (controlador.recogidas)
            {
                  
                controlador.enLlaves = false;
                audio.PlayOneShot(llavesoun);
                Destroy(this.gameObject, 0.5f);
                Destroy(this);
            }
        }

    }

}
