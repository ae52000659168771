/*
 * Base row for the project bar analysis. It exposes each result column as a read-only object
 * property and builds a display name from the MEF, nesting and bar identifiers. It also takes part
 * in disposal: Dispose runs OnDisposing once, raising the Disposing event, and then drops the
 * reference to the owning table. Every property reports itself as read-only and no row can be
 * deleted. Progress monitor data is stored per key, and UpdateProgressMonitor signals a change so
 * bound views refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;

using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Collections;
using ValvoNia.Base.ProgressMonitor;

namespace NormeLin.Plm.Analysis.ProjectBarAnalysis
{
    [DebuggerDisplay("MEF_NAM={this.MEF_NAM}, NES_BON={this.NES_BON}, BAR_IDT={this.BAR_IDT}, PCE_NAM={this.PCE_NAM}")]
    public class ProjectBarAnalysis_Row : Row, IReadOnlyPropertyObject, SOLVEVAN_ProgressMonitorRow, IExpandObject, IDisposable
    {
        /// <summary>
        /// isDisposing blocks re-entry while OnDisposing runs, and isDisposed makes every later
        /// Dispose call do nothing.
        /// </summary>
        protected bool isDisposed, isDisposing;
        /// <summary>
        /// Stays null until a caller assigns it through ProgressMonitor; nothing in this class
        /// fills it.
        /// </summary>
        Dictionary<string, ProgressMonitorData> progressMonitor;
        protected ProjectBarAnalysis_Table projectBarAnalysisTable;
        object expand;
        Dictionary<string, bool> loaded;
        public ProjectBarAnalysis_Table ProjectBarAnalysisTable => projectBarAnalysisTable;
        /// <summary>
        /// Default backing storage. Derived rows override it with their own rules for expanding.
        /// </summary>
        public virtual object Expand { get => expand; set => expand = value; }
        public event EventHandler Disposing;
        #region column name
        public object HAS_FBK => this["HAS_FBK"];
        public object BAR_ID => this["BAR_ID"];
        public object BAR_IDT => this["BAR_IDT"];
        public object BAR_GUID => this["BAR_GUID"];
        public object MEF_ID => this["MEF_ID"];
        public object ITM_ORD => this["ITM_ORD"];
        public object MEF_DONE_ARCM => this["MEF_DONE_ARCM"];
        /// <summary>
        /// Virtual so that piece rows can read the piece column in its place; the same holds for
        /// the other virtual columns here.
        /// </summary>
        public virtual object MEF_NAM => this["MEF_NAM"];
        public object NES_TYP => this["NES_TYP"];
        public object NES_BON => this["NES_BON"];
        public object COM_NAM => this["COM_NAM"];
        public object DWG_NAM => this["DWG_NAM"];
        public object ASS_NAM => this["ASS_NAM"];
        public object PCE_NAM => this["PCE_NAM"];
        public object PCE_CHK => this["PCE_CHK"];
        public object WS_NAM => this["WS_NAM"];
        public object BAR_QTY => this["BAR_QTY"];
        public object REMAIN_QTY => this["REMAIN_QTY"];
        public object PRODUCED_QTY => this["PRODUCED_QTY"];
        public virtual object PRODUCED_TIM => this["PRODUCED_TIM"];
        public object ESTIMATED_TIM => this["ESTIMATED_TIM"];
        public virtual object NST_LEN => this["NST_LEN"];
        public virtual object NST_WDT => this["NST_WDT"];
        public virtual object PRF_NAM => this["PRF_NAM"];
        public object NST_TYP => this["NST_TYP"];
        public object NST_UNI => this["NST_UNI"];
        public object NB_FFC_BAR => this["NB_FFC_BAR"];
        #endregion
        public string DisplayName => GetDisplayName();
        public ProjectBarAnalysis_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public ProjectBarAnalysis_Row(DataTable dt) : base(dt)
        {
        }
        /// <summary>
        /// The owning table is required, and a null table throws. The two constructors above leave
        /// the table reference null.
        /// </summary>
        public ProjectBarAnalysis_Row(DataRow dtRow, ProjectBarAnalysis_Table projectBarAnalysisTable) : base(dtRow)
        {
            if (projectBarAnalysisTable == null)
            {
                throw new ArgumentNullException();
            }
            this.projectBarAnalysisTable = projectBarAnalysisTable;
        }

        /// <summary>
        /// Joins the non-blank parts with " :: ". For example, MEF_NAM "M1", NES_BON "N5" and
        /// BAR_IDT "B2" give "M1 :: N5 :: B2", and a blank MEF_NAM gives "N5 :: B2".
        /// </summary>
        string GetDisplayName()
        {
            List<string> parts = new List<string>();
            if (!string.IsNullOrWhiteSpace(MEF_NAM.ToStringValue(string.Empty)))
            {
                parts.Add(MEF_NAM.ToString());
            }
            // NES_BON and BAR_IDT are always added, so a DBNull value shows as an empty part
            // between the separators.
            parts.Add(NES_BON.ToString());
            parts.Add(BAR_IDT.ToString());
            return string.Join(" :: ", parts.ToArray());
        }
        protected virtual void OnDisposing()
        {
            if (Disposing != null)
            {
                Disposing(this, new EventArgs());
            }
        }
        /// <summary>
        /// Runs the disposal steps at most once. OnDisposing comes before the table reference is
        /// cleared, because overrides use projectBarAnalysisTable to remove the row.
        /// </summary>
        public void Dispose()
        {
            if (!isDisposed)
            {
                if (!isDisposing)
                {
                    isDisposing = true;
                    OnDisposing();

                    projectBarAnalysisTable = null;

                    isDisposing = false;
                    isDisposed = true;
                }
            }
        }

        /// <summary>
        /// Every property is read-only, whatever name is passed.
        /// </summary>
        public bool IsReadOnlyProperty(string PropertyName)
        {
            return true;
        }
        public bool CanDeleteObject()
        {
            return false;
        }
        public int MaxQty => -1;
        /// <summary>
        /// Builds a SQL text fragment that matches dbo.cbBarDetail of the bar against a pattern
        /// built from pldObj.PLD_OBJ_ID. The format string has no placeholder, so the BAR_ID
        /// argument does not appear in the text.
        /// </summary>
        public string JoinExpression => string.Format("and dbo.cbBarDetail([BAR_ID],1000)\n" +
                                    "like '%<_INTID_KEY='+'\"'+convert(nvarchar(100),pldObj.PLD_OBJ_ID)+'\"'+'_/>%'", BAR_ID);
        public string Name => DisplayName;

        public Dictionary<string, ProgressMonitorData> ProgressMonitor { get => progressMonitor; set => progressMonitor = value; }
        public Dictionary<string, bool> Loaded { get => loaded; set => loaded = value; }

        private const string C_PROP_ProgressMonitor = nameof(ProgressMonitor);

        /// <summary>
        /// Raises a property-change notification for ProgressMonitor without replacing the
        /// dictionary, so bound views re-read its current contents.
        /// </summary>
        public void UpdateProgressMonitor()
        {
            NotifyPropertyChanged(C_PROP_ProgressMonitor);
        }
    }
}
