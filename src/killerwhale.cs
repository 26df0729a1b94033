/*
 * Destroys cloned copies when either menu's clearing flag is set. During a round, a clone is also
 * destroyed once iRadar is more than 10 units past it in z, or once the player stops swimming. For
 * example, a clone at z 100 goes when iRadar passes 110.
 */
using System;
using UnityEngine;

[Serializable]
public class killerwhale : MonoBehaviour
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
            if (iRadar.gameObject.transform.position.z > gameObject.transform.position.z + 10 || !UpdaterScript.swimming) { UnityEngine.Object.Destroy(gameObject); }
        }
    }
}
