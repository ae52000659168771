/*
 * Holds the CARRIAGE_VEHICLE link rows, keyed by the pair of carriage id and vehicle id. It can
 * carry a Vehicle_Table and a VehicleClass_Table, which its rows consult to resolve vehicle and
 * class details. Saving goes through CarriageVehicle_Factory.Save and so through the adapter from
 * the factory's last read.
 */
using NormeLin.Plm.Ship.Vehicle;
using NormeLin.Plm.Ship.VehicleClass;
using ZalneBex;

namespace NormeLin.Plm.Ship.CarriageVehicle
{
    public class CarriageVehicle_Table : Table<CarriageVehicle_Row>
    {
        #region Propery/ies

        /// <summary>
        /// Stays null unless a caller assigns it. While it is null, rows read vehicle details from
        /// their own joined columns.
        /// </summary>
        private Vehicle_Table vehicleTable;
        public Vehicle_Table VehicleTable
        {
            get
            {
                return vehicleTable;
            }

            set
            {
                vehicleTable = value;
            }
        }
        /// <summary>
        /// Used by rows only to resolve VHC_CLS_NAM. When it is null, the name comes from the row's
        /// column.
        /// </summary>
        private VehicleClass_Table vehicleClassTable;
        public VehicleClass_Table VehicleClassTable
        {
            get
            {
                return vehicleClassTable;
            }

            set
            {
                vehicleClassTable = value;
            }
        }
        #endregion Propery/ies

        #region Constructor/s

        public CarriageVehicle_Table(SP_DataTable dt) : base(dt)
        {
            // Both constructors allow new rows to be added to the table.
            AllowNew = true;
        }

        public CarriageVehicle_Table()
        {
            AllowNew = true;
        }

        #endregion Constructor/s

        #region SetDescription, GoFactorySave

        protected override void SetDescription()
        {
            #region Table 
            nomTable = Constants.T_CARRIAGE_VEHICLE;
            #endregion
            #region PrimaryKey
            // The composite key lets one vehicle appear under several carriages, but each carriage
            // and vehicle pair only once.
            base.CreateKey(new string[] { CarriageVehicle_Column.CAR_ID, CarriageVehicle_Column.VHC_ID });
            #endregion

            #region Standard Columns
            base.CreateStandardColumn(new string[] { CarriageVehicle_Column.DATEC, CarriageVehicle_Column.DATEM });
            #endregion

            #region Columns
            base.CreateColumn();

            #endregion
        }

        protected override void GoFactorySave()
        {
            // Saves over the default connection with the adapter that the most recent factory read
            // stored.
            CarriageVehicle_Factory.Save(this);
        }
        #endregion
    }
}
