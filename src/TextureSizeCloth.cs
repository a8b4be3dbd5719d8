/*
 * Holds four texture arrays set in the inspector: head and body textures, plus separate head and
 * body NoBuy sets.
 */
using System;
[Serializable]
public class TextureSizeCloth : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture[] head;
    public UnityEngine.Texture[] body;
    public UnityEngine.Texture[] headNoBuy;
    public UnityEngine.Texture[] bodyNoBuy;
    public virtual void Main()
    {
    }
}
