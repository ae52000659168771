namespace NormeLin.Plm.Fabdet
{
    /// <summary>The Phasedet columns the nesting/fabrication queries select (QueryFabdetNestdetNoGUIDForMef), one property per column, named as the column; ColumnsName.GetColumnsName reads the name.</summary>
    public class ColumnsNamePropertiesPhasedet
    {
        public object PhasedetFabdetGuid { get; set; }
        public object PhasedetIsValid { get; set; }
    }
}
