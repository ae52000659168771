/*
 * Exposes one shipment status row through typed accessors over the base row's columns. The status
 * code can be read as an object, as an int, or as translated text looked up from a status
 * collection that each row loads once and keeps. Employee and user name columns have getters only.
 * New rows get the current time as their status date.
 */
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Extensions;
using NormeLin;
using System;
using System.Data;

using System.Data.Common;

namespace NormeLin.Plm.Ship.ShipmentStatus
{

    [System.Diagnostics.DebuggerDisplay("SHP_ID={this.SHP_ID}, SHS_STA={this.SHS_STA}, SHS_DAT={this.SHS_DAT}, EMP_ID={this.EMP_ID}")]
    public class ShipmentStatus_Row : Row, ValvoNia.Base.Data.IReadOnlyPropertyObject
    {
        public object SHP_ID
        {
            get { return base["SHP_ID"]; }
            set { base["SHP_ID"] = value; }
        }

        public object SHS_STA
        {
            get { return base["SHS_STA"]; }
            set { base["SHS_STA"] = value; }
        }

        public int SHS_STA_Int
        {
            // ToInt32 converts whatever the column holds; the setter writes the same column as
            // SHS_STA.
            get { return base["SHS_STA"].ToInt32(); }
            set { base["SHS_STA"] = value; }
        }

        public object SHS_STA_TXT
        {
            get
            {
                // The collection loads on first read and is reused after that; a code that is not
                // in it yields an empty string instead of text.
                if (shsSTA is null)
                    shsSTA = ShipmentStatusCollection.GetAll();
                var shs = shsSTA.GetByValue(SHS_STA.ToInt32());
                if (shs != null)
                {
                    (shs as TradComboListItem).DoTrad();
                    return (shs as TradComboListItem).TradText;
                }
                else
                    return "";

            }
        }

        public object EMP_REG_NUM
        {
            get { return base["EMP_REG_NUM"]; }
        }

        public object SHS_DAT
        {
            get { return base["SHS_DAT"]; }
            set { base["SHS_DAT"] = value; }
        }

        public object EMP_ID
        {
            get { return base["EMP_ID"]; }
            set { base["EMP_ID"] = value; }
        }

        public object EMP_NAME
        {
            get { return base["EMP_NAME"]; }
        }

        public object EMP_1ST_NAME
        {
            get { return base["EMP_1ST_NAME"]; }
        }

        public object USR_NAM
        {
            get { return base["USR_NAM"]; }
        }

        #region "constructor"

        public ShipmentStatus_Row(DataRow dtRow) : base(dtRow) { }

        public ShipmentStatus_Row(DataTable dt) : base(dt) { }

        #endregion

        #region "méthodes"

        /// <summary>
        /// Base defaults run first, then the date is stamped.
        /// </summary>
        public override void SetDefaultValue()
        {
            base.SetDefaultValue();
            this.SHS_DAT = System.DateTime.Now;
        }

        /// <summary>
        /// Null until SHS_STA_TXT is first read.
        /// </summary>
        private ValvoNia.Base.TradCombos.ShipmentStatusCollection shsSTA;
        public bool IsReadOnlyProperty(string PropertyName)
        {
            // No property is ever read-only, and the next method reports that the row can never be
            // deleted.
            return false;
        }

        public bool CanDeleteObject()
        {
            return false;
        }
        #endregion
    }

}
