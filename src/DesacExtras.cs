/*
 * In Awake, deactivates every PartiAtmos object when the quality level is below 2 and the saved
 * Particulas preference is 0, which is also what GetInt returns when the key is unset.
 */
using UnityEngine;
using System;

[Serializable]
public class DesacExtras : MonoBehaviour
{
private int qualityLevel ;
	public GameObject Domo;
public GameObject[] PartiAtmos;
	private int particulassi;
	
	
	
public virtual void  Awake (){

particulassi=PlayerPrefs.GetInt("Particulas");
	
	qualityLevel=QualitySettings.GetQualityLevel();
	
	if (qualityLevel < 2 )
	if (particulassi==0){	
	
	for (int i=0; i<PartiAtmos.Length; i++) {	
		
		PartiAtmos[i].SetActive(false);
		
	}
}
}
}
