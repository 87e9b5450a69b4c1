/*
 * Floor trigger that shows button A while the player is inside, by putting it on Unity's UI layer
 * 5 and enabling its ControllerGUIButton. On exit it moves the button to layer 12, calls the
 * controller's SinEner and disables the button again.
 */
using UnityEngine;

public class SueloCam : MonoBehaviour
{
    GameObject player;
    ControllerGameSimple controlador;
    public GameObject botonA;

    ControllerGUIButton guiA;

    public void Awake()
    {
        player = GameObject.FindGameObjectWithTag(Tags.player);

        controlador = (ControllerGameSimple)GameObject.FindGameObjectWithTag(Tags.gameController).GetComponent(typeof(ControllerGameSimple));
        guiA = (ControllerGUIButton)botonA.GetComponent(typeof(ControllerGUIButton));
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == player)
        {
            // Runs only on entry, so the button appears once per visit.
            botonA.layer = 5;
            guiA.enabled = true;
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject == player)
        {
            botonA.layer = 12;
            controlador.SinEner();
            guiA.enabled = false;
        }
    }
}
