namespace ElnoRa {
    /// <summary>
    /// The time unit of the spinner's value.
    /// </summary>
    public enum ValueType {
        Milliseconds,
        Seconds,
        Minutes
    }
}
