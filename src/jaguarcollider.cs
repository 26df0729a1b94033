/*
 * Starts a jaguar running and settles a contact with the player's pelvis during a round. The
 * player is bitten and the round ends unless the player is in "attack 4". In that case the jaguar
 * dies and outter is flung 20 units forward and 3 units to a random side. The trigger collider is
 * turned off at the first such contact.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class jaguarcollider : MonoBehaviour
{
    public AudioClip mancry;

    public AudioClip tigercry;

    public AudioClip tigerattack;

    public AudioClip kickSound;

    public Transform Eric;

    public Transform outter;

    public bool killed;

    public virtual void Start()
    {
        killed = false;
        // Sets the run clip to 1.4 times normal speed before starting it.
        animation["Big_Cat_Run"].speed = 1.4f;
        animation.Play("Big_Cat_Run");
    }

    /// <summary>
    /// Steps i by deltaTime times 1 / time each frame, so with time 0.1 the move spans about 0.1
    /// seconds. Vector3.Lerp clamps i, so the overshooting last step lands on endPos.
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
            collider.enabled = false;
            // killed guards only the losing branch, since the winning branch checks the animation
            // alone.
            if (!Eric.animation.IsPlaying("attack 4") && !killed)
            {
                audio.volume = 1;
                audio.PlayOneShot(kickSound);
                UpdaterScript.carSpeed = 0;
                audio.PlayOneShot(tigerattack);
                audio.PlayOneShot(mancry);
                PONMenu.playing = false;
                PONMenu.first = false;
                Eric.animation.CrossFade("death", 0.4f);
                // Big_Cat_Bite plays now and Big_Cat_Idle_Look is queued after it, while the
                // player cross-fades to death over 0.4 seconds.
                animation.Play("Big_Cat_Bite");
                animation.PlayQueued("Big_Cat_Idle_Look");
            }
            else if (Eric.animation.IsPlaying("attack 4"))
            {
                killed = true;
                audio.volume = 1;
                audio.PlayOneShot(kickSound);
                audio.PlayOneShot(tigercry);
                animation.Play("Big_Cat_Die");
                // A 0 or 1 with equal odds picks +3 or -3 on x; z always gains 20.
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
