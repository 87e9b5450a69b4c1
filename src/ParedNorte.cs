/*
 * Wall trigger for the face whose player yaw is 90 degrees less than the wall's. While inside, it
 * shows button C, marks the player as at a wall and calls ParedNorte. When attached, it pins the
 * player's X 3.2 units below the wall's X. Exit detaches through ParedOut, hides the button and
 * calls SinEner.
 */
using UnityEngine;

public class ParedNorte : MonoBehaviour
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
            // Puts the button on the UI layer each physics step; exit returns it to layer 12.
            botonC.layer = 5;
            guiC.enabled = true;
            miCamera.ParedNorte();
            miCamera.enPared = true;

            if (miCamera.activePared) {

                Quaternion rot = player.transform.rotation;
                Vector3 euler = rot.eulerAngles;  // get the rotation in euler
                // A wall at yaw 90 turns the player to 0.
                euler.y = transform.rotation.eulerAngles.y - 90;  // update the rotation in euler
                rot.eulerAngles = euler;          // write the new euler into the rotation
                player.transform.rotation = rot;  // write the new rotation into the game object

                //Extiendo
                Vector3 correc = player.transform.position;
                // Only X is pinned; Z stays free for moving along the wall.
                correc.x = transform.position.x - 3.2f;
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
