/*
 * Plays the lion's Attack_Start animation and killSound when the player's pelvis enters its
 * trigger during a round.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class lionjump : MonoBehaviour
{
    public AudioClip killSound;

    public virtual void Start() { }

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
        // The collider is left on, so each new contact during a round restarts the attack and the
        // sound.
        if (other.gameObject.name == "Bip01 Pelvis" && PONMenu.playing)
        {
            gameObject.animation.Play("Attack_Start");
            audio.PlayOneShot(killSound);
        }
    }
}
