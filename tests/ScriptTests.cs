/*
 * Builds levels through Program's Menu and City, steps 0.02 s frames with Program.Run, and checks
 * scene objects and the lines the stubs write to standard output. Engine, PlayerPrefs and Console
 * are static, so parallel test runs are turned off and the constructor resets all three before
 * each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, each from an empty scene, with the levels built as the example builds them.
/// </summary>
public class ScriptTests
{
	/// <summary>
	/// The stubs report sounds, addresses, quitting and level loads as output lines, so capturing
	/// them lets the tests compare text.
	/// </summary>
	private StringWriter output = new StringWriter();

	public ScriptTests()
	{
		Engine.Clear();
		// Without the file, PlayerPrefs.GetInt returns 0 for every key.
		File.Delete("PlayerPrefs.txt");
		Console.SetOut(output);
	}

	[Fact]
	public void MenuStartShowsHighScoreAndPlaysRecordSoundOnce()
	{
		Program.Menu();
		Program.Run(1);
		Assert.Equal("0", GameObject.Find("highlbl").guiText.text);
		PlayerPrefs.SetInt("HighScore", 57);
		PlayerPrefs.SetInt("IsHighScore", 1);
		// Starts the menu twice with IsHighScore set; the record sound is expected only once
		// because the flag is read back as 0 afterwards.
		for (int start = 0; start < 2; start++)
		{
			Engine.Clear();
			Program.Menu();
			Program.Run(1);
			Assert.Equal("57", GameObject.Find("highlbl").guiText.text);
		}
		Assert.Single(output.ToString().Split('\n'), l => l == "AudioSource.Play: highscoresound");
		Assert.Equal(0, PlayerPrefs.GetInt("IsHighScore"));
	}

	[Fact]
	public void MenuPlayHidesButtonsAfterQuarterSecondThenLoadsCity()
	{
		MenuScript2 menu = Program.Menu();
		Program.Run(1);
		menu.gameObject.SendMessage("play");
		// Twelve frames are 0.24 s after play, still inside the quarter second; the thirteenth
		// frame passes it.
		Program.Run(12);
		Assert.True(menu.btnplay.activeSelf && !menu.loadingobj.activeSelf);
		Program.Run(1);
		Assert.True(menu.loadingobj.activeSelf);
		Assert.False(menu.btnplay.activeSelf || menu.btnmoregames.activeSelf || menu.highobj.activeSelf || menu.sniperobj.activeSelf);
		Assert.EndsWith("Handheld.StartActivityIndicator\n", output.ToString());
		Program.Run(1);
		Assert.EndsWith("Application.LoadLevel: !!FPS Prefab Sandbox city\n", output.ToString());
		// Find returns null because LoadLevel has cleared the scene.
		Assert.Null(GameObject.Find("btnplay"));
	}

	[Fact]
	public void OtherMenuButtonsOpenAddressesQuitAndLoadSettings()
	{
		GameObject menu = Program.Menu().gameObject;
		Program.Run(1);
		menu.SendMessage("rate");
		menu.SendMessage("moregames");
		menu.SendMessage("quit");
		Assert.True(Engine.quit);
		menu.SendMessage("setting");
		// Setting still runs after quit, since SendMessage does not check Engine.quit; empty
		// entries from the trailing newline are dropped.
		Assert.Equal(new[] { "Application.OpenURL: https://play.google.com/store/apps/details?id=com.example.game", "Application.OpenURL: https://play.google.com/store/apps/developer?id=Sample%20Studio&hl=en", "AudioSource.Play: btnselectsound", "Application.Quit", "AudioSource.Play: btnselectsound", "Application.LoadLevel: finalsettings" }, output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries));
		Assert.Equal("finalsettings", Application.loadedLevelName);
	}

	/// <summary>
	/// Over enough spawns every car of both streams comes; each starts at its anchor, moves at its
	/// tag's speed and is gone once past its stream's limit.
	/// </summary>
	[Fact]
	public void TrafficRunsEachCarFromItsAnchorAtItsSpeedToItsLimit()
	{
		Program.City();
		Dictionary<GameObject, float> last = new Dictionary<GameObject, float>();
		HashSet<string> seen = new HashSet<string>();
		// 50000 frames are 1000 s of game time, enough for random spawns to reach all 18 tags.
		for (int frame = 0; frame < 50000; frame++)
		{
			Program.Run(1);
			GameObject[] cars = Program.Cars();
			if (frame == 0)
			{
				// Cars lists by tag number, so one first-stream car then one second-stream car is
				// expected.
				Assert.Equal(new[] { 1, 2 }, cars.Select(c => Number(c) > 9 ? 2 : 1).ToArray());
			}
			foreach (GameObject car in cars)
			{
				bool second = Number(car) > 9;
				// For example, TrafficCar12 gives Number 12, second stream, lane (11 % 9) + 1 = 3,
				// so its anchor is mycar3.
				int lane = (Number(car) - 1) % 9 + 1;
				Vector3 at = car.transform.position;
				Assert.Equal(GameObject.Find((second ? "mycar" : "car") + lane).transform.position.x, at.x, 3);
				Assert.Equal(second ? 180 : 0, car.transform.eulerAngles.y, 3);
				if (last.TryGetValue(car, out float z))
				{
					// A lane-3 car moves 0.02 × 17 = 0.34 units a frame, toward +z in the first
					// stream and −z in the second.
					Assert.Equal(z + (second ? -0.02f : 0.02f) * (14 + lane), at.z, 3);
				}
				Assert.True(second ? at.z >= -361 : at.z <= 120, car.tag + " at z " + at.z);
				last[car] = at.z;
				seen.Add(car.tag);
			}
		}
		Assert.Equal(18, seen.Count);
	}

	[Fact]
	public void CameraSettlesBehindAndAboveTargetAndStaysWithoutOne()
	{
		Program.City();
		Transform camera = GameObject.Find("Main Camera").transform;
		Transform player = GameObject.Find("player").transform;
		Program.Run(500);
		// The player is turned 90 degrees, so its forward is (1, 0, 0) and the expected camera
		// position is (−10, 5, 0).
		Vector3 expected = player.position - player.forward * 10 + new Vector3(0, 5, 0);
		Assert.Equal(0, Distance(expected, camera.position), 3);
		// Stepping along the camera's forward by the distance to the player lands on the player
		// only if the camera looks at it.
		Assert.Equal(0, Distance(player.position, camera.position + camera.forward * Distance(player.position, camera.position)), 3);
		GameObject alone = new GameObject("alone");
		alone.transform.position = new Vector3(1, 2, 3);
		alone.AddComponent<SmoothFollow>();
		Program.Run(50);
		Assert.Equal(0, Distance(new Vector3(1, 2, 3), alone.transform.position), 3);
	}

	[Fact]
	public void CornersGoToScreenBottomEightUnitsInFrontOfMainCamera()
	{
		Program.City();
		GameObject other = new GameObject("other");
		other.transform.position = new Vector3(1, 2, 3);
		other.AddComponent<bord>().type = 3;
		Vector3 camera = GameObject.Find("Main Camera").transform.position;
		Program.Run(1);
		// At depth 8 with a 60 degree field of view, half the height is 8 × tan 30° ≈ 4.62, and
		// half the width at 800 × 480 is ≈ 7.70.
		float half = 8 * (float)Math.Tan(Math.PI / 6);
		float wide = half * Screen.width / Screen.height;
		Assert.Equal(0, Distance(camera + new Vector3(-wide, -half, 8), GameObject.Find("bord1").transform.position), 3);
		Assert.Equal(0, Distance(camera + new Vector3(wide, -half, 8), GameObject.Find("bord2").transform.position), 3);
		Assert.Equal(0, Distance(new Vector3(1, 2, 3), other.transform.position), 3);
	}

	private static int Number(GameObject car)
	{
		// Substring(10) skips the ten letters of TrafficCar.
		return car.tag == "TrafficCar" ? 1 : int.Parse(car.tag.Substring(10));
	}

	private static float Distance(Vector3 a, Vector3 b)
	{
		Vector3 d = a - b;
		return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
	}
}
