/*
 * Wall trigger that, while the player is inside, shows button C and marks the player as at a wall.
 * Once Perraca has attached the player, it turns the player to the wall's yaw and pins its Z at
 * 3.2 units past the wall. Leaving detaches the player through ParedOut, hides the button and
 * calls the controller's SinEner.
 */
using UnityEngine;

public class ParedEste : MonoBehaviour
{
    GameObject player;
    ControllerGameSimple controlador;
    public GameObject botonC;

    ControllerGUIButton guiC;
    CameraRelativeControlExt miCamera;

    public void Awake()
    {
        player = GameObject.FindGameObjectWithTag(Tags.player);
        miCamera = (CameraRelativeControlExt)player.GetComponent(typeof(CameraRelativeControlExt));

        controlador = (ControllerGameSimple)GameObject.FindGameObjectWithTag(Tags.gameController).GetComponent(typeof(ControllerGameSimple));
        guiC = (ControllerGUIButton)botonC.GetComponent(typeof(ControllerGUIButton));
    }

    public void OnTriggerStay(Collider other)
    {
        if (other.gameObject == player)
        {
            // Layer 5 is Unity's built-in UI layer; on exit the button moves to layer 12.
            botonC.layer = 5;
            guiC.enabled = true;
            miCamera.ParedNorte();
            miCamera.enPared = true;

            if (miCamera.activePared)
            {
                Quaternion rot = player.transform.rotation;
                Vector3 euler = rot.eulerAngles;  // get the rotation in euler
                // Only yaw changes: a wall at 90 degrees turns the player to 90, with pitch and
                // roll kept.
                euler.y = transform.rotation.eulerAngles.y;  // update the rotation in euler
                rot.eulerAngles = euler;          // write the new euler into the rotation
                player.transform.rotation = rot;  // write the new rotation into the game object

                //Extiendo
                Vector3 correc = player.transform.position;
                // Only Z is pinned, so the player stays free to move along the wall in X.
                correc.z = transform.position.z + 3.2f;
                player.transform.position = correc;
            }
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject == player)
        {
            miCamera.enPared = false;
            miCamera.activePared = false;

            miCamera.ParedOut();
            botonC.layer = 12;

            controlador.SinEner();

            guiC.enabled = false;
        }
    }
}
