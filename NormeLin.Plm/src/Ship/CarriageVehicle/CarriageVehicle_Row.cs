/*
 * Wraps one carriage-to-vehicle link row. VHC_ID reports any stored id that is not above zero as
 * DBNull. The vehicle-derived read-only properties first resolve a Vehicle_Row or VehicleClass_Row
 * from the tables attached to the owning CarriageVehicle_Table, and cache it in a field. When no
 * such row is found, they read the same-named column from this row, which the company query fills.
 * IsReadOnlyProperty marks exactly these derived properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cn;

namespace NormeLin.Plm.Ship.CarriageVehicle
{
    [DebuggerDisplay("CAR_ID={this.CAR_ID}, CAR_NAM={this.CAR_NAM}, VHC_ID={this.VHC_ID}, VHC_NAM={this.VHC_NAM}")]
    public class CarriageVehicle_Row : Row, IReadOnlyPropertyObject
    {
        #region Getter/s Setter/s
        public object CAR_ID
        {
            get => this[CarriageVehicle_Column.CAR_ID];
            set => this[CarriageVehicle_Column.CAR_ID] = value;
        }
        public object VHC_ID
        {
            get
            {
                // Zero, negative values and the -1 default from SetDefaultValue all read back as
                // DBNull. For example, a stored -1 gives DBNull, while 5 gives 5.
                if (this[CarriageVehicle_Column.VHC_ID].ToInt32() > 0)
                    return this[CarriageVehicle_Column.VHC_ID];

                return DBNull.Value;
            }
            set => this[CarriageVehicle_Column.VHC_ID] = value;
        }

        //--------------------------------
        // VHC_NAM
        //----------------------
        //! VHC_NAM
        private Vehicle.Vehicle_Row vehicleRow;

        /// <summary>
        /// Prefers the cached vehicle row. Without one, the value comes from this row's own column,
        /// which can be DBNull when it was not loaded.
        /// </summary>
        public object VHC_NAM
        {
            get
            {
                ControlVehicleRow();

                object res = DBNull.Value;
                if (vehicleRow != null)
                {
                    res = vehicleRow.VHC_NAM;
                }
                else
                {
                    res = this[Vehicle.VHC_CLS_Column.VHC_NAM] ;
                }
                return res;
            }
        }

        //----------------------
        //! VHC_CLS_ID
        private VehicleClass.VehicleClass_Row vehicleClassRow;
        public object VHC_CLS_ID
        {
            get
            {
                // ControlVehicleRow runs first so that the cached vehicle row matches the current
                // VHC_ID before it is read.
                ControlVehicleRow();

                object res = DBNull.Value;
                if (vehicleRow != null)
                {
                    res = vehicleRow.VHC_CLS_ID;
                }
                else
                {
                    res = this[Vehicle.VHC_CLS_Column.VHC_CLS_ID];
                }
                return res;
            }
        }

        //----------------------
        //! VHC_CLS_NAM
        public object VHC_CLS_NAM
        {
            get
            {
                ControlVehicleRow();

                object res = DBNull.Value;

                // The class row is located through VHC_CLS_ID, which itself comes from the vehicle
                // row when one is found. The class lookup therefore follows the attached vehicle
                // table when there is one.
                ControlVehicleClassRow();
                if (vehicleClassRow != null)
                {
                    res = vehicleClassRow.VHC_CLS_NAM;
                }
                else
                {
                    res = this[NormeLin.Plm.Ship.VehicleClass.VehicleClass_Column.VHC_CLS_NAM];
                }
                return res;
            }
        }

        //----------------------
        //! VHC_IMM
        public object VHC_IMM
        {
            get
            {
                // Follows the same pattern as VHC_NAM: the attached vehicle row first, then this
                // row's own column.
                ControlVehicleRow();

                object res = DBNull.Value;
                if (vehicleRow != null)
                {
                    res = vehicleRow.VHC_IMM;
                }
                else
                {
                    res = this[Vehicle.VHC_CLS_Column.VHC_IMM];
                }
                return res;
            }
        }

        //----------------------
        //! VHC_IMM2
        public object VHC_IMM2
        {
            get
            {
                // Follows the same lookup and fallback as VHC_IMM.
                ControlVehicleRow();

                object res = DBNull.Value;
                if (vehicleRow != null)
                {
                    res = vehicleRow.VHC_IMM2;
                }
                else
                {
                    res = this[Vehicle.VHC_CLS_Column.VHC_IMM2];
                }
                return res;
            }
        }
        #endregion
        #region Constructor/s

        public CarriageVehicle_Row()
        {

        }

        /// <summary>
        /// Constructor of the row
        /// </summary>
        /// <param name="dtRow"></param>
        public CarriageVehicle_Row(DataRow dtRow) : base(dtRow)
        {

        }

        /// <summary>
        /// Constructor of the row based on the datatable
        /// </summary>
        /// <param name="dt"></param>
        public CarriageVehicle_Row(DataTable dt) : base(dt)
        {

        }

        #endregion

        #region Overrides
        /// <summary>
        /// Met a jour les valeurs du row a partir des valeurs par defaut de la table.
        /// </summary>
        public override void SetDefaultValue()
        {
            // Sets -1 to mean no vehicle yet. The VHC_ID getter turns it into DBNull, and
            // ControlVehicleRow then clears the cache.
            VHC_ID = -1;
        }

        #endregion

        /// <summary>
        /// Pour optimiser les acces aux enregistrements de la table Vehicle.
        /// Comme les vehicules changent souvent de conteneurs, on cherche pas a optimiser les acces a la table CarriageVehicle.
        /// </summary>
        private void ControlVehicleRow()
        {
            // A row that does not belong to a CarriageVehicle_Table, including a detached row, has
            // no lookup tables, so the cache is cleared.
            CarriageVehicle_Table tbl = Table as CarriageVehicle_Table;
            if (tbl == null)
            {
                vehicleRow = null;
                return;
            }

            // With no attached vehicle table, or with a vehicle id the getter reports as DBNull,
            // the properties use this row's columns.
            if (tbl.VehicleTable == null || CompareFunctions.NullOrDbNull(VHC_ID))
            {
                vehicleRow = null;
                return;
            }

            // Also covers a value that the conversion cannot turn into a number, which yields -1.
            if (VHC_ID.ToInt32(-1) == -1)
            {
                vehicleRow = null;
                return;
            }

            // Looks up again only when the cache is empty or points at another vehicle. For
            // example, if the cache holds vehicle 7 and VHC_ID is now 9, vehicle 9 is looked up. A
            // failed lookup leaves null, and the properties then fall back to the row's columns.
            if (vehicleRow == null || vehicleRow.VHC_ID.ToInt32(-1) != VHC_ID.ToInt32(-1))
            {
                vehicleRow = tbl.VehicleTable.FindPrimaryKey(VHC_ID);
            }
        }

        /// <summary>
        /// Mirrors ControlVehicleRow for the class table. Its key, VHC_CLS_ID, is itself derived
        /// through the vehicle lookup.
        /// </summary>
        private void ControlVehicleClassRow()
        {
            CarriageVehicle_Table tbl = Table as CarriageVehicle_Table;
            if (tbl == null)
            {
                vehicleClassRow = null;
                return;
            }

            if (tbl.VehicleClassTable == null || CompareFunctions.NullOrDbNull(VHC_CLS_ID))
            {
                vehicleClassRow = null;
                return;
            }

            if (VHC_CLS_ID.ToInt32(-1) == -1)
            {
                vehicleClassRow = null;
                return;
            }

            if (vehicleClassRow == null || vehicleClassRow.VHC_CLS_ID.ToInt32(-1) != VHC_CLS_ID.ToInt32(-1))
            {
                vehicleClassRow = tbl.VehicleClassTable.FindPrimaryKey(VHC_CLS_ID);
            }
        }

        public bool IsReadOnlyProperty(string PropertyName)
        {
            // The name is upper-cased first, so the test ignores case: "vhc_nam" returns true.
            // Only the five derived properties are read-only.
            if (new List<string>() { "VHC_NAM", "VHC_CLS_ID", "VHC_CLS_NAM", "VHC_IMM", "VHC_IMM2" }.Contains(PropertyName.ToUpperInvariant()))
                return true;
            return false;
        }

        /// <summary>
        /// Deletion is never refused for this row type.
        /// </summary>
        public bool CanDeleteObject()
        {
            return true;
        }
    }
}
