/*
 * Draws a read-only grid cell whose value is progress monitor data. The data is either the value
 * itself or an entry looked up in a dictionary value by the owning column's key. Paint first lets
 * the base cell draw the background and borders with empty text. It then resolves the data, draws
 * it into the cell bounds and rebuilds the cell's super tooltip from the data's image. The tooltip
 * is registered through a provider that is created lazily and disposed with the cell, and it is
 * cleared and set again on every paint.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using ValvoNia.Base.ProgressMonitor;
using System.Diagnostics;
using Jalvavel;


namespace ElnoRa
{
    public class ProgressMonitorCell : DataGridViewTextBoxCell, ICellSupperToolTip
    {
        private CellSuperTooltipProvider m_Provider = null;
        private SuperTooltipInfo superTooltipInfo = null;


        public ProgressMonitorCell()
            : base()
        {
        }
        /// <summary>
        /// Returning null means the grid hosts no editing control for this cell, so the cell stays
        /// display-only.
        /// </summary>
        public override Type EditType
        {
            get
            {
                // Return null because this cell type will be read-only.
                return null;
            }
        }
        public override Type ValueType
        {
            get
            {
                return typeof(string);
            }
        }
        public override object DefaultNewRowValue
        {
            get
            {
                return "=";
            }
        }

        /// <summary>
        /// The provider is created on first access and then reused, so every tooltip registration
        /// from this cell goes through the same object. Dispose releases it.
        /// </summary>
        public CellSuperTooltipProvider Provider
        {
            get
            {
                if (m_Provider == null)
                    m_Provider = new CellSuperTooltipProvider(this);
                return m_Provider;
            }
        }

        /// <summary>
        /// Holds the text of the last monitor entry removed by the debugger-only block in Paint,
        /// which is the only place this value is written.
        /// </summary>
        private string mm_DebugQuery;
        public string DebugQuery  
        {
            get { return mm_DebugQuery; }
            private set { mm_DebugQuery = value; }
        }

        /// <summary>
        /// Keeps at most one tooltip registered, and does nothing unless the owning column is a
        /// SuperToolTipColumn. A null argument clears the tooltip only if one is stored. A non-null
        /// argument is registered only when none is stored, so new info is ignored until a clear.
        /// Paint relies on this by clearing first on each pass: clear then set image A, and on the
        /// next paint clear then set image B.
        /// </summary>
        private void setDefinitiveSuperTooltip(SuperTooltipInfo stti)
        {
            SuperToolTipColumn stc = this.OwningColumn as SuperToolTipColumn;
            if (stc == null) return;
            if (stti == null)
            {
                if (superTooltipInfo==null) return;
                stc.SuperTooltip.SetSuperTooltip(Provider, null);
                this.superTooltipInfo = null;
            }
            else if (superTooltipInfo == null)
            {
                superTooltipInfo = stti;
                stc.SuperTooltip.SetSuperTooltip(Provider, stti);
            }
        }

        /// <summary>
        /// This method is called only when the cell...
        /// - Is just created and need on edit initialize.
        /// - Is Select and need on edit iniatilize.
        /// - RowVietualMode is disable and a value is updated.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="initialFormattedValue"></param>
        /// <param name="dataGridViewCellStyle"></param>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
        }
        /// <summary>
        /// Custom paint of this kind of column, without editing control.
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="clipBounds"></param>
        /// <param name="cellBounds"></param>
        /// <param name="rowIndex"></param>
        /// <param name="cellState"></param>
        /// <param name="value"></param>
        /// <param name="formattedValue"></param>
        /// <param name="errorText"></param>
        /// <param name="cellStyle"></param>
        /// <param name="advancedBorderStyle"></param>
        /// <param name="paintParts"></param>
        protected override void Paint(System.Drawing.Graphics graphics, 
            System.Drawing.Rectangle clipBounds, 
            System.Drawing.Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, 
            object value, 
            object formattedValue, 
            string errorText, 
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, 
            DataGridViewPaintParts paintParts)
        {
            Dictionary<string, ProgressMonitorData> cm = value as Dictionary<string, ProgressMonitorData>;
            // Forcing an empty formatted value makes the base paint the background, borders and
            // selection without text, leaving the content area to the monitor's own drawing.
            formattedValue = "";
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState,
                value, formattedValue,
               errorText, cellStyle, advancedBorderStyle, paintParts);
            try
            {
                // The new-row placeholder gets no drawing, and its tooltip is cleared.
                if (this.DataGridView != null && !DataGridView.Rows[rowIndex].IsNewRow)
                {
                    ProgressMonitorData md = null;
                    ProgressMonitorColumn cc = this.OwningColumn as ProgressMonitorColumn;
                    // Without a ProgressMonitorColumn or a dictionary value, the value itself is
                    // taken as the monitor data. Any other type gives null, and nothing is drawn.
                    if (cc != null && cm != null)
                    {
                        // A null ProgressDataPropertyName is looked up as the empty-string key. A
                        // missing key leaves md null, so nothing is drawn.
                        string key = string.Empty;
                        if (cc.ProgressDataPropertyName!=null)
                        {
                            key = cc.ProgressDataPropertyName;
                        }
                        if (cm.ContainsKey(key))
                            md = cm[key];
                    }
                    else { md = value as ProgressMonitorData; }

                    #region Debug System.

                    // Runs only with a debugger attached. When the last entry's text contains the
                    // marker string from DefaultWorkingSet, that entry is copied into DebugQuery
                    // and removed from the data object itself, so neither this paint nor later
                    // ones draw it.
                    if (Debugger.IsAttached)
                    {
                        try
                        {
                            if (md != null)
                            {
                                if (md.Count > 0)
                                {
                                    if (md[md.Count - 1].Text != null)
                                        if (md[md.Count - 1].Text.Contains(
                                            DefaultWorkingSet.DefaultString.TrlTextABCe31))
                                        {
                                            DebugQuery = md[md.Count - 1].Text;
                                            md.RemoveAt(md.Count - 1);
                                        }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    #endregion
                    // Clears the previous tooltip so that the checks below can register a fresh
                    // one.
                    setDefinitiveSuperTooltip(null);
                    if (md != null)
                    {
                        md.Draw(graphics, cellBounds, this.DataGridView.Font);
                        // While data is still awaited, no tooltip is offered. Otherwise the
                        // tooltip body is the image rendered with the cell style's font, and a
                        // null image also leaves no tooltip.
                        if (!md.WaitingData)
                        {
                            Image i = md.GetImage(cellStyle.Font);
                            if (i != null)
                            {
                                SuperTooltipInfo stti = new SuperTooltipInfo();
                                stti.BodyImage = i;
                                setDefinitiveSuperTooltip(stti);
                            }
                            else setDefinitiveSuperTooltip(null);
                        }
                        else setDefinitiveSuperTooltip(null);
                    }
                }
                else setDefinitiveSuperTooltip(null);
            }
            catch
            {
            }
        }
        /// <summary>
        /// The provider is disposed after the base cell, and the field is reset, so a later
        /// Provider access would create a new provider.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (m_Provider != null)
            {
                m_Provider.Dispose();
                m_Provider = null;
            }
        }
    }
}
