// Stand-in for the touch-joystick package's ControllerGUIButton: a GUITexture button that sends its target a message when a touch begins on it and each frame a touch is on it.
using System;
using UnityEngine;

[Serializable]
public class ControllerGUIButton : MonoBehaviour
{
	public GameObject target;			// quien recibe los mensajes
	public string messageTouchDown;		// al empezar un toque encima
	public string messageTouchHeld;		// cada frame con un toque encima
	public bool isOverImage;			// hay un toque encima ahora

	private GUITexture textura;

	public virtual void Awake () {
		textura = (GUITexture)GetComponent(typeof(GUITexture));
	}

	public virtual void Update () {
		bool empieza = false;
		bool encima = false;

		// una imagen oculta no se puede pulsar
		if (textura.enabled) {
			for (int i = 0; i < Input.touchCount; i++) {
				Touch toque = Input.GetTouch(i);
				if (toque.phase == TouchPhase.Ended || toque.phase == TouchPhase.Canceled)
					continue;
				if (textura.HitTest(toque.position)) {
					encima = true;
					if (toque.phase == TouchPhase.Began)
						empieza = true;
				}
			}
		}

		isOverImage = encima;
		if (target == null)
			return;

		if (empieza && !string.IsNullOrEmpty(messageTouchDown))
			target.SendMessage(messageTouchDown, SendMessageOptions.DontRequireReceiver);
		if (encima && !string.IsNullOrEmpty(messageTouchHeld))
			target.SendMessage(messageTouchHeld, SendMessageOptions.DontRequireReceiver);
	}

	// desactivado o escondido, ya no hay nada encima
	public virtual void OnDisable () {
		isOverImage = false;
	}
}
