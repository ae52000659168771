using System.Diagnostics;

/// <summary>
/// Pairs a primary handle with an optional unit value.
/// </summary>
internal struct HandlePair
{
    /// <summary>
    /// Hidden from debugger variable windows, so the pair can be read only through GetPrimary and
    /// GetSecondary.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly PrimaryHandle primary;

    /// <summary>
    /// Null both after the one-argument constructor and in default(HandlePair), so callers of
    /// GetSecondary must handle null.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly IUnitValue secondary;

    /// <summary>
    /// Initializes a new instance of the <see cref="HandlePair"/> struct with a primary handle and a unit value.
    /// </summary>
    /// <param name="primary">The primary handle.</param>
    /// <param name="secondary">The unit value that goes with the handle.</param>
    public HandlePair(PrimaryHandle primary, IUnitValue secondary)
    {
        this.primary = primary;
        // Stored as given with no check; null means no unit value.
        this.secondary = secondary;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="HandlePair"/> struct with a primary handle and no unit value.
    /// </summary>
    /// <param name="primary">The primary handle.</param>
    public HandlePair(PrimaryHandle primary) : this(primary, null) { }

    /// <summary>
    /// Gets the primary handle.
    /// </summary>
    public PrimaryHandle GetPrimary()
    {
        return primary;
    }

    /// <summary>
    /// Gets the unit value, or null if none was given.
    /// </summary>
    public IUnitValue GetSecondary()
    {
        return secondary;
    }
}
