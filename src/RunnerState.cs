using UnityEngine;

/// <summary>
/// Runner state.
/// </summary>
public enum RunnerState {
	/// <summary>
	/// Unknown stat.
	/// </summary>
	Unknown,
	/// <summary>
	/// Stoped.
	/// </summary>
	Stoped,
	/// <summary>
	/// Running.
	/// </summary>
	Running,
	/// <summary>
	/// Jumping.
	/// </summary>
	Jumping,
	/// <summary>
	/// In air after jump.
	/// </summary>
	InAirAfterJump,
	/// <summary>
	/// Climbing.
	/// </summary>
	Climbing,
	/// <summary>
	/// In air after climb.
	/// </summary>
	InAirAfterClimb,
	/// <summary>
	/// On the handrail.
	/// </summary>
	OnHandrail,
	/// <summary>
	/// Falling in the air.
	/// </summary>
	InAirFalling,
	/// <summary>
	/// Failed.
	/// </summary>
	Failed
}
