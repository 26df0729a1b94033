/*
 * Reacts once when an object named "Bip01 Pelvis" enters this trigger while PONMenu.playing is
 * set. If iRadar is not playing "attack 4", it howls, clears the shared play and jump flags and
 * fades iRadar into "death". Otherwise it sets killed and plays kickSound.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Agentcollider : MonoBehaviour
{
	public AudioClip  ticSound;
	public AudioClip  kickSound;
	public GameObject  iRadar;
	public bool  killed;
	
	public virtual void Start()
	{
		killed = false;
	}
	
	/// <summary>
	/// Advances i by deltaTime/time each frame. For example, time 2 at 60 fps adds about 0.0083 per
	/// frame, so the move finishes after about 120 frames.
	/// </summary>
	public virtual IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		var  i = 0.0f;
		var  rate = 1.0f/time;
		while (i < 1.0f){			
			i += Time.deltaTime * rate;			
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);			
			yield return null;
		}
	}
	
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == "Bip01 Pelvis" && PONMenu.playing){
			// Disabling the collider stops this trigger from firing again for the same contact.
			collider.enabled = false;
			if (!iRadar.animation.IsPlaying("attack 4")){
				audio.volume = 1;
				gameObject.animation.Play("Howl");
				audio.PlayOneShot(ticSound);
				GestureDetection.jumping = false;
				PONMenu.playing = false;
				PONMenu.first = false;
				if (iRadar != null) iRadar.animation.CrossFade("death", 0.4f);

				yield return new WaitForSeconds(1.5f);
			}
			else if (iRadar.animation.IsPlaying("attack 4")){
				killed = true;
				audio.PlayOneShot(kickSound);
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
