/*
 * Drives the alarm, main light and two music tracks from one sighting position. Each frame Update
 * calls SwitchAlarms then MusicFading, and both compare position with resetPosition. When they
 * differ, the alarm turns on, the main light fades to the low intensity, this object's audio fades
 * out and the panic audio on secondari fades in to 0.3. When they match, everything fades back.
 */
using System;
using UnityEngine;

[Serializable]
public class LastPlayerSighting : MonoBehaviour
{
	/// <summary>
	/// Matching resetPosition means no sighting, so setting it back restores light and music.
	/// </summary>
	public Vector3 position = new Vector3(1000f, 1000f, 1000f);
	public Vector3 resetPosition = new Vector3(1000f, 1000f, 1000f);
	public float lightHighIntensity = 0.25f;
	public float lightLowIntensity;
	public float fadeSpeed = 7f;
	public float musicFadeSpeed = 1f;
	private AlarmLight alarm;
	private Light mainLight;
	private AudioSource panicAudio;
	public GameObject secondari;

	public virtual void Awake()
	{
		alarm = (AlarmLight)GameObject.FindGameObjectWithTag(Tags.alarm).GetComponent(typeof(AlarmLight));
		mainLight = GameObject.FindGameObjectWithTag(Tags.mainLight).light;
		panicAudio = (AudioSource)secondari.GetComponent(typeof(AudioSource));
	}

	public virtual void Update()
	{
		SwitchAlarms();
		MusicFading();
	}

	public virtual void SwitchAlarms()
	{
		alarm.alarmOn = position != resetPosition;
		// At fadeSpeed 7 and 0.02 s per frame, each frame closes 14% of the remaining gap.
		float targetIntensity;
		if (position != resetPosition)
			targetIntensity = lightLowIntensity;
		else
			targetIntensity = lightHighIntensity;

		//mismo patron de las anteriores de Unity
		mainLight.intensity = Mathf.Lerp(mainLight.intensity, targetIntensity, fadeSpeed * Time.deltaTime);
	}

	public virtual void MusicFading()
	{
		//mismo patron de las anteriores de Unity
		if (position != resetPosition)
		{
			// With musicFadeSpeed 1 at 0.02 s per frame, each volume moves 2% of the remaining
			// gap.
			audio.volume = Mathf.Lerp(audio.volume, 0, musicFadeSpeed * Time.deltaTime);
			panicAudio.volume = Mathf.Lerp(panicAudio.volume, 0.3f, musicFadeSpeed * Time.deltaTime);
		}
		else
		{
			audio.volume = Mathf.Lerp(audio.volume, 0.3f, musicFadeSpeed * Time.deltaTime);
			panicAudio.volume = Mathf.Lerp(panicAudio.volume, 0, musicFadeSpeed * Time.deltaTime);
		}
	}
}
