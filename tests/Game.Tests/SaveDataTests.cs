/*
 * Checks the save format by writing values with ReadWriteFile into the fresh folder that
 * Play.Start makes, then reading them back: an int, a float, a string array and a colour array, a
 * key that was never written, a capped score history, and colours written under a culture that
 * uses decimal commas.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;
using Array = UnityScript.Lang.Array;

public class SaveDataTests
{
	[Fact]
	public void ValuesReadBackThroughTheSaveFormat ()
	{
		Play.Start();
		ReadWriteFile.writeFileInt(1234, "AllCoin");
		ReadWriteFile.writeFileFloat(0.25f, "Music_Volume");
		var list = new Array();
		list.Add("1");
		list.Add("0");
		ReadWriteFile.writeFile(list, "HeadBuyedList");
		ReadWriteFile.writeFileToColor(new[] { new Color(0.5f, 0.25f, 1f, 1f) }, "Colors");
		Assert.Equal(1234, ReadWriteFile.readFileToInt("AllCoin"));
		Assert.Equal(0.25f, ReadWriteFile.readFileToFloat("Music_Volume"));
		Array read = ReadWriteFile.readFileArrary("HeadBuyedList");
		Assert.Equal(new object[] { "1", "0" }, new object[] { read[0], read[1] });
		Assert.Equal(new Color(0.5f, 0.25f, 1f, 1f), ReadWriteFile.readFileToColor("Colors")[0]);
		Assert.False(ReadWriteFile.checkFileExist("Never_Written"));
		Assert.Null(ReadWriteFile.readFileArrary("Never_Written"));
	}

	[Fact]
	public void FullHistoryDropsItsLowestScore ()
	{
		Play.Start();
		// With room for three scores, 250 pushes out the lowest one, 100, and the history reads
		// back highest first.
		ReadWriteFile.maxHistory = 3;
		foreach (int score in new[] { 300, 200, 100, 250 }) ReadWriteFile.saveScore(score, "Distance");
		Assert.Equal(new object[] { "300", "250", "200" }, ReadWriteFile.readFileArrary("Distance").Cast<object>());
	}

	[Fact]
	public void ColorsReadBackOnADeviceThatWritesDecimalCommas ()
	{
		Play.Start();
		CultureInfo was = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try {
			ReadWriteFile.writeFileToColor(new[] { new Color(0.5f, 0.25f, 1f, 1f) }, "Colors");
			Assert.Equal(new Color(0.5f, 0.25f, 1f, 1f), ReadWriteFile.readFileToColor("Colors")[0]);
		} finally {
			// The culture is restored in finally so that later tests, which run one at a time,
			// don't inherit the German culture.
			CultureInfo.CurrentCulture = was;
		}
	}
}
