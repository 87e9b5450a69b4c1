using System;
using UnityEngine;

[Serializable]
public class Rotar : MonoBehaviour
{
	/// <summary>
	/// speed is degrees per frame, because it is not scaled by deltaTime.
	/// </summary>
	public float speed = 0.6f;
	public Transform target;

	//Copiado de lo Unity standard para actualizar mientras mira al target y rota cerca de el
	public virtual void Update()
	{
		transform.LookAt(target);
		transform.RotateAround(target.position, Vector3.up, speed);
	}
}
