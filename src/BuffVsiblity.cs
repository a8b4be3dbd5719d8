/*
 * Stores inspector-assigned buff objects and IDs; Start and Update are empty.
 */
using UnityEngine;

[System.Serializable]
public class BuffVsiblity : MonoBehaviour
{
    public GameObject[] buffObj;

    public int[] buffID;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
