/*
 * Scrolls the material texture vertically by speed per second and each frame sets its colour to a
 * random blend of two colours at full opacity.
 */
using UnityEngine;

[System.Serializable]
/// <summary>
/// Effect line of race.
/// </summary>
public class EffectFireLine : MonoBehaviour
{
	// Scroll speed
	public float speed = 0.1f;
	public Color[] color = new Color[2];
	public Vector2 mixRange;

	public void  Start()
	{

	}

	public void  Update()
	{
		var textureOffset = GetComponent<Renderer>().material.mainTextureOffset.y + speed * Time.deltaTime;
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(GetComponent<Renderer>().material.mainTextureOffset.x, textureOffset);
		// mixRange bounds the blend factor; values within 0 to 1 stay between the two colours.
		GetComponent<Renderer>().material.color = Color.Lerp(color[0], color[1], Random.Range(mixRange.x, mixRange.y));
		GetComponent<Renderer>().material.color = new Color(GetComponent<Renderer>().material.color.r, GetComponent<Renderer>().material.color.g, GetComponent<Renderer>().material.color.b, 1);
	}
}
