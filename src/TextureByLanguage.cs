/*
 * In Awake, swaps in the Chinese or Japanese texture when the device language is zh or ja, falling
 * back to the sprite only when that texture is unset; other languages keep the defaults.
 */
using UnityEngine;

public class TextureByLanguage : MonoBehaviour {
	
	public Texture zhTexture;
	public Sprite zhSpriteTexture;
	
	public Texture jaTexture;
	public Sprite jaSpriteTexture;
	
	public void Awake () {
		
		var defaultLanguage = LocaleLanguage.getLanguage();
		
		if(defaultLanguage == "zh") {
			if(zhTexture != null) {
				renderer.material.mainTexture = zhTexture;
			}else if(zhSpriteTexture != null) {
				(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = zhSpriteTexture;
			}
		}
		
		else if(defaultLanguage == "ja") {
			if(jaTexture != null) {
				renderer.material.mainTexture = jaTexture;
			}else if(jaSpriteTexture != null) {
				(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = jaSpriteTexture;
			}
		}
	}
	
}
