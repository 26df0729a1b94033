/*
 * Decides the outcome when the player's pelvis enters this spider's trigger during a round. The
 * spider bites the player and the round ends, unless the player is in "attack 4". In that case the
 * spider plays Death and outter is flung 20 units ahead and 3 to either side. The collider is
 * disabled first, so repeat contacts raise no further events.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class greenspidercollider : MonoBehaviour
{
    public AudioClip mancry;

    public AudioClip kickSound;

    public AudioClip spiderbite;

    public AudioClip spiderdie;

    public GameObject Eric;

    public GameObject outter;

    /// <summary>
    /// Set true when the spider is beaten, and reset in Start.
    /// </summary>
    public bool killed;

    public virtual void Start() { killed = false; }

    /// <summary>
    /// Lerps thisTransform's position over about time seconds by adding deltaTime / time to i each
    /// frame. Lerp clamps i above 1, so the final frame lands on endPos.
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
            // Disabled before branching, so later overlaps with this spider trigger nothing.
            collider.enabled = false;
            if (!Eric.animation.IsPlaying("attack 4"))
            {
                audio.volume = 1;
                audio.PlayOneShot(spiderbite);
                // These shared statics end the round: carSpeed drops to 0 and PONMenu.playing goes
                // false.
                UpdaterScript.carSpeed = 0;
                audio.PlayOneShot(mancry);
                PONMenu.playing = false;
                PONMenu.first = false;
                Eric.animation.CrossFade("death", 0.4f);
                animation.Play("Attack");
                animation.PlayQueued("Idle");
            }
            else if (Eric.animation.IsPlaying("attack 4"))
            {
                killed = true;
                audio.volume = 1;
                audio.PlayOneShot(kickSound);
                audio.PlayOneShot(spiderdie);
                animation.Play("Death");
                // Range(0, 2) returns 0 or 1, so each side is equally likely.
                if (UnityEngine.Random.Range(0, 2) == 0)
                {
                    StartCoroutine(
                      MoveObject(
                        outter.transform,
                        outter.transform.position,
                        new Vector3(
                          outter.transform.position.x + 3,
                          outter.transform.position.y,
                          outter.transform.position.z + 20
                        ),
                        0.1f
                      )
                    );
                }
                else
                {
                    StartCoroutine(
                      MoveObject(
                        outter.transform,
                        outter.transform.position,
                        new Vector3(
                          outter.transform.position.x - 3,
                          outter.transform.position.y,
                          outter.transform.position.z + 20
                        ),
                        0.1f
                      )
                    );
                }
            }
        }
    }
}
