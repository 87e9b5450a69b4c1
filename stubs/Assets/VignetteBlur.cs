// Stand-in for the image-effect package's VignetteBlur: only named as a field type, so an empty MonoBehaviour.
using System;
using UnityEngine;

[Serializable]
public class VignetteBlur : MonoBehaviour
{
}
