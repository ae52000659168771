namespace NormeLin.Plm.Analysis.FabjobFilter
{
    /// <summary>
    /// Treatment codes of the fabjobs (MEF.MEF_TRT_COD) that FabjobFilter_Factory keeps the sub-contracted ones by;
    /// nothing in the tree shows the codes (value chosen).
    /// </summary>
    public enum MefType
    {
        SupplyMation = 1 // chosen
    }
}
