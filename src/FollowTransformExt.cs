using System;
using UnityEngine;

[Serializable]
public class FollowTransformExt : MonoBehaviour
{
	public Transform targetTransform;
	public bool faceForward;
	private Transform thisTransform;
	private Vector3 offsetLocation;
	public JoystickCircle joystickToControl;
	public Vector3 joystickSensitivity = Vector3.one;
	public Vector3 joystickAngleLimits = new Vector3((float)360, (float)60, (float)0);
	public float direccionGiroY = -100f;
	public float direccionGiroX = 100f;
	private CameraRelativeControlExt CameraRelative;

	//Copiado de lo Unity standard para pillar el componente	
	public virtual void Awake()
	{
		this.CameraRelative = (CameraRelativeControlExt)((Component)this.targetTransform).GetComponent(typeof(CameraRelativeControlExt));
	}

	//Copiado de lo Unity standard para establecer la  variables y trasnfromar
	public virtual void Start()
	{
		this.thisTransform = ((Component)this).transform;
		// The offset from the target at the start is kept as it follows.
		this.offsetLocation = this.thisTransform.position - this.targetTransform.position;
		// Without a saved axis the inspector values stay.
		this.direccionGiroX = PlayerPrefs.GetFloat("elejex", this.direccionGiroX);
		this.direccionGiroY = PlayerPrefs.GetFloat("elejey", this.direccionGiroY);
	}

	//Copiado de lo Unity standard para Actualizar todo a final de frame
	public virtual void LateUpdate()
	{
		this.thisTransform.position = this.targetTransform.position + this.offsetLocation;
		// The cosine of the joystick angle drives the X rotation and the sine drives the Y
		// rotation. Both scale with force, sensitivity and the per-axis sign.
		this.thisTransform.Rotate(Mathf.Cos(this.joystickToControl.outputAngleRad) * this.joystickSensitivity.x * this.joystickToControl.outputForce * this.direccionGiroY * Time.deltaTime, 1 * Mathf.Sin(this.joystickToControl.outputAngleRad) * this.joystickSensitivity.y * this.joystickToControl.outputForce * this.direccionGiroX * Time.deltaTime, (float)0, Space.Self);
		// eulerAngles come back in 0..360, so each limit is read as plus or minus the limit around
		// 0. With the default x limit of 360 nothing is clamped.
		float xValue = this.limitAngle(this.thisTransform.rotation.eulerAngles.x, this.joystickAngleLimits.x);
		var tmpRot = this.thisTransform.rotation;
		var tmpLocEulerAnglesr = tmpRot.eulerAngles;
		tmpLocEulerAnglesr.x = xValue;
		tmpRot.eulerAngles = tmpLocEulerAnglesr;
		this.thisTransform.rotation = tmpRot;
		float yValue = this.limitAngle(this.thisTransform.rotation.eulerAngles.y, this.joystickAngleLimits.y);
		tmpRot = this.thisTransform.rotation;
		tmpLocEulerAnglesr = tmpRot.eulerAngles;
		tmpLocEulerAnglesr.y = yValue;
		tmpRot.eulerAngles = tmpLocEulerAnglesr;
		this.thisTransform.rotation = tmpRot;
		tmpRot = this.thisTransform.rotation;
		tmpLocEulerAnglesr = tmpRot.eulerAngles;
		// Roll is zeroed because combined local rotations would otherwise build up a tilt.
		tmpLocEulerAnglesr.z = 0;
		tmpRot.eulerAngles = tmpLocEulerAnglesr;
		this.thisTransform.rotation = tmpRot;

		// faceForward overrides all of the joystick rotation applied above.
		if (this.faceForward)
			this.thisTransform.forward = this.targetTransform.forward;
	}

	/// <summary>
	/// With a limit of 60: 75 becomes 60, 290 becomes 300, and 320 stays 320. Values near 180 are
	/// split at 180 toward the nearer bound.
	/// </summary>
	public virtual float limitAngle(float angleEulerValue, float angleMinMax)
	{
		//modificado para evitar los saltos inesperados de la camara al cambiar de la rotacion menor a la mayor a 360 grados
		float returnValue = 0;

		//si el valor de euler es mayor al valor joystickAngleLimits retornoMax
		if (!(angleEulerValue <= angleMinMax) && !(angleEulerValue >= 180))
			returnValue = angleMinMax;

		//si es menor
		else if (!(angleEulerValue >= 360 - angleMinMax) && !(angleEulerValue <= 180))
			returnValue = 360 - angleMinMax;

		else
			returnValue = angleEulerValue;

		return returnValue;
	}

	public virtual void Main()
	{
	}
}
