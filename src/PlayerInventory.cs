/*
 * Holds the player's key flags; hasKey is cleared at start, endKey is not.
 */
using UnityEngine;

public class PlayerInventory : MonoBehaviour {
	
	public bool hasKey;
	public bool endKey;
	
	
	
	void  Start (){
		
		hasKey = false;
	}
}
