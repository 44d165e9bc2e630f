// Does the engine's part: builds the scene that the scripts in src/ expect and runs it from typed
// lines, `WORD [FRAMES]`: a key held for those frames, or a touch button pressed once before them.
using System;
using System.Reflection;
using UnityEngine;

public static class Program {
	public static void Main () {
		touch pad = Build ().GetComponent<touch> ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0)
				continue;
			if (w.Length < 2 || !int.TryParse (w[1], out int frames))
				frames = 1;
			MethodInfo button = typeof (touch).GetMethod (w[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (button != null)
				button.Invoke (pad, null);
			else if (Enum.TryParse (w[0], out KeyCode key))
				Input.held.Add (key);
			for (int i = 0; i < frames; i++)
				Scene.Frame ();
			Input.held.Clear ();
			foreach (GameObject o in Scene.objects) {
				Vector3 p = o.transform.position;
				Console.WriteLine ($"{o.name} {p.x:F2} {p.y:F2} {o.transform.rotation.eulerAngles.z:F0}");
			}
			Console.WriteLine ($"time {Scene.time:F2} walk {pad.anim.GetBool ("walk")}");
		}
	}

	// Starts a fresh scene and returns the player tank.
	public static GameObject Build () {
		Scene.Clear ();
		GameObject fier = new GameObject ("fier"), fier2 = new GameObject ("fier2");
		fier.AddComponent<destroy> ();
		fier2.AddComponent<destroy> ();
		GameObject shell = Shell ("bullet", false);
		bullet b = shell.AddComponent<bullet> ();
		b.fier = fier;
		b.fier2 = fier2;
		GameObject shellEnm = Shell ("bulletEnm", true);
		BulletEnm e = shellEnm.AddComponent<BulletEnm> ();
		e.fier = fier;
		e.fier2 = fier2;

		GameObject tank = Put ("tank", "Player", 0, 0);
		tank.AddComponent<MOVE> ();
		touch pad = tank.AddComponent<touch> ();
		pad.tank = tank.transform;
		pad.anim = tank.AddComponent<Animator> ();
		pad.bullet = shell;
		pad.posbullet = Muzzle (tank);
		// The exact tag string that bullet.cs compares: a U+064D mark, then ENM.
		GameObject enemy = Put ("enemy", "\u064DENM", 0, -4);
		Enemy en = enemy.AddComponent<Enemy> ();
		en.bullet = shellEnm;
		en.posbullet = Muzzle (enemy);
		Put ("wall", "Untagged", 3, 0);
		Put ("wall2", "wall2", -3, 0);
		return tank;
	}

	static GameObject Put (string name, string tag, float x, float y) {
		GameObject o = new GameObject (name);
		o.tag = tag;
		o.transform.position = new Vector2 (x, y);
		o.AddComponent<Collider2D> ();
		Scene.objects.Add (o);
		return o;
	}

	// A prefab, outside the scene.
	static GameObject Shell (string name, bool trigger) {
		GameObject o = new GameObject (name);
		Collider2D c = o.AddComponent<Collider2D> ();
		c.size = new Vector2 (0.2f, 0.2f);
		c.isTrigger = trigger;
		return o;
	}

	// A child clear of the tank's front (at rotation 0 a tank faces -y), its x axis turned to where
	// the tank faces, as shells fly along their own x axis.
	static Transform Muzzle (GameObject tank) {
		Transform m = new GameObject ("muzzle").transform;
		m.parent = tank.transform;
		m.position = tank.transform.position + new Vector3 (0, -0.7f, 0);
		m.rotation = Quaternion.Euler (0, 0, -90);
		return m;
	}
}
