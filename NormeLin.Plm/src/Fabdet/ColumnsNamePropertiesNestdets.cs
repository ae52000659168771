namespace NormeLin.Plm.Fabdet
{
    /// <summary>The Nestdet columns the nesting/fabrication queries select (QueryFabdetNestdetNoGUIDForMef), one property per column, named as the column; ColumnsName.GetColumnsName reads the name.</summary>
    public class ColumnsNamePropertiesNestdets
    {
        public object NestdetDimX { get; set; }
        public object NestdetDimY { get; set; }
        public object NestdetGuid { get; set; }
        public object NestdetId { get; set; }
        public object NestdetMefId { get; set; }
        public object NestdetNbItemsNestes { get; set; }
        public object NestdetPosition { get; set; }
    }
}
