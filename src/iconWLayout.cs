/*
 * Icon row placement; iMobileFN copies the chosen name into iconTitleGravity as text.
 */
using System;
using UnityEngine;

[Serializable]
public enum iconWLayout: int
{
    LEFT  = 0,

    CENTER  = 1,

    RIGHT  = 2,
}
