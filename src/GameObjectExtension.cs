/*
 * Sets one layer on a GameObject and, by recursion, on every descendant in its hierarchy.
 */
using UnityEngine;

public static class GameObjectExtension
{
	public static void SetLayerRecursively (this GameObject self, int layer)
	{
		self.layer = layer;
		foreach (Transform child in self.transform) {
			SetLayerRecursively (child.gameObject, layer);
		}
	}
}
