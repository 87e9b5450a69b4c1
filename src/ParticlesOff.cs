/*
 * Reads the saved Particulas preference at start and lets every legacy ParticleEmitter in the
 * scene emit unless it is 0, the value when nothing is saved.
 */
using UnityEngine;

public class ParticlesOff : MonoBehaviour {
	
	bool emitting = true;
	int particulassi;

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
		emitting = emit;
	}
}
