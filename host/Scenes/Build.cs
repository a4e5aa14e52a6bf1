// Small helpers that the scene builders share: plain objects, solid (tappable) objects, UI parts, clips and the wiring pass.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Build
{
	/// <summary>A plain object under the parent, at a local position and angles.</summary>
	public static GameObject Obj(string name, Transform parent = null, Vector3 position = default(Vector3), Vector3 angles = default(Vector3))
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		go.transform.localPosition = position;
		go.transform.localEulerAngles = angles;
		return go;
	}

	/// <summary>An object with a BoxCollider (on or off), so that it can take taps.</summary>
	public static GameObject Solid(string name, Transform parent, Vector3 position = default(Vector3), bool colliderOn = true, Vector3 angles = default(Vector3))
	{
		var go = Obj(name, parent, position, angles);
		go.AddComponent<BoxCollider>().enabled = colliderOn;
		return go;
	}

	/// <summary>A UI image at a screen point.</summary>
	public static Image Image(string name, Transform parent, float x = 640, float y = 360)
	{
		return Obj(name, parent, new Vector3(x, y, 0)).AddComponent<Image>();
	}

	/// <summary>A UI button (an Image and a Button) whose onClick calls the given method, as the scene binds it.</summary>
	public static Button Button(string name, Transform parent, Action onClick, float x = 640, float y = 360)
	{
		var button = Image(name, parent, x, y).gameObject.AddComponent<Button>();
		button.onClick.AddListener(onClick);
		return button;
	}

	public static Text Text(string name, Transform parent, string text = "")
	{
		var t = Obj(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	/// <summary>An Animator with the clips the scene's animations would play: a bool parameter and value start a clip of a length.</summary>
	public static Animator Animator(GameObject go, params (string param, bool value, float length)[] clips)
	{
		var animator = go.AddComponent<Animator>();
		foreach (var c in clips) animator.AddClip(c.param, c.value, c.length);
		return animator;
	}

	public static AudioClip Clip(string name) { return Resources.Load<AudioClip>("Sounds/" + name); }

	/// <summary>
	/// Wires every empty script field whose type the scene holds once (the managers), as the scene would; fields of
	/// types with several objects are wired by name in the builders.
	/// </summary>
	public static void WireSingles()
	{
		var all = Sim.Objects.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
		var single = all.GroupBy(c => c.GetType()).Where(g => g.Count() == 1).ToDictionary(g => g.Key, g => g.First());
		foreach (var c in all)
			for (var t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					MonoBehaviour one;
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && single.TryGetValue(f.FieldType, out one) && (UnityEngine.Object)f.GetValue(c) == null)
						f.SetValue(c, one);
				}
	}
}
