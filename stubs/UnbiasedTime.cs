// Stand-in for the UnbiasedTime plug-in: Now returns the device clock.
using System;

public class UnbiasedTime
{
	public static UnbiasedTime Instance { get; } = new UnbiasedTime();

	public DateTime Now() => DateTime.Now;
}
