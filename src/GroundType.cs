/// <summary>
/// Ground type; each has its own weights in GroundChance.
/// </summary>
public enum GroundType {
	Standard,
	GoDown,
	GoDown_01,
	GoUp,
	Normal,
	Normal_01,
	WithBox,
	WithBoxes,
	WithBoxHandrailUp,
	WithBoxUp,
	WithHandrail,
	WithWall
}
