// Starts the game through the host on a fresh save folder, as `dotnet run --project host` would.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static string data;

	// Opening_Played is written first unless the test wants the first run's opening.
	public static void Start (bool openingSeen = true, string lang = "en", bool online = true)
	{
		data = Path.Combine(Path.GetTempPath(), "game-test-" + Path.GetRandomFileName());
		Engine.dataPath = data;
		Directory.CreateDirectory(data);
		if (openingSeen) ReadWriteFile.writeFileInt(1, "Opening_Played");
		Host.Start(data, lang, online, 1, line => { });
	}

	public static void Run (params string[] commands)
	{
		foreach (string c in commands) Host.Run(c);
	}

	public static bool Printed (string text)
	{
		return Engine.log.Any(l => l.Contains(text));
	}

	public static T Script<T> (string name) where T : Component
	{
		return Host.Find(name).GetComponent<T>();
	}

	// The object's point on the screen through the level's touch camera, which is inside the screen.
	public static Vector3 InView (GameObject g)
	{
		Vector3 p = Script<Camera>("cameraObj").WorldToScreenPoint(g.transform.position);
		Assert.InRange(p.x, 0f, Screen.width);
		Assert.InRange(p.y, 0f, Screen.height);
		return p;
	}

	// Each slider's fill reaches from the track's zero end to its bar, on the bar's line.
	public static void FillsReachTheirBars (params string[] sliders)
	{
		foreach (string slider in sliders) {
			Transform fill = Host.Find(slider + "VolumeObj").transform, bar = Host.Find(slider + "Bar").transform;
			Assert.Equal(bar.localPosition.x, fill.localPosition.x + fill.localScale.x, 2);
			Assert.Equal(bar.localPosition.y, fill.localPosition.y);
		}
	}
}
