/// <summary>
/// Mutable pair of two integer fields, copied on every assignment.
/// </summary>
internal struct Pair {
	public int First;

	public int Second;
}
