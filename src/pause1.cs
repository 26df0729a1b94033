/*
 * Handles touch buttons during play: pause and resume by setting Time.timeScale, open outside
 * pages, signal a return home through PONMenu flags, and restart a run. Each Update clears the
 * one-frame rating and clearing flags, then raycasts a single touch from the main camera. It acts
 * on the name of the object hit and returns after the first button that matches. A restart saves
 * the score and coins to PlayerPrefs before zeroing them, then resets the player, speed, GUI and
 * the shared flags in UpdaterScript and PONMenu.
 */
using System;
using UnityEngine;


[Serializable]
public class pause1 : MonoBehaviour
{
	private Ray ray;

	public RaycastHit hit;

	public TextMesh guiPause;

	[NonSerialized]
	public static bool paused;

	[NonSerialized]
	public static bool rating;

	public AudioClip drop;

	public GUIText thisscore;

	public GUIText thiscoin;

	public GameObject Eric;

	public GameObject Player;

	[NonSerialized]
	public static bool clearing;

	public Transform arm;

	public Transform gamegui;

	public Transform gameovergui;

	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
		paused = false;
		clearing = false;
	}

	/// <summary>
	/// Time.timeScale 0 stops time-scaled motion, but Update keeps running, so the same button can
	/// resume the game.
	/// </summary>
	public virtual void togglePause()
	{
		audio.PlayOneShot(drop);
		if (paused)
		{
			Time.timeScale = 1;
			paused = false;
			guiPause.text = "Pause";
		}
		else
		{
			Time.timeScale = 0;
			paused = true;
			guiPause.text = "Resume";
		}
	}

	public virtual void Update()
	{
		// Cleared every frame, so these flags are true only during the frame in which a button set
		// them.
		rating = false;
		clearing = false;
		if (!paused)
		{
			guiPause.text = "Pause";
		}
		// Only a single touch is handled; two or more touches are ignored.
		if (Input.touchCount == 1)
		{
			ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			if (Physics.Raycast(ray, out hit))
			{
				if (hit.transform.name == "pause")
				{
					// Pause and home act when the touch is released; rate and like act when it
					// begins.
					if (Input.GetTouch(0).phase == TouchPhase.Ended)
					{
						togglePause();
						return;
					}
				}
				if (hit.transform.name == "homeButton")
				{
					if (Input.GetTouch(0).phase == TouchPhase.Ended)
					{
						audio.PlayOneShot(drop);
						PONMenu.backhomeswitch = true;
						return;
					}
				}
				if (hit.transform.name == "rate")
				{
					if (Input.GetTouch(0).phase == TouchPhase.Began)
					{
						audio.PlayOneShot(drop);
						rating = true;
						Application.OpenURL("market://details?id=YOUR_PACKAGE_ID");
						return;
					}
				}
				if (hit.transform.name == "like")
				{
					if (Input.GetTouch(0).phase == TouchPhase.Began)
					{
						audio.PlayOneShot(drop);
						rating = true;
						Application.OpenURL("https://www.facebook.com/examplepage");
						return;
					}
				}
				// Any other object name ends handling here.
				if (hit.transform.name != "playButton")
				{
					return;
				}
				if (Input.GetTouch(0).phase != TouchPhase.Ended)
				{
					return;
				}
				guiPause.active = true;
				audio.PlayOneShot(drop);
				// These values must be saved before the zeroing below. Total_Coin accumulates
				// across runs, and High_Score only ever rises.
				PlayerPrefs.SetInt("This_Score", UpdaterScript.score);
				PlayerPrefs.SetInt("This_Coin_Score", UpdaterScript.coincount);
				PlayerPrefs.SetInt("Total_Coin", PlayerPrefs.GetInt("Total_Coin", 0) + UpdaterScript.coincount);
				if (UpdaterScript.score > PlayerPrefs.GetInt("High_Score", 0))
				{
					PlayerPrefs.SetInt("High_Score", UpdaterScript.score);
				}
				Player.transform.position = new Vector3(0, 1.2f, 0);
				myFirstPersonController.forwardSpeed = myFirstPersonController.forwardSpeedBackup;
				gamegui.active = true;
				gameovergui.active = false;
				UpdaterScript.score = 0;
				UpdaterScript.coincount = 0;
				thisscore.text = "" + 0;
				thiscoin.text = "" + 0;
				PONMenu.first = true;
				PONMenu.playing = true;
				PONMenu.home = false;
				PONMenu.clearing = true;
				clearing = true;
				UpdaterScript.water = false;
				UpdaterScript.swimming = false;
				arm.renderer.enabled = false;
				// A fade time of 0 switches to the run animation at once.
				Eric.transform.animation.CrossFade("run B", 0);
				// Both flags were just set, so the player is moved forward by one frame's worth of
				// the reset speed.
				if (PONMenu.first && PONMenu.playing)
				{
					Player.transform.Translate(Vector3.forward * Time.deltaTime * myFirstPersonController.forwardSpeed);
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
