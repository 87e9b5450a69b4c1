/*
 * Pushes the per-layer cull distances to the main camera every frame, in edit mode too.
 */
using UnityEngine;


[ExecuteInEditMode]
public class CullLayers : MonoBehaviour {

	public float[] Distances = new float[32];

	void Start() {
		Camera.main.layerCullDistances = Distances;
	}

	void Update() {
		Camera.main.layerCullDistances = Distances;
	}
}
