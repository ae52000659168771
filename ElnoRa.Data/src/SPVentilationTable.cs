/*
 * Renders a DataTable as a fixed-width table of DotNetBar label cells and reports which data row
 * was clicked. AddData builds a header row from the column definitions, then a thin divider, then
 * a gallery whose inner vertical container holds one SPVentilationRow per data row, with a thin
 * separator between rows. Columns flagged CalcTotal are summed while the rows are built, and each
 * sum is appended to its header text. When the gallery is added, OnItemAdded subscribes to its
 * data rows, so a click on a row raises VentilationRowClic with that row's DataRow. Dispose
 * removes those subscriptions and disposes the rows.
 */
namespace ElnoRa.Data
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using DevComponents.DotNetBar;
    using ValvoNia.Base;
    using ValvoNia.Base.Tools;

    internal class SPVentilationTable : DevComponents.DotNetBar.ItemContainer
    {
        private const int _pMarge = 5;
        /// <summary>
        /// Column definitions shared by every AddData call; their Total values are reset and
        /// refilled on each call.
        /// </summary>
        private List<SPVentilationColumn> _bradavanColumns;
        /// <summary>
        /// Once any column has CalcTotal set, this stays true for every later AddData call.
        /// </summary>
        private bool _bWithTotal;
        /// <summary>
        /// Sum of the column widths, set on the first AddData call and reused for every later
        /// header, divider and gallery.
        /// </summary>
        private int _iWidth = 400;

        public event SPVentilationRowClicEventHandler VentilationRowClic;

        public SPVentilationTable(List<SPVentilationColumn> columns)
        {
            _bradavanColumns = columns;
        }

        /// <summary>
        /// Subscribes only to rows of type Row found in the first ItemContainer of an added
        /// GalleryContainer. Header rows are added directly to this container, so they are never
        /// subscribed.
        /// </summary>
        protected override void OnItemAdded(DevComponents.DotNetBar.BaseItem objItem)
        {
            if (objItem is DevComponents.DotNetBar.GalleryContainer && objItem.SubItems.Count > 0 && objItem.SubItems[0] is DevComponents.DotNetBar.ItemContainer)
            {
                for (int i = 0; i < objItem.SubItems[0].SubItems.Count; i++)
                {
                    if (objItem.SubItems[0].SubItems[i] as SPVentilationRow != null && (objItem.SubItems[0].SubItems[i] as SPVentilationRow).RowType == SPVentilationRowType.Row)
                    {
                        (objItem.SubItems[0].SubItems[i] as SPVentilationRow).VentilationRowClic += new SPVentilationRowClicEventHandler(SPVentilationTable_VentilationRowClic);
                    }
                }
            }
            base.OnItemAdded(objItem);
        }

        protected virtual void OnVentilationRowClic(DataRow row)
        {
            if (VentilationRowClic != null)
            {
                VentilationRowClic(this, new SPVentilationRowClicEventArgs(row));
            }
        }

        /// <summary>
        /// Turns the row's own event into VentilationRowClic, passing the DataRow that the row was
        /// built from.
        /// </summary>
        private void SPVentilationTable_VentilationRowClic(object sender, EventArgs e)
        {
            var row = sender as SPVentilationRow;
            if (row != null)
            {
                OnVentilationRowClic(row.Row);
            }
        }

        /// <summary>
        /// Walks each gallery added by AddData, unsubscribes its data rows and disposes every
        /// SPVentilationRow inside it. Header rows and divider labels are left to the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                for (int i = 0; i < SubItems.Count; i++)
                {
                    var container = SubItems[i] as GalleryContainer;

                    if (container != null && container.SubItems.Count > 0)
                    {
                        var line = container.SubItems[0] as ItemContainer;
                        if (line != null)
                        {
                            for (int j = 0; j < line.SubItems.Count; j++)
                            {
                                var row = line.SubItems[j] as SPVentilationRow;
                                if (row != null)
                                {
                                    if (row.RowType == SPVentilationRowType.Row)
                                    {
                                        // A new delegate with the same target and method equals
                                        // the one added in OnItemAdded, so this removal matches
                                        // it.
                                        row.VentilationRowClic -= new SPVentilationRowClicEventHandler(SPVentilationTable_VentilationRowClic);
                                    }
                                    row.Dispose();
                                }
                            }
                        }
                    }
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the header cells from the column titles and resets each column's Total to 0, so
        /// totals cover only the table passed to the current AddData call.
        /// </summary>
        private SPVentilationRow GetHeaderRow(bool isFirstRow)
        {
            var ligne = new SPVentilationRow();
            ligne.RowType = SPVentilationRowType.Header;
            if (isFirstRow)
            {
                // The width is recomputed only for the first header. For example, widths 100, 150
                // and 80 give 330.
                _iWidth = 0;
            }
            foreach (var col in _bradavanColumns)
            {
                ligne.SubItems.Add(BuildCell(col.Titre, col.Width, col.DataColumn));

                if (!_bWithTotal)
                {
                    _bWithTotal = col.CalcTotal;
                }
                if (isFirstRow)
                {
                    _iWidth += col.Width;
                }
                col.Total = 0;
            }
            return ligne;
        }

        /// <summary>
        /// Creates one data row that keeps a reference to its DataRow for click reporting. It also
        /// adds each CalcTotal column's value to that column's Total.
        /// </summary>
        private SPVentilationRow GetRow(DataRow row)
        {
            var ligne = new SPVentilationRow();
            ligne.RowType = SPVentilationRowType.Row;
            ligne.Row = row;
            foreach (var col in _bradavanColumns)
            {
                // A column absent from the table gets an empty cell, so every row keeps the same
                // number of cells as the header.
                if (row.Table.Columns.Contains(col.DataColumn))
                {

                    string sval = row[col.DataColumn].ToString();
                    if (col.AutoTrad)
                    {
                        sval = Traduction.TradWord(sval);
                    }
                    ligne.SubItems.Add(BuildCell(sval, col.Width, col.DataColumn));
                }
                else
                {
                    ligne.SubItems.Add(BuildCell(string.Empty, col.Width, col.DataColumn));
                }

                // The total uses the raw cell value, not the translated text. For example, values
                // "2" and "3.5" add 5.5.
                if (col.CalcTotal && row.Table.Columns.Contains(col.DataColumn))
                {
                    col.Total += ConversionFunctions.StringToDouble(row[col.DataColumn].ToString());
                }
            }

            return ligne;
        }

        /// <summary>
        /// Each cell is named after its data column so AddData can later find the header cell by
        /// that name when appending totals.
        /// </summary>
        private LabelItem BuildCell(string text, int width, string colname)
        {
            return new LabelItem("", text) { Width = width, PaddingLeft = _pMarge, PaddingRight = _pMarge, Name = colname, TextAlignment = StringAlignment.Center, BeginGroup = true };
        }

        /// <summary>
        /// Does nothing when the table has no rows or no columns are defined. Each call with data
        /// appends one more header, divider and gallery block beneath any earlier ones.
        /// </summary>
        public void AddData(DataTable table)
        {
            if (table.Rows.Count > 0)
            {
                if (_bradavanColumns.Count > 0)
                {
                    // Container layout is configured only on the first call, when nothing has been
                    // added yet.
                    if (SubItems.Count == 0)
                    {
                        LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
                        this.Name = "SPVentilationTable";
                        ResizeItemsToFit = true;
                        this.ItemSpacing = 0;
                        this.MinimumSize = new System.Drawing.Size(10, 10);
                    }
                    // The header must be built before Size is set, because building the first
                    // header computes _iWidth.
                    var header = GetHeaderRow(SubItems.Count == 0);

                    this.Size = new System.Drawing.Size(_iWidth, 0);
                    SubItems.Add(header);

                    // An empty label with a 1-point font and BeginGroup gives a very thin
                    // full-width divider; the row separators below use the same method.
                    var footerLine = new LabelItem("", "");
                    footerLine.BeginGroup = true;
                    footerLine.Font = new Font("Tahoma", 1, FontStyle.Regular, GraphicsUnit.Point, 1);
                    footerLine.Width = _iWidth;
                    SubItems.Add(footerLine);

                    var container = new GalleryContainer();
                    container.EnableGalleryPopup = false;
                    container.Name = "RowsGallery";
                    container.MinimumSize = new System.Drawing.Size(10, 10);

                    var bodyLine = new ItemContainer();
                    bodyLine.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
                    bodyLine.Name = "ColumnContainer";
                    bodyLine.ItemSpacing = 0;

                    container.SubItems.Add(bodyLine);

                    // All rows are placed in bodyLine before the container is added at the end,
                    // because OnItemAdded subscribes only to the rows present when the gallery is
                    // added.
                    for (int i = 0; i < table.Rows.Count; i++)
                    {
                        if (i != 0)
                        {
                            var separator = new LabelItem("", "");
                            separator.BeginGroup = true;
                            separator.Font = new Font("Tahoma", 1, FontStyle.Regular, GraphicsUnit.Point, 1);
                            bodyLine.SubItems.Add(separator);
                        }

                        bodyLine.SubItems.Add(GetRow(table.Rows[i]));
                    }

                    if (_bWithTotal)
                    {
                        foreach (var col in _bradavanColumns)
                        {
                            if (col.CalcTotal)
                            {
                                // A header titled "Qty" with a total of 5.5 becomes "Qty 5.5".
                                header.SubItems[col.DataColumn].Text = header.SubItems[col.DataColumn].Text + " " + col.Total.ToString();
                            }
                        }
                    }
                    for (int i = 0; i < header.SubItems.Count; i++)
                    {
                        (header.SubItems[i] as LabelItem).Font = new Font("Tahoma", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
                    }

                    // The gallery height is 28 per row for fewer than 4 rows, so 3 rows give 84.
                    // Otherwise the height is capped at 150.
                    if (table.Rows.Count < 4)
                    {
                        container.DefaultSize = new System.Drawing.Size(_iWidth, table.Rows.Count * 28);
                        container.PopupGallerySize = new System.Drawing.Size(_iWidth, table.Rows.Count * 28);
                    }
                    else
                    {
                        container.PopupGallerySize = new System.Drawing.Size(_iWidth, 150);
                        container.DefaultSize = new System.Drawing.Size(_iWidth, 150);
                    }
                    // Adding the gallery triggers OnItemAdded, which wires up the row click
                    // events.
                    this.SubItems.Add(container);
                }

            }
        }
    }
}
