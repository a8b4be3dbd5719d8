/*
 * Horizontal banner placement read by iMobileFN; None keeps the inspector posX.
 */
using System;
using UnityEngine;

[Serializable]
public enum wLayout: int
{
    None  = 0,

    Left  = 1,

    Center  = 2,

    Right  = 3,
}
