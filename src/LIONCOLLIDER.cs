/*
 * Ends the run when "Bip01 Pelvis" enters during play, unless iRadar is playing "attack 4". On a
 * loss it zeroes UpdaterScript.carSpeed, clears the shared flags, pushes the player 4 units back
 * along z and fades iRadar into "death". During the attack it sets killed and plays killSound
 * instead.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LIONCOLLIDER : MonoBehaviour
{
	public AudioClip killSound;
	public AudioClip kickSound;
	public GameObject  iRadar;
	public GameObject  player;
	public GameObject  singam;
	public bool  killed;
	
	public virtual void Start()
	{
		killed = false;
	}
	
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
			// The collider is turned off first, so later contacts cannot rerun this result.
			collider.enabled = false;
			if (!iRadar.animation.IsPlaying("attack 4")){
				
				audio.volume = 1;
				audio.PlayOneShot(kickSound);
				UpdaterScript.carSpeed = 0;
				GestureDetection.jumping = false;
				PONMenu.playing = false;
				PONMenu.first = false;
				if (iRadar != null)
				{
					// A time of 0 makes rate infinite, so i passes 1 on the first step. Because
					// Lerp clamps to 1, the player lands at the end position at once.
					StartCoroutine(MoveObject(player.transform, player.transform.position, new Vector3(player.transform.position.x, player.transform.position.y,player.transform.position.z-4), 0));
					iRadar.animation.CrossFade("death",1);
				}
				
				yield return new WaitForSeconds(1.5f);
			}
			else if (iRadar.animation.IsPlaying("attack 4")){
				killed = true;
				audio.PlayOneShot(killSound);
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
