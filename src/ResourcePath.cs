/*
 * Resources folder path from which the ground prefabs are loaded.
 */
using UnityEngine;

public static class ResourcePath {
	public static string PrefabGround = "Prefabs/Grounds";
}
