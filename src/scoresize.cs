/*
 * Sets the GUIText font to one sixteenth of the screen height, e.g. 48 at 768 pixels.
 */
using System;
using UnityEngine;

[Serializable]
public class scoresize : MonoBehaviour
{
    public virtual void Start() { gameObject.guiElement.guiText.fontSize = Screen.height / 16; }

    public virtual void Update() { }
}
