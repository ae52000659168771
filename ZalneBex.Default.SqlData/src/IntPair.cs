/// <summary>
/// Mutable value type that carries two integers side by side.
/// </summary>
internal struct IntPair {
    public int First;
    public int Second;
}
