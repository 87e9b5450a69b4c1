using System;
using UnityEngine;

// Parámetros de los botones de pausa: solo se busca con GetComponent.
[Serializable]
public class ParametrosGUITexture : MonoBehaviour
{
}
