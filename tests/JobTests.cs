// A test a job of ../shared/JOBS.md on a fresh scene; a second is 32 frames.
using UnityEngine;
using Xunit;

public class JobTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so this initializer gives every test a fresh scene
	/// from Build; Scene and Input are static and shared, so the tests depend on one class's tests
	/// running one at a time.
	/// </summary>
	GameObject tank = Program.Build ();

	static void Frames (int n) {
		for (int i = 0; i < n; i++)
			Scene.Frame ();
	}
	/// <summary>
	/// Clones are found by the "(Clone)" suffix that Instantiate appends, and Find gives null once
	/// an object has been removed.
	/// </summary>
	static GameObject Find (string name) { return Scene.objects.Find (o => o.name == name); }
	static int Count (string name) { return Scene.objects.FindAll (o => o.name == name).Count; }
	static bool Near (GameObject o, float x, float y) {
		Vector3 p = o.transform.position;
		return System.Math.Abs (p.x - x) < 0.001 && System.Math.Abs (p.y - y) < 0.001;
	}
	static void At (GameObject o, float x, float y, float angle) {
		Assert.True (Near (o, x, y));
		// eulerAngles gives 0 to 360, so a turn to -90 is checked as 270, to two decimals.
		Assert.Equal (angle, o.transform.rotation.eulerAngles.z, 2);
	}

	[Fact]
	public void KeysMoveAndTurnTheTankTogether () {
		// Held keys stay until cleared, so the set is emptied before the second pair is added.
		Input.held.UnionWith (new[] { KeyCode.W, KeyCode.D });
		Frames (1);
		At (tank, 0.05f, 0.05f, 90);
		Input.held.Clear ();
		Input.held.UnionWith (new[] { KeyCode.S, KeyCode.A });
		Frames (1);
		At (tank, 0, 0, 270);
	}

	[Fact]
	public void ButtonsMoveOneWayAtATimeAndSetWalk () {
		touch pad = tank.GetComponent<touch> ();
		pad.DonwR ();
		pad.donw ();
		Frames (2);
		At (tank, 0.1f, 0, 90);
		Assert.True (pad.anim.GetBool ("walk"));
		// walk is read with no frame after UPR, so the button call alone must clear it.
		pad.UPR ();
		Assert.False (pad.anim.GetBool ("walk"));
		pad.donw ();
		Frames (1);
		At (tank, 0.1f, 0.05f, 180);
		pad.up ();
		pad.DonwD ();
		Frames (1);
		At (tank, 0.1f, 0, 0);
		pad.UPD ();
		pad.DonwL ();
		Frames (1);
		At (tank, 0.05f, 0, 270);
	}

	[Fact]
	public void FireSendsAShellFromTheMuzzleForThreeSeconds () {
		Input.held.Add (KeyCode.W);
		Frames (1);
		tank.GetComponent<touch> ().Fire ();
		Input.held.Clear ();
		Frames (2);
		At (Find ("bullet(Clone)"), 0, 0.95f, 90);
		// Fire comes at time 1/32, and Destroy removes at the end of the first frame whose time
		// reaches the due time, so a shell due 3 s (96 frames) later is still counted after 96
		// frames and gone after the 97th.
		Frames (94);
		Assert.Equal (1, Count ("bullet(Clone)"));
		Frames (1);
		Assert.Equal (0, Count ("bullet(Clone)"));
	}

	[Fact]
	public void ShellsHitTheEnemyTwiceStopAtWallAndBreakWall2 () {
		touch pad = tank.GetComponent<touch> ();
		GameObject enemy = Find ("enemy");
		Frames (1);
		enemy.transform.position = new Vector2 (0, -2);
		pad.Fire ();
		Frames (15);
		Assert.Equal (1, enemy.GetComponent<Enemy> ().Health);
		Assert.NotNull (Find ("enemy"));
		Assert.Equal (1, Count ("fier(Clone)"));
		pad.Fire ();
		Frames (20);
		Assert.Null (Find ("enemy"));
		Assert.True (Near (Find ("fier2(Clone)"), enemy.transform.position.x, enemy.transform.position.y));
		pad.DonwR ();
		Frames (1);
		pad.UPR ();
		pad.Fire ();
		Frames (20);
		Assert.NotNull (Find ("wall"));
		Assert.Contains (Scene.objects, o => o.name == "fier(Clone)" && Near (o, 2.45f, 0));
		pad.DonwL ();
		Frames (1);
		pad.Fire ();
		Frames (30);
		Assert.Null (Find ("wall2"));
		Assert.Contains (Scene.objects, o => o.name == "fier(Clone)" && Near (o, -3, 0));
	}

	[Fact]
	public void EnemyDrivesTurnsAfterABumpFiresAndRerolls () {
		GameObject enemy = Find ("enemy");
		Enemy e = enemy.GetComponent<Enemy> ();
		Frames (1);
		e.Direction = 1;
		Frames (1);
		enemy.transform.position = new Vector2 (0, -4);
		Frames (1);
		At (enemy, 0.02f, -4, 90);
		// At (2.5, 0) its 1-unit box overlaps the wall at (3, 0), since 0.5 * 2 < 1 + 1, so a
		// collision begins in that frame.
		enemy.transform.position = new Vector2 (2.5f, 0);
		Frames (1);
		Assert.NotEqual (1, e.Direction);
		e.Direction = 0;
		enemy.transform.position = new Vector2 (0, -4);
		enemy.transform.rotation = Quaternion.Euler (0, 0, 0);
		// Counted from Build, there are no enemy shells after 95 frames, two after 160, one after
		// 223 and two after 224.
		Frames (92);
		Assert.Equal (0, Count ("bulletEnm(Clone)"));
		Frames (65);
		Assert.Equal (2, Count ("bulletEnm(Clone)"));
		Frames (63);
		Assert.Equal (1, Count ("bulletEnm(Clone)"));
		Assert.Equal (0, e.Direction);
		Frames (1);
		Assert.Equal (2, Count ("bulletEnm(Clone)"));
		Assert.InRange (e.Direction, 1, 4);
	}

	[Fact]
	public void EnemyShellRemovesThePlayerBreaksWall2AndStopsAtWall () {
		Frames (52);
		Shot (0);
		Assert.Null (Find ("tank"));
		Assert.True (Near (Find ("fier2(Clone)"), 0, 0));
		Shot (-3);
		Assert.Null (Find ("wall2"));
		Shot (3);
		Assert.NotNull (Find ("wall"));
		// The effect is on the wall's lower face, y = -0.5 for a 1-unit box centred at y 0.
		Assert.Contains (Scene.objects, o => o.name == "fier(Clone)" && Near (o, 3, -0.5f));
		Assert.Equal (0, Count ("bulletEnm(Clone)"));
	}

	// The enemy below x faces up 44 frames before its next shot.
	static void Shot (float x) {
		GameObject enemy = Find ("enemy");
		enemy.transform.position = new Vector2 (x, -3);
		enemy.GetComponent<Enemy> ().Direction = 3;
		Frames (64);
	}

	[Fact]
	public void EffectsGoAfterTwoSeconds () {
		Input.held.Add (KeyCode.D);
		Frames (1);
		tank.GetComponent<touch> ().Fire ();
		// 64 of these frames are the two seconds, at 32 frames a second, that the effect is
		// expected to last.
		Frames (17 + 64);
		Assert.Equal (1, Count ("fier(Clone)"));
		Frames (1);
		Assert.Equal (0, Count ("fier(Clone)"));
	}
}
