/*
 * Gives each test a fresh, fixed start on the shared static game state: root objects, the pending
 * scene, errors, saved preferences and game settings are reset, Random is seeded with 1 and the
 * Android 800 x 480 screen is restored before console output goes to a buffer. Dispose puts the
 * console back before asserting that the host recorded no errors.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The game's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Clears the shared game state before each test and keeps what the game prints.
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		foreach (GameObject go in Host.objects.ToArray()) if (go.transform.parent == null) UnityEngine.Object.Destroy(go);
		Host.pendingScene = null;
		Host.errors.Clear();
		Host.Release();
		UnityEngine.Random.seed = 1;
		PlayerPrefs.DeleteAll();
		GameConstants.Reset();
		GameConstants.isReturnFromGP = false;
		GameConstants.totalPoints = GameConstants.totalHeadshots = 0;
		GameConstants.onMainMenuCount = GameConstants.levelNo = 1;
		GameConstants.SelectedWeaponName = "Ak47";
		GooglePlayCenterWrapper.signedIn = false;
		GooglePlayCenterWrapper.onSignInSucceededEvent = null;
		Prime31.GoogleIAB.ClearPaidForTest();
		Application.platform = RuntimePlatform.Android;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Screen.width = 800;
		Screen.height = 480;
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.Empty(Host.errors);
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static void Load(string scene)
	{
		Host.LoadLevel(scene);
		Host.Frame();
	}

	protected static void Click(string name)
	{
		GameObject go = Find(name);
		Assert.True(go, name + " is not active");
		Host.Click(go);
	}

	/// <summary>
	/// Regex.Escape makes the text match literally, and matches don't overlap: "aa" in "aaa" counts
	/// 1.
	/// </summary>
	protected int Printed(string text) { return Regex.Matches(output.ToString(), Regex.Escape(text)).Count; }
}
