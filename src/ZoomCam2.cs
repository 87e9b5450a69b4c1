/*
 * Chases target each frame. The camera eases toward a point height above and distance behind
 * target in target's local space, then slerps or snaps to face target using target.up.
 */
using System;
using UnityEngine;

[Serializable]
public class ZoomCam2 : MonoBehaviour
{
	public Transform target;
	public float distance = 3f;
	public float height = 3f;
	public float damping = 5f;
	public bool smoothRotation = true;
	public float rotationDamping = 10f;

	//Copiado de lo Unity standard para actualizar y cambiar en funcion de la transformacion
	public virtual void Update()
	{
		// TransformPoint applies target's scale, so a scaled target moves this point farther away.
		Vector3 wantedPosition = target.TransformPoint(0, height, -distance);
		transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping);

		if (smoothRotation)
		{
			Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
			transform.rotation = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
		}
		else
			transform.LookAt(target, target.up);
	}
}
