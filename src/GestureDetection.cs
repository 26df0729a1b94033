using UnityEngine;

[System.Serializable]
public class GestureDetection : MonoBehaviour
{
	// Cleared by the animal colliders when the player dies.
	[System.NonSerialized]
	public static bool jumping;
}
