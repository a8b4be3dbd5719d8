/*
 * Three vertical icon placement values, TOP, CENTER and BOTTOM, numbered 0 to 2.
 */
using System;
using UnityEngine;

[Serializable]
public enum iconHLayout: int
{
    TOP  = 0,

    CENTER  = 1,

    BOTTOM  = 2,
}
