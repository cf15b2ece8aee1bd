/*
 * Runner contract: a jump command, current state, and death and state-change events.
 */
using System;

public interface IRunner {

	event EventHandler Died;

	event EventHandler<RunnerStateChangeEventArgs> StateChanging;

	event EventHandler<RunnerStateChangeEventArgs> StateChanged;

	void Jump();

	RunnerState State { get; }
}
