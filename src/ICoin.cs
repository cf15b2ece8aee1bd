/*
 * Contract for a coin that raises an event when eaten.
 */
using System;

public interface ICoin {
	event EventHandler Eaten;
}
