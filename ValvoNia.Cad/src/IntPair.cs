/// <summary>
/// Internal value pair of two ints, both zero in a default instance.
/// </summary>
internal struct IntPair {
    public int First;
    public int Second;
}
