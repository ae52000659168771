/*
 * Holds a pair of integers in two public, mutable fields.
 */
using System.Security;

internal struct IntPair
{
	public int First;
	public int Second;
}
