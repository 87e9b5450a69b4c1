// Stand-in for the IndieEffects image-effect package's IndieEffects: only named as a field type, so an empty MonoBehaviour.
using System;
using UnityEngine;

[Serializable]
public class IndieEffects : MonoBehaviour
{
}
