namespace NormeLin.Plm.OptimizeCuttingView
{
    /// <summary>
    /// Haunch macro names that SousBar switches on; nothing in the tree shows their values, so each is the name the
    /// constant carries (chosen).
    /// </summary>
    internal static class Strings
    {
        public const string cst_L = "L"; // chosen
        public const string cst_LEntame = "LEntame"; // chosen
    }
}
