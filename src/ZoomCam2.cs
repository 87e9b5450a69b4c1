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
		// This point lies height above and distance behind the target in the target's own space,
		// so it turns with the target.
		Vector3 wantedPosition = this.target.TransformPoint((float)0, this.height, -this.distance);
		((Component)this).transform.position = Vector3.Lerp(((Component)this).transform.position, wantedPosition, Time.deltaTime * this.damping);

		if (this.smoothRotation)
		{
			// Lerp and Slerp clamp t to 1, so a long frame (over 0.2 s at damping 5) snaps
			// straight to the target.
			Quaternion wantedRotation = Quaternion.LookRotation(this.target.position - ((Component)this).transform.position, this.target.up);
			((Component)this).transform.rotation = Quaternion.Slerp(((Component)this).transform.rotation, wantedRotation, Time.deltaTime * this.rotationDamping);
		}
		else
			((Component)this).transform.LookAt(this.target, this.target.up);
	}

	public virtual void Main()
	{
	}
}
