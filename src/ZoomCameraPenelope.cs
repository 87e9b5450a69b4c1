using System;
using UnityEngine;

[Serializable]
public class ZoomCameraPenelope : MonoBehaviour
{
	public Transform origin;
	public float zoom;
	public float zoomMin = -5;
	public float zoomMax = 5;
	public float seekTime = 1f;
	public bool smoothZoomIn;
	private Vector3 defaultLocalPosition;
	private Transform thisTransform;
	private float currentZoom;
	private float targetZoom;
	private float zoomVelocity;
	private IndieEffects efecto1;
	private VignetteBlur efecto2;
	private int qualityLevel;

	//Copiado de lo Unity standard para pillar nivel de calidad
	public virtual void Awake()
	{
		qualityLevel = QualitySettings.GetQualityLevel();
	}

	//Copiado de lo Unity standard inicializa variables
	public virtual void Start()
	{
		thisTransform = transform;
		// Every zoom offset is measured from this captured local position. The camera needs a
		// parent.
		defaultLocalPosition = thisTransform.localPosition;
		currentZoom = zoom;
		qualityLevel = QualitySettings.GetQualityLevel();
	}

	public virtual void Update()
	{
		zoom = Mathf.Clamp(zoom, zoomMin, zoomMax);
		// Layer mask for the Linecast; only colliders on those layers stop the camera.
		int layerMask = -1029;
		RaycastHit hit;

		//copiado de lo standard
		bool blocked = Physics.Linecast(origin.position, thisTransform.parent.TransformPoint(defaultLocalPosition + thisTransform.parent.InverseTransformDirection(thisTransform.forward * zoom)), out hit, layerMask);//(layer definido al principio)

		// On a hit, targetZoom becomes the distance from the default position to the hit point
		// moved one unit along the camera's right.
		if (blocked)
		{
			Debug.DrawRay(defaultLocalPosition + thisTransform.parent.InverseTransformDirection(thisTransform.forward * zoom), transform.forward, Color.white, 15f); //15 segundos
			Vector3 wallPoint = hit.point + thisTransform.TransformDirection(Vector3.right);
			Vector3 wallOffset = wallPoint - thisTransform.parent.TransformPoint(defaultLocalPosition);
			targetZoom = wallOffset.magnitude;

			//en caso de que esta camara esté en la pared la baja para que no se vea fuera del mapa
			var wallPos = thisTransform.position;
			wallPos.y = 10;
			thisTransform.position = wallPos;
		}
		else
			targetZoom = zoom;

		//volvemos a su posicion original
		var pos = thisTransform.position;
		pos.y = 0;
		thisTransform.position = pos;
		// Clamped again so a measured wall distance stays within zoomMin..zoomMax.
		targetZoom = Mathf.Clamp(targetZoom, zoomMin, zoomMax);

		// Moving toward a smaller zoom, or any move with smoothZoomIn set, eases over about
		// seekTime. A larger zoom without smoothZoomIn jumps at once.
		if (smoothZoomIn || targetZoom - currentZoom <= 0)
			currentZoom = Mathf.SmoothDamp(currentZoom, targetZoom, ref zoomVelocity, seekTime);
		else
			currentZoom = targetZoom;

		//pasamos los calculos a la posicion local de la cam
		thisTransform.localPosition = defaultLocalPosition + thisTransform.parent.InverseTransformDirection(thisTransform.forward * currentZoom);
	}
}
