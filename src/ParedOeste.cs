/*
 * Wall trigger for the face whose player yaw is the wall's plus 180 degrees. Unlike the other
 * faces, it does not set enPared itself and relies on the player's OnTriggerEnter seeing the
 * ParedOeste tag. When attached, it pins Z 3.2 units below the wall. Exit detaches and hides
 * button C.
 */
using UnityEngine;

public class ParedOeste : MonoBehaviour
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
            // Layer 5 is the UI layer; exit moves the button to layer 12.
            botonC.layer = 5;
            guiC.enabled = true;
            miCamera.ParedNorte();

            if (miCamera.activePared)
            {

                Quaternion rot = player.transform.rotation;
                Vector3 euler = rot.eulerAngles;  // get the rotation in euler
                // A wall at yaw 90 turns the player to 270.
                euler.y = transform.rotation.eulerAngles.y + 180;  // update the rotation in euler
                rot.eulerAngles = euler;          // write the new euler into the rotation
                player.transform.rotation = rot;  // write the new rotation into the game object

                //Extiendo
                Vector3 correc = player.transform.position;
                // Only Z is pinned, leaving X free for movement along the wall.
                correc.z = transform.position.z - 3.2f;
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
