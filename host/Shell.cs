// The host's commands: tap, swipe, drag, wait, look, show, quit; after each the game runs until it settles.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Shell
{
	/// <summary>A fresh start of the game: the scenes registered, "init" loaded and played until the title has started (its fade still running).</summary>
	public static void Boot()
	{
		// Both the default for new threads and the current thread are set to the invariant
		// culture, so printed vectors and numbers use a '.' decimal point whatever the machine's
		// locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		// The reset comes first, so the registrations below and the "init" load start from an
		// empty simulation.
		Sim.Reset();
		Scenes.Register();
		Sim.LoadScene("init");
		Sim.Settle(10f);
	}

	/// <summary>Runs the game until its tweens, coroutines and waits settle, at most 10 s of game time.</summary>
	public static void Settle()
	{
		// The extra test counts the live iTween components, so a tween that is still moving keeps
		// the game running, up to the 10 s cap.
		Sim.Settle(10f, () => UnityEngine.Object.FindObjectsOfType<iTween>().Length > 0);
	}

	/// <summary>
	/// Run's quit case doesn't call this, so preferences are saved only when the caller calls Quit.
	/// </summary>
	public static void Quit() { PlayerPrefs.Save(); }

	/// <summary>Plays one command line; false for quit.</summary>
	public static bool Run(string line)
	{
		// A null separator splits on any whitespace and empty entries are dropped: "  tap   door "
		// gives ["tap", "door"].
		var words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with "#" do nothing and do not advance the game.
		if (words.Length == 0 || words[0].StartsWith("#")) return true;
		switch (words[0])
		{
			case "quit":
				return false;
			case "tap":
				// A usage error returns at once, so the game isn't settled; a missing or
				// untappable object still breaks to the settle below.
				if (words.Length < 2) { Sim.Output("usage: tap NAME"); return true; }
				var target = Sim.Find(words[1]);
				if (target == null) Sim.Output("no object " + words[1]);
				else if (!Sim.Tap(target)) Sim.Output("nothing takes a tap on " + words[1]);
				break;
			case "swipe":
				// A swipe is a 300-unit stroke centred on the screen middle: for "left" by is
				// (-300, 0), so it runs from mid.x + 150 to mid.x - 150.
				Vector2 mid = new Vector2(Camera.ScreenWidth / 2, Camera.ScreenHeight / 2);
				Vector2 by;
				switch (words.Length > 1 ? words[1] : "")
				{
					case "left": by = new Vector2(-300, 0); break;
					case "right": by = new Vector2(300, 0); break;
					case "up": by = new Vector2(0, 300); break;
					case "down": by = new Vector2(0, -300); break;
					default: Sim.Output("usage: swipe left|right|up|down"); return true;
				}
				Sim.Swipe(new Vector2(mid.x - by.x / 2, mid.y - by.y / 2), new Vector2(mid.x + by.x / 2, mid.y + by.y / 2));
				break;
			case "drag":
				float x, y;
				// Both coordinates are parsed with the invariant culture; any missing word or
				// unparsable number prints the usage.
				if (words.Length < 4 || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out x) || !float.TryParse(words[3], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
				{ Sim.Output("usage: drag NAME X Y"); return true; }
				var dragged = Sim.Find(words[1]);
				if (dragged == null) Sim.Output("no object " + words[1]);
				else if (!Sim.Drag(dragged, x, y)) Sim.Output("nothing takes a drag on " + words[1]);
				break;
			case "wait":
				float s;
				if (words.Length < 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out s)) { Sim.Output("usage: wait SECONDS"); return true; }
				// The game runs for the given seconds, then settles below like any other command.
				Sim.Run(s);
				break;
			case "look":
				Look();
				break;
			case "show":
				if (words.Length < 2) { Sim.Output("usage: show NAME"); return true; }
				Show(words[1]);
				break;
			default:
				Sim.Output("commands: tap NAME, swipe left|right|up|down, drag NAME X Y, wait SECONDS, look, show NAME, quit");
				return true;
		}
		Settle();
		return true;
	}

	/// <summary>
	/// Only one parent level is shown, e.g. "telBtns/telBtn3"; a root object gives just its name.
	/// </summary>
	static string PathOf(GameObject go)
	{
		var p = go.transform.parent;
		return p == null ? go.name : p.gameObject.name + "/" + go.name;
	}

	/// <summary>How a command names the object: its name, "parent/child", or "name#n" where several active objects share the name (the item boxes).</summary>
	static string Named(GameObject go)
	{
		var same = Sim.Objects.Where(g => g.activeInHierarchy && g.name == go.name).ToList();
		// With several active objects of one name the 1-based place in Sim.Objects is added, e.g.
		// "itemBox#2"; a single one is named bare if Sim.Find returns it, else by its parent path.
		return same.Count > 1 ? go.name + "#" + (same.IndexOf(go) + 1) : Sim.Find(go.name) == go ? go.name : PathOf(go);
	}

	/// <summary>The active objects that take a tap now, and the texts on screen.</summary>
	static void Look()
	{
		// An object counts as tappable when Sim.Reaches accepts it and any of its components is an
		// event-system handler; Distinct drops names listed twice.
		var tappable = UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject)
			.Where(g => Sim.Reaches(g) && g.GetComponents<Component>().Any(c => c is UnityEngine.EventSystems.IEventSystemHandler))
			.Select(g => Named(g)).Distinct().ToList();
		Sim.Output("tap: " + (tappable.Count == 0 ? "(nothing)" : string.Join(", ", tappable)));
		foreach (var t in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled && t.text != ""))
			Sim.Output("text " + t.name + ": " + t.text.Replace("\n", " / "));
	}

	/// <summary>An object's components with their public and serialized fields.</summary>
	static void Show(string name)
	{
		var go = Sim.Find(name);
		if (go == null) { Sim.Output("no object " + name); return; }
		Sim.Output(PathOf(go) + (go.activeInHierarchy ? "" : " (inactive)") + " position " + go.transform.position + " angles " + go.transform.eulerAngles);
		foreach (var c in go.GetComponents<Component>())
		{
			if (c is Transform) continue;
			Sim.Output("  " + c.GetType().Name);
			// The type chain is walked up to UnityEngine.Object, stopping at core-library types;
			// DeclaredOnly lists each field once, at the type that declares it.
			for (var t = c.GetType(); t != null && t.Assembly != typeof(object).Assembly && t != typeof(UnityEngine.Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)))
						Sim.Output("    " + f.Name + " = " + Format(f.GetValue(c)));
			// Engine components such as colliders have no game fields, so their properties are
			// shown instead, leaving out those of Component and Object and any indexers.
			if (c.GetType().Assembly == typeof(Component).Assembly)
				foreach (var p in c.GetType().GetProperties().Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object) && p.GetIndexParameters().Length == 0))
					Sim.Output("    " + p.Name + " = " + Format(p.GetValue(c)));
		}
	}

	static string Format(object v)
	{
		// A destroyed Unity object tests false through its bool conversion, so it prints "null"
		// like a real null.
		if (v == null || (v is UnityEngine.Object && !(UnityEngine.Object)v)) return "null";
		if (v is string) return "\"" + v + "\"";
		if (v is GameObject) return ((GameObject)v).name;
		if (v is Component) return ((Component)v).name + " (" + v.GetType().Name + ")";
		if (v is Material) return "material with texture " + Format(((Material)v).mainTexture);
		if (v is UnityEngine.Object) return ((UnityEngine.Object)v).name;
		// Structs of the game's own assembly, such as itemData, are printed field by field,
		// recursively; engine structs like Vector3 fall through to ToString.
		if (v.GetType().IsValueType && v.GetType().Assembly == typeof(GameMainManager).Assembly)
			return "{" + string.Join(", ", v.GetType().GetFields().Select(f => f.Name + " = " + Format(f.GetValue(v)))) + "}";
		// Strings are matched above, so they print whole and are not split into characters here.
		if (v is IEnumerable) return "[" + string.Join(", ", ((IEnumerable)v).Cast<object>().Select(Format)) + "]";
		return Convert.ToString(v, CultureInfo.InvariantCulture);
	}
}
