namespace NormeLin.Plm.Fabdet
{
    /// <summary>The Fabdet columns the nesting/fabrication queries select (QueryFabdetNestdetNoGUIDForMef), one property per column, named as the column; ColumnsName.GetColumnsName reads the name.</summary>
    public class ColumnsNamePropertiesFabdet
    {
        public object FabdetAngleRad { get; set; }
        public object FabdetDimXFab { get; set; }
        public object FabdetDimYFab { get; set; }
        public object FabdetNbItemsFab { get; set; }
        public object FabdetNbItemsUsed { get; set; }
    }
}
