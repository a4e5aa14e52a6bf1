// The host's scene builders: one method a scene, registered by name, and the prefabs that Resources.Load asks for.
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		LayerMask.layers["ItemDialog"] = 8;
		Sim.RegisterScene("init", Init);
		Sim.RegisterScene("title", Title);
		Sim.RegisterScene("gameMain", GameMainScene.Build);
		Sim.RegisterScene("gameClear", GameClear);
		Prefabs();
	}

	static partial void Init();
	static partial void Title();
	static partial void GameClear();
	static partial void Prefabs();
}
