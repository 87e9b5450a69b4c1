using System;
using UnityEngine;

// Interruptor de los láseres: la escena lo pone en cada láser (etiqueta Laser); no tiene lógica propia.
[Serializable]
public class LaserSwitchDeactivation : MonoBehaviour
{
}
