namespace NormeLin.Plm.TrimCut
{
    /// <summary>
    /// Adds GoToWsSec to a trim cut result whose boolean is Value.
    /// </summary>
    public interface ITrimCutDisable : ITrimCutResult
    {
        bool GoToWsSec { get; }
    }

    /// <summary>
    /// Marks a trim cut result that allows the cut (TrimCutEnable); it adds nothing to ITrimCutResult.
    /// </summary>
    public interface ITrimCutEnable : ITrimCutResult
    {
    }

    public interface ITrimCutResult
    {
        bool Value { get; }
    }
}
