/*
 * Defines event arguments that carry one workstation view row, and an AdvTree node that shows such
 * a row as a line of cells. The node takes a caller-supplied map from workstation type to image
 * index, plus the row. It keys itself by the row's WS_ID and fills its icon and cells from the row
 * through UpdateBinding. A null property name refreshes every column and creates any missing
 * cells, while a field name refreshes only the matching column. Nothing is written until the node
 * belongs to a tree control, and Dispose releases the references the node holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System.Drawing.Drawing2D;
using DevComponents.AdvTree;
using NormeLin.Plm;
using NormeLin.Base;

using ValvoNia.Base.WorkstationType;

using WorkstationType = ValvoNia.Base.WorkstationType;

using WorkstationView = NormeLin.Plm.WorkstationView;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    /// <summary>
    /// Hands one workstation view row to event handlers; the row is set once in the constructor and
    /// exposed read-only.
    /// </summary>
    public class WorkstationViewRowEventArgs : EventArgs
    {
        public WorkstationView.WorkstationViewRow WorkstationViewRow
        {
            get { return _workstationViewRow; }
        }

        private readonly WorkstationView.WorkstationViewRow _workstationViewRow;

        public WorkstationViewRowEventArgs(WorkstationView.WorkstationViewRow workstationViewRow)
        {
            _workstationViewRow = workstationViewRow;
        }
    }
    internal class WsNode : Node
    {
        public WorkstationView.WorkstationViewRow WorkstationViewRow
        {
            get { return _workstationViewRow; }
        }
        private WorkstationView.WorkstationViewRow _workstationViewRow;
        /// <summary>
        /// Gives the image index for each workstation type; UpdateBinding looks up the row's WS_TYP
        /// here to choose the node icon.
        /// </summary>
        Dictionary<WorkstationType.WsType, int> _iimageIndexForType;

        /// <summary>
        /// Set up for linear measurement in the current unit system; only its unit label is used,
        /// appended to weights in imperial mode.
        /// </summary>
        UnitConverter _unitConverter;
        public WsNode(Dictionary<WorkstationType.WsType, int> imageIndexForType, WorkstationView.WorkstationViewRow workstationViewRow)
        {
            _iimageIndexForType = imageIndexForType;
            _workstationViewRow = workstationViewRow;

            _unitConverter = new UnitConverter
            {
                SP_Unite = Param.Unite,
                SP_Type = MeasurementType.T_Lineique
            };
            // The key is WS_ID read as an integer, with -1 passed as the fallback value.
            DataKey = _workstationViewRow.WS_ID.ToInt32(-1);

            // The node name comes from formatting a text table entry with the key.
            Name = (string.Format(Cx.Ini._txt[14202], DataKey));
        }

        /// <summary>
        /// A null propertyName means a full refresh: icon, missing cells and every recognized
        /// column. "WS_TYP" refreshes the icon, and any other name refreshes only the column whose
        /// DataFieldName matches. Columns come from TreeControl, so the method does nothing while
        /// the node is detached.
        /// </summary>
        public void UpdateBinding(string propertyName)
        {
            if (TreeControl!=null)
            {

                if (propertyName == null || propertyName == "WS_TYP")
                {
                    // The dictionary indexer throws KeyNotFoundException when the type, including
                    // a fallback -1, is not a key in the map.
                    ImageIndex = _iimageIndexForType[(WorkstationType.WsType)_workstationViewRow.WS_TYP.ToInt32(-1)];
                }

                for (int i = 0; i < TreeControl.Columns.Count; i++)
                {
                    ColumnHeader column = TreeControl.Columns[i];

                    // Cells are appended only during a full refresh, so one must run before
                    // targeted updates for Cells[i] to exist.
                    if(propertyName==null && Cells.Count <= i)
                    {
                        var cell = new Cell();
                        Cells.Add(cell);
                    }

                    // A column whose DataFieldName matches none of the branches below keeps its
                    // current text.
                    if (propertyName == null || propertyName == column.DataFieldName)
                    {
                        if (column.DataFieldName == "WS_NAM")
                        {
                            Cells[i].Text = _workstationViewRow.WsRow.WS_NAM.ToString().Trim();
                        }
                        else if (column.DataFieldName == "FWS_QTY")
                        {
                            Cells[i].Text = _workstationViewRow.WsRow.FWS_QTY.ToString().Trim();
                        }
                        else if (column.DataFieldName == "FWS_QTY_TOTAL")
                        {
                            Cells[i].Text = _workstationViewRow.WsRow.FWS_QTY_TOTAL.ToString().Trim();
                        }
                        else if (column.DataFieldName =="FWS_PDS")
                        {
                            // The weight is rounded to two decimals away from zero, so 1.125 shows
                            // as 1.13 and -1.125 as -1.13; a value that cannot be converted shows
                            // as 0.
                            Cells[i].Text = System.Math.Round(_workstationViewRow.WsRow.FWS_PDS.ToDouble(0.0),2, MidpointRounding.AwayFromZero).ToString();
                            if (Param.Unite == Unite.Imperial)
                            {
                                // Only in imperial mode, a text table entry and the converter's
                                // unit label are appended to the rounded number.
                                Cells[i].Text += Cx.Ini._txt[14157] + _unitConverter.sLibUnit();
                            }
                        }
                        else if (column.DataFieldName == "FWS_TIM")
                        {
                            // The seconds become a TimeSpan before formatting;
                            // TimeSpan.FromSeconds throws on NaN or out-of-range values, and any
                            // exception here puts a fixed text table entry in the cell instead.
                            try
                            {
                                Cells[i].Text = ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(_workstationViewRow.WsRow.FWS_TIM.ToDouble(0.0)), true,
                                    true, false, null, false);
                            }
                            catch(Exception)
                            {
                                Cells[i].Text = Cx.Ini._txt[14169];
                            }
                        }
                        else if (column.DataFieldName == "FWS_TIM_TOTAL")
                        {
                            // Totals are shown as their trimmed stored text, with no rounding and
                            // no unit suffix.
                            Cells[i].Text = _workstationViewRow.WsRow.FWS_TIM_TOTAL.ToString().Trim();
                        }
                        else if (column.DataFieldName == "FWS_LOAD_QTY")
                        {
                            Cells[i].Text = _workstationViewRow.WsRow.FWS_LOAD_QTY.ToString().Trim();
                        }
                        else if (column.DataFieldName == "FWS_LOAD_QTY_TOTAL")
                        {
                            Cells[i].Text = _workstationViewRow.WsRow.FWS_LOAD_QTY_TOTAL.ToString().Trim();
                        }
                        else if (column.DataFieldName == "FWS_LOAD_PDS")
                        {
                            Cells[i].Text = System.Math.Round(_workstationViewRow.WsRow.FWS_LOAD_PDS.ToDouble(0.0), 2, MidpointRounding.AwayFromZero).ToString();
                            if (Param.Unite == Unite.Imperial)
                            {
                                Cells[i].Text += Cx.Ini._txt[14157] + _unitConverter.sLibUnit();
                            }
                        }
                        else if (column.DataFieldName == "FWS_LOAD_PDS_TOTAL")
                        {
                            Cells[i].Text = _workstationViewRow.WsRow.FWS_LOAD_PDS_TOTAL.ToString().Trim();
                        }
                        else if (column.DataFieldName == "FWS_LOAD_TIM")
                        {
                            try
                            {
                                // This mirrors the FWS_TIM branch except that the third formatting
                                // argument is false.
                                Cells[i].Text = ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(_workstationViewRow.WsRow.FWS_LOAD_TIM.ToDouble(0.0)), true,
                                    false, false, null, false);
                            }
                            catch (Exception)
                            {
                                Cells[i].Text = Cx.Ini._txt[14169];
                            }
                        }
                        else if (column.DataFieldName == "FWS_LOAD_TIM_TOTAL")
                        {
                            Cells[i].Text = _workstationViewRow.WsRow.FWS_LOAD_TIM_TOTAL.ToString().Trim();
                        }
                        else if (column.DataFieldName == "WS_CSH")
                        {
                            // Types APDA and APPA get a hidden, unchecked checkbox. Every other
                            // type shows the checkbox, checked only when the trimmed WS_CSH_TEMP
                            // equals a text table entry.
                            WorkstationType.WsType ma = (WorkstationType.WsType)this._workstationViewRow.WS_TYP.ToInt32(-1);
                            if (ma == WorkstationType.WsType.APDA || ma == WorkstationType.WsType.APPA)
                            {
                                Cells[i].CheckBoxVisible = false;
                                Cells[i].Checked = false;
                            }
                            else
                            {
                                Cells[i].CheckBoxVisible = true;
                                string b = this._workstationViewRow.WsRow.WS_CSH_TEMP.ToString().Trim();
                                Cells[i].Checked = (b == Cx.Ini._txt[14221]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the row, the type map, the converter and both base data keys before base
        /// disposal, so the disposed node no longer holds references to them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _iimageIndexForType = null;
            _workstationViewRow = null;
            _unitConverter = null;
            base.DataKey = null;
            base.DataKeyString = null;
            base.Dispose(disposing);
        }
    }
}
