/*
 * Resolves a contact between this tiger and the player's pelvis during a round. Unless the player
 * is in "attack 4", the tiger pounces, the player dies and the shared round flags stop play.
 * Otherwise the tiger sits down beaten, outter is flung forward and to a random side, and the
 * tiger is rolled 60 degrees. The trigger collider is switched off at the first such contact.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class tigercollider : MonoBehaviour
{
    public AudioClip mancry;

    public AudioClip tigercry;

    public AudioClip tigerattack;

    public AudioClip kickSound;

    public GameObject Eric;

    public GameObject outter;

    /// <summary>
    /// Set when the tiger is beaten; it also guards the losing branch below.
    /// </summary>
    public bool killed;

    public virtual void Start() { killed = false; }

    /// <summary>
    /// Adds deltaTime / time to i each frame and places thisTransform on the lerp. With time 0.1
    /// and about 60 frames per second, that is about six frames. Lerp clamps i, so the last frame
    /// ends on endPos.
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
            // Turned off first, so repeat overlaps replay neither outcome.
            collider.enabled = false;
            if (!Eric.animation.IsPlaying("attack 4") && !killed)
            {
                audio.volume = 1;
                audio.PlayOneShot(kickSound);
                UpdaterScript.carSpeed = 0;
                audio.PlayOneShot(tigerattack);
                audio.PlayOneShot(mancry);
                PONMenu.playing = false;
                PONMenu.first = false;
                // The player blends into death over 0.4 seconds; the tiger plays jump, then the
                // queued sniffing, then eat.
                Eric.animation.CrossFade("death", 0.4f);
                animation.Play("jump");
                animation.PlayQueued("sniffing");
                animation.PlayQueued("eat");
            }
            else if (Eric.animation.IsPlaying("attack 4"))
            {
                killed = true;
                audio.volume = 1;
                audio.PlayOneShot(kickSound);
                audio.PlayOneShot(tigercry);
                animation.Play("sit_down");
                // Range(0, 2) gives 0 or 1, so +3 and -3 on x are equally likely; z always gains
                // 20.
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
                    // Rolls the tiger 60 degrees on its local z axis; the other branch rolls it
                    // the opposite way.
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
