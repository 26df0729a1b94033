/*
 * Holds the static forward speed that UpdaterScript raises; Start and pause1's restart reset it to
 * the backup.
 */
using System;
using UnityEngine;


[Serializable]
public class myFirstPersonController : MonoBehaviour
{
	[NonSerialized]
	public static float forwardSpeedBackup = 15;

	[NonSerialized]
	public static float forwardSpeed = forwardSpeedBackup;

	public virtual void Start()
	{
		forwardSpeed = forwardSpeedBackup;
	}

	public virtual void Main()
	{
	}
}
