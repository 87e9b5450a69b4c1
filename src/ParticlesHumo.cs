/*
 * Turns every legacy particle emitter in the scene, plus this object's particle system, on or off
 * from the saved Particulas preference; 0, also read when nothing is saved, means off.
 */
using UnityEngine;

public class ParticlesHumo : MonoBehaviour {

	private bool emitting = true;
	private int particulassi;

	// Use this for initialization
	public virtual void  Start (){
	
		particulassi = PlayerPrefs.GetInt("Particulas");
		
		if (particulassi == 0){
			ToggleAllEmitters (false);
		}
		
		else {
			ToggleAllEmitters (true);
		}
	}
		
	public virtual  void  ToggleAllEmitters ( bool emit  ){	
		foreach (ParticleEmitter e in FindObjectsOfType (typeof(ParticleEmitter))) {
			e.emit = emit;
		}
		particleSystem.enableEmission = emit;
		emitting = emit;
	}
}
