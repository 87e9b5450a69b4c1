using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Watches the player through its sphere trigger, tests a sight cone plus a raycast, and strangles
/// at close range. Cone and radius change with the player's light and animation state.
/// </summary>
[Serializable]
public class EnemySight : MonoBehaviour
{
	public float fieldOfViewAngle = 110f;							// Number of degrees, centred on forward, for the enemy see.
	public bool playerInSight;										// Whether or not the player is currently sighted.
	public Vector3 personalLastSighting;							// Last place this enemy spotted the player.
	private  NavMeshAgent nav;										// Reference to the NavMeshAgent component.
	private  SphereCollider col;									// Reference to the sphere collider trigger component.
	private  Animator anim;											// Reference to the Animator.
	private  LastPlayerSighting lastPlayerSighting;					// Reference to last global sighting of the player.
	private  GameObject player;										// Reference to the player.
	public GameObject playerLuz;
	private  Animator playerAnim;									// Reference to the player's animator component.
	private  PlayerHealth playerHealth;								// Reference to the player's health script.
	private  HashIDs hash;											// Reference to the HashIDs.
	private Vector3 previousSighting;								// Where the player was sighted last frame.
	[NonSerialized] public static bool strangulable=false;
	

	public bool puedeApoyar;

	private Camera micamMat;

	 private Light luzswitch;
			
	public AudioClip walkene;																
	public AudioClip respiroene;
	public AudioClip killer;
	public AudioClip MuereLas;
	private  AudioSource audioWalkene;
	private  AudioSource audioRespiene;
	private  AudioSource audioMuereLas;
	private  AudioSource audioKiller;
	
	/// <summary>
	/// Each call adds a separate AudioSource to this object, so the four calls in Awake give four
	/// independent sources.
	/// </summary>
	public virtual AudioSource AddAudio( AudioClip clip,  bool loop,  bool playAwake,float vol){
	
		

		AudioSource newAudio=(AudioSource)  gameObject.AddComponent(typeof(AudioSource));
		
		newAudio.clip = clip;			
		newAudio.loop = loop;			
		newAudio.playOnAwake = playAwake;
		newAudio.volume=vol;
		
		
		return newAudio;
	}
	
	public virtual void  Awake (){

		// The sources must exist before Start plays the two looping ones.
		audioWalkene=AddAudio(walkene,true,true,0.8f);
		audioRespiene=AddAudio(respiroene,true,true,1);
		audioMuereLas=AddAudio(MuereLas,false,false,1);
		audioKiller=AddAudio(killer,false,false,1);

		
		nav               = (NavMeshAgent) 						GetComponent(typeof(NavMeshAgent));
		col               = (SphereCollider) 						GetComponent(typeof(SphereCollider));
		anim              = (Animator)							GetComponent(typeof(Animator));
		lastPlayerSighting= (LastPlayerSighting)					GameObject.FindGameObjectWithTag(Tags.gameController).GetComponent(typeof(LastPlayerSighting));
		player            = GameObject.FindGameObjectWithTag(Tags.player);
		playerAnim        = (Animator)							player.GetComponent(typeof(Animator));
		playerHealth      = (PlayerHealth)						player.GetComponent(typeof(PlayerHealth));
		hash              = (HashIDs)							GameObject.FindGameObjectWithTag(Tags.gameController).GetComponent(typeof(HashIDs));

		// Both begin at the reset position, so the first real global sighting differs from
		// previousSighting and is picked up.
		personalLastSighting = lastPlayerSighting.resetPosition;
		previousSighting = lastPlayerSighting.resetPosition;
		
		luzswitch =(Light) playerLuz.GetComponent(typeof(Light));	 
		micamMat =(Camera) GetComponentInChildren(typeof(Camera));
	}
	
	
	public virtual void  Start (){

		luzswitch =(Light) playerLuz.GetComponent(typeof(Light));	
		strangulable=false;

		micamMat.enabled=false;

		audioWalkene.Play();
		audioRespiene.Play();
		audioWalkene.volume=0.8f;
		audioRespiene.volume=1f;
		
		

		

	}


	
	
	public virtual void  Update (){

		if(puedeApoyar==true){
				
			// Only a change in the shared sighting since last frame overwrites the personal one.
			// An unchanged global value never pulls back an enemy following its own lead.
			if(lastPlayerSighting.position != previousSighting){
				personalLastSighting = lastPlayerSighting.position;
				
			}
			
			previousSighting = lastPlayerSighting.position;
			
			// Once player health is zero, the animator is always told the player is out of sight.
			if(playerHealth.health > 0)
				anim.SetBool(hash.playerInSightBool, playerInSight);
			else
				anim.SetBool(hash.playerInSightBool, false);
		}

// With the light on, a 720-degree cone makes the angle test always pass, since Vector3.Angle never
// exceeds 180.
if(luzswitch.enabled==true){
				col.radius=24.2f;
			fieldOfViewAngle=720;
			col.center=new Vector3(0f, 0f,0f);
	}

	
	
	}
	
	
	
	public virtual void  OnTriggerStay ( Collider other   ){

		if(other.gameObject==player){
				// Cleared on every stay frame; only an unblocked raycast below sets it again.
				playerInSight=false;
		
		Vector3 direction=other.transform.position - transform.position;
		float angle=Vector3.Angle(direction, transform.forward);
		int playerLayerZeroStateHash=playerAnim.GetCurrentAnimatorStateInfo(0).nameHash;

			
				// In hash.sandaliasState with the light off, sight shrinks to 4.2 units and 10
				// degrees, so only a player almost straight ahead is seen.
				if(playerLayerZeroStateHash==hash.sandaliasState && luzswitch.enabled==false  ){
				col.radius=4.2f;
				col.center=new Vector3(0f, 0f,0f);
				fieldOfViewAngle=10.0f;
				}else if (luzswitch.enabled==true){
						col.radius=24.2f;
					col.center=new Vector3(0f, 0f,0f);
					fieldOfViewAngle=720;
				}
				// Half the cone lies on each side of forward: 110 degrees allows 55 either way.
				if (angle < fieldOfViewAngle * 0.5f){
					
					RaycastHit hit;
					// The ray starts one unit up along transform.up and stops at the trigger
					// radius. Any collider in between blocks sight.
					if(Physics.Raycast(transform.position + transform.up, direction.normalized, out hit, col.radius))
					{
						
						if(hit.collider.gameObject == player){
							
							playerInSight = true;
							lastPlayerSighting.position = player.transform.position;

							
							// Within 6 units of a clear view the enemy stops navigating and
							// enables its child camera. strangulable is static, shared by every
							// enemy.
							if(hit.distance<=6 ){
							if(!strangulable)
								audio.PlayOneShot(MuereLas);
							audio.volume=0.4f;
								strangulable = true;
								anim.SetBool (hash.estrangulaBool, true);
							 micamMat.enabled=true;
								nav.enabled=false;
							}else{
							strangulable=false;
							}
						
						}
						
					}
					
				}
				
				// Moving in locomotion or with the light on, the player is tracked only if the
				// navmesh route is no longer than the trigger radius, so walls that lengthen the
				// route hide them.
				if(playerLayerZeroStateHash ==hash.locomotionState || luzswitch.enabled==true ){
					
					if(!(CalculatePathLength(player.transform.position) > col.radius ))
						personalLastSighting = player.transform.position;
					
				}
		}

	
	}
	
	

	/// <summary>
	/// Only the player leaving resets the sight below, 5 seconds later; other colliders change
	/// nothing.
	/// </summary>
	public virtual IEnumerator OnTriggerExit ( Collider other   ){
		if(other.gameObject==player)
			
			yield return new WaitForSeconds (5);
		else
			yield break;
		playerInSight=false;
		
		
		
		// Default alert sight: radius 19, 90-degree cone, centre ahead of the enemy.
		col.radius=19.0f;
		col.center=new Vector3(-0.40f, 6.06f,11.8f);
		fieldOfViewAngle=90.0f;
		
	}
	
	

	
	/// <summary>
	/// Sums enemy → path corners → target. Enemy at origin, corner (3,0,0), target (3,0,4) gives 3
	/// + 4 = 7. With nav disabled there are no corners, so this is the straight-line distance.
	/// </summary>
	public virtual float CalculatePathLength ( Vector3 targetPosition   ){
		
		// Create a path and set it based on a target position.
		NavMeshPath path = new NavMeshPath();
		if (nav.enabled)
			nav.CalculatePath(targetPosition, path);
		// Create an array of points which is the length of the number of corners in the path + 2.
		Vector3[] allWayPoints = new Vector3[path.corners.Length + 2];
		
		// The first point is the enemy's position.
		allWayPoints[0] = transform.position;
		
		// The last point is the target position.
		allWayPoints[allWayPoints.Length - 1] = targetPosition;
		
		// The points inbetween are the corners of the path.
		for(int i = 0; i < path.corners.Length; i++)
		{
			// Offset by one because index 0 holds the enemy's position.
			allWayPoints[i + 1] = path.corners[i];
		}
		
		// Create a float to store the path length that is by default 0.
		float pathLength = 0;
		
		// Increment the path length by an amount equal to the distance between each waypoint and the next.
		for(int i = 0; i < allWayPoints.Length - 1; i++)
		{
			pathLength += Vector3.Distance(allWayPoints[i], allWayPoints[i + 1]);
		}
		
		// Return the path length.
		return pathLength;
	}

}
