/*
 * Plays a scripted intro cutscene in which a chain of coroutines, begun in Start, moves this
 * object and its camera between pairs of waypoint transforms with eased interpolation while
 * showing localized captions on a GUIText, then stores Nivel = 1 and loads scene index 2. Each
 * stage starts the next one when it finishes. From stage 7 on, a movement coroutine and a caption
 * coroutine run side by side, and the caption one starts the next pair. Every stage compares the
 * shared counter tocados against a rising threshold. Update lets a touch on skypB jump to the same
 * scene load.
 */
using UnityEngine;
using System.Collections;

public class QueMeNarras : MonoBehaviour {

/// <summary>
/// Waypoints whose positions are read when each stage starts; the facing targets are recomputed
/// from them every frame.
/// </summary>
public Transform step1;
public Transform step1B;
public JoystickCircle joystickCircle;
public Transform step2;
public Transform step2B;
public Transform step3;
public Transform step4;
public Transform step5;
public Transform step6;
public Transform step7;
public Transform step8;
public Transform step9;
public Transform step10;
public Transform step11;
public Transform step12;
public Transform step13;
public Transform target;
public float speed;

/// <summary>
/// Stage gate: each movement loop runs only while this is below its stage's threshold (2 in the
/// first stage up to 10 in the last), and most stages skip their whole body when it is at or above
/// that threshold, which ends the chain there.
/// </summary>
private int tocados = 0;

/// <summary>
/// Base duration in seconds for the moves; later stages scale it by 0.5, 1.5 or 3.5.
/// </summary>
public float timer1;
 
private GUIText frasenum; 
public GameObject textos;
private FormatText miformat;

public Camera lacamrota;
private HashIDs hash; 
private Animator animintro;
public GameObject playeruco;
public GameObject Draugar;
private Animator animdrau;
private EnemyAI enemyAI;
public GameObject btonskyp;
 public GUITexture skypB;
public AudioClip audioclick;

public Vector2 rotationSpeed = new Vector2 (50, 25);


private int sisubs; 

 void Awake () 
{ 
// A stored subti of 1 moves the caption object to layer 0; any other value, including the 0
// returned when the key is absent, leaves the layer as set in the scene.
sisubs = PlayerPrefs.GetInt ("subti");
	if (sisubs == 1)
	{
	textos.layer = 0;
	}

// Stays hidden until the third stage activates it.
btonskyp.SetActive(false);
frasenum = (GUIText)textos.GetComponent(typeof(GUIText));
miformat = (FormatText)textos.GetComponent(typeof(FormatText));

// Animator parameter IDs come from the HashIDs component on the object tagged as game controller.
hash = (HashIDs)GameObject.FindGameObjectWithTag (Tags.gameController).GetComponent (typeof(HashIDs));  

animintro = (Animator)playeruco.GetComponent(typeof(Animator));
// Nearly freezes the intro character's animation; SmoothMove3 raises it to 0.5.
animintro.speed = 0.001f;

enemyAI = (EnemyAI)Draugar.GetComponent(typeof(EnemyAI));
animdrau = (Animator)Draugar.GetComponent(typeof(Animator));
 
}



void Start () 
{

// Only the first stage is started here; every later stage is started from the end of the one
// before.
StartCoroutine (SmoothMove (step1.position, step1B.position, timer1));

animintro.SetBool (hash.InicioBool, false);
}


void Update () 
{
 	// Touches are hit-tested only on a frame where the first touch begins, and then every current
 	// touch is checked against the skip texture.
 	if (Input.touchCount>0)
	{

        if(Input.GetTouch(0).phase == TouchPhase.Began) 
		{
			for(int i = 0; i < Input.touchCount; ++i) 
			{

             if (skypB.HitTest(Input.GetTouch(i).position) ) 
			{

			// Skipping does the same as the end of FrasesMove10: Nivel is set to 1 and scene index
			// 2 is loaded.
			GetComponent<AudioSource>().PlayOneShot(audioclick);
			PlayerPrefs.SetInt ("Nivel", 1);
	      	Application.LoadLevel(2);	
			} 
	      } 
		}
   }

}

IEnumerator SmoothMove (Vector3 startpos, Vector3 endpos, float seconds) 
{
 frasenum.guiText.text = LanguageManager.GetText ("intro1");
 // Holds the first caption for 4 seconds before the camera moves.
 yield return new WaitForSeconds (4);
float t= 0f ;
	// t grows by deltaTime/seconds, so with timer1 = 10 at 60 fps it rises about 0.0017 a frame
	// and the move takes about 600 frames; SmoothStep eases both ends and clamps the last frame's
	// overshoot so the camera lands on endpos.
	while (t <= 1.0 && tocados<2) 
		{
        t += Time.deltaTime/seconds;
        transform.position = Vector3.Lerp (startpos, endpos, Mathf.SmoothStep (0f, 1f, t));
		var newRotation  = Quaternion.LookRotation(step1.position - step1B.position ).eulerAngles;
		// A per-frame fraction of 0.5*deltaTime only eases toward the facing of step1 minus step1B
		// (about 0.8% of the remaining angle per frame at 60 fps), so the rotation may still be
		// settling when the stage ends.
		transform.rotation  = Quaternion.Slerp (transform.rotation ,  Quaternion.Euler (newRotation),    .50f * Time.deltaTime);
        yield return null;
        }

StartCoroutine (SmoothMove2 (step2.position, step2B.position, timer1));	
  
}	


IEnumerator SmoothMove2 (Vector3 startpos, Vector3 endpos, float seconds) 
{
 frasenum.guiText.text = LanguageManager.GetText ("intro2");
miformat.cleanUp();

float t= 0f ;
	while (t <= 1.0 && tocados <3) 
		{
        t += Time.deltaTime/seconds;
        transform.position = Vector3.Lerp (startpos, endpos, Mathf.SmoothStep (0f, 1f, t));
		var newRotation  = Quaternion.LookRotation(step2B.position - step2.position ).eulerAngles;
		transform.rotation  = Quaternion.Slerp (transform.rotation ,  Quaternion.Euler (newRotation),    .3f * Time.deltaTime);
        yield return null;
        }

// The third stage takes half of timer1 and starts where this one ended.
StartCoroutine (SmoothMove3 (step2B.position, step3.position, timer1*.5f));	
  
}	


IEnumerator SmoothMove3 (Vector3 startpos, Vector3 endpos, float seconds) 
{

 // From here on the skip button is shown.
 btonskyp.SetActive(true);
 frasenum.guiText.text = LanguageManager.GetText ("intro3");
animintro.speed = .5f;
float t= 0f ;
	while (t <= 1.0 && tocados <4) 
		{
        t += Time.deltaTime/seconds;
        transform.position = Vector3.Lerp (startpos, endpos, Mathf.SmoothStep (0f, 1f, t));
		var newRotation  = Quaternion.LookRotation(step3.position - step2B.position ).eulerAngles;
		transform.rotation  = Quaternion.Slerp (transform.rotation ,  Quaternion.Euler (newRotation),    .5f * Time.deltaTime);
        yield return null;
        }

       StartCoroutine (SmoothMove4 ());
}	

IEnumerator SmoothMove4 () 
{

if (tocados<5){
// Shrinks the caption font to 80%, truncated to an int, so 30 becomes 24.
frasenum.guiText.fontSize = (int)(frasenum.guiText.fontSize * .8f);
 frasenum.guiText.text = LanguageManager.GetText ("intro4");
miformat.cleanUp();
       // Enables lacamrota and for 8 seconds drops this camera's depth to -2, so cameras with a
       // higher depth render over it, then restores 2; lacamrota stays enabled.
       lacamrota.enabled = true;
       transform.camera.depth = -2;
       yield return new WaitForSeconds (8);
       transform.camera.depth = 2;
StartCoroutine (SmoothMove5 (step4.position, step5.position, timer1*.5f));
}
}	


IEnumerator SmoothMove5 (Vector3 startpos, Vector3 endpos, float seconds) 
{

if (tocados<6){
 frasenum.guiText.text = LanguageManager.GetText ("intro5");
float t= 0f ;
	while (t <= 1.0 && tocados <6) 
		{
        t += Time.deltaTime/seconds;
        transform.position = Vector3.Lerp (startpos, endpos, Mathf.SmoothStep (0f, 1f, t));
		var newRotation  = Quaternion.LookRotation(step4.position - step5.position ).eulerAngles;
		transform.rotation  = Quaternion.Slerp (transform.rotation ,  Quaternion.Euler (newRotation),    .30f * Time.deltaTime);
        yield return null;
        }
 frasenum.guiText.text = LanguageManager.GetText ("intro6");

// Two captions are held 3 seconds each after the move before stage 6 starts with a move 1.5 times
// timer1 long.
yield return new WaitForSeconds (3);
 frasenum.guiText.text = LanguageManager.GetText ("intro7");
yield return new WaitForSeconds (3);

StartCoroutine (SmoothMove6 (step5.position, step6.position, timer1*1.5f));}



}	




IEnumerator SmoothMove6 (Vector3 startpos, Vector3 endpos, float seconds) 
{
if (tocados<7){
 frasenum.guiText.text = LanguageManager.GetText ("intro8");
miformat.cleanUp();
float t= 0f ;
	while (t <= 1.0 && tocados <7) 
		{
        t += Time.deltaTime/seconds;
        transform.position = Vector3.Lerp (startpos, endpos, Mathf.SmoothStep (0f, 1f, t));
		var newRotation  = Quaternion.LookRotation(step6.position - step5.position ).eulerAngles;
		transform.rotation  = Quaternion.Slerp (transform.rotation ,  Quaternion.Euler (newRotation),    .30f * Time.deltaTime);
        yield return null;
        }
frasenum.guiText.text = LanguageManager.GetText ("intro9");
yield return new WaitForSeconds (3);
// Movement and captions split here: SmoothMove7 ends on its own, while FrasesMove7 starts the next
// stage after 3+3+4+6+3 = 19 seconds whether or not the timer1*3.5 second move has finished.
StartCoroutine (SmoothMove7 (step7.position, step8.position, timer1*3.5f));
StartCoroutine (FrasesMove7 ());
}

}	




IEnumerator SmoothMove7 (Vector3 startpos, Vector3 endpos, float seconds) 
{ if (tocados<8){
float t= 0f ;
	while (t <= 1.0 && tocados <8) 
		{
        t += Time.deltaTime/seconds;
        transform.position = Vector3.Lerp (startpos, endpos, Mathf.SmoothStep (0f, 1f, t));
		var newRotation  = Quaternion.LookRotation(step8.position - step7.position ).eulerAngles;
		transform.rotation  = Quaternion.Slerp (transform.rotation ,  Quaternion.Euler (newRotation),    .30f * Time.deltaTime);
        yield return null;
        }
	}
}	


IEnumerator FrasesMove7 () 
{
 if (tocados<9){
 frasenum.guiText.text = LanguageManager.GetText ("intro10");
yield return new WaitForSeconds (3);
 frasenum.guiText.text = LanguageManager.GetText ("intro11");
yield return new WaitForSeconds (3);
 frasenum.guiText.text = LanguageManager.GetText ("intro12");
miformat.cleanUp();
yield return new WaitForSeconds (4);
 frasenum.guiText.text = LanguageManager.GetText ("intro13");
miformat.cleanUp();
yield return new WaitForSeconds (6);
 frasenum.guiText.text = LanguageManager.GetText ("intro14");
miformat.cleanUp();
yield return new WaitForSeconds (3);
StartCoroutine (SmoothMove8 (step9.position, step10.position, timer1*3.5f));
StartCoroutine (FrasesMove8 ());
 	}
}



IEnumerator SmoothMove8 (Vector3 startpos, Vector3 endpos, float seconds) 
{
// No up-front tocados check here; the enemy AI is switched on and the intro character is placed at
// a fixed world position with speed 0 before the move begins.
enemyAI.enabled = true;
playeruco.transform.position = new Vector3(94.9f, 0.00f, -0.62f);

		animintro.SetFloat (hash.speedFloat, 0.00f); 
float t= 0f ;
	while (t <= 1.0 && tocados <10) 
		{
        t += Time.deltaTime/seconds;
        transform.position = Vector3.Lerp (startpos, endpos, Mathf.SmoothStep (0f, 1f, t));
		var newRotation  = Quaternion.LookRotation(step10.position - step9.position ).eulerAngles;
		transform.rotation  = Quaternion.Slerp (transform.rotation ,  Quaternion.Euler (newRotation),    .30f * Time.deltaTime);
        yield return null;
        }


 }	


IEnumerator FrasesMove8 () 
{
if (tocados <10){
 frasenum.guiText.text = LanguageManager.GetText ("intro15");
yield return new WaitForSeconds (3);
// Sets ParedBool on the intro character after the first caption.
animintro.SetBool (hash.ParedBool, true);
 frasenum.guiText.text = LanguageManager.GetText ("intro16");
yield return new WaitForSeconds (3);
// Runs the enemy animator at 0.4 speed; FrasesMove9 raises it to 1.
animdrau.speed = .4f;
  frasenum.guiText.text = LanguageManager.GetText ("intro17");
miformat.cleanUp();
yield return new WaitForSeconds (4);
frasenum.guiText.text = LanguageManager.GetText ("intro18");
miformat.cleanUp();
yield return new WaitForSeconds (5);
 frasenum.guiText.text = LanguageManager.GetText ("intro19");
miformat.cleanUp();
yield return new WaitForSeconds (6);
  frasenum.guiText.text = LanguageManager.GetText ("intro20");
miformat.cleanUp();
yield return new WaitForSeconds (8);
// The next pair starts after 3+3+4+5+6+8 = 29 seconds, moving from step12 toward step11.
StartCoroutine (SmoothMove9 (step12.position, step11.position, timer1*3.5f));
StartCoroutine (FrasesMove9 ());
}}

IEnumerator SmoothMove9 (Vector3 startpos, Vector3 endpos, float seconds) 
{

float t= 0f ;
	while (t <= 1.0 && tocados <10) 
		{
        t += Time.deltaTime/seconds;
        transform.position = Vector3.Lerp (startpos, endpos, Mathf.SmoothStep (0f, 1f, t));
		var newRotation  = Quaternion.LookRotation(step11.position - step12.position ).eulerAngles;
		transform.rotation  = Quaternion.Slerp (transform.rotation ,  Quaternion.Euler (newRotation),    .80f * Time.deltaTime);
        yield return null;
        }


 }	


IEnumerator FrasesMove9 () 
{
if (tocados <10){
 frasenum.guiText.text = LanguageManager.GetText ("intro21");
miformat.cleanUp();
  animdrau.speed = 1;
yield return new WaitForSeconds (5);
  frasenum.guiText.text = LanguageManager.GetText ("intro22");
miformat.cleanUp();
yield return new WaitForSeconds (3);
 frasenum.guiText.text = LanguageManager.GetText ("intro23");
miformat.cleanUp();
yield return new WaitForSeconds (4);
 frasenum.guiText.text = LanguageManager.GetText ("intro24");
miformat.cleanUp();
yield return new WaitForSeconds (3);
  frasenum.guiText.text = LanguageManager.GetText ("intro25");
miformat.cleanUp();
yield return new WaitForSeconds (6);
// Starts after 5+3+4+3+6 = 21 seconds.
StartCoroutine (SmoothMove10 (step11.position, step13.position, timer1*1.5f));
StartCoroutine (FrasesMove10 ());
}

 }	


IEnumerator SmoothMove10 (Vector3 startpos, Vector3 endpos, float seconds) 
{
float t= 0f ;
	while (t <= 1.0 && tocados <10) 
		{
        t += Time.deltaTime/seconds;
        // This last move changes position only, keeping whatever rotation the earlier stages
        // reached.
        transform.position = Vector3.Lerp (startpos, endpos, Mathf.SmoothStep (0f, 1f, t));
        yield return null;
        }
 }	


IEnumerator FrasesMove10 () 
{
if (tocados<10){
 frasenum.guiText.text = LanguageManager.GetText ("intro26");
miformat.cleanUp();
yield return new WaitForSeconds (3);
 frasenum.guiText.text = LanguageManager.GetText ("intro27");
miformat.cleanUp();
yield return new WaitForSeconds (3);
 frasenum.guiText.text = LanguageManager.GetText ("intro28");
miformat.cleanUp();
yield return new WaitForSeconds (4);
 frasenum.guiText.text = LanguageManager.GetText ("intro29");
miformat.cleanUp();
yield return new WaitForSeconds (5);
// After 3+3+4+5 = 15 seconds the intro ends exactly as a skip does.
PlayerPrefs.SetInt ("Nivel", 1);
Application.LoadLevel (2);
}

}



}
