/*
 * Runs the front menu, run start, game-over screen and return to menu for a runner game, using
 * public static flags that other scripts can read or set. Start plays the menu music, sets Eric's
 * idle pose and shows only the menu. Each Update first detects game over, when playing falls to
 * false away from home. It then handles a backhomeswitch request by saving scores to PlayerPrefs
 * and restoring the menu. Next it starts a run on a single new touch, and last it moves this
 * object forward while a run is active.
 */
using UnityEngine;
using System;

[Serializable]
public class PONMenu : MonoBehaviour{
	public  AudioClip start;
	public  AudioClip tap;
	public  Camera camfront;
	public  Camera camback;
	[NonSerialized]static public bool first;
	[NonSerialized]static public bool playing;
	[NonSerialized]static public bool clearing;
	[NonSerialized]static public bool home;
	[NonSerialized]static public bool backhomeswitch;
	public  bool previousstatus;
	public  Transform Eric;
	private  Transform thisTransform;
	public  GUIText highscore;
	public  GUIText totalcoin;
	public  GUIText thisscore;
	public  GUIText thiscoin;
	public  Transform arm;
	public  Transform pause;
	public  GUITexture t1;
	public  GUITexture t2;
	public  Transform menu;
	public  Transform gamegui;
	public  Transform gameovergui;
	public  GUIText goscore;
	public  GUIText gocoin;
	public  Transform hstitle;
	public  float speed=0.1F;
	/// <summary>
	/// Coroutine that lerps position over the given seconds. For example, time 0.5 gives rate 2, so
	/// at 60 fps i grows by about 0.033 per frame and ends in about 30 frames; Vector3.Lerp clamps
	/// i, so the last step lands exactly on endPos.
	/// </summary>
	public virtual System.Collections.IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		float i= 0;
		var rate= 1/time;
		while (i < 1) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}

	public virtual void RorateObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		float i= 0;
		var rate= 1/time;
		while (i < 1) {
			i += Time.deltaTime * rate;}
	}

	public virtual void Start (){
		audio.loop=true;
		audio.clip=start;
		audio.Play();
		Eric.transform.animation.Play("edge jump up");
		Eric.transform.animation.CrossFadeQueued("idle",0.3f);
		playing=false;
		first=false;
		camfront.enabled=true;
		camback.enabled=false;
		home=true;
		menu.active=true;
		gamegui.active=false;
		gameovergui.active=false;
	}

	public virtual void Update (){
		// Stays true only during the frame a run starts: the run start below sets it and the next
		// Update clears it.
		clearing=false;
		// Comparing with previousstatus makes this branch fire only once, on the frame playing
		// changes to false while not at home.
		if((playing==false)&&(home==false)&&playing!=previousstatus){
			Debug.Log("gameover");
			gamegui.active=false;
			pause.active=false;
			hstitle.active=false;
			goscore.text="Score :"+UpdaterScript.score;
			gocoin.text="Meat :"+UpdaterScript.coincount;
			gameovergui.active=true;
			// The stored high score is still the old one here, so the title shows when this run
			// beats it; saving happens later, in the backhomeswitch branch.
			if(UpdaterScript.score>PlayerPrefs.GetInt("High_Score",0)){
				hstitle.active=true;
			}
			previousstatus=playing;
		}
		previousstatus=playing;
		if(backhomeswitch){
			backhomeswitch=false;
			menu.active=true;
			gamegui.active=false;
			gameovergui.active=false;
			audio.loop=true;
			audio.clip=start;
			audio.volume=0.5F;
			audio.Play();
			this.gameObject.transform.position=new Vector3(0,1.2F,0);
			myFirstPersonController.forwardSpeed=0;
			Eric.transform.animation.Play("edge jump up");
			Eric.transform.animation.CrossFadeQueued("idle",0.3f);
			camfront.enabled=true;
			camback.enabled=false;
			first=false;
			home=true;
			PlayerPrefs.SetInt("This_Score",UpdaterScript.score);
			PlayerPrefs.SetInt("This_Coin_Score",UpdaterScript.coincount);
			// Total_Coin accumulates across runs, while This_Score and This_Coin_Score are
			// overwritten each time.
			PlayerPrefs.SetInt("Total_Coin",PlayerPrefs.GetInt("Total_Coin",0)+UpdaterScript.coincount);
			if(UpdaterScript.score>PlayerPrefs.GetInt("High_Score",0)){
				PlayerPrefs.SetInt("High_Score",UpdaterScript.score);
			}
			highscore.text=""+PlayerPrefs.GetInt("High_Score",0);
			totalcoin.text=""+PlayerPrefs.GetInt("Total_Coin",0);
			// Calls a Java method named Launch on the current Android activity through Unity's JNI
			// bridge.
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("Launch");
		}
		if(Input.touchCount==1){
			// A run starts only from the menu, before a run has begun (first false), and while
			// pause1.rating is false.
			if(Input.GetTouch(0).phase.Equals(TouchPhase.Began)&&first==false&&home==true&&pause1.rating==false){
				pause.active=true;
				t1.active=true;
				t2.active=false;
				menu.active=false;
				gamegui.active=true;
				gameovergui.active=false;
				audio.loop=true;
				audio.clip=tap;
				// Sets volume to 0.4.
				audio.volume=0.2F*2;
				audio.Play();
				camfront.enabled=false;
				camback.enabled=true;
				this.gameObject.transform.position=new Vector3(0,1.2F,0);
				// The speed that the backhomeswitch branch zeroed is restored from the backup
				// value.
				myFirstPersonController.forwardSpeed=myFirstPersonController.forwardSpeedBackup;
				UpdaterScript.score=0;
				UpdaterScript.coincount=0;
				thisscore.text=""+0;
				thiscoin.text=""+0;
				first=true;
				playing=true;
				home=false;
				clearing=true;
				UpdaterScript.water=false;
				UpdaterScript.swimming=false;
				arm.renderer.enabled=false;
				Eric.transform.animation.CrossFade("run B", 0);
			}
		}
		if(first==true&&playing==true){
			// Forward step per frame is speed times frame time, so forwardSpeed 10 at 0.02 s per
			// frame moves 0.2 units.
			this.transform.Translate(Vector3.forward * Time.deltaTime * myFirstPersonController.forwardSpeed);
		}
	}

	public virtual void Main (){
	}
}
