/*
 * Static tuning tables: spawn weights per ground type, and ground speed and distance thresholds
 * per level. Each array has ten entries, indexed by level 0 to 9.
 */
using UnityEngine;

public static class GroundChance {
    /// <summary>
    /// All zero weights, so a ground type not listed in the switch is never picked.
    /// </summary>
    static int[] Nothing = new int[10];
	static int[] Standard = new int[] { 10, 10, 10, 10, 10,10,10,10,10,10 };
	/// <summary>
	/// Weight 5 at every level, so it is picked half as often as any weight-10 type.
	/// </summary>
	static int[] GoDown = new int[]{ 5, 5, 5, 5, 5 ,5,5,5,5,5};
	static int[] GoDown_01 = new int[]{ 10, 10, 10, 10, 10 ,10,10,10,10,10};
	static int[] GoUp = new int[]{ 10, 10, 10, 10, 10 ,10, 10, 10, 10, 10};
	static int[] Normal = new int[]{ 10, 10, 10, 10, 10 ,10, 10, 10, 10, 10};
	static int[] Normal_01 = new int[]{ 10, 10, 10, 10, 10 ,10, 10, 10, 10, 10};
	static int[] WithBox = new int[]{ 10, 10, 10, 10, 10 ,10, 10, 10, 10, 10};
	static int[] WithBoxes = new int[]{ 10, 10, 10, 10, 10 ,10, 10, 10, 10, 10};
	static int[] WithBoxHandrailUp = new int[]{ 10, 10, 10, 10, 10 ,10, 10, 10, 10, 10};
	static int[] WithBoxUp = new int[]{ 10, 10, 10, 10, 10 ,10, 10, 10, 10, 10};
	static int[] WithHandrail = new int[]{ 10, 10, 10, 10, 10 ,10, 10, 10, 10, 10};
	static int[] WithWall = new int[]{ 10, 10, 10, 10, 10,10, 10, 10, 10, 10 };

	/// <summary>
	/// Returns the shared array itself, so writing into the result changes the weights for every
	/// ground of that type.
	/// </summary>
	public static int[] GetChanceByGroundType(GroundType groundType){
		switch (groundType) {
		case GroundType.Standard:
			return Standard;					
		case GroundType.GoDown:
			return GoDown;
		case GroundType.GoDown_01:
			return GoDown_01;		
		case GroundType.GoUp:
			return GoUp;		
		case GroundType.Normal:
			return Normal;		
		case GroundType.Normal_01:
			return Normal_01;		
		case GroundType.WithBox:
			return WithBox;		
		case GroundType.WithBoxes:
			return WithBoxes;		
		case GroundType.WithBoxHandrailUp:
			return WithBoxHandrailUp;		
		case GroundType.WithBoxUp:
			return WithBoxUp;		
		case GroundType.WithHandrail:
			return WithHandrail;		
		case GroundType.WithWall:
			return WithWall;		
		default:
			return Nothing;
		}
	}
}

public static class DataByLevel{
	/// <summary>
	/// The highest level, where SetLevel stops counting.
	/// </summary>
	public const int MAX_LEVEL = 9;
	/// <summary>
	/// Ground speed in units per second, used with Time.deltaTime. Levels 7 to 9 share 15.
	/// </summary>
	public static float[] GroundMoveSpeed = new float[] {
		8f, 9f, 10f, 11f,12f,13f,14f,15f,15f,15f
	};

    

    /// <summary>
    /// A level n is reached once the distance exceeds entry n-1. For example, 60 exceeds only 50,
    /// which gives level 1.
    /// </summary>
    public static float[] Distance=new float[]{
        50f, 100f, 200f, 800f, 1500f, 3000f, 4350f, 5700f, 6450f, 10000000f
    };    
}
