namespace NormeLin.Plm.Enums
{
    /// <summary>
    /// Each letter maps to a fixed value starting at 1; 0 is undefined.
    /// </summary>
    public enum ProfilePRS
    {
        B = 1,
        C = 2,
        H = 3,
        L = 4,
        O = 5,
        Q = 6,
        T = 7,
        U = 8,
    }
}
