namespace NormeLin.Plm.Enums
{
    /// <summary>
    /// Stock lock kinds (NST_LCK) that ProfileAutoCollection accepts besides 0. Nothing in the tree shows the value of the one
    /// member it names: a value of its own (chosen).
    /// </summary>
    public enum LockType
    {
        ZeroNeststk = 1,
    }
}
