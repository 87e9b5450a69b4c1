using System;
using UnityEngine;

// Interruptor de los láseres: solo se nombra como tipo de un campo.
[Serializable]
public class LaserSwitchDeactivation : MonoBehaviour
{
}
