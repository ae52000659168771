namespace ValvoNia.Base
{
    /// <summary>
    /// Release states of a nesting that NormeLin.Plm's workstation workload read (another version) counts;
    /// it names only Validated and InProd, whose values nothing in the tree shows (chosen).
    /// </summary>
    public enum PdmObjectStatus
    {
        Validated = 1,
        InProd = 2
    }
}
