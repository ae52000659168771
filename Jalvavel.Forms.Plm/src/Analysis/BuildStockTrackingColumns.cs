/*
 * Builds the column layouts of read-only stock-tracking grids, one static builder per grid kind.
 * Each builder adds its columns in a fixed order, then sets the row flags and passes the name
 * column to SetColumnRecherche. Project and Contract build the same layout. Casting picks its
 * columns from the stock parameters and a caller flag. CastingItems clears the grid first, then
 * adds an item tree with tracking columns whose names are exposed as constants.
 */
using System;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Analysis
{
    internal static class BuildStockTrackingColumns
    {
        /// <summary>
        /// Used as both the column Name and the DataPropertyName, so the bound data must expose a
        /// property with exactly this text.
        /// </summary>
        public const string TrackingIdColumnName = "colTrackingId";
        /// <summary>
        /// Like the tracking id, this is both column name and bound property name, so renaming it
        /// changes which data property fills the column.
        /// </summary>
        public const string TrackingIdColumnQtyName = "colTrackingIdQty";
        /// <summary>
        /// Holds the same text that CastingItems passes when it creates the next-workstation
        /// column.
        /// </summary>
        public const string NextWorkstationColumnName = "colNextWs";

        internal static void Project(SP_DataGridView dgv)
        {
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.Function = Function.ReadOnlyFunction();
            // Debug-tech mode adds an extra id column ahead of the name column, which shifts the
            // index of every later column by one.
            if (Variables.IsModeDebugTech)
                dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("colIdDet", "colIdDet", true, true, true));

            var col = SP_DataGridViewColumn.AddTextBoxColumn("colNomDet", "colIdDet", true, true, true);
            dgv.Columns.Add(col);
            {
                // The quantity column binds the "Qty" property and is read-only even though it is
                // an input column type.
                var column = new IntegerInputColumn();
                column.ReadOnly = true;
                column.Tag = "DgvSaveProperty";
                column.DataPropertyName = "Qty";
                column.HeaderText = Traduction.TradWord("Qté/Lot");
                column.MinValue = 0;
                dgv.Columns.Add(column);
            }
            // Called only after all columns are added, with the name column rather than the
            // quantity column.
            dgv.SetColumnRecherche(col);
        }

        internal static void Contract(SP_DataGridView dgv)
        {
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.Function = Function.ReadOnlyFunction();
            if (Variables.IsModeDebugTech)
                dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("colIdDet", "colIdDet", true, true, true));

            var col = SP_DataGridViewColumn.AddTextBoxColumn("colNomDet", "colIdDet", true, true, true);
            dgv.Columns.Add(col);
            {
                var column = new IntegerInputColumn();
                column.ReadOnly = true;
                column.Tag = "DgvSaveProperty";
                column.DataPropertyName = "Qty";
                column.HeaderText = Traduction.TradWord("Qté/Lot");
                column.MinValue = 0;
                dgv.Columns.Add(column);
            }
            dgv.SetColumnRecherche(col);
        }
        
        /// <summary>
        /// isStockPlm widens the layout in the same way as a positive StockLinkId.
        /// </summary>
        internal static void Casting(SP_DataGridView dgv, bool isStockPlm)
        {
            // The same three-way test decides the zoom image column and the link column. For
            // example, with StockLinkId 0, document management off and isStockPlm false, there is
            // no image column and the name is a plain text column.
            if (Param.StockLinkId > 0 || Param.ElectronicDocumentManagement || isStockPlm)
            {
                var column = SP_DataGridViewColumn.AddImageColumn("colImgZoom", SP_ImageColumnType.zoom, true);
                // Frozen columns stay in view during horizontal scrolling. WinForms needs them to
                // be next to each other from the left, so this one is added before the frozen name
                // column.
                column.Frozen = true;
                dgv.Columns.Add(column);
            }

            DataGridViewColumn nameCol;
            if (Param.StockLinkId > 0 || Param.ElectronicDocumentManagement || isStockPlm)
            {
                // A link cell shows underlined text that the user can click. With
                // TrackVisitedState false, a clicked link does not change colour.
                nameCol = new DataGridViewLinkColumn
                    {
                        HeaderText = Traduction.TradWord("Nom article"),
                        DataPropertyName = "StIdName",
                        Name = "colStIdName",
                        ReadOnly = true,
                        Width = 120,
                        Frozen = true,
                        TrackVisitedState = false,
                        LinkBehavior = LinkBehavior.AlwaysUnderline
                    };
            }
            else
            {
                // Both branches bind StIdName. Only the cell kind and the column name differ.
                nameCol = SP_DataGridViewColumn.AddTextBoxColumn("colNomDet", "colNomDet", true, true, true);
                nameCol.DataPropertyName = "StIdName";
            }
            dgv.Columns.Add(nameCol);

            {
                var col = SP_DataGridViewColumn.AddTextBoxColumn("", "", true, true, true);
                col.DataPropertyName = "Ref1";
                col.HeaderText = Traduction.TradWord("Réf dossier");
                dgv.Columns.Add(col);
            }
            {
                var col = SP_DataGridViewColumn.AddTextBoxColumn("", "", true, true, true);
                col.HeaderText = Traduction.TradWord("Type N");
                col.DataPropertyName = "ReplenishmentType";
                col.Name = "colReplenishmenttype";
                dgv.Columns.Add(col);
            }
            // This test leaves out document management. So with StockLinkId 0, isStockPlm false
            // and document management on, the grid has the image and link columns but no unit
            // price or total.
            if (Param.StockLinkId > 0 || isStockPlm)
            {
                {
                    var col = SP_DataGridViewColumn.AddTextBoxColumn("", "", true, true, true);
                    col.DataPropertyName = "StPrInternUnit";
                    col.HeaderText = Traduction.TradWord("Prix unitaire");
                    dgv.Columns.Add(col);
                }
                {
                    var col = SP_DataGridViewColumn.AddTextBoxColumn("", "", true, true, true);
                    col.DataPropertyName = "RemAmount";
                    col.HeaderText = Traduction.TradWord("Total");
                    dgv.Columns.Add(col);
                }
            }

            // These flags are set after the columns are added, and Casting does not assign a
            // Function as Project and Contract do.
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.CanEditGrid = false;
            dgv.EditGrid = false;
            // The search column is whichever name column the branch above chose, link or text.
            dgv.SetColumnRecherche(nameCol);
        }

        internal static void CastingItems(SP_DataGridView dgv)
        {
            // This is the only builder that calls ClearColumns before adding columns.
            dgv.ClearColumns();

            var imgCol = SP_DataGridViewColumn.AddImageColumn("colImg", SP_ImageColumnType.image, true);
            imgCol.Frozen = true;
            dgv.Columns.Add(imgCol);

            // The node column sits between the image and the name column. IndentNextColumnText is
            // set so the following "Art" column carries the tree indentation.
            var nodeCol = SP_DataGridViewColumn.AddNodeColumn();
            nodeCol.Frozen = true;
            nodeCol.IndentNextColumnText = true;
            dgv.Columns.Add(nodeCol);

            var col = SP_DataGridViewColumn.AddTextBoxColumn("colNomDet", "colIdDet", true, true, true);
            col.HeaderText = Traduction.TradWord("Art");
            col.Width = 150;
            dgv.Columns.Add(col);

            var idCol = SP_DataGridViewColumn.AddTextBoxColumn("colIdDet", "colIdDet", true);
            idCol.Width = 150;
            dgv.Columns.Add(idCol);
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("colLocCode", "colIdDet", true));
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("colDesignation", "colIdDet", true, true, false));

            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("colFreeCode1", "colIdDet", true, true, false));
            // GetLastColumn(Visible, None) returns the last visible column in display order. The
            // header lands on the column just added only while that column is visible and last in
            // display order.
            dgv.Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None).HeaderText = Traduction.TradWord("Code libre 1");
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn("colRemQty", "colIdDet", "colBase_Name"));
            dgv.Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None).HeaderText = Traduction.TradWord("Qté/Lot");
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn("colAdrQty", "colIdDet", "colBase_Name"));
            dgv.Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None).HeaderText = Traduction.TradWord("Qte adr");
            dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("colTagName", "colIdDet", true, true, false));
            dgv.Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None).HeaderText = Traduction.TradWord("Etiquette");
            dgv.Columns.Add(SP_DataGridViewColumn.AddDateTimeColumn("colRemoveDate", "colIdDet", true));
            dgv.Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None).HeaderText = Traduction.TradWord("Date retrait");
            dgv.Columns.Add(SP_DataGridViewColumn.AddDateTimeColumn("colAdrDate", "colIdDet", true));
            dgv.Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None).HeaderText = Traduction.TradWord("date adr");

            {
                // This link column binds "St_ID_Name", not the "StIdName" used by Casting, and it
                // is not frozen. It shares the name "colStIdName" with the Casting link column.
                var col2 = new DataGridViewLinkColumn();
                col2.HeaderText = Traduction.TradWord("NomArt");
                col2.DataPropertyName = "St_ID_Name";
                col2.Name = "colStIdName";
                col2.ReadOnly = true;
                col2.Width = 120;
                col2.TrackVisitedState = false;
                dgv.Columns.Add(col2);
            }

            {
                var trackingCol = SP_DataGridViewColumn.AddTextBoxColumn("colTrackingId", "colIdDet", true, true, false);
                trackingCol.Name = TrackingIdColumnName;
                trackingCol.DataPropertyName = TrackingIdColumnName;
                dgv.Columns.Add(trackingCol);
            }
            {
                // The helper gets empty texts here, and the name, header and bound property are
                // set afterwards.
                var trackingQtyCol = SP_DataGridViewColumn.AddTextBoxColumn("", "", true, true, false);
                trackingQtyCol.Name = TrackingIdColumnQtyName;
                trackingQtyCol.HeaderText = Traduction.TradWord("TrackingQty");
                trackingQtyCol.DataPropertyName = TrackingIdColumnQtyName;
                dgv.Columns.Add(trackingQtyCol);
            }
            {
                var nextWsCol = SP_DataGridViewColumn.AddTextBoxColumn("colNextWs", "colNextWs", true);
                nextWsCol.HeaderText = Traduction.TradWord("Poste suivant");
                dgv.Columns.Add(nextWsCol);
            }

            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.CanEditGrid = false;
            dgv.EditGrid = false;
            // The search column is the "Art" text column, not the item-name link column.
            dgv.SetColumnRecherche(col);
        }
    }
}
