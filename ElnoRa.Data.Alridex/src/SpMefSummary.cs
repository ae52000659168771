/*
 * Extends the workstation tree with six summary columns and fills them with one row of figures per
 * workstation. LoadSpecificData fetches summary rows for the current company and one workstation
 * id into wsTable. BuildSpecificNodes first lets the base build its nodes, then reads wsTable,
 * finds each row's workstation node under CompanyNode by its id and appends six text cells with
 * formatted quantities and times. Missing calculated values show "En cours de calcul" instead of a
 * number.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using NormeLin.Plm;
using NormeLin.Plm.Ws;
using ZalneBex;
using Jalvavel.Processes.Base;
using ValvoNia.Base.Extensions;
using ColumnHeader = DevComponents.AdvTree.ColumnHeader;
using Node = DevComponents.AdvTree.Node;

namespace ElnoRa.Data.Alridex
{
    [ToolboxBitmap(typeof(DevComponents.AdvTree.AdvTree))]
    public class SpMefSummary : SpWorkstationTree
    {
        private ColumnHeader colTime;
        private ColumnHeader colTotalQTY;
        private ColumnHeader colValide;
        private ColumnHeader colRejectedQTY;
        private ColumnHeader colRejectReason;
        private ColumnHeader colSource;
        private System.ComponentModel.IContainer components;
        #region Constructors
        public SpMefSummary()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods
        protected override void InitializeTree()
        {
            base.InitializeTree();
            // Fixes the inherited workstation column at 200 pixels before the summary columns are
            // added after it.
            this.chWs.Width.Absolute = 200;
            this.colTime = new ColumnHeader();
            this.colTotalQTY = new ColumnHeader();
            this.colValide = new ColumnHeader();
            this.colRejectedQTY = new ColumnHeader();
            this.colRejectReason = new ColumnHeader();
            this.colSource = new ColumnHeader();
            // Columns appear in the order they are added here, not the order of the field
            // declarations.
            this.Columns.Add(colTime);
            this.Columns.Add(colRejectedQTY);
            this.Columns.Add(colTotalQTY);
            this.Columns.Add(colRejectReason);
            this.Columns.Add(colValide);
            this.Columns.Add(colSource);
            this.colTime.Name = "Time";
            this.colTime.Text = "Temps";
            this.colTime.Width.Absolute = 60;
            // Sorting is disabled on each of the six added columns.
            this.colTime.SortingEnabled = false;
            this.colTotalQTY.Name = "TotalQTY";
            this.colTotalQTY.Text = "Totale";
            this.colTotalQTY.Width.Absolute = 90;
            this.colTotalQTY.SortingEnabled = false;
            this.colValide.Name = "Valide";
            this.colValide.Text = "Valide";
            this.colValide.Width.Absolute = 60;
            this.colValide.SortingEnabled = false;
            this.colRejectedQTY.Name = "RejectedQTY";
            this.colRejectedQTY.Text = "Rejetée";
            this.colRejectedQTY.Width.Absolute = 50;
            this.colRejectedQTY.SortingEnabled = false;
            this.colRejectReason.Name = "RejectReason";
            this.colRejectReason.Text = "Motif";
            this.colRejectReason.Width.Absolute = 50;
            this.colRejectReason.SortingEnabled = false;
            this.colSource.Name = "Source";
            this.colSource.Text = "Opératrice";
            this.colSource.Width.Absolute = 50;
            this.colSource.SortingEnabled = false;
        }
        protected override void LoadSpecificData(params object[] parameters)
        {
            // Only a positive id triggers a fetch. With no parameters, or an id of zero or less,
            // wsTable is left as it was. For example, parameters {5} fetch the summary for
            // workstation 5 of the current company.
            int wsId = 0;
            if (parameters != null && parameters.Length > 0)
            {
                wsId = parameters[0].ToInt32(-1);
                if (wsId > 0)
                {
                     wsTable = Ws_Factory.GetMefSummary(CurrentCompany.ID, wsId);
                }
            }
        }
        protected override void BuildSpecificNodes()
        {
            base.BuildSpecificNodes();
            Node node = null;
            // A null or empty table adds no cells.
            if (wsTable != null && wsTable.Count > 0)
            {
                foreach (Ws_Row row in wsTable)
                {
                    // When there is no company node, every row is skipped.
                    if (CompanyNode != null)
                    {
                        node = null;
                        // Searches all descendants for nodes keyed by the workstation id as text.
                        // A row is used only when exactly one node matches. No match, or more than
                        // one, skips the row.
                        Node[] nodes = CompanyNode.Nodes.Find(row.WS_ID.ToInt32(-1).ToString(), true);
                        if (nodes.Length == 1)
                        {
                            node = nodes[0];
                        }
                        if (node != null)
                        {
                            // Cells are matched to columns by position, so the order of the Add
                            // calls below, not the column names, sets which column shows each
                            // value. Cells are appended, so each run adds six more cells to a
                            // matched node.
                            SpCell cell = new SpCell();
                            SpCell timeCell = new SpCell();
                            SpCell allQtyTimeCell = new SpCell();
                            SpCell totalCell = new SpCell();
                            SpCell RejectedCell = new SpCell();
                            SpCell validateCell = new SpCell();
                            node.Cells.Add(cell);
                            node.Cells.Add(totalCell);
                            node.Cells.Add(timeCell);
                            node.Cells.Add(RejectedCell);
                            node.Cells.Add(allQtyTimeCell);
                            node.Cells.Add(validateCell);
                            // The quantity is shown as a whole number.
                            cell.Text = row[LowerCaseFields.Qty].ToInt32(0).ToString();
                            // The per-item time goes through the converter, then a space and the
                            // converter's unit label are added.
                            timeCell.Text = string.Format("{0} {1}", converter.SetVal(row[LowerCaseFields.TimeForIt].ToDouble(0)), converter.sLibUnit());
                            // The total time is read as seconds. For example, 3600 becomes a
                            // one-hour TimeSpan before it is formatted. A null or DBNull value
                            // shows the placeholder text instead.
                            if (!row[LowerCaseFields.TimeForAllQty].IsNullOrDbNull())
                            {
                                allQtyTimeCell.Text = ConversionFunctions.TimeSpanToString(TimeSpan.FromSeconds(row[LowerCaseFields.TimeForAllQty].ToDouble(0)), true, true, false, null, false);
                            }
                            else
                            {
                                allQtyTimeCell.Text = "En cours de calcul";
                            }
                            // "#0.00" always gives two decimals and at least one integer digit, so
                            // 0.5 shows as "0.50" followed by the unit. The decimal separator
                            // follows the current culture.
                            totalCell.Text = row[LowerCaseFields.AddedTotalQty].ToDouble(0).ToString("#0.00") + UnitOfMeasurements.Unit;
                            RejectedCell.Text = row[LowerCaseFields.AddedTotalRejectedQty].ToDouble(0).ToString("#0.00") + UnitOfMeasurements.Unit;
                            // A null or DBNull validated quantity shows the placeholder, as the
                            // total time does.
                            if (!row[LowerCaseFields.AddedValidatedQty].IsNullOrDbNull())
                            {
                                validateCell.Text = row[LowerCaseFields.AddedValidatedQty].ToDouble(0).ToString("#0.00") + UnitOfMeasurements.Unit;
                            }
                            else
                            {
                                validateCell.Text = "En cours de calcul";
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Disposes the component container before the base control's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Only creates the component container; the columns are built in InitializeTree.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

    }
}
