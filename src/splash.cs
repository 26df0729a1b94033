/*
 * Fits the splash texture to the screen height, then loads the "first" scene at once.
 */
using System;
using UnityEngine;

[Serializable]
public class splash : MonoBehaviour
{
    public virtual void Start()
    {
        // pixelInset returns a Rect struct copy, so each edit is written back.
        Rect r1 = gameObject.guiTexture.pixelInset;
        r1.height = Screen.height;
        gameObject.guiTexture.pixelInset = r1;
        Rect r2 = gameObject.guiTexture.pixelInset;
        // Integer math: a 768-pixel screen gives a width of 750.
        r2.width = Screen.height * 1000 / 1024;
        gameObject.guiTexture.pixelInset = r2;
        Application.LoadLevel("first");
    }
}
