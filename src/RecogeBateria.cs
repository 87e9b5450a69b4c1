/*
 * Battery pickup that acts when the player enters its trigger. It adds 100 energy to the
 * controller, plays a sound, raises the collected count shown in the controller's text and starts
 * the controller's ShowEner coroutine, then removes itself.
 */
using UnityEngine;

public class RecogeBateria : MonoBehaviour
{
    GameObject player;
    ControllerGameSimple suenergia;
    public AudioClip energia;

    public void Awake()
    {
        player = GameObject.FindGameObjectWithTag(Tags.player);
        suenergia = (ControllerGameSimple)GameObject.FindGameObjectWithTag(Tags.gameController).GetComponent(typeof(ControllerGameSimple));
    }

    public void Update()
    {
    }


    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == player)
        {
            // Adds 100; the script goes at once, so re-entering before the object goes in 0.5 s
            // counts nothing.
            suenergia.energia += 100;
            audio.PlayOneShot(energia, 0.9f);

            suenergia.numbateri += 1;
            // With 2 of 5 batteries collected, the label reads "Bateria : 2/5".
            suenergia.guiText.text = "Bateria : " + suenergia.numbateri + "/" + suenergia.totalbateri;
            StartCoroutine(suenergia.ShowEner());
            // The object stays for 0.5 s, while this script component is removed at once.
            Destroy(this.gameObject, 0.5f);
            Destroy(this);
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject == player)
        {
            Destroy(this.gameObject, 0.5f);
        }
    }
}
