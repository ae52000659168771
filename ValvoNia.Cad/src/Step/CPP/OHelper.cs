namespace ValvoNia.Cad.Step.CPP
{
    /// <summary>
    /// Constants that StepCPPOptions falls back on when a key is missing.
    /// </summary>
    internal static class OHelper
    {
        public const double CST_0 = 0d;
    }
}
