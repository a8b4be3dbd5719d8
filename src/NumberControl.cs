/*
 * Collects the Animation components on this GameObject into an untyped field at startup; the other
 * hooks are empty.
 */
using System;
using UnityEngine;

[Serializable]
public class NumberControl : MonoBehaviour
{
    public object ani;

    public virtual void Start()
    {
        ani = GetComponents(typeof(Animation));
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
