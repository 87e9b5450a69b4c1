using UnityEngine;

/// <summary>
/// Wall button trigger of a door: lets the controller know the player is at the button
/// (enbotones) while she is inside, so that B presses it.
/// </summary>
public class Botonera : MonoBehaviour
{
	GameObject player;
	ControllerGameSimple controlador;

	public void Awake()
	{
		player = GameObject.FindGameObjectWithTag(Tags.player);
		controlador = (ControllerGameSimple)GameObject.FindGameObjectWithTag(Tags.gameController).GetComponent(typeof(ControllerGameSimple));
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject == player)
			controlador.enbotones = true;
	}

	public void OnTriggerExit(Collider other)
	{
		if (other.gameObject == player)
			controlador.enbotones = false;
	}
}
