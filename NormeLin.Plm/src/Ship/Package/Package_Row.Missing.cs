namespace NormeLin.Plm.Ship.Package
{
    /// <summary>
    /// Another version's name of the package's shipment: this version's package table holds it as PKG_SHP_ID (the
    /// column Shipment_Factory.GetShipmentByPkgIds and Package_Factory read); DBNull where the row has no such column.
    /// </summary>
    public partial class Package_Row
    {
        public object SHP_ID { get { return ContainProperty("PKG_SHP_ID") ? this["PKG_SHP_ID"] : System.DBNull.Value; } }
    }
}
