/*
 * Each frame, this object's local scale is overwritten with the local scale of taget, so it keeps
 * matching that object's size.
 */
using System;
[Serializable]
public class SizeConstrain : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject taget;
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        // Copies local scale only, so parent scaling above either object can still make their
        // world sizes differ.
        this.transform.localScale = this.taget.transform.localScale;
    }
    public virtual void Main()
    {
    }
}
