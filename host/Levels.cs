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

	// The billing objects, IABAndriod first: its Start sets inst, which IABAndriodControl.Start (it makes
	// the Java billing object) and then the shop window's Start use.
	public static void Billing ()
	{
		Scene.Obj("IABAndriod").AddComponent<IABAndriod>();
		Scene.Obj("IABAndriodControl").AddComponent<IABAndriodControl>();
	}

	// The characters sold in the store; the character and costume windows share the owned lists, so
	// both name the same products.
	public static readonly int[] paid = { 18 };

	public static string[] ProductNames (int count)
	{
		var names = new string[count];
		for (int i = 0; i < count; i++) names[i] = System.Array.IndexOf(paid, i) >= 0 ? "character" + i : "";
		return names;
	}

	// The level's ad controls: the menu shows the banners, the shop windows and a run hide them.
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
