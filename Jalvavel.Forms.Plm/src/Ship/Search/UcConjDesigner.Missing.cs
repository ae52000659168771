namespace Jalvavel.Forms.Plm.Conj
{
    /// <summary>
    /// The view models of another version's shipping designer control, in no part. The shipping search column
    /// builder (Ship/Search/BuildShippingSearchColumns) takes only their member names (nameof) as the grid
    /// columns' data names, so each holds just those members; their types are not known (object, chosen).
    /// </summary>
    public partial class UcConjDesigner
    {
        public class CarriageVM
        {
            public object Id { get; set; }
            public object CodErp { get; set; }
        }

        public class CarriageCnsVM
        {
            public object DataShpOK { get; set; }
            public object UsrShpOK { get; set; }
        }

        public class ShipmentVM
        {
            public object Id { get; set; }
            public object CodErp { get; set; }
            public object DAT { get; set; }
            public object DlgUid { get; set; }
        }

        public class PackageVM
        {
            public object CodErpShp { get; set; }
        }

        public class CustomerVM
        {
            public object PrsSupReg { get; set; }
        }
    }
}
