namespace NormeLin.Plm.Subcontracting
{
    public partial class SubContractingFindResults_Row
    {
        /// <summary>
        /// The hidden-string piece the row reads its column names through; no part holds it. It
        /// decodes nothing: it hands its input on unchanged.
        /// </summary>
        private static string sl(string text) => text;
    }
}
