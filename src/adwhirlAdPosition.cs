/*
 * Lists ten ad placement codes, covering edges, centers and fills, numbered 0 to 9.
 */
using System;
using UnityEngine;

[Serializable]
public enum adwhirlAdPosition: int
{
    TOP  = 0,

    BOTTOM  = 1,

    LEFT  = 2,

    CENTER  = 3,

    RIGHT  = 4,

    CENTER_VERTICAL  = 5,

    CENTER_HORIZONTAL  = 6,

    FILL_VERTICAL  = 7,

    FILL_HORIZONTAL  = 8,

    FILL  = 9,
}
