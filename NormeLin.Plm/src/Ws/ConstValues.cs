namespace NormeLin.Plm.Ws
{
    /// <summary>
    /// Separators Ws_Factory.GetByEmpIdAndCpyId puts between the parts of its SQL text.
    /// </summary>
    internal static class ConstValues
    {
        public const string SPACE = " ";
        public const string DOT = ".";
    }
}
