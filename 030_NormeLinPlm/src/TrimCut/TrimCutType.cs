namespace NormeLin.Plm.TrimCut
{
    /// <summary>
    /// Adds GoToWsSec to a trim cut result whose boolean is Value.
    /// </summary>
    public interface ITrimCutDisable : ITrimCutResult
    {
        bool GoToWsSec { get; }
    }

    public interface ITrimCutResult
    {
        bool Value { get; }
    }
}
