/*
 * Builds an Excel price enquiry sheet from an enquiry and its detail lines, and reads a supplier's
 * filled-in copy back into raw response rows and error entries. Export runs four local functions
 * in a fixed order on one WorkBook, and they share the captured row and column counters: first
 * layout and borders, then the title block in rows 0 to 3, then the two header rows 4 and 5, then
 * one row per detail from row 6 with a weight total below. Import loads the stream according to
 * the file extension. For each sheet it checks the title, the enquiry number and the header labels
 * against the same translations, then collects the rows from row 6 onward. Import checks the same
 * cell positions that Export writes, so a column moved on one side must be moved on the other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Jalvavel.Logic.Objects.Exceptions;
using ZalneBex.Stock;
using ZalneBex.ProjectManager;
using SmartXLS;
using ValvoNia.Base.Constants;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Enums;

namespace Jalvavel.Logic.Services.Stock.IO
{
    /// <summary>
    /// Price Enquiry Export
    /// </summary>
    internal static class PriceEnquiryExportImport
    {
        #region Export
        /// <summary>
        /// Export of a Price Enquiry
        /// </summary>
        /// <param name="translationList">The translated labels</param>
        /// <param name="unit">The unit system</param>
        /// <param name="priceEnquiry">The price enquiry</param>
        /// <param name="companyAddress">The company address</param>
        /// <param name="companyContact">The company contact</param>
        /// <param name="details">The list of details</param>
        /// <returns>A MemoryStream</returns>
        public static MemoryStream Export(List<string> translationList, Unite unit, IPriceEnquiryDto priceEnquiry, string companyAddress, string companyContact, List<IPriceEnquiryDetailDto> details)
        {
            // A null translationList is not checked here. The Translations constructor rejects it,
            // because a null count never equals the key count.
            if (priceEnquiry == null) throw new ArgumentNullException(nameof(priceEnquiry));
            if (details == null) throw new ArgumentNullException(nameof(details));
            // The workbook is built fully in memory. The stream that receives it is handed to the
            // caller, who owns it and must dispose it.
            var workBook = new WorkBook();
            var memoryStream = new MemoryStream();
            // Every local function below captures these two counters and sets them before it
            // writes. Whatever value one function leaves behind is overwritten by the next.
            int rowIdx = 0;
            int columnIdx = 0;

            // The list must hold exactly the 17 labels in the order the constructor reads them.
            // Otherwise the constructor throws before any cell is written.
            var translations = new Translations(translationList);
            // The distance converter is used for length and width, and the weight converter for
            // each weight and the total. Both are used only for Imperial output; any other unit
            // writes the raw numbers.
            var unitConverterDistance = new UnitConverter(
                2, DecimalSeparator.Dot, unit, MeasurementType.Distance);
            var unitConverterWeight = new UnitConverter(
                2, DecimalSeparator.Dot, unit, MeasurementType.Weight);
            // The unit symbol is appended before WritePricingHeader writes this label. The change
            // affects only this call's own Translations instance.
            translations.WeightLabel =
                $"{translations.WeightLabel} ({unitConverterWeight.sLibUnit()})";

            // Layout runs first. It sizes the bordered detail area from details.Count before any
            // row exists. The later SetRangeStyle calls on the header cells then fetch that
            // range's style, change it and apply it again.
            WriteLayoutStyle();
            WriteHeadLines();
            WritePricingHeader();
            WritePricingDetails();
            // write to the memoryStream
            workBook.write(memoryStream);
            return memoryStream;

            // Writes the title block. The title at row 0, column 3 is merged across columns 3 and
            // 4, and the enquiry number sits at column 5. Import reads row 0 cells 3 and 5 to
            // recognise the sheet, and it reads row 2 cell 5 as the supplier's reference.
            void WriteHeadLines()
            {
                rowIdx = 0;
                columnIdx = 3;

                workBook.setText(rowIdx, columnIdx,
                    translations.TitleLabel);
                SetRangeStyle(rowIdx, columnIdx, rowIdx, columnIdx + 1, rangeStyle =>
                {
                    rangeStyle.FontBold = true;
                    rangeStyle.FontSize = 250;
                    rangeStyle.MergeCells = true;
                    rangeStyle.FontColor = ColorStyle.Sp2015.SpColor.ToArgb();
                });
                // Import compares this cell, read back as text, with the expected enquiry number
                // using exact string equality.
                workBook.setText(rowIdx, columnIdx + 2, priceEnquiry.Number);
                SetRangeStyle(rowIdx, columnIdx + 2, rowIdx, columnIdx + 2, rangeStyle =>
                {
                    rangeStyle.FontBold = true;
                    rangeStyle.FontSize = 250;
                    rangeStyle.FontColor = ColorStyle.Sp2015.SpColor.ToArgb();
                });

                rowIdx = 1;
                columnIdx = 3;
                workBook.setText(rowIdx, columnIdx,
                    translations.DateLabel);
                // The date is written as text in the current culture's short date format, not as a
                // date value.
                workBook.setText(rowIdx, columnIdx + 2, 
                    DateTime.Now.ToShortDateString());

                rowIdx = 2;
                columnIdx = 0;
                workBook.setText(rowIdx, columnIdx,
                    companyAddress);
                // The address is merged over columns 0 to 2, which keeps it clear of the labels
                // that start in column 3.
                SetRangeStyle(
                    rowIdx, columnIdx, rowIdx, columnIdx + 2, rangeStyle =>
                {
                    rangeStyle.MergeCells = true;
                });
                rowIdx = 2;
                columnIdx = 3;
                // Only the label is written here. Column 5 of this row stays blank for the
                // supplier's reference, which Import reads back when it is not blank.
                workBook.setText(rowIdx, columnIdx,
                    translations.SupplierReferenceLabel);

                rowIdx = 3;
                columnIdx = 0;
                workBook.setText(rowIdx, columnIdx, companyContact);
                SetRangeStyle(
                    rowIdx, columnIdx, rowIdx, columnIdx + 2, rangeStyle =>
                {
                    rangeStyle.MergeCells = true;
                });
            }

            // Writes the two header rows 4 and 5. Single-field columns are merged vertically
            // across both rows. Grouped columns are merged horizontally in row 4, with Enquiry and
            // Response sub-labels in row 5. Column map: 0 index, 1 contract or project, 2 article,
            // 3 to 4 quantity, 5 to 8 length, 9 to 12 width, 13 weight, 14 amount, 15 to 16 price,
            // 17 comment.
            void WritePricingHeader()
            {
                rowIdx = 4;
                columnIdx = 0;
                workBook.setText(rowIdx, columnIdx,
                    translations.IndexLabel);
                SetRangeStyle(rowIdx, columnIdx, rowIdx + 1, columnIdx,
                    rangeStyle =>
                    {
                        rangeStyle.MergeCells = true;
                    });
                // contract or project
                columnIdx = 1;
                // This uses the same ContractId > 0 test that WritePricingDetails uses to pick the
                // name, so the label always matches the name written below it.
                workBook.setText(rowIdx, columnIdx,
                    priceEnquiry.ContractId > 0
                        ? translations.ContractLabel
                        : translations.ProjectLabel);
                SetRangeStyle(rowIdx, columnIdx, rowIdx + 1, columnIdx,
                    rangeStyle =>
                    {
                        rangeStyle.MergeCells = true;
                    });
                columnIdx = 2;
                workBook.setText(rowIdx, columnIdx,
                    translations.ArticleLabel);
                SetRangeStyle(rowIdx, columnIdx, rowIdx + 1, columnIdx,
                    rangeStyle =>
                    {
                        rangeStyle.MergeCells = true;
                    });
                columnIdx = 3;
                // Quantity has an enquiry cell at column 3 and a response cell at column 4. Import
                // checks for the Response label at row 5, column 4, and reads response quantities
                // from that column.
                workBook.setText(rowIdx, columnIdx,
                    translations.QuantityLabel);
                SetRangeStyle(rowIdx, columnIdx, rowIdx, columnIdx + 1, rangeStyle =>
                {
                    rangeStyle.MergeCells = true;
                });
                workBook.setText(rowIdx + 1, columnIdx,
                    translations.EnquiryLabel);
                workBook.setText(rowIdx + 1, columnIdx + 1,
                    translations.ResponseLabel);

                // Length covers four columns: enquiry value 5 with its unit in 6, and response
                // value 7 with its unit in 8. Import checks for the Response label at row 5,
                // column 7, and reads response lengths from column 7.
                columnIdx = 5;
                workBook.setText(rowIdx, columnIdx,
                    translations.LengthLabel);
                SetRangeStyle(rowIdx, columnIdx, rowIdx, columnIdx + 3, rangeStyle =>
                {
                    rangeStyle.MergeCells = true;
                });
                workBook.setText(rowIdx + 1, columnIdx,
                    translations.EnquiryLabel);
                SetRangeStyle(rowIdx + 1, columnIdx, rowIdx + 1, columnIdx + 1,
                    rangeStyle =>
                    {
                        rangeStyle.MergeCells = true;
                    });
                workBook.setText(rowIdx + 1, columnIdx + 2,
                    translations.ResponseLabel);
                SetRangeStyle(rowIdx + 1, columnIdx + 2, rowIdx + 1, columnIdx + 3,
                    rangeStyle =>
                    {
                        rangeStyle.MergeCells = true;
                    });

                // Width repeats the length layout in columns 9 to 12, so the supplier's answer
                // goes into column 11, which Import reads.
                columnIdx = 9;
                workBook.setText(rowIdx, columnIdx,
                    translations.WidthLabel);
                SetRangeStyle(rowIdx, columnIdx, rowIdx, columnIdx + 3, rangeStyle =>
                {
                    rangeStyle.MergeCells = true;
                });
                workBook.setText(rowIdx + 1, columnIdx,
                    translations.EnquiryLabel);
                SetRangeStyle(rowIdx + 1, columnIdx, rowIdx + 1, columnIdx + 1, rangeStyle =>
                {
                    rangeStyle.MergeCells = true;
                });
                workBook.setText(rowIdx + 1, columnIdx + 2,
                    translations.ResponseLabel);
                SetRangeStyle(rowIdx + 1, columnIdx + 2, rowIdx + 1, columnIdx + 3, rangeStyle =>
                {
                    rangeStyle.MergeCells = true;
                });

                columnIdx = 13;
                workBook.setText(rowIdx, columnIdx,
                    translations.WeightLabel);
                SetRangeStyle(rowIdx, columnIdx, rowIdx + 1, columnIdx, rangeStyle =>
                {
                    rangeStyle.MergeCells = true;
                });
                columnIdx = 14;
                workBook.setText(rowIdx, columnIdx,
                    translations.AmountLabel);
                SetRangeStyle(rowIdx, columnIdx, rowIdx + 1, columnIdx, rangeStyle =>
                {
                    rangeStyle.MergeCells = true;
                });
                columnIdx = 15;
                workBook.setText(rowIdx, columnIdx,
                    translations.PriceLabel);
                // Price is merged over columns 15 and 16 in both header rows. In the detail rows
                // column 16 holds the valuation unit, so the supplier's price is expected in
                // column 15.
                SetRangeStyle(rowIdx, columnIdx,
                    rowIdx + 1, columnIdx + 1, rangeStyle =>
                    {
                        rangeStyle.MergeCells = true;
                    });
                columnIdx = 17;
                workBook.setText(rowIdx, columnIdx,
                    translations.CommentLabel);
                SetRangeStyle(rowIdx, columnIdx,
                    rowIdx + 1, columnIdx, rangeStyle =>
                    {
                        rangeStyle.MergeCells = true;
                    });
            }

            // Writes one row per detail, in list order, starting at row 6, then a total row
            // directly after the last detail.
            void WritePricingDetails()
            {
                rowIdx = 6;
                // The name is chosen once and repeated on every row. If the selected Contract or
                // Project is null, the null-conditional gives a null name for every row.
                var name = priceEnquiry.ContractId > 0
                    ? priceEnquiry.Contract?.Name
                    : priceEnquiry.Project?.Name;
                var distanceUnit = unitConverterDistance.sLibUnit();
                double totalWeight = 0;
                // Each detail must have a StockArticle with a ValuationUnit, because both are
                // dereferenced here without a check.
                details.ForEach(detail =>
                {
                    columnIdx = 0;
                    workBook.setNumber(rowIdx, columnIdx,
                        detail.Index);
                    columnIdx = 1;
                    workBook.setText(rowIdx, columnIdx, name);
                    columnIdx = 2;
                    workBook.setText(rowIdx, columnIdx, detail.StockArticle.Name);
                    columnIdx = 3;
                    workBook.setNumber(rowIdx, columnIdx,
                        detail.Quantity);
                    // Only a positive length is written. A zero or negative length leaves the
                    // value cell and both unit cells of this group empty.
                    if (detail.Length > 0)
                    {
                        columnIdx = 5;
                        // Imperial output writes the converter's formatted text. Other units write
                        // the raw number as a numeric cell.
                        if (unit == Unite.Imperial)
                            workBook.setText(rowIdx, columnIdx,
                                unitConverterDistance.SetVal(detail.Length));
                        else workBook.setNumber(rowIdx, columnIdx, detail.Length);
                        // The unit goes into both the enquiry unit cell and the response unit
                        // cell, column 8, so the supplier answers in the same unit.
                        workBook.setText(rowIdx, columnIdx + 1, distanceUnit);
                        workBook.setText(rowIdx, columnIdx + 3, distanceUnit);
                    }
                    if (detail.Width > 0)
                    {
                        columnIdx = 9;
                        if (unit == Unite.Imperial)
                            workBook.setText(rowIdx, columnIdx,
                                unitConverterDistance.SetVal(detail.Width));
                        else workBook.setNumber(rowIdx, columnIdx, detail.Width);
                        workBook.setText(rowIdx, columnIdx + 1, distanceUnit);
                        workBook.setText(rowIdx, columnIdx + 3, distanceUnit);
                    }
                    // Weight is written on every row, whether or not it has a value. A missing
                    // weight is shown as 0.
                    columnIdx = 13;
                    if (unit == Unite.Imperial)
                        workBook.setText(rowIdx, columnIdx,
                            unitConverterWeight.SetVal(detail.Weight.GetValueOrDefault()));
                    else workBook.setNumber(rowIdx, columnIdx, detail.Weight.GetValueOrDefault());
                    // The total adds the raw, unconverted weights. For example, weights 2.5, null
                    // and 4 give 6.5, which the Imperial branch converts only once at the end.
                    totalWeight += detail.Weight.GetValueOrDefault();
                    columnIdx = 16;
                    // The valuation unit's Symbol is used, and Name replaces it only when Symbol
                    // is null. An empty Symbol is still written.
                    workBook.setText(rowIdx, columnIdx,
                        detail.StockArticle.ValuationUnit.Symbol ?? detail.StockArticle.ValuationUnit.Name);
                    // Moves to the next row. After the loop rowIdx equals 6 plus details.Count,
                    // which is the total row that WriteLayoutStyle has already styled.
                    rowIdx = ++rowIdx;
                });
                // The total label goes in column 12 and the value in column 13, directly under the
                // weight column.
                columnIdx = 12;
                workBook.setText(rowIdx, columnIdx,
                    translations.TotalLabel);
                if (unit == Unite.Imperial)
                    workBook.setText(rowIdx, columnIdx + 1,
                        unitConverterWeight.SetVal(totalWeight));
                else workBook.setNumber(rowIdx, columnIdx + 1,
                    totalWeight);
            }

            // Define the size and the styles of the sheet
            void WriteLayoutStyle()
            {
                // Sets widths for the 18 columns 0 to 17, in the library's width units. Columns 2
                // and 17 are widest because they hold the article name and the comment.
                short border = 1;
                workBook.setColWidth(0, 1536);
                workBook.setColWidth(1, 4608);
                workBook.setColWidth(2, 12800);
                workBook.setColWidth(3, 3072);
                workBook.setColWidth(4, 3072);
                workBook.setColWidth(5, 2816);
                workBook.setColWidth(6, 1280);
                workBook.setColWidth(7, 2816);
                workBook.setColWidth(8, 1280);
                workBook.setColWidth(9, 2816);
                workBook.setColWidth(10, 1280);
                workBook.setColWidth(11, 2816);
                workBook.setColWidth(12, 1280);
                workBook.setColWidth(13, 3584);
                workBook.setColWidth(14, 3584);
                workBook.setColWidth(15, 2816);
                workBook.setColWidth(16, 2048);
                workBook.setColWidth(17, 11776);

                // set table header style
                rowIdx = 4;
                columnIdx = 0;
                // Gives header rows 4 and 5, across all 18 columns, outer and inner borders, a
                // fill pattern and alignment. The merges and text are added later.
                SetRangeStyle(
                    rowIdx, columnIdx, rowIdx + 1, columnIdx + 17, rangeStyle =>
                {
                    rangeStyle.TopBorder = border;
                    rangeStyle.RightBorder = border;
                    rangeStyle.BottomBorder = border;
                    rangeStyle.LeftBorder = border;
                    rangeStyle.HorizontalInsideBorder = border;
                    rangeStyle.VerticalInsideBorder = border;
                    rangeStyle.Pattern = 1;
                    rangeStyle.PatternFG = 15724527;
                    rangeStyle.HorizontalAlignment = 2;
                    rangeStyle.VerticalAlignment = 1;
                });
                // The split is placed at row 6, the first detail row, so the title block and the
                // two header rows stay in view while the rows below scroll.
                workBook.freezePanes(0, 0, 6, 0, false);

                rowIdx = 6;
                columnIdx = 0;
                // Borders the detail block from row 6 to row 5 plus details.Count. With 3 details,
                // that is rows 6 to 8.
                SetRangeStyle(
                    rowIdx, columnIdx, rowIdx + details.Count - 1, columnIdx + 17, rangeStyle =>
                    {
                        rangeStyle.TopBorder = border;
                        rangeStyle.RightBorder = border;
                        rangeStyle.BottomBorder = border;
                        rangeStyle.LeftBorder = border;
                        rangeStyle.HorizontalInsideBorder = border;
                        rangeStyle.VerticalInsideBorder = border;
                    });

                // The total row is row 6 plus details.Count, for example row 9 with 3 details.
                // This matches where WritePricingDetails writes the total. Only the label cell is
                // filled, and both cells are bordered.
                rowIdx = 6 + details.Count;
                columnIdx = 12;
                SetRangeStyle(
                    rowIdx, columnIdx, rowIdx, columnIdx, rangeStyle =>
                    {
                        rangeStyle.Pattern = 1;
                        rangeStyle.PatternFG = 15724527;
                        rangeStyle.HorizontalAlignment = 2;
                    });
                SetRangeStyle(
                    rowIdx, columnIdx, rowIdx, columnIdx + 1, rangeStyle =>
                    {
                        rangeStyle.TopBorder = border;
                        rangeStyle.RightBorder = border;
                        rangeStyle.BottomBorder = border;
                        rangeStyle.LeftBorder = border;
                        rangeStyle.HorizontalInsideBorder = border;
                        rangeStyle.VerticalInsideBorder = border;
                    });
            }

            // Set range's style
            void SetRangeStyle(int rowStartIdx, int columnStatIdx, int rowEndIdx, int columnEndIdx,
                Action<RangeStyle> setStyles)
            {
                // Gets a style object for the range, lets the callback change it, and applies it
                // back to the same range. A null callback applies the style unchanged.
                var range = workBook.getRangeStyle(rowStartIdx, columnStatIdx, rowEndIdx, columnEndIdx);
                if (setStyles != null)
                    setStyles(range);
                workBook.setRangeStyle(range, rowStartIdx, columnStatIdx, rowEndIdx, columnEndIdx);
            }
        }

        /// <summary>
        /// Pricing Workbook Translations
        /// </summary>
        internal class Translations
        {
            /// <summary>
            /// Each label is filled by position from the constructor's list and compared verbatim
            /// by Import. WeightLabel is the only one Export changes, and only on its own instance.
            /// </summary>
            internal string TitleLabel;
            internal string DateLabel;
            internal string SupplierReferenceLabel;
            internal string IndexLabel;
            internal string ProjectLabel;
            internal string ContractLabel;
            internal string ArticleLabel;
            internal string EnquiryLabel;
            internal string ResponseLabel;
            internal string QuantityLabel;
            internal string LengthLabel;
            internal string WidthLabel;
            internal string WeightLabel;
            internal string AmountLabel;
            internal string PriceLabel;
            internal string CommentLabel;
            internal string TotalLabel;

            internal Translations(List<string> translations)
            {
                // A null list and a list of the wrong length are rejected in the same way, both
                // with ArgumentNullException. The length compared against is the key set's count,
                // 17.
                if (translations?.Count != translationKeyList.Count)
                    throw new ArgumentNullException(nameof(translations));

                // Position alone decides which label each field gets, so the caller's list must
                // follow this assignment order exactly.
                int idx = 0;
                TitleLabel = translations[idx++];
                DateLabel = translations[idx++];
                SupplierReferenceLabel = translations[idx++];
                IndexLabel = translations[idx++];
                ProjectLabel = translations[idx++];
                ContractLabel = translations[idx++];
                ArticleLabel = translations[idx++];
                EnquiryLabel = translations[idx++];
                ResponseLabel = translations[idx++];
                QuantityLabel = translations[idx++];
                LengthLabel = translations[idx++];
                WidthLabel = translations[idx++];
                WeightLabel = translations[idx++];
                AmountLabel = translations[idx++];
                PriceLabel = translations[idx++];
                CommentLabel = translations[idx++];
                TotalLabel = translations[idx++];
            }

            /// <summary>
            /// The constructor uses only the count of this set. Its strings match the field names,
            /// but the set's order is never used to place the labels.
            /// </summary>
            private static readonly HashSet<string> translationKeyList = new HashSet<string>()
            {
                "TitleLabel",
                "DateLabel",
                "SupplierReferenceLabel",
                "IndexLabel",
                "ProjectLabel",
                "ContractLabel",
                "ArticleLabel",
                "EnquiryLabel",
                "ResponseLabel",
                "QuantityLabel",
                "LengthLabel",
                "WidthLabel",
                "WeightLabel",
                "AmountLabel",
                "PriceLabel",
                "CommentLabel",
                "TotalLabel",
            };

            /// <summary>
            /// Returns the shared static instance itself. Anything added to or removed from it
            /// changes the count that every later Translations constructor requires.
            /// </summary>
            public static HashSet<string> GetTranslationKeyList()
            {
                return translationKeyList;
            }
		}
        #endregion Export

        #region Import Result Purchase

        /// <summary>
        /// Import all of the data from the price response excel
        /// </summary>
        /// <param name="translationList">The translated labels</param>
        /// <param name="fileExtension">file's extension</param>
        /// <param name="fileContent">file's content</param>
        /// <param name="priceEnquiryNumber">PriceEquiryNumber</param>
        /// <returns>The import result</returns>
        public static PriceResponseImportResult Import(List<string> translationList,
            string fileExtension, Stream fileContent, string priceEnquiryNumber)
        {
            // The result is shared by every sheet in the file, so rows and errors from all sheets
            // collect in one object.
            var workBook = new WorkBook();
            // Import needs the same labels the sheet was exported with, because every header check
            // is an exact, case-sensitive comparison with trimmed cell text.
            var translations = new Translations(translationList);
            var result = new PriceResponseImportResult();
            // ReadWorkBook either returns true or throws. A workbook with no sheets returns an
            // empty result.
            if (ReadWorkBook() && workBook.NumSheets > 0)
            {
                for (int sheetIdx = 0; sheetIdx < workBook.NumSheets; sheetIdx++)
                {
                    // Selects the sheet that ImportSheet and its helpers read. Their row and
                    // column reads always use the current sheet.
                    workBook.Sheet = sheetIdx;
                    ImportSheet();
                }
            }
            return result;

            // Read work book
            bool ReadWorkBook()
            {
                // The extension is matched case-insensitively and without a dot. For example,
                // "xlsx" is accepted, but ".xlsx" reaches the default branch and throws.
                var extension = fileExtension.ToUpperInvariant();
                switch (extension)
                {
                    case "XLSX":
                        workBook.readXLSX(fileContent);
                        break;
                    case "XLSM":
                        workBook.readXLSX(fileContent);
                        break;
                    case "CSV":
                        workBook.readCSV(fileContent);
                        break;
                    default:
                        throw new LogicException(ZalneBex.Enums.ErrorCode.OperationInvalid,
                            "ERR_STOCK_PRICE_RESPONSE_FILEFORMAT_KO",
                            $"The file extension is incorrect : {extension}");
                }
                return true;
            }

            // Import the current sheet
            void ImportSheet()
            {
                // These locals are shared with GetRowData and AddHeaderErrorInTheResult.
                // GetRowData reads at the current rowIdx and replaces rowData on each call.
                int rowIdx = 0;
                List<object> rowData = null;
                int nbEmptyCellsInRow = 0;
                bool isValid = false;
                bool isSameEnquiry = false;

                // check the minimal workbook header
                if (GetRowData() && rowData.Count >= 6)
                {
                    // The pattern also requires a text cell. A title stored in any other cell type
                    // is treated as a wrong file, and because isSameEnquiry stays false, no header
                    // or price row of this sheet is read.
                    if (rowData[3] is string title && title == translations.TitleLabel)
                    {
                        // A number stored as a numeric cell arrives as a double. It fails the
                        // string pattern and is reported as a mismatch.
                        if (rowData[5] is string number && number == priceEnquiryNumber)
                        {
                            isSameEnquiry = true;
                        }
                        else
                        {
                            result.Errors.Add(new PriceResponseImportResultDto
                            {
                                LineNumber = rowIdx + 1,
                                KeyTrad = "PriceEnquiryNumberError",
                                KeyTradEN = "The price enquiry number does not match",
                                Details = string.Format("{0} <> {1}", rowData[5], priceEnquiryNumber)
                            });
                        }
                    }
                    else
                    {
                        // this sheet is not a valid Response sheet, ignore all line.
                        result.Errors.Add(new PriceResponseImportResultDto
                        {
                            LineNumber = rowIdx + 1,
                            KeyTrad = "ResponseFileFormatError",
                            KeyTradEN = "Not a valid Response File"
                        });
                    }
                }
                else
                {
                    throw new LogicException(ZalneBex.Enums.ErrorCode.OperationInvalid,
                        "ERR_STOCK_PRICE_RESPONSE_HEADER_KO",
                        string.Format("The response header row has {0} cells", rowData.Count));
                }

                // extract data from the WorkBook
                // supplier data
                rowIdx = 2;
                // The supplier reference is read even when the title or number check failed. A
                // later sheet with a non-blank reference overwrites the reference from an earlier
                // sheet.
                if (GetRowData() && rowData.Count > 5)
                {
                    string supplierReference = rowData[5] as string;
                    if (!String.IsNullOrWhiteSpace(supplierReference))
                    {
                        result.SupplierReference = supplierReference;
                    }
                }

                // header data
                if (isSameEnquiry)
                {
                    rowIdx = 4;
                    // Requiring 18 cells means the sheet's last column must be 17, the comment
                    // column that Export writes.
                    if (GetRowData() && rowData.Count == 18)
                    {
                        // This reference stays intact because GetRowData assigns a new list
                        // instead of clearing the old one.
                        var line1 = rowData;
                        rowIdx = 5;
                        if (!GetRowData() || rowData.Count != 18)
                        {
                            result.Errors.Add(new PriceResponseImportResultDto
                            {
                                LineNumber = rowIdx + 1,
                                KeyTrad = "ResponseFileFormatError",
                                KeyTradEN = "Not a valid Response File"
                            });
                        }
                        else
                        {
                            var line2 = rowData;
                            // The checks below run independently. Each failing check adds its own
                            // error, and any one failure leaves isValid false so that no price row
                            // is read.
                            isValid = true;
                            // check header consistency
                            var indexLabel = line1[0] as string;
                            if (indexLabel == null || indexLabel != translations.IndexLabel)
                            {
                                AddHeaderErrorInTheResult(translations.IndexLabel);
                                isValid = false;
                            }
                            var quantityLabel = line1[3] as string;
                            // The group label must be in row 4 and the Response sub-label in row
                            // 5, at the response column that is read later.
                            if (quantityLabel == null || quantityLabel != translations.QuantityLabel
                                || line2[4] as string == null || line2[4] as string != translations.ResponseLabel)
                            {
                                AddHeaderErrorInTheResult(translations.QuantityLabel
                                    + " " + translations.ResponseLabel);
                                isValid = false;
                            }
                            var lengthLabel = line1[5] as string;
                            if (lengthLabel == null || lengthLabel != translations.LengthLabel
                                || line2[7] as string == null || line2[7] as string != translations.ResponseLabel)
                            {
                                AddHeaderErrorInTheResult(translations.LengthLabel
                                    + " " + translations.ResponseLabel);
                                isValid = false;
                            }
                            var widthLabel = line1[9] as string;
                            if (widthLabel == null || widthLabel != translations.WidthLabel
                                || line2[11] as string == null || line2[11] as string != translations.ResponseLabel)
                            {
                                AddHeaderErrorInTheResult(translations.WidthLabel
                                    + " " + translations.ResponseLabel);
                                isValid = false;
                            }
                            // Only the row 4 label is checked for amount, because amount has no
                            // sub-labels. The error text still appends the Response label.
                            var amountLabel = line1[14] as string;
                            if (amountLabel == null || amountLabel != translations.AmountLabel)
                            {
                                AddHeaderErrorInTheResult(translations.AmountLabel
                                    + " " + translations.ResponseLabel);
                                isValid = false;
                            }
                            var priceLabel = line1[15] as string;
                            if (priceLabel == null || priceLabel != translations.PriceLabel)
                            {
                                AddHeaderErrorInTheResult(translations.PriceLabel);
                                isValid = false;
                            }
                            var commentLabel = line1[17] as string;
                            if (commentLabel == null || commentLabel != translations.CommentLabel)
                            {
                                AddHeaderErrorInTheResult(translations.CommentLabel);
                                isValid = false;
                            }
                        }
                    }
                    else
                    {
                        result.Errors.Add(new PriceResponseImportResultDto
                        {
                            LineNumber = rowIdx + 1,
                            KeyTrad = "ResponseFileFormatError",
                            KeyTradEN = "Not a valid Response File"
                        });
                    }
                }

                // price rows
                if (isValid)
                {
                    // Reads from the first detail row. The loop stops before the row numbered
                    // LastRow.
                    rowIdx = 6;
                    while (rowIdx < workBook.LastRow)
                    {
                        // Fully empty rows are skipped. Any row with at least one non-empty cell
                        // is kept without checking its values, so the caller must validate each
                        // one.
                        if (GetRowData() && rowData.Count == 18)
                        {
                            // Values are stored as the raw cell objects. The index and article
                            // come from the enquiry columns 0 and 2, while quantity, length and
                            // width come from the response columns 4, 7 and 11.
                            result.ImportedRows.Add(new PriceResponseRow
                            {
                                RowIdx = rowIdx,
                                PriceEnquiryDetailIndex = rowData[0],
                                StockArticleName = rowData[2],
                                Quantity = rowData[4],
                                Length = rowData[7],
                                Width = rowData[11],
                                Amount = rowData[14],
                                Price = rowData[15],
                                ValuationUnit = rowData[16],
                                Comment = rowData[17]
                            });
                        }
                        // The index advances for skipped rows too, so RowIdx always equals the
                        // sheet row.
                        rowIdx++;
                    }
                }

                // Add header error in the result
                void AddHeaderErrorInTheResult(string details)
                {
                    result.Errors.Add(new PriceResponseImportResultDto
                    {
                        LineNumber = rowIdx + 1,
                        KeyTrad = "HeaderError",
                        KeyTradEN = "HeaderErrorEN",
                        Details = details
                    });
                }

                // Read row cell data
                bool GetRowData()
                {
                    // A new list is created on each call, so a list saved earlier, such as line1,
                    // is not changed.
                    rowData = new List<object>();
                    nbEmptyCellsInRow = 0;

                    // iterate all columns
                    for (int columnIdx = 0; columnIdx <= workBook.LastCol; columnIdx++)
                    {
                        // Type 2 is read as trimmed text, and types 1, 3 and 4 as numbers through
                        // getNumber. Any other type adds null and counts as empty.
                        switch (workBook.getType(rowIdx, columnIdx))
                        {
                            case 2:
                                rowData.Add(workBook.getText(rowIdx, columnIdx).Trim());
                                break;
                            case 1:
                            case 3:
                            case 4:
                                rowData.Add(workBook.getNumber(rowIdx, columnIdx));
                                break;
                            default:
                                rowData.Add(null);
                                nbEmptyCellsInRow++;
                                break;
                        }
                    }
                    // Returns false when there are no columns or every cell is empty. For example,
                    // 18 columns that are all empty give Count 18 and 18 empty cells, so the
                    // result is false.
                    return rowData.Count > 0 && rowData.Count > nbEmptyCellsInRow;
                }
            }
        }

        /// <summary>
        /// Price Response Import Model for Datatype ProductPurchasing
        /// </summary>
        internal class PriceResponseImportResult
        {
            /// <summary>
            /// SupplierReference stays null unless some sheet has a non-blank reference at row 2,
            /// column 5.
            /// </summary>
            private string supplierReference;

            /// <summary>
            /// Response Contract Lines
            /// </summary>
            public List<PriceResponseRow> ImportedRows
            {
                // ImportedRows starts as an empty list, so a file with no readable price rows
                // returns an empty list rather than null.
                get => this.contractLines;
                set => this.contractLines = value;
            }
            private List<PriceResponseRow> contractLines = new List<PriceResponseRow>();

            /// <summary>
            /// Errors List
            /// </summary>
            public List<IPriceResponseImportResultDto> Errors = new List<IPriceResponseImportResultDto>();

            /// <summary>
            /// Supplier reference
            /// </summary>
            public string SupplierReference
            {
                get => this.supplierReference;
                set => this.supplierReference = value;
            }
        }
        /// <summary>
        /// Supplier response for a product line Model
        /// </summary>
        internal class PriceResponseRow
        {
            /// <summary>
            /// Row Index
            /// </summary>
            public int RowIdx
            {
                // RowIdx is the zero-based sheet row. Add 1 to match the line numbers used in
                // Errors.
                get => this.rowIdx;
                set => this.rowIdx = value;
            }
            private int rowIdx;

            /// <summary>
            /// Index
            /// </summary>
            public object PriceEnquiryDetailIndex
            {
                // Each value below holds whatever the cell gave: trimmed text, a double from
                // getNumber, or null for an empty or unsupported cell.
                get => this.priceEnquiryDetailIndex;
                set => this.priceEnquiryDetailIndex = value;
            }
            private object priceEnquiryDetailIndex;

            /// <summary>
            /// StockArticleName
            /// </summary>
            public object StockArticleName
            {
                get => this.stockArticleName;
                set => this.stockArticleName = value;
            }
            private object stockArticleName;

            /// <summary>
            /// Response Quantity
            /// </summary>
            public object Quantity
            {
                get => this.quantity;
                set => this.quantity = value;
            }
            private object quantity;

            /// <summary>
            /// Response Length
            /// </summary>
            public object Length
            {
                get => this.length;
                set => this.length = value;
            }
            private object length;

            /// <summary>
            /// Response Width
            /// </summary>
            public object Width
            {
                get => this.width;
                set => this.width = value;
            }
            private object width;

            /// <summary>
            /// Response Amount
            /// </summary>
            public object Amount
            {
                get => this.amount;
                set => this.amount = value;
            }
            private object amount;

            /// <summary>
            /// Response Price
            /// </summary>
            public object Price
            {
                get => this.price;
                set => this.price = value;
            }
            private object price;

            /// <summary>
            /// Response ValuationUnit
            /// </summary>
            public object ValuationUnit
            {
                get => this.valuationUnit;
                set => this.valuationUnit = value;
            }
            private object valuationUnit;

            /// <summary>
            /// Response Comment
            /// </summary>
            public object Comment
            {
                get => this.comment;
                set => this.comment = value;
            }
            private object comment;
        }
        #endregion Import Result Purchase
    }
}
