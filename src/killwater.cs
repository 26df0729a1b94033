/*
 * Removes copies that carry the "(Clone)" suffix Instantiate adds. This happens once either menu's
 * clearing flag is set, or during a round once iRadar is more than 200 units ahead in z.
 */
using System;
using UnityEngine;

[Serializable]
public class killwater : MonoBehaviour
{
    public GameObject iRadar;

    public String myname;

    public virtual void Start() { myname = gameObject.name; }

    public virtual void Update()
    {
        if (PONMenu.clearing && myname.EndsWith("(Clone)")) { UnityEngine.Object.Destroy(gameObject); }

        if (pause1.clearing && myname.EndsWith("(Clone)")) { UnityEngine.Object.Destroy(gameObject); }

        if (myname.EndsWith("(Clone)") && PONMenu.playing)
        {
            if (iRadar.gameObject.transform.position.z > gameObject.transform.position.z + 200) { UnityEngine.Object.Destroy(gameObject); }
        }
    }
}
