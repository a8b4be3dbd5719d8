/*
 * Three horizontal alignment values, Left, Center and Right, numbered 0 to 2.
 */
using System;
using UnityEngine;

[Serializable]
public enum align: int
{
    Left  = 0,

    Center  = 1,

    Right  = 2,
}
