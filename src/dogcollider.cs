/*
 * Handles the player's pelvis touching this dog during a round. Without the "attack 4" animation
 * the player dies and the round stops; with it the dog dies and outter is pushed 20 units ahead
 * and 3 to a random side. The collider stays enabled, so killed and the cleared PONMenu.playing
 * flag are what keep later contacts from repeating either outcome.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class dogcollider : MonoBehaviour
{
    public AudioClip mancry;

    public AudioClip kickSound;

    public GameObject Eric;

    public GameObject outter;

    public bool killed;

    public virtual void Start() { killed = false; }

    /// <summary>
    /// Same frame-stepped lerp as the other colliders: i reaches 1 after about time seconds, and
    /// the clamped lerp ends on endPos.
    /// </summary>
    public virtual IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        float i = 0;
        float rate = 1 / time;
        while (i < 1)
        {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        Debug.Log("LYCON TRIGGER " + gameObject.name + " with " + other.gameObject.name);

        if (other.gameObject.name == "Bip01 Pelvis" && PONMenu.playing)
        {
            // The losing branch never sets killed; it is PONMenu.playing going false that fails
            // the outer check on later contacts.
            if (!Eric.animation.IsPlaying("attack 4") && !killed)
            {
                audio.volume = 1;
                audio.PlayOneShot(kickSound);
                UpdaterScript.carSpeed = 0;
                audio.PlayOneShot(mancry);
                PONMenu.playing = false;
                PONMenu.first = false;
                Eric.animation.CrossFade("death", 0.4f);
                animation.Play("attack");
                animation.PlayQueued("idle");
            }
            else if (Eric.animation.IsPlaying("attack 4") && !killed)
            {
                killed = true;
                audio.volume = 1;
                audio.PlayOneShot(kickSound);
                audio.PlayOneShot(mancry);
                animation.Play("death");
                // An even 0 or 1 choice picks the side; unlike the big cats, the dog is not
                // rolled.
                if (UnityEngine.Random.Range(0, 2) == 0)
                {
                    StartCoroutine(MoveObject(outter.transform, outter.transform.position, new Vector3(outter.transform.position.x + 3, outter.transform.position.y, outter.transform.position.z + 20), 0.1f));
                }
                else
                {
                    StartCoroutine(MoveObject(outter.transform, outter.transform.position, new Vector3(outter.transform.position.x - 3, outter.transform.position.y, outter.transform.position.z + 20), 0.1f));
                }
            }
        }
    }
}
