/*
 * Compute request states: none, recompute or optimize, valued 0 to 2.
 */
namespace ZalneBex.Default.Enums;

public enum ComputeStateEntity
{
	None = 0,
	Recompute = 1,
	Optimize = 2
}
