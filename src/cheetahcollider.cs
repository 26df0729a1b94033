/*
 * Settles a contact between this cheetah and the player's pelvis bone during a round. If the
 * player (Eric) is not playing "attack 4", the player dies and the round ends through the shared
 * PONMenu and UpdaterScript statics. Otherwise the cheetah is beaten: outter is flung forward and
 * the cheetah is rolled. The trigger collider is switched off at the first such contact.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class cheetahcollider : MonoBehaviour
{
    public AudioClip mancry;

    public AudioClip tigercry;

    public AudioClip tigerattack;

    public AudioClip kickSound;

    public Transform Eric;

    public Transform outter;

    /// <summary>
    /// Set true when the player's attack beats the cheetah, and reset in Start.
    /// </summary>
    public bool killed;

    public virtual void Start() { killed = false; }

    /// <summary>
    /// Adds deltaTime / time to i each frame and moves thisTransform to the lerped point. With time
    /// 0.1 the rate is 10, so at about 60 frames per second i gains about 0.17 a frame and the move
    /// takes about six frames. Vector3.Lerp clamps i, so the last step lands exactly on endPos.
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
            // Turning the trigger off means repeat contacts raise no further trigger events.
            collider.enabled = false;
            if (!Eric.animation.IsPlaying("attack 4"))
            {
                audio.volume = 1;
                audio.PlayOneShot(kickSound);
                UpdaterScript.carSpeed = 0;
                audio.PlayOneShot(tigerattack);
                audio.PlayOneShot(mancry);
                PONMenu.playing = false;
                PONMenu.first = false;
                // The player blends into its death animation over 0.4 seconds while the cheetah
                // plays Jump, then the queued Eat, then Idle.
                Eric.animation.CrossFade("death", 0.4f);
                animation.Play("Jump");
                animation.PlayQueued("Eat");
                animation.PlayQueued("Idle");
            }
            else if (Eric.animation.IsPlaying("attack 4"))
            {
                killed = true;
                audio.volume = 1;
                audio.PlayOneShot(kickSound);
                audio.PlayOneShot(tigercry);
                animation.Play("Idle_Sit Down");
                // Integer Random.Range excludes its upper bound, so this picks 0 or 1 with even
                // odds. That choice sets whether outter moves +3 or -3 on x; z always gains 20,
                // over 0.1 seconds.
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
                    // Rolls the cheetah 60 degrees about its local z axis; the other branch rolls
                    // it the opposite way.
                    transform.localRotation = Quaternion.Euler(
                      transform.localEulerAngles.x,
                      transform.localEulerAngles.y,
                      transform.localEulerAngles.z + 60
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
                    transform.localRotation = Quaternion.Euler(
                      transform.localEulerAngles.x,
                      transform.localEulerAngles.y,
                      transform.localEulerAngles.z - 60
                    );
                }
            }
        }
    }
}
