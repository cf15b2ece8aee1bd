/*
 * Fixed world positions; GroundBown is where the first ground segment is placed.
 */
using UnityEngine;

public static class PositionDefine {
	public static Vector3 Horizon = new Vector3 (-2.37f, -2.96f, 0f);
	public static Vector3 GroundBown = new Vector3 (-10.84f, -2.42f, 0f);
	public static Vector3 RunnerBown = new Vector3 (-2.37f, -2.96f, 0f);
}
