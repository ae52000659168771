/*
 * Stores a ratio as an int numerator and denominator. Nothing here prevents a zero denominator.
 */
using System.Diagnostics;

internal struct SizeValue
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Numerator;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	public int Denominator;
}
