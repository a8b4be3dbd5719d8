/*
 * Vertical banner placement read by iMobileFN; None leaves the inspector posY unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public enum hLayout: int
{
    None  = 0,

    Top  = 1,

    Center  = 2,

    Bottom  = 3,
}
