/*
 * Gives the current Unix time in whole seconds, and the seconds passed since such a time.
 */
using System;

public class Epoch {

	/// <summary>
	/// Seconds since 1970-01-01 UTC.
	/// </summary>
	public static int Current () {
		return (int) DateTimeOffset.UtcNow.ToUnixTimeSeconds ();
	}

	public static int SecondsElapsed (int time) {
		// A time in the future gives a negative count.
		return Current () - time;
	}
}
