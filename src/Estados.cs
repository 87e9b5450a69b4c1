using UnityEngine;

/// <summary>
/// Defines no behaviour, and Main is not one of Unity's message methods.
/// </summary>
public class Estados : MonoBehaviour{
	void Main() {}
}
