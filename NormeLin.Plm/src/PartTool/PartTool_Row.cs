/*
 * PartTool_Row wraps a part tooling DataRow. It exposes column accessors, sets default values for
 * new rows, and decides which properties can be edited and whether the row can be deleted.
 * Optional columns read as 0 when the row lacks them. The revision number is loaded once on first
 * read and then cached. The WithCor flag drives both the read-only and the delete rules.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Project;
using NormeLin.Plm.Part;
using Jalvavel.Logic;
using ZalneBex.Enums;
using ValvoNia.Base.Data;

namespace NormeLin.Plm.PartTool
{
    [System.Diagnostics.DebuggerDisplay("PCE_ID={this.PCE_ID}, TOL_ID={this.TOL_ID}, PTO_QTY={this.PTO_QTY}, PTO_TIM={this.PTO_TIM}, TOL_COR={this.TOL_COR}")]
    public partial class PartTool_Row : PartTool_Base_Row, IReadOnlyPropertyObject
    {
        public object PTO_REV
        {
            get { return this["pto_rev"]; }
            set { this["pto_rev"] = value; }
        }

        public object PTO_PCE_NB
        {
            // The fallback of 0 lets rows from tables without this column still be read.
            get { return ContainProperty("pto_pce_nb") ? this["pto_pce_nb"] : 0; }
        }

        public object PTO_PCE_TOT
        {
            get { return ContainProperty("pto_pce_tot") ? this["pto_pce_tot"] : 0; }
        }

        public object TOL_COR
        {
            get { return ContainProperty("tol_cor") ? this["tol_cor"] : 0; }
        }

        /// <summary>
        /// The value -1 means not loaded yet. The first read queries the current revision for
        /// PCE_ID, and setting -1 forces a new query on the next read.
        /// </summary>
        private int _comNbRev = -1;
        public int ComNbRev
        {
            get
            {
                if (_comNbRev == -1)
                {
                    _comNbRev = NormeLin.Base.Project.Project_Factory.NumeroRevisionActuelForPart(PCE_ID.ToInt32(0));
                }

                return _comNbRev;
            }

            set { this._comNbRev = value; }
        }

        /// <summary>
        /// PCE_REF, PCE_DSG and TOL_CXR are always editable. Any other property is read-only when
        /// WithCor is true or when PTO_UPC holds -15; for example, WithCor false with PTO_UPC 1
        /// leaves it editable.
        /// </summary>
        public bool IsReadOnlyProperty(string PropertyName)
        {
            if (PropertyName != "PCE_REF" &&
                PropertyName != "PCE_DSG" &&
                PropertyName != "TOL_CXR"
                )
            {
                if (WithCor)
                    return true;

                return ContainProperty("PTO_UPC") && this["PTO_UPC"].ToString() == "-15";
            }
            return false;
        }

        private bool _withCor;

        public bool WithCor
        {
            get { return _withCor; }
            set { _withCor = value; }
        }

        public PartTool_Row(DataRow dtRow) : base(dtRow) { }
        public PartTool_Row(DataTable dt) : base(dt) { }

        public override void SetDefaultValue()
        {
            // New rows start with the -1 markers in tol_crt_stm and pto_ope, pto_upc set to 1, and
            // all pto_ost columns and pto_trc set to 0.
            this["tol_crt_stm"] = -1;
            this["pto_ope"] = -1;
            this["pto_upc"] = 1;
            this["pto_ost"] = 0;
            this["pto_ost_qty"] = 0;
            this["pto_ost_tim_fgp"] = 0;
            this["pto_ost_upc"] = 0;
            this["pto_ost_tim_calc"] = 0;
            this["pto_ost_tim_man"] = 0;
            this["pto_trc"] = 0;
        }
        public static readonly List<string> TemplatedPartProperties = new List<string>
        {
            "PTO_TRC",
            "PCE_CRT_STM",
            "PCE_DSP_STM",
            "PCE_RBT_STM",
            "PTO_CRT_STM",
            "PTO_UPD_STM",
            "PCE_USI_STM",
            "TOL_CRT_STM",
        };

        public bool CanDeleteObject()
        {
            // This matches the read-only rule: a row flagged WithCor cannot be deleted.
            return !WithCor;
        }
    }

}
