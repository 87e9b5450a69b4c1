using System;
using UnityEngine;

[Serializable]
public class rotacam : MonoBehaviour
{
	/// <summary>
	/// Degrees per second, since the rotation is scaled by deltaTime.
	/// </summary>
	public int degrees = 180;
	private Transform target;
	public float dist = 0.3f;

	//Copiado de lo Unity standard, inicializa variables
	public virtual void Start()
	{
		// The parent is the pivot, so this object must have one.
		target = transform.parent;
	}

	//Copiado de lo Unity standard, actualiza raycast, vector y el resto del juego en funcion a estos
	public virtual void Update()
	{
		RaycastHit hit;
		Vector3 forward = transform.forward;
		Vector3 vectorDcha = transform.right;
		Vector3 up = transform.up;
		Vector3 backwards = -forward;
		Vector3 vectorIzq = -vectorDcha;
		Vector3 down = -up;

		// The four checks are independent. Forward and right turn one way, backwards and left the
		// other, so opposite hits in one frame roughly cancel.
		if (Physics.Raycast(transform.position, forward, out hit, dist))
		{
			Debug.DrawLine(transform.position, hit.point);
			transform.RotateAround(target.position, Vector3.right, degrees * Time.deltaTime); //en realidad seria vector forward pero para ser mas claro lo explico con right
		}

		if (Physics.Raycast(transform.position, backwards, out hit, dist))
		{
			Debug.DrawLine(transform.position, hit.point);
			transform.RotateAround(target.position, Vector3.right, -degrees * Time.deltaTime); //en realidad seria vector backwards pero para ser mas claro lo explico con right
		}

		if (Physics.Raycast(transform.position, vectorDcha, out hit, dist))
		{
			Debug.DrawLine(transform.position, hit.point);
			transform.RotateAround(target.position, Vector3.right, degrees * Time.deltaTime); //en realidad seria vector derecha pero para ser mas claro lo explico con right
		}

		if (Physics.Raycast(transform.position, vectorIzq, out hit, dist))
		{
			Debug.DrawLine(transform.position, hit.point);
			transform.RotateAround(target.position, Vector3.right, -degrees * Time.deltaTime); //en realidad seria vector izquierda pero para ser mas claro lo explico con right
		}
	}
}
