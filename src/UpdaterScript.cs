/*
 * Spawns lane obstacles, whales, ground hazards and coins ahead of the object this script sits on
 * as its z position grows, and adds to the score by distance travelled. Each Update picks a lane
 * from the object's x, then runs four separate checks: lane obstacles every gap units, whales
 * every whalegap units while swimming, ground spawns every cargap units, and score every scoregap
 * units. Each check remembers the last bucket it fired for, so a bucket that spans several frames
 * spawns only once. The static score, coincount, water and swimming fields are shared with pause1,
 * which resets them when a run restarts.
 */
using System;
using UnityEngine;


[Serializable]
public class UpdaterScript : MonoBehaviour
{
	public bool first;

	public int gap;

	public int previous;

	public int current;

	public int rand;

	public int item;

	public int groundheight;

	[NonSerialized]
	public static int carSpeed;

	public int cargap;

	public int carrand;

	public int previouscar;

	public int currentcar;

	public int scoregap;

	public int previousscore;

	public int currentscore;

	public int planegap;

	public int previousplane;

	public int currentplane;

	public int previouswhale;

	public int currentwhale;

	/// <summary>
	/// Running points total, raised by 8 per scoregap bucket below and zeroed by pause1 on restart.
	/// </summary>
	[NonSerialized]
	public static int score;

	/// <summary>
	/// Coin total, read, saved and zeroed by pause1.
	/// </summary>
	[NonSerialized]
	public static int coincount;

	[NonSerialized]
	public static float x;

	public GUIText guiscore;

	public GUIText coinscore;

	/// <summary>
	/// While true, the lane-obstacle and ground-spawn checks are skipped. It is set when a water
	/// piece spawns and cleared by pause1.
	/// </summary>
	[NonSerialized]
	public static bool water;

	/// <summary>
	/// Base height for lane-obstacle y offsets.
	/// </summary>
	public float planeheight;

	public Transform builtCar0;

	public Transform builtLyncon;

	public Transform builtSpider;

	public Transform builtCoin0;

	public Transform builtRock;

	public Transform builtbaricade1;

	public Transform builtbaricade2l;

	public Transform builtbaricade2r;

	public Transform builthydro1;

	public Transform builttrash;

	public Transform builthotdogsleft;

	public Transform builthotdogsright;

	public Transform builtenemy1;

	public Transform builtPlane2;

	public Transform oWater;

	public Transform oWhale;

	public Transform ojaguar;

	public Transform ocheetah;

	public float whaleheight;

	public Transform builtdog;

	public Transform builtspider2;

	public Transform builttiger;

	/// <summary>
	/// Centre x of the player's lane: -3.5, 0 or 3.5, chosen each frame from transform.position.x.
	/// </summary>
	public float xpos;

	public float coinpos;

	/// <summary>
	/// Lane index matching xpos: 0 for x below -3, 1 for the middle, 2 for x above 3.
	/// </summary>
	public int xposcount;

	/// <summary>
	/// Multiplier on cargap for how far ahead ground spawns appear. With Start's values this is 30
	/// * 3 = 90 units.
	/// </summary>
	public int carmul;

	public int whalemul;

	public int intpos;

	public int whalegap;

	/// <summary>
	/// Enables the whale check. It is set false in Start and by pause1.
	/// </summary>
	[NonSerialized]
	public static bool swimming;

	public float whalepos;

	/// <summary>
	/// Start must run before Update. The int modulo checks divide by gap and whalegap, so a zero
	/// there would throw.
	/// </summary>
	public virtual void Start()
	{
		first = false;
		gap = 40;
		planegap = 490;
		cargap = 30;
		scoregap = 2;
		previous = 0;
		previouswhale = 0;
		guiscore.text = "0";
		coinscore.text = "0";
		xpos = 0;
		xposcount = 0;
		coinpos = 0;
		carmul = 3;
		whalegap = 30;
		swimming = false;
		whalepos = 0;
		whalemul = 1;
		whaleheight = -0.5f;
	}

	public virtual void Update()
	{
		// For example, x = 3.2 selects the lane at 3.5 with index 2, and x = -1 selects the middle
		// lane.
		if (transform.position.x > 3)
		{
			xpos = 3.5f;
			xposcount = 2;
		}
		else if (transform.position.x < -3)
		{
			xpos = -3.5f;
			xposcount = 0;
		}
		else
		{
			xpos = 0;
			xposcount = 1;
		}
		// Truncates z, so every frame with z from 80.0 up to 80.99 gives 80. This is why each
		// spawn check needs its previous-value guard.
		intpos = (int)transform.position.z;
		// Past z 500, whales come every 20 units instead of 30. Nothing here sets the gap back.
		if (intpos > 500)
		{
			whalegap = 20;
		}
		Transform obstacle;
		// Fires only when the truncated z is a nonzero multiple of gap and the player is not in
		// water. For example, at z 80.1 it spawns, then at z 80.7 previous already equals 80, so
		// it does not spawn again.
		if (intpos % gap == 0 && intpos != 0 && !water)
		{
			current = intpos;
			if (previous != current)
			{
				// Range(0, 100) gives 0 to 99. The buckets are item 0 for 0–9 (10%), 1 for 10–35
				// (26%), 2 for 36–45 (10%), 3 for 46–65 (20%), 4 for 66–75 (10%) and 5 for 76–99
				// (24%).
				rand = UnityEngine.Random.Range(0, 100);
				if (rand < 10)
				{
					item = 0;
				}
				else if (rand <= 35)
				{
					item = 1;
				}
				else if (rand <= 45)
				{
					item = 2;
				}
				else if (rand <= 65)
				{
					item = 3;
				}
				else if (rand <= 75)
				{
					item = 4;
				}
				else
				{
					item = 5;
				}
				// Only the side lanes have cases. In the middle lane (index 1) nothing spawns even
				// though item was rolled. Obstacles appear in the player's own lane, gap units
				// ahead.
				switch (xposcount)
				{
					case 0:
						switch (item)
						{
							case 0:
								obstacle = (Transform)UnityEngine.Object.Instantiate(builtbaricade1, new Vector3(xpos, planeheight + 1.2f, transform.position.z + gap), Quaternion.identity);
								obstacle.active = true;
								break;
							case 1:
								obstacle = (Transform)UnityEngine.Object.Instantiate(builtbaricade2l, new Vector3(xpos, planeheight + 1.2f, transform.position.z + gap), Quaternion.identity);
								obstacle.active = true;
								break;
							case 2:
								obstacle = (Transform)UnityEngine.Object.Instantiate(builthydro1, new Vector3(xpos, planeheight + 1.9f, transform.position.z + gap), Quaternion.identity);
								obstacle.active = true;
								break;
							case 3:
								// Rotated 180 degrees about y, the same as the ground spawns
								// below.
								obstacle = (Transform)UnityEngine.Object.Instantiate(builtenemy1, new Vector3(xpos, planeheight + 0.7f, transform.position.z + gap), Quaternion.Euler(0, 180, 0));
								obstacle.active = true;
								break;
							case 4:
								obstacle = (Transform)UnityEngine.Object.Instantiate(builttrash, new Vector3(xpos, planeheight + 1.9f, transform.position.z + gap), Quaternion.identity);
								obstacle.active = true;
								break;
							case 5:
								obstacle = (Transform)UnityEngine.Object.Instantiate(builthotdogsleft, new Vector3(xpos, planeheight + 1.2f, transform.position.z + gap), Quaternion.identity);
								obstacle.active = true;
								break;
						}
						break;
					// The right lane uses the right-hand variants for items 1 and 5, and the hydro
					// item sits at +2 rather than +1.9.
					case 2:
						switch (item)
						{
							case 0:
								obstacle = (Transform)UnityEngine.Object.Instantiate(builtbaricade1, new Vector3(xpos, planeheight + 1.2f, transform.position.z + gap), Quaternion.identity);
								obstacle.active = true;
								break;
							case 1:
								obstacle = (Transform)UnityEngine.Object.Instantiate(builtbaricade2r, new Vector3(xpos, planeheight + 1.2f, transform.position.z + gap), Quaternion.identity);
								obstacle.active = true;
								break;
							case 2:
								obstacle = (Transform)UnityEngine.Object.Instantiate(builthydro1, new Vector3(xpos, planeheight + 2f, transform.position.z + gap), Quaternion.identity);
								obstacle.active = true;
								break;
							case 3:
								obstacle = (Transform)UnityEngine.Object.Instantiate(builtenemy1, new Vector3(xpos, planeheight + 0.7f, transform.position.z + gap), Quaternion.Euler(0, 180, 0));
								obstacle.active = true;
								break;
							case 4:
								obstacle = (Transform)UnityEngine.Object.Instantiate(builttrash, new Vector3(xpos, planeheight + 1.9f, transform.position.z + gap), Quaternion.identity);
								obstacle.active = true;
								break;
							case 5:
								obstacle = (Transform)UnityEngine.Object.Instantiate(builthotdogsright, new Vector3(xpos, planeheight + 1.2f, transform.position.z + gap), Quaternion.identity);
								obstacle.active = true;
								break;
						}
						break;
				}
			}
			previous = current;
		}
		Transform whale;
		Transform secondWhale;
		// Start sets previouswhale to 0, so z 0 itself never spawns whales.
		if (swimming && intpos % whalegap == 0)
		{
			currentwhale = intpos;
			if (previouswhale != currentwhale)
			{
				// The first whale takes a random side lane and the second takes one of the two
				// remaining lanes, so one lane always stays open. whalepos is only ever exactly
				// ±3.5, which is why the float equality tests below match.
				if (UnityEngine.Random.Range(0, 100) < 50)
				{
					whalepos = -3.5f;
				}
				else
				{
					whalepos = 3.5f;
				}
				// Placed whalegap * whalemul ahead, for example 30 * 1 = 30 units.
				whale = (Transform)UnityEngine.Object.Instantiate(oWhale, new Vector3(whalepos, whaleheight, transform.position.z + whalegap * whalemul), Quaternion.Euler(0, 0, 0));
				whale.active = true;
				if (whalepos == -3.5f)
				{
					if (UnityEngine.Random.Range(0, 100) < 50)
					{
						secondWhale = (Transform)UnityEngine.Object.Instantiate(oWhale, new Vector3(0, whaleheight, transform.position.z + whalegap * whalemul), Quaternion.Euler(0, 0, 0));
						secondWhale.active = true;
					}
					else
					{
						secondWhale = (Transform)UnityEngine.Object.Instantiate(oWhale, new Vector3(3.5f, whaleheight, transform.position.z + whalegap * whalemul), Quaternion.Euler(0, 0, 0));
						secondWhale.active = true;
					}
				}
				else if (whalepos == 3.5f)
				{
					if (UnityEngine.Random.Range(0, 100) < 50)
					{
						secondWhale = (Transform)UnityEngine.Object.Instantiate(oWhale, new Vector3(0, whaleheight, transform.position.z + whalegap * whalemul), Quaternion.Euler(0, 0, 0));
						secondWhale.active = true;
					}
					else
					{
						secondWhale = (Transform)UnityEngine.Object.Instantiate(oWhale, new Vector3(-3.5f, whaleheight, transform.position.z + whalegap * whalemul), Quaternion.Euler(0, 0, 0));
						secondWhale.active = true;
					}
				}
			}
			previouswhale = currentwhale;
		}
		Transform spawned;
		// Fires within the first unit past each multiple of cargap. For example, z 60.4 gives 60.4
		// % 30 = 0.4, so it fires for bucket 2. An exact multiple gives 0 and does not fire.
		if (transform.position.z % cargap > 0 && transform.position.z % cargap < 1 && transform.position.z > 0 && !water)
		{
			currentcar = (int)(transform.position.z / cargap);
			if (previouscar != currentcar)
			{
				// Each new bucket adds 0.2 to the shared speed while it is below 35. From the
				// backup of 15 that takes about 100 buckets.
				if (myFirstPersonController.forwardSpeed < 35)
				{
					myFirstPersonController.forwardSpeed += 0.2f;
				}
				// Range(0, 130) gives 0 to 129. The buckets are item 0 for 0–7, 1 for 8–20, 2 for
				// 21–35, 3 for 36–45, 4 for 46–70, 5 for 71–80, 6 for 81–90, 7 for 91–100, 8 for
				// 101–115 and 9 for 116–129.
				rand = UnityEngine.Random.Range(0, 130);
				if (rand < 8)
				{
					item = 0;
				}
				else if (rand <= 20)
				{
					item = 1;
				}
				else if (rand <= 35)
				{
					item = 2;
				}
				else if (rand <= 45)
				{
					item = 3;
				}
				else if (rand <= 70)
				{
					item = 4;
				}
				else if (rand <= 80)
				{
					item = 5;
				}
				else if (rand <= 90)
				{
					item = 6;
				}
				else if (rand <= 100)
				{
					item = 7;
				}
				else if (rand <= 115)
				{
					item = 8;
				}
				else
				{
					item = 9;
				}
				switch (item)
				{
					case 0:
						// Water is allowed only past z 60; earlier rolls fall through to the car
						// in case 1. Setting water stops both the obstacle and the ground checks
						// until pause1 clears it.
						if (intpos > 60)
						{
							spawned = (Transform)UnityEngine.Object.Instantiate(oWater, new Vector3(0, 0, transform.position.z + cargap * carmul), Quaternion.Euler(0, 0, 0));
							spawned.active = true;
							water = true;
							break;
						}
						item = 1;
						goto case 1;
					case 1:
						spawned = (Transform)UnityEngine.Object.Instantiate(builtCar0, new Vector3(0, groundheight + 1, transform.position.z + cargap * carmul), Quaternion.Euler(0, 180, 0));
						spawned.active = true;
						break;
					case 2:
						spawned = (Transform)UnityEngine.Object.Instantiate(builtLyncon, new Vector3(0, groundheight + 1, transform.position.z + cargap * carmul), Quaternion.Euler(0, 180, 0));
						spawned.active = true;
						break;
					case 3:
						// The spider is allowed only past z 250; earlier rolls become a rock.
						if (intpos > 250)
						{
							spawned = (Transform)UnityEngine.Object.Instantiate(builtSpider, new Vector3(0, groundheight + 1, transform.position.z + cargap * carmul), Quaternion.Euler(0, 180, 0));
							spawned.active = true;
						}
						else
						{
							item = 4;
							goto case 4;
						}
						break;
					case 4:
						spawned = (Transform)UnityEngine.Object.Instantiate(builtRock, new Vector3(0, groundheight + 1, transform.position.z + cargap * carmul), Quaternion.identity);
						spawned.active = true;
						break;
					case 5:
						spawned = (Transform)UnityEngine.Object.Instantiate(builtdog, new Vector3(0, groundheight + 1, transform.position.z + cargap * carmul), Quaternion.Euler(0, 180, 0));
						spawned.active = true;
						break;
					case 6:
						spawned = (Transform)UnityEngine.Object.Instantiate(builttiger, new Vector3(0, groundheight + 1, transform.position.z + cargap * carmul), Quaternion.Euler(0, 180, 0));
						spawned.active = true;
						break;
					case 7:
						spawned = (Transform)UnityEngine.Object.Instantiate(builtspider2, new Vector3(0, groundheight + 1, transform.position.z + cargap * carmul), Quaternion.Euler(0, 180, 0));
						spawned.active = true;
						break;
					case 8:
						// Spawned at y 0 rather than groundheight + 1.
						spawned = (Transform)UnityEngine.Object.Instantiate(ojaguar, new Vector3(0, 0, transform.position.z + cargap * carmul), Quaternion.Euler(0, 180, 0));
						spawned.active = true;
						break;
					case 9:
						spawned = (Transform)UnityEngine.Object.Instantiate(ocheetah, new Vector3(0, 0, transform.position.z + cargap * carmul), Quaternion.Euler(0, 180, 0));
						spawned.active = true;
						break;
				}
				// The coin goes into another lane: the left lane (index 0) gets x 3.5, and the
				// middle and right lanes get -3.5.
				switch (xposcount)
				{
					case 0:
						coinpos = 3.5f;
						break;
					case 1:
						coinpos = -3.5f;
						break;
					case 2:
						coinpos = -3.5f;
						break;
				}
				if (UnityEngine.Random.Range(0, 100) < 50)
				{
					// Half the time a coin is placed cargap * 1 = 30 units ahead, nearer than the
					// ground spawn at 90.
					Transform coin = (Transform)UnityEngine.Object.Instantiate(builtCoin0, new Vector3(coinpos, groundheight, transform.position.z + cargap * 1), Quaternion.identity);
					coin.active = true;
				}
			}
			// Written even when nothing spawned, so the guard keeps holding for the rest of this
			// bucket.
			previouscar = (int)(transform.position.z / cargap);
		}
		// Uses the same first-unit window as the ground check. Each scoregap bucket adds 8 once,
		// so with scoregap 2, roughly every 2 units of z adds 8 points.
		if (transform.position.z % scoregap > 0 && transform.position.z % scoregap < 1)
		{
			currentscore = (int)(transform.position.z / scoregap);
			if (previousscore != currentscore)
			{
				score += 8;
				guiscore.text = string.Empty + score;
			}
			previousscore = (int)(transform.position.z / scoregap);
		}
	}

	public virtual void Main()
	{
		planeheight = 0;
	}
}
