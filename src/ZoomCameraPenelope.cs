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
		this.qualityLevel = QualitySettings.GetQualityLevel();
	}

	//Copiado de lo Unity standard inicializa variables
	public virtual void Start()
	{
		this.thisTransform = ((Component)this).transform;
		// Every zoom offset is measured from this captured local position. The camera needs a
		// parent.
		this.defaultLocalPosition = this.thisTransform.localPosition;
		this.currentZoom = this.zoom;
		this.qualityLevel = QualitySettings.GetQualityLevel();
	}

	public virtual void Update()
	{
		this.zoom = Mathf.Clamp(this.zoom, this.zoomMin, this.zoomMax);
		// Layer mask for the Linecast; only colliders on those layers stop the camera.
		int layer = -1029;
		var hit = default(RaycastHit);

		//copiado de lo standard
		bool i = Physics.Linecast(this.origin.position, thisTransform.parent.TransformPoint(defaultLocalPosition + thisTransform.parent.InverseTransformDirection(thisTransform.forward * zoom)), out hit, layer);//(layer definido al principio)

		// On a hit, targetZoom becomes the distance from the default position to the hit point
		// moved one unit along the camera's right.
		if (i)
		{
			Debug.DrawRay(defaultLocalPosition + thisTransform.parent.InverseTransformDirection(thisTransform.forward * zoom), ((Component)this).transform.forward, Color.white, 15f); //15 segundos
			Vector3 a = hit.point + this.thisTransform.TransformDirection(Vector3.right);
			Vector3 b = a - this.thisTransform.parent.TransformPoint(this.defaultLocalPosition);
			this.targetZoom = b.magnitude;

			//en caso de que esta camara esté en la pared la baja para que no se vea fuera del mapa
			var tmpPos = thisTransform.position;
			tmpPos.y = 10;
			thisTransform.position = tmpPos;
		}
		else
			this.targetZoom = this.zoom;

		//volvemos a su posicion original
		var tmpLocPosr = thisTransform.position;
		tmpLocPosr.y = 0;
		thisTransform.position = tmpLocPosr;
		// Clamped again so a measured wall distance stays within zoomMin..zoomMax.
		this.targetZoom = Mathf.Clamp(this.targetZoom, this.zoomMin, this.zoomMax);

		// Moving toward a smaller zoom, or any move with smoothZoomIn set, eases over about
		// seekTime. A larger zoom without smoothZoomIn jumps at once.
		if (this.smoothZoomIn || this.targetZoom - this.currentZoom <= 0)
			this.currentZoom = Mathf.SmoothDamp(this.currentZoom, this.targetZoom, ref this.zoomVelocity, this.seekTime);
		else
			this.currentZoom = this.targetZoom;

		//pasamos los calculos a la posicion local de la cam
		thisTransform.localPosition = defaultLocalPosition + thisTransform.parent.InverseTransformDirection(thisTransform.forward * currentZoom);
	}

	public virtual void Main()
	{
	}
}
