// The level builders: Unity loaded each level from a scene file; here class LevelN builds level N from
// blank placeholders named after the fields that hold them.
using System;
using System.Reflection;
using UnityEngine;

public static class Levels
{
	public static void Build (int level)
	{
		Type builder = typeof(Levels).Assembly.GetType("Level" + level);
		if (builder == null) {
			Debug.Log("level " + level + " has no builder here");
			return;
		}
		builder.GetMethod("Build").Invoke(null, null);
	}

	// The objects every level of the game has: the network check and the Facebook plugin.
	public static void Common ()
	{
		Scene.Obj("CheckNetwork").AddComponent<CheckNetwork>();
		Scene.Obj("fbWrapper").AddComponent<fbWrapper>();
	}

	// The level's ad controls: the menu shows the banners, the shop windows hide them.
	public static void Ads (bool hide)
	{
		GameObject adControl = Scene.Obj("adControl");
		AdwhirlVponControl adwhirl = adControl.AddComponent<AdwhirlVponControl>();
		adwhirl.adPos1 = adwhirlAdPosition.TOP;
		adwhirl.adPos2 = adwhirlAdPosition.CENTER;
		adwhirl.startHideBanner = hide;
		adControl.AddComponent<iMobileControl>().startHideBanner = hide;
		adControl.AddComponent<AdMobControl>().startHide = hide;
	}

	public static TextureSize Digits (GameObject owner)
	{
		TextureSize digits = owner.AddComponent<TextureSize>();
		digits.texture = Scene.Textures("digit", 10);
		return digits;
	}
}
