/*
 * Typed view over one carriage status row: most properties read or write a named column,
 * EMP_REG_NUM, EMP_NAME, EMP_1ST_NAME and USR_NAM are read-only, and CAS_STA_TXT turns the numeric
 * CAS_STA into translated text via a status collection loaded on first use. New rows get the
 * current time as CAS_DAT, and the IReadOnlyPropertyObject members allow editing of every property
 * but deletion of none.
 */
using System.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Data;

namespace NormeLin.Plm.Ship.CarriageStatus
{
	[System.Diagnostics.DebuggerDisplay("CAR_ID={this.CAR_ID}, CAS_STA={this.CAS_STA}, CAS_DAT={this.CAS_DAT}, EMP_ID={this.EMP_ID}")]
    public class CarriageStatus_Row : Row, IReadOnlyPropertyObject
    {
        /// <summary>
        /// Cached per row instance; null until the first CAS_STA_TXT read, after which the same
        /// collection is reused.
        /// </summary>
        private CarriageStatusCollection carriageStatuses;
        public object CAR_ID
        {
            get { return this["CAR_ID"]; }
            set { this["CAR_ID"] = value; }
        }

        public object CAS_STA
        {
            get { return this["CAS_STA"]; }
            set { this["CAS_STA"] = value; }
        }

        public object CAS_STA_TXT
        {
            get
            {
                if ((carriageStatuses == null ? 1 : 0) != 0)
                {
                    carriageStatuses = CarriageStatusCollection.GetAll();
                }

                ValvoNia.Base.TradCombos.CarriageStatus status = carriageStatuses.GetByValue(CAS_STA.ToInt32());
                // A status value not found in the collection gives an empty string instead of an
                // error.
                if ((status != null ? 1 : 0) == 0)
                {
                    return "";
                }

                status.DoTrad();
                return status.TradText;
            }
        }
        public object CAS_DAT
        {
            get { return this["CAS_DAT"]; }
            set { this["CAS_DAT"] = value; }
        }
        public object EMP_ID
        {
            get { return this["EMP_ID"]; }
            set { this["EMP_ID"] = value; }
        }
        public object EMP_REG_NUM
        {
            get { return this["EMP_REG_NUM"]; }
        }
        public object EMP_NAME
        {
            get { return this["EMP_NAME"]; }
        }
        public object EMP_1ST_NAME
        {
            get { return this["EMP_1ST_NAME"]; }
        }
        public object USR_NAM
        {
            get { return this["USR_NAM"]; }
        }

        public CarriageStatus_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public CarriageStatus_Row(DataTable dt)
            : base(dt)
        {
        }

        public override void SetDefaultValue()
        {
            base.SetDefaultValue();
            // Runs after the base defaults, so CAS_DAT ends as the local creation time even if the
            // base set it.
            CAS_DAT = System.DateTime.Now;
        }

        public bool IsReadOnlyProperty(string PropertyName)
        {
            return false;
        }

        public bool CanDeleteObject()
        {
            return false;
        }
    }
}
