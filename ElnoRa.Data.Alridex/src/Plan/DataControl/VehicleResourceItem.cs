/*
 * Resource item that pairs a resource row with a vehicle row and is shown by the vehicle's
 * VHC_NAM.
 */
namespace ElnoRa.Data.Alridex.Plan.DataControl
{
    public class VehicleResourceItem : DataRowResourceItem<global::NormeLin.Plm.Ship.Vehicle.Vehicle_Row>
    {

        public VehicleResourceItem(global::NormeLin.Plm.WorkResource.Resource.Resource_Row resourceRow,
            global::NormeLin.Plm.Ship.Vehicle.Vehicle_Row vehicleRow) : base(resourceRow, vehicleRow)
        {
        }

        /// <summary>
        /// Each rebinding replaces Content with the row's current VHC_NAM value.
        /// </summary>
        public override void ResetBinding()
        {
            Content = Row.VHC_NAM;
        }
    }
}
