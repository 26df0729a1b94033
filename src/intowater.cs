/*
 * Switches the player between running and swimming as its pelvis enters and leaves this water
 * trigger, and keeps the shared UpdaterScript flags in step.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class intowater : MonoBehaviour
{
    public GameObject Eric;

    public AudioClip man;

    public AudioClip blum;

    public virtual void Start() { audio.volume = 1; }

    public virtual void Update() { }

    /// <summary>
    /// Written as a coroutine so the second clip can follow the first 0.3 seconds later. Stop
    /// clears current animations, so the queued dive starts at once, followed by swim.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Bip01 Pelvis")
        {
            Eric.animation.Stop();
            Eric.animation.PlayQueued("dive");
            Eric.animation.PlayQueued("swim");
            Debug.Log("Swim");
            UpdaterScript.swimming = true;
            audio.PlayOneShot(man);
            yield return new WaitForSeconds(0.3f);
            audio.PlayOneShot(blum);
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "Bip01 Pelvis")
        {
            // The exit animation plays only during a round, but both flags are cleared either way.
            if (PONMenu.playing)
            {
                Eric.animation.Stop();
                Eric.animation.PlayQueued("dive");
                Eric.animation.PlayQueued("run B");
                audio.PlayOneShot(man);
            }

            UpdaterScript.water = false;
            UpdaterScript.swimming = false;
        }
    }
}
