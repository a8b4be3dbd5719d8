/*
 * Holds textures Costume_Control reads: index 0 head, 1 body and hands, 2 legs.
 */
using UnityEngine;

[System.Serializable]
/// <summary>
/// Costume_ texture.
/// </summary>
public class Costume_Texture : MonoBehaviour
{
    public Texture[] texture;
	
	public void  Start()
	{
	}
	
	public void  Update()
	{
	}
}
