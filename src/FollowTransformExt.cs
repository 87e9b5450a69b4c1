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
	public Vector3 joystickAngleLimits = new Vector3(360, 60, 0);
	public float direccionGiroY = -100f;
	public float direccionGiroX = 100f;
	private CameraRelativeControlExt CameraRelative;

	//Copiado de lo Unity standard para pillar el componente	
	public virtual void Awake()
	{
		CameraRelative = (CameraRelativeControlExt)targetTransform.GetComponent(typeof(CameraRelativeControlExt));
	}

	//Copiado de lo Unity standard para establecer la  variables y trasnfromar
	public virtual void Start()
	{
		thisTransform = transform;
		// The offset from the target at the start is kept as it follows.
		offsetLocation = thisTransform.position - targetTransform.position;
		// Without a saved axis the inspector values stay.
		direccionGiroX = PlayerPrefs.GetFloat("elejex", direccionGiroX);
		direccionGiroY = PlayerPrefs.GetFloat("elejey", direccionGiroY);
	}

	//Copiado de lo Unity standard para Actualizar todo a final de frame
	public virtual void LateUpdate()
	{
		thisTransform.position = targetTransform.position + offsetLocation;
		// The cosine of the joystick angle drives the X rotation and the sine drives the Y
		// rotation. Both scale with force, sensitivity and the per-axis sign.
		thisTransform.Rotate(Mathf.Cos(joystickToControl.outputAngleRad) * joystickSensitivity.x * joystickToControl.outputForce * direccionGiroY * Time.deltaTime, Mathf.Sin(joystickToControl.outputAngleRad) * joystickSensitivity.y * joystickToControl.outputForce * direccionGiroX * Time.deltaTime, 0, Space.Self);
		// eulerAngles come back in 0..360, so each limit is read as plus or minus the limit around
		// 0. With the default x limit of 360 nothing is clamped.
		float xValue = limitAngle(thisTransform.rotation.eulerAngles.x, joystickAngleLimits.x);
		var rotation = thisTransform.rotation;
		var angles = rotation.eulerAngles;
		angles.x = xValue;
		rotation.eulerAngles = angles;
		thisTransform.rotation = rotation;
		float yValue = limitAngle(thisTransform.rotation.eulerAngles.y, joystickAngleLimits.y);
		rotation = thisTransform.rotation;
		angles = rotation.eulerAngles;
		angles.y = yValue;
		rotation.eulerAngles = angles;
		thisTransform.rotation = rotation;
		rotation = thisTransform.rotation;
		angles = rotation.eulerAngles;
		// Roll is zeroed because combined local rotations would otherwise build up a tilt.
		angles.z = 0;
		rotation.eulerAngles = angles;
		thisTransform.rotation = rotation;

		// faceForward overrides all of the joystick rotation applied above.
		if (faceForward)
			thisTransform.forward = targetTransform.forward;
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
}
