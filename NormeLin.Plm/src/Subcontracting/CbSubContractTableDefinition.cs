namespace NormeLin.Plm.Subcontracting
{
    /// <summary>Subcontract column name of another version read by SubcontractingPart_Table (chosen: named after itself).</summary>
    internal static class CbSubContractTableDefinition
    {
        public const string SubOriginalSupId = "SubOriginalSupId";
    }
}
