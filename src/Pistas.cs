using System;
using UnityEngine;

// La guía de pistas del menú de pausa: tocar su imagen la cierra.
[Serializable]
public class Pistas : MonoBehaviour
{
	public bool muestropistas;	// la guía se está mostrando
	public bool soytuto;		// escena del tutorial

	private GUITexture miguia;

	public virtual void Awake () {
		miguia = (GUITexture)GetComponent(typeof(GUITexture));
	}

	public virtual void Update () {
		if (Input.touchCount > 0) {
			int i;
			if (Input.GetTouch(0).phase == TouchPhase.Began) {
				for (i = 0; i < Input.touchCount; i++) {
					if (miguia.HitTest(Input.GetTouch(i).position))
						muestropistas = false;
				}
			}
		}
	}
}
