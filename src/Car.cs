/*
 * Moves forward each frame at the shared UpdaterScript.carSpeed, which starts at 15, until x
 * reaches 5.
 */
using UnityEngine;

[System.Serializable]
public class Car : MonoBehaviour
{
	
	public virtual void Start()
	{
		UpdaterScript.carSpeed = 15;
	}
	
	public virtual void Update()
	{
		if (transform.position.x < 5){
			transform.Translate(Vector3.forward*Time.deltaTime*UpdaterScript.carSpeed);
		}
	}
	
	public virtual void Main()
	{
	}
}
