/*
 * Sets the GUIText font to screen height divided by 25, rounded down; 768 gives 30.
 */
using System;
using UnityEngine;

[Serializable]
public class taptextsize : MonoBehaviour
{
    public virtual void Start() { gameObject.guiElement.guiText.fontSize = Screen.height / 25; }

    public virtual void Update() { }
}
