// The host's scene builders: one method a scene, registered by name, and the prefabs that Resources.Load asks for.
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
	}
}
