/*
 * Tracks the player's death from three sources and restarts the level afterwards. A Laser trigger
 * zeroes health at once; the static EnemySight.strangulable flag starts a one-time strangle death;
 * Palma contact while strangulable pulls the neck's parent beside the enemy and shows the
 * on-screen text. Each death path keeps calling LevelReset every frame, which accumulates time
 * and, once resetAfterDeathTime has passed, drives the fader's EndScene until the reload.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour {
	
	public float health = 100f;
	public float resetAfterDeathTime = 3f;
	public AudioClip deathClip;
	public GameObject sombra;
	public AudioClip electrodeath;
	public Transform cuello;
	public Transform maintrans;
	Animator anim;
	CharacterController playerMovement;
	HashIDs hash;
	SceneFadeInOut sceneFadeInOut;
	LastPlayerSighting lastPlayerSighting;
	float timer;
	bool playerDead;
	public GameObject chispas;
	public bool estrangulada;

	public GUIText mitexto;
	public GUITexture sutexto;

	void  Awake (){
		anim = GetComponent <Animator>();
		playerMovement = GetComponent <CharacterController>();
		hash = GameObject.FindGameObjectWithTag (Tags.gameController).GetComponent <HashIDs>();
		sceneFadeInOut = GameObject.FindGameObjectWithTag (Tags.fader).GetComponent <SceneFadeInOut>();
		lastPlayerSighting = GameObject.FindGameObjectWithTag (Tags.gameController).GetComponent <LastPlayerSighting>();
	}	

	void  Start (){
		estrangulada = false;
		mitexto.enabled = false;
		sutexto.enabled = false;
	}

	void OnTriggerEnter (  Collider other  ){
		
		if (other.gameObject.tag == "Laser"){
			
			anim.SetFloat (hash.speedFloat, 0);
			// Zero health makes Update run PlayerDying on the next frame, then PlayerDead and
			// LevelReset on each frame after.
			health=0;
			chispas.SetActive (true);
			DesactivarPausa.Ocupado = true;
			anim.SetBool (hash.deadBool, true);
			audio.PlayOneShot(electrodeath);	

		}
	}

	void  OnTriggerStay ( Collider other  ){
		
		if (other.gameObject.tag == "Palma" && EnemySight.strangulable ) {
			
			mitexto.enabled = true;
			sutexto.enabled = true;
			// The neck's parent is set 0.4 units past the Palma object on x and z, keeping its own
			// height; Palma at (2, 1, 5) puts it at (2.4, y, 5.4).
			Vector3 cuelloPos = cuello.transform.parent.position;
			cuelloPos.x = other.transform.position.x + 0.4f;
			cuello.transform.parent.position = cuelloPos;
			cuelloPos = cuello.transform.parent.position;
			cuelloPos.z = other.transform.position.z + 0.4f;
			cuello.transform.parent.position = cuelloPos;
		}
	}

	void  Update (){
		// estrangulada makes the strangle death run only once; afterwards the branch below keeps
		// the reset timer running and stops her once the dying state is reached.
		if ( EnemySight.strangulable && (estrangulada == false) ){
			DesactivarPausa.Ocupado = true;
			DeadEstrangul ();
			LevelReset ();
			sombra.SetActive (false);
		}
		if (estrangulada){
			LevelReset ();
			if( anim.GetCurrentAnimatorStateInfo(0).nameHash == hash.dyingState  ){
				anim.SetFloat (hash.speedFloat, 0f);
				anim.SetBool (hash.deadBool, false);
				playerMovement.enabled = false;
			}
		}
		// playerDead splits this death into one frame of start-up (animation flag and sound) and
		// later frames that wait for the dying state and count towards the reset.
		if(health <= 0f){
			if(!playerDead)
				PlayerDying ();
			else{
				PlayerDead ();
				LevelReset ();
			}
		}
		
	}
	
	void  PlayerDying (){
		playerDead = true;
		anim.SetBool (hash.deadBool, playerDead);
		AudioSource.PlayClipAtPoint(deathClip, transform.position);
	}
	
	void  PlayerDead (){
		// Only once the animator is in the dying state are the dead flag cleared and movement, the
		// sighting position and sound stopped; this repeats every frame after that.
		if( anim.GetCurrentAnimatorStateInfo(0).nameHash == hash.dyingState  ){
			anim.SetBool (hash.deadBool, false);
			anim.SetFloat (hash.speedFloat, 0f);
			playerMovement.enabled = false;
			lastPlayerSighting.position = lastPlayerSighting.resetPosition;
			audio.Stop ();
		}
	}

	void  DeadEstrangul (){
		estrangulada = true;
		anim.SetBool (hash.soyestranguladaBool, true);
		audio.PlayOneShot(deathClip);
	}
		
	void  LevelReset (){
		// timer is never cleared here; the reloaded scene starts it at zero again.
		timer += Time.deltaTime;
		if(timer >= resetAfterDeathTime)
			sceneFadeInOut.EndScene ();
	}
}
