/*
 * Table wrapper for carriage-to-shipment links: SetDescription binds it to ARM_KNW_CAR_SHIPMENT_NO
 * with a two-column key, and GoFactorySave hands the whole table to CarriageShp_Factory.Save.
 * ShipmentTable is a plain settable reference that no code here reads.
 */
using NormeLin.Plm.Ship.Shipment;

namespace NormeLin.Plm.Ship.CarriageShp
{
    public class CarriageShp_Table : Table<CarriageShp_Row>
    {
        private Shipment_Table shipmentTable;
        public Shipment_Table ShipmentTable { get { return shipmentTable; } 
            set { shipmentTable = value; } }
       
        public CarriageShp_Table(SP_DataTable dt) : base(dt) { }

        public CarriageShp_Table() { }

        protected override void SetDescription()
        {
            nomTable = "ARM_KNW_CAR_SHIPMENT_NO";

            sChampId = "";

            CreateColumn();

            // A row is identified by the CAR_ID and SHP_ID pair together, so the same CAR_ID may
            // repeat with different SHP_ID values.
            CreateKey(
               "CAR_ID", "SHP_ID"
                );

            CreateStandardColumn(
                "CAS_STA",
                "CAS_DAT",
                "EMP_ID",
                "USR_ID"
                );
        }

        protected override void GoFactorySave()
        {
            CarriageShp_Factory.Save(this);
        }
    }
}
