/*
 * Builds an inventory spreadsheet with SmartXLS from a list of stock levels and returns it as an
 * in-memory stream. GetTradKeyList gives the caller the ordered keys to translate: two file-header
 * keys followed by one of four column-key lists, chosen by the valuation and product-management
 * flags. Export then takes those translations in the same order and passes them, with a new
 * WorkBook, to ExportInventoryFile. That method writes a title row, a column-header row and one
 * row per stock level. The same two flags must be passed to both calls, because both the header
 * count and the data-row layout depend on them.
 */
namespace Jalvavel.Logic.Services.Stock.IO
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using ValvoNia.Base.Constants;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Tools;
    using ZalneBex.Base;
    using ZalneBex.Nesting;
    using ZalneBex.Stock;
    using SmartXLS;

    internal static class InventoryExport
    {
        /// <summary>
        /// Translation keys for the title (index 0) and document name (index 1) that head every key
        /// list; ExportInventoryFile uses their count as the offset where the column headers begin.
        /// </summary>
        private static List<string> FILE_HEADERS = new List<string>
            {
                "inventory",
                "items"
            };

        /// <summary>
        /// Column header keys used when neither valuation nor product management is enabled: 14
        /// columns, matching the 14 cells a data row spans in that mode.
        /// </summary>
        private static List<string> FIELDS_NAMES = new List<string>
            {
                "inventory_for",
                "label",
                "profile",
                "material",
                "receiving_opportunity",
                "lot_reference",
                "certificate_reference",
                "heats",
                "plates",
                "warehouse",
                "location",
                "quantity",
                "price",
                "supplier",
            };

        /// <summary>
        /// Same as the base list with "product" inserted after the receiving column, giving 15
        /// columns; data rows add a product name cell after length and width.
        /// </summary>
        private static List<string> FIELDS_NAMES_PRODUCT = new List<string>
            {
                "inventory_for",
                "label",
                "profile",
                "material",
                "receiving_opportunity",
                "product",
                "lot_reference",
                "certificate_reference",
                "heats",
                "plates",
                "warehouse",
                "location",
                "quantity",
                "price",
                "supplier",
            };

        /// <summary>
        /// Valuation layout, with two valuation keys around "price", giving 16 columns, which is
        /// the width a data row reaches when valuation adds a price cell and an extra skipped cell.
        /// </summary>
        private static List<string> FIELDS_NAMES_VALUATION = new List<string>
            {
                "inventory_for",
                "label",
                "profile",
                "material",
                "receiving_opportunity",
                "lot_reference",
                "certificate_reference",
                "heats",
                "plates",
                "warehouse",
                "location",
                "quantity",
                "valuation_field_1",
                "price",
                "valuation_field_2",
                "supplier",
            };

        /// <summary>
        /// Both options combined: "product" inserted and the valuation keys added, 17 columns in
        /// all.
        /// </summary>
        private static List<string> FIELDS_NAMES_PRODUCT_VALUATION = new List<string>
            {
                "inventory_for",
                "label",
                "profile",
                "material",
                "receiving_opportunity",
                "product",
                "lot_reference",
                "certificate_reference",
                "heats",
                "plates",
                "warehouse",
                "location",
                "quantity",
                "valuation_field_1",
                "price",
                "valuation_field_2",
                "supplier",
            };

        /// <summary>
        /// Creates an Excel file for the stock assessment program
        /// </summary>
        public static MemoryStream Export(
            List<string> translatedList,
            List<IStockLevelDto> stockInitialLevels,
            DateTime inventoryDate,
            bool isValuationEnabled,
            bool isProductManagementEnabled,
            Unite unit)
        {
            // A fresh WorkBook is created per call, so no cell content carries over between
            // exports. translatedList must hold the title, document name and column headers in the
            // order GetTradKeyList returns for the same two flags.
            return ExportInventoryFile(
                new WorkBook(),
                translatedList,
                stockInitialLevels,
                inventoryDate,
                isValuationEnabled,
                isProductManagementEnabled,
                unit);
        }

        public static List<string> GetTradKeyList(bool isValuationEnabled, bool isProductManagementEnabled)
        {
            var res = new List<string>();

            // Header keys always come first because the export reads the title and document name
            // from positions 0 and 1.
            res.AddRange(FILE_HEADERS);

            // Picks one of four column lists; for example, valuation on and product management off
            // yields 2 + 16 = 18 keys.
            if (isValuationEnabled)
            {
                if (isProductManagementEnabled)
                {
                    res.AddRange(FIELDS_NAMES_PRODUCT_VALUATION);
                }
                else
                {
                    res.AddRange(FIELDS_NAMES_VALUATION);
                }
            }
            else
            {
                if (isProductManagementEnabled)
                {
                    res.AddRange(FIELDS_NAMES_PRODUCT);
                }
                else
                {
                    res.AddRange(FIELDS_NAMES);
                }
            }
            // The result is a new list, so callers can change it without touching the static key
            // lists.
            return res;
        }

        private static MemoryStream ExportInventoryFile(
            WorkBook workBook,
            List<string> translatedList,
            List<IStockLevelDto> stockInitialLevels,
            DateTime inventoryDate,
            bool isValuationEnabled,
            bool isProductManagementEnabled,
            Unite unit)
        {
            // Base width passed to setColWidth; the document-name column gets 1.5 times this,
            // which is 5250.
            const int column_width = 3500;

            // Column 7 holds the document name in row 0; the header loop below does not reset its
            // width, so the wider value set here is kept.
            var documentNameColumn = 7;
            var rowIndex = 0; // first line
            var columnIndex = 0;

            // Style Header : Product list
            workBook.setText(rowIndex, 0, translatedList[0]);
            // The title style is applied over columns 0 to 6 and merged, so the title spans the
            // seven columns to the left of the document name.
            var firstColumnStyle = workBook.getRangeStyle(rowIndex, 0, rowIndex, 6);
            firstColumnStyle.FontBold = true;
            firstColumnStyle.FontSize = 250;
            firstColumnStyle.FontColor = ColorStyle.Sp2015.SpColor.ToArgb();

            // Merge
            firstColumnStyle.MergeCells = true;
            workBook.setRangeStyle(firstColumnStyle, rowIndex, 0, rowIndex, 6);

            // Style Header : Document_name, Datetime
            workBook.setText(rowIndex, documentNameColumn, translatedList[1]);
            workBook.setColWidth(documentNameColumn, (int)(column_width * 1.5));
            // Date and time go in separate cells at columns 8 and 9, using the current culture's
            // short date and time patterns.
            workBook.setText(rowIndex, 8, inventoryDate.ToShortDateString());
            workBook.setText(rowIndex, 9, inventoryDate.ToShortTimeString());

            // Columns 7 to 9 get the same font size and colour as the title but are neither bold
            // nor merged.
            firstColumnStyle = workBook.getRangeStyle(rowIndex, documentNameColumn, rowIndex, 9);
            firstColumnStyle.FontSize = 250;
            firstColumnStyle.FontColor = ColorStyle.Sp2015.SpColor.ToArgb();
            workBook.setRangeStyle(firstColumnStyle, rowIndex, documentNameColumn, rowIndex, 9);

            // Row 1 is left blank as a gap between the title row and the column headers.
            rowIndex = 2; // column headers line
            columnIndex = 0;

            // Column headers start after the two file-header translations, so translatedList index
            // 2 goes to column 0, index 3 to column 1, and so on.
            var columnCount = FILE_HEADERS.Count;

            // Style Header : Translations,
            for (; columnCount < translatedList.Count; columnCount++)
            {
                if (columnIndex != documentNameColumn)
                {
                    workBook.setColWidth(columnIndex, column_width);
                }

                workBook.setText(rowIndex, columnIndex++, translatedList[columnCount]);
            }

            // Index of the last header column: with 16 translations (two headers plus 14 fields)
            // this is 16 - 2 - 1 = 13, so the bold header style covers columns 0 to 13.
            var adjustment = translatedList.Count - FILE_HEADERS.Count - 1;
            firstColumnStyle = workBook.getRangeStyle(rowIndex, 0, rowIndex, adjustment);
            firstColumnStyle.FontBold = true;
            firstColumnStyle.FontSize = 210;
            firstColumnStyle.FontColor = ColorStyle.Sp2015.SpColor.ToArgb();
            workBook.setRangeStyle(firstColumnStyle, rowIndex, 0, rowIndex, adjustment);
            workBook.freezePanes(2, 0, 1, 0, false);

            var converter = new UnitConverter(2, DecimalSeparator.Dot, unit, MeasurementType.Mm);
            // Each OrderBy re-sorts the whole sequence, and LINQ's sort is stable, so the last key
            // wins. Rows are ordered by profile name, then length, then width, then tracking
            // number as an integer. Levels without tracking get a null key, which sorts before any
            // number.
            foreach (var level in stockInitialLevels.AsEnumerable().OrderBy(level => level.Tracking != null ? level.Tracking.Number.ToInt32() : default(int?)).OrderBy(level => level.Width).OrderBy(level => level.Length).OrderBy(level => level.StockArticle?.Profile?.Name))
            {
                // The increment runs before writing, so the first data row is row 3, directly
                // under the headers.
                rowIndex++;
                columnIndex = 0;

                // The == true comparison makes a missing profile count as not a plate.
                var isPlate = level.StockArticle.Profile?.Category.ToProfileCategory().IsPlate() == true;

                workBook.setText(rowIndex, columnIndex++, level.StockArticle?.Profile?.Name ?? string.Empty);
                workBook.setText(rowIndex, columnIndex++, level.StockArticle?.Material?.Name ?? string.Empty);
                workBook.setText(rowIndex, columnIndex++, level.StockArticle?.Treatment?.Name ?? string.Empty);

                // Without a profile name, both the length and width cells are left empty but still
                // counted, keeping later columns aligned.
                if (level.StockArticle.Profile?.Name != null)
                {
                    // In inch mode the length is written as text produced by the converter; other
                    // units keep the raw numeric length.
                    if (unit == Unite.Inch)
                    {
                        workBook.setText(rowIndex, columnIndex++, converter.SetVal(level.Length));
                    }
                    else
                    {
                        workBook.setNumber(rowIndex, columnIndex++, level.Length);
                    }

                    if (isPlate)
                    {
                        if (unit == Unite.Inch)
                        {
                            workBook.setText(rowIndex, columnIndex++, converter.SetVal(level.Width));
                        }
                        else
                        {
                            workBook.setNumber(rowIndex, columnIndex++, level.Width);
                        }
                    }
                    else
                    {
                        // Non-plates leave the width cell empty but still advance, so every row
                        // keeps the same column positions.
                        columnIndex++;
                    }
                }
                else
                {
                    columnIndex++;
                    columnIndex++;
                }

                // This extra cell shifts the remaining columns by one in product mode, matching
                // the extra "product" header.
                if (isProductManagementEnabled)
                {
                    workBook.setText(rowIndex, columnIndex++, level.StockArticle.Product?.Name ?? string.Empty);
                }
                workBook.setText(rowIndex, columnIndex++, level.Tracking?.Number ?? string.Empty);
                workBook.setText(rowIndex, columnIndex++, level.Tracking?.Certificate?.Number ?? string.Empty);
                workBook.setText(rowIndex, columnIndex++, level.Tracking?.HeatNumbers ?? string.Empty);

                // Only plates get the plate offcut name; other rows leave that cell blank.
                if (isPlate)
                {
                    workBook.setText(rowIndex, columnIndex++, level.PlateOffcut?.Name ?? string.Empty);
                }
                else
                {
                    columnIndex++;
                }

                workBook.setText(rowIndex, columnIndex++, level.Location?.Storage?.Name ?? string.Empty);
                workBook.setText(rowIndex, columnIndex++, level.Location?.Name ?? string.Empty);
                workBook.setNumber(rowIndex, columnIndex++, level?.StockQuantity ?? 0f);

                // The price goes right after the quantity only when valuation is on.
                if (isValuationEnabled)
                {
                    workBook.setNumber(rowIndex, columnIndex++, level?.Price ?? 0);
                }
                // This unconditional skip and the valuation skip below leave blank cells before
                // the supplier: one cell without valuation, and two after the price with
                // valuation. The supplier therefore lands in the last header column, 13 or 15, or
                // one more in product mode.
                columnIndex++;

                if (isValuationEnabled)
                {
                    columnIndex++;
                }

                workBook.setText(rowIndex, columnIndex++, level.Tracking?.Certificate?.Supplier?.Name ?? string.Empty);
            }

            // The stream is returned open, so the caller owns it and is responsible for disposing
            // it.
            var stream = new MemoryStream();
            workBook.write(stream);
            return stream;
        }
    }
}
