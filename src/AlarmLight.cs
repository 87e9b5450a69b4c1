using System;
using UnityEngine;

// Luz de alarma (con un Light): parpadea entre alta y baja mientras suena, se apaga si no.
[Serializable]
public class AlarmLight : MonoBehaviour
{
	public float fadeSpeed = 2f;		// rapidez del cambio de intensidad
	public float highIntensity = 2f;
	public float lowIntensity = 0.5f;
	public float changeMargin = 0.2f;	// cerca del objetivo, se cambia al otro
	public bool alarmOn;

	private float targetIntensity;

	public virtual void Awake () {
		light.intensity = 0;
		targetIntensity = highIntensity;
	}

	public virtual void Update () {
		if (alarmOn) {
			light.intensity = Mathf.Lerp(light.intensity, targetIntensity, fadeSpeed * Time.deltaTime);
			CheckTargetIntensity();
		} else {
			light.intensity = Mathf.Lerp(light.intensity, 0f, fadeSpeed * Time.deltaTime);
		}
	}

	public virtual void CheckTargetIntensity () {
		float diferencia = light.intensity - targetIntensity;
		if (diferencia < 0)
			diferencia = -diferencia;
		if (diferencia < changeMargin) {
			if (targetIntensity == highIntensity)
				targetIntensity = lowIntensity;
			else
				targetIntensity = highIntensity;
		}
	}
}
