// Stand-in for the touch-joystick package's JoystickCircle: a GUITexture joystick giving an angle (0 = up, clockwise) and a force from 0 to 1.
using System;
using UnityEngine;

[Serializable]
public class JoystickCircle : MonoBehaviour
{
	public float outputAngleRad;	// 0 arriba, en sentido horario
	public float outputForce;		// 0..1
	public OutputForceType outputForceType = OutputForceType.Linear;

	private GUITexture textura;
	private int dedo = -1;			// fingerId del toque que mueve el joystick

	public virtual void Awake () {
		textura = (GUITexture)GetComponent(typeof(GUITexture));
	}

	public virtual void Update () {
		int actual = -1;

		// ¿sigue abajo el dedo que empezó en el joystick?
		if (dedo != -1) {
			for (int i = 0; i < Input.touchCount; i++) {
				Touch toque = Input.GetTouch(i);
				if (toque.fingerId == dedo && toque.phase != TouchPhase.Ended && toque.phase != TouchPhase.Canceled)
					actual = i;
			}
			if (actual == -1)
				dedo = -1;
		}

		// si no, un toque que empiece sobre la imagen (visible)
		if (dedo == -1 && textura.enabled) {
			for (int i = 0; i < Input.touchCount; i++) {
				Touch toque = Input.GetTouch(i);
				if (toque.phase == TouchPhase.Began && textura.HitTest(toque.position)) {
					dedo = toque.fingerId;
					actual = i;
					break;
				}
			}
		}

		if (actual == -1) {
			outputAngleRad = 0;
			outputForce = 0;
			return;
		}

		// desplazamiento desde el centro de la imagen en pantalla
		Rect rect = textura.GetScreenRect();
		float radio = rect.width * 0.5f;
		Vector2 pos = Input.GetTouch(actual).position;
		float dx = pos.x - (rect.x + rect.width * 0.5f);
		float dy = pos.y - (rect.y + rect.height * 0.5f);
		float distancia = Mathf.Sqrt(dx * dx + dy * dy);

		if (radio <= 0 || distancia == 0) {
			outputAngleRad = 0;
			outputForce = 0;
			return;
		}

		outputAngleRad = Mathf.Atan2(dx, dy);
		outputForce = Forma(Mathf.Min(distancia / radio, 1f));
	}

	// curva de respuesta según el tipo
	private float Forma (float f) {
		switch (outputForceType) {
			case OutputForceType.Cubic:
				return f * f * f;
			case OutputForceType.Exponential:
				return (Mathf.Exp(f) - 1f) / (Mathf.Exp(1f) - 1f);
			default:
				return f;
		}
	}
}
