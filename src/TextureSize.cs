/*
 * Holds twelve-slot texture, size and offset tables; RotatePlatform reads its texture and size
 * blocks per stage.
 */
using UnityEngine;

[System.Serializable]
public class TextureSize : MonoBehaviour {

	public Texture[]	texture		=	new Texture[12];
	public Vector2[]	textureSize	=	new Vector2[12];
	public float[]		textureOffset	=	new float[12];
}
