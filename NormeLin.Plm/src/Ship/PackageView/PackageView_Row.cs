/*
 * Wraps a data row for a shipment package so it can be handled like the other detail rows and
 * component kinds. Column values are read and written by name through the base indexer. The detail
 * id and name map to the package id and number, while the drawing, assembly and piece members
 * return null. A check flag kept only on this object backs INPUT_DONE, and availability depends on
 * the remaining quantity taken from QTY.
 */
using NormeLin.Plm.Ship.Commons;
using System;
using System.Windows.Forms;
using ValvoNia.Base.Extensions;
using System.Data;

using ValvoNia.Base.Tools;

namespace NormeLin.Plm.Ship.PackageView
{
    [System.Diagnostics.DebuggerDisplay("PKG_ID={this.PKG_ID}, PKG_NUM={this.PKG_NUM}, SHP_ID={this.SHP_ID}, QTY_TOTAL={this.QTY_TOTAL}, QTY_USED={this.QTY_USED}, QTY_LFT={this.QTY_LFT}")]
    public class PackageView_Row : Package.Package_Row, IDetRow, IComponentKind
    {
        /// <summary>
        /// Backing flag for INPUT_DONE, held only on this object; the shown code never writes it to
        /// a row column.
        /// </summary>
        private bool _ckBx;

        #region ATTRIBUTS / PROPERTIES
        public object QTY_USED { get { return this["QTY_USED"]; } }
        public object QTY_TOTAL { get { return this["QTY_TOTAL"]; } }
        public object QTY
        {
            get { return this["QTY"]; }
            set { this["QTY"] = value; }
        }
        /// <summary>
        /// The remaining quantity comes from QTY alone, converted to an int with 0 passed as the
        /// fallback.
        /// </summary>
        public object QTY_LFT { get { return QTY.ToInt32(0); } }
        public object SHP_ID
        {
            get { return this["SHP_ID"]; }
            set { this["SHP_ID"] = value; }
        }

        public object SHP_DET_ID
        {
            get { return this["SHP_DET_ID"]; }
            set { this["SHP_DET_ID"] = value; }
        }

        public object PKG_MOD { get { return this["PKG_MOD"]; } }
        public CheckState INPUT_DONE
        {
            get { return (_ckBx ? CheckState.Checked : CheckState.Unchecked); }
            set
            {
                // Any state other than Checked, Indeterminate included, clears the flag, so the
                // getter only ever yields Checked or Unchecked.
                if (value == CheckState.Checked) _ckBx = true;
                else _ckBx = false;
                NotifyPropertyChanged("INPUT_DONE");
            }
        }
        #endregion
        #region CTOR

        /// <summary>
        /// New instance of shipment package 
        /// </summary>
        public PackageView_Row(DataRow dtRow) : base(dtRow) { }
        /// <summary>
        /// NEW shipment package
        /// </summary>
        public PackageView_Row(DataTable dt) : base(dt) { }

        #endregion


        #region IDetRow Members

        /// <summary>
        /// A package has no drawing, so both drawing members return null.
        /// </summary>
        public object DWG_ID { get { return null; } }

        public object DWG_NAM { get { return null; } }

        /// <summary>
        /// Detail-based callers see the package id and number as the detail id and name.
        /// </summary>
        public object DET_ID { get { return this.PKG_ID; } }

        public object DET_NAM { get { return this.PKG_NUM; } }

        /// <summary>
        /// Each part is trimmed at the end and left empty when null, DBNull or empty, and the
        /// hyphen is always kept: COM_NAM "ABC  " with PKG_NUM "12" gives "ABC-12", and both
        /// missing gives "-".
        /// </summary>
        public string GetDisplayedName()
        {
            string SFam = "";
            string SDes = "";

            if (!this.COM_NAM.NullOrDbNull())
                if (this.COM_NAM.ToString() != string.Empty) SFam = this.COM_NAM.ToString().TrimEnd();

            if (!this.DET_NAM.NullOrDbNull())
                if (this.DET_NAM.ToString() != string.Empty) SDes = this.DET_NAM.ToString().TrimEnd();


            return String.Format("{0}-{1}", SFam, SDes);
        }

        /// <summary>
        /// A remaining quantity of 0 or below makes the package unavailable.
        /// </summary>
        public bool IsAvailable()
        {
            return this.QTY_LFT.ToInt32(0) > 0;
        }
        /// <summary>
        /// These return null as well, since a package carries no real piece name or assembly id
        /// here.
        /// </summary>
        public object REAL_PCE_NAM
        {
            get { return null; }
        }
        public object ASS_ID
        {
            get { return null; }
        }
        #endregion

        #region IComponentKind

        /// <summary>
        /// Of the five kind checks, only IsPackage returns true.
        /// </summary>
        public bool IsAssembly() { return false; }
        public bool IsPart() { return false; }
        public bool IsPackage() { return true; }
        public bool IsFreeProduct() { return false; }
        public bool IsProduct() { return false; }

        #endregion
    }
}
