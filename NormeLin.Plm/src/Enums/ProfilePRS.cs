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
        // Other-version names that 053's PRS builder (FormBuildPRSManager) groups with the I/T and the angle formats (dissymmetric I, Z); no letter is pinned to them: chosen.
        IFormeDissymetrique = 9,
        ZForme = 10,
    }
}
