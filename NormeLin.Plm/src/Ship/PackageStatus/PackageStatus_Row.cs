/*
 * Wraps one data row of package status values, reading and writing each column through the base
 * indexer by the property's own name. EMP_REG_NUM, EMP_NAME, EMP_1ST_NAME and USR_NAM have only
 * getters. PKS_STA_TXT turns the numeric status into its translated text, using a status list that
 * is loaded once and kept in the row. When defaults are applied, the row's date is set to the
 * current time. Through IReadOnlyPropertyObject the row reports that no property is read-only and
 * that it can never be deleted.
 */
using System;
using System.Data;
using System.Diagnostics;

using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using Core = ValvoNia;

namespace NormeLin.Plm.Ship.PackageStatus
{
    [DebuggerDisplay("PKG_ID={this.PKG_ID}, PKS_STA={this.PKS_STA}, PKS_DAT={this.PKS_DAT}, EMP_ID={this.EMP_ID}")]
    public class PackageStatus_Row : Row, IReadOnlyPropertyObject
    {
        /// <summary>
        /// Holds the full package status list, loaded on the first read of PKS_STA_TXT and reused
        /// for later reads on this row.
        /// </summary>
        Core.Base.TradCombos.PackageStatusCollection _PkgSta;

        public Object PKG_ID
        {
            get { return this[nameof(PKG_ID)]; }
            set { this[nameof(PKG_ID)] = value; }
        }

        public Object PKS_STA
        {
            get { return this[nameof(PKS_STA)]; }
            set { this[nameof(PKS_STA)] = value; }
        }

        public Object PKS_STA_TXT
        {
            get
            {
                if (_PkgSta == null)
                    _PkgSta = Core.Base.TradCombos.PackageStatusCollection.GetAll();

                // The status is converted to an int and looked up; a value with no matching entry
                // gives an empty string, never null.
                Core.Base.TradCombos.PackageStatus pkgSta = _PkgSta.GetByValue(PKS_STA.ToInt32());
                if (pkgSta != null)
                {
                    // DoTrad is called on every read, just before TradText is returned.
                    pkgSta.DoTrad();
                    return pkgSta.TradText;
                }
                return "";
            }
        }

        public Object PKS_DAT
        {
            get { return this[nameof(PKS_DAT)]; }
            set { this[nameof(PKS_DAT)] = value; }
        }
        public Object EMP_ID
        {
            get { return this[nameof(EMP_ID)]; }
            set { this[nameof(EMP_ID)] = value; }
        }
        public Object EMP_REG_NUM
        {
            get { return this[nameof(EMP_REG_NUM)]; }
        }
        public Object EMP_NAME
        {
            get { return this[nameof(EMP_NAME)]; }
        }
        public Object EMP_1ST_NAME
        {
            get { return this[nameof(EMP_1ST_NAME)]; }
        }

        public Object USR_NAM
        {
            get { return this[nameof(USR_NAM)]; }
        }

        public PackageStatus_Row(DataRow dtRow) : base(dtRow) { }
        public PackageStatus_Row(DataTable dt) : base(dt) { }

        public override void SetDefaultValue()
        {
            base.SetDefaultValue();
            // Runs after the base defaults, so the base call cannot overwrite the current date.
            PKS_DAT = DateTime.Now;
        }

        public bool IsReadOnlyProperty(string PropertyName)
        {
            // Always false, so every property stays editable.
            return false;
        }

        public bool CanDeleteObject()
        {
            // Always false, so deletion is refused for every row.
            return false;
        }
    }
}
