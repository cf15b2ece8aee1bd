/*
 * World x of the screen's left edge, rewritten by GameCamera.
 */
using UnityEngine;

public static class UnitDefine {	
	public static float ScreenLeftUnit = -9f;
}
