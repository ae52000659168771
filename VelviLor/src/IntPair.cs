/// <summary>
/// Holds two public mutable int fields as a simple value type.
/// </summary>
internal struct IntPair {
	public int First, Second;
}
