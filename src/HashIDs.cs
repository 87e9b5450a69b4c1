using System;
using UnityEngine;

// Hashes de los parámetros y estados del Animator (va en el GameController).
[Serializable]
public class HashIDs : MonoBehaviour
{
	// estados
	public int locomotionState;
	public int dyingState;
	public int sandaliasState;

	// parámetros
	public int BajoBool;
	public int BotonesBool;
	public int DeslizBool;
	public int InicioBool;
	public int MuereBool;
	public int ParedBool;
	public int WinnerBool;
	public int deadBool;
	public int estrangulaBool;
	public int openBool;
	public int palanQueando;
	public int playerInSightBool;
	public int soyestranguladaBool;
	public int speedFloat;
	public int spidpared;

	/// <summary>
	/// Fields hold 0 until this Awake runs. State hashes carry the "Base Layer." prefix, so they
	/// compare with a layer-0 state's nameHash. Parameter hashes use the bare parameter name, for
	/// use with GetBool and GetFloat.
	/// </summary>
	public virtual void Awake () {
		locomotionState = Animator.StringToHash("Base Layer.Locomotion");
		dyingState = Animator.StringToHash("Base Layer.Dying");
		sandaliasState = Animator.StringToHash("Base Layer.Sandalias");

		BajoBool = Animator.StringToHash("BajoBool");
		BotonesBool = Animator.StringToHash("BotonesBool");
		DeslizBool = Animator.StringToHash("DeslizBool");
		InicioBool = Animator.StringToHash("InicioBool");
		MuereBool = Animator.StringToHash("MuereBool");
		ParedBool = Animator.StringToHash("ParedBool");
		WinnerBool = Animator.StringToHash("WinnerBool");
		deadBool = Animator.StringToHash("deadBool");
		estrangulaBool = Animator.StringToHash("estrangulaBool");
		openBool = Animator.StringToHash("openBool");
		palanQueando = Animator.StringToHash("palanQueando");
		playerInSightBool = Animator.StringToHash("playerInSightBool");
		soyestranguladaBool = Animator.StringToHash("soyestranguladaBool");
		speedFloat = Animator.StringToHash("speedFloat");
		spidpared = Animator.StringToHash("spidpared");
	}
}
