namespace ElnoRa.Messages
{
    /// <summary>
    /// Severity of a message.
    /// </summary>
    public enum MessageType
    {
        Error, Warning,
        // Named by MessagePanel (another version); own value.
        Attemption
    }
}
