using UnityEngine;

public class DoorAnimation : MonoBehaviour
{
	public bool requireKey;													//If the door can be opened by the player without a key, this should be false.
	public AudioClip doorSwishClip;											//The clip which plays when the door swishes open.
	public AudioClip accessDeniedClip;										//The clip which plays when the player attempts to open the door without a key.
	
	
	private Animator anim;													//Reference to the animator component.
	private HashIDs hash;													//Reference to the HashIDs script.
	private GameObject player;												//Reference to the player.
	private PlayerInventory playerInventory;								//Reference to the player's PlayerInventory script.
	public bool hayqueabrir=false;
	public virtual void Awake ()
	{
		//Setting up the references.
		anim = GetComponent<Animator>();
		// Awake needs an object tagged Tags.gameController that has HashIDs, and a Tags.player
		// object that has PlayerInventory.
		hash = GameObject.FindGameObjectWithTag(Tags.gameController).GetComponent<HashIDs>();
		player = GameObject.FindGameObjectWithTag(Tags.player);
		playerInventory = player.GetComponent<PlayerInventory>();
	}
	
	
			public virtual void Abrir()
	{
		//Set the bool parameter of the animator to true so the door opens.
					anim.SetBool(hash.openBool, true);
			// The sound plays only on a call made while layer 0 is mid-transition and the
			// AudioSource is idle. A call made before the transition starts sets the bool with no
			// sound. hayqueabrir is cleared only when the sound starts.
			if (anim.IsInTransition(0)&&!audio.isPlaying) {
					anim.SetBool (hash.openBool, true);
				audio.PlayOneShot(doorSwishClip);
				hayqueabrir=false;
					}

	}
		public virtual void Cerrar()
	{
			//Set the bool parameter of the animator to false so the door closes.
			anim.SetBool(hash.openBool, false);
			// Same rule as Abrir, except that hayqueabrir is left unchanged.
			if (anim.IsInTransition(0)&&!audio.isPlaying) {
				anim.SetBool (hash.openBool, false);
				audio.PlayOneShot(doorSwishClip);
		}
			}
	

}
