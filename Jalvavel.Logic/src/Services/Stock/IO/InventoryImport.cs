/*
 * Reads an inventory spreadsheet from a stream and appends one InventoryDto per accepted data row
 * to the caller's inventories list. Import checks that the stream is not empty,
 * IsValidInventoryImportFile checks the file type and loads the workbook, and ImportInventoryFile
 * then walks every sheet. On each sheet, ImportInventorySheet takes the first non-blank row as the
 * header holding the inventory date, the next as the column header, and all later rows as data
 * lines, which ConvertInventoryLines maps into DTOs. Each sheet yields at most one error message,
 * and these are returned while the rows go into the shared list.
 */
namespace Jalvavel.Logic.Services.Stock.IO
{
    using ZalneBex.Stock;
    using SmartXLS;
    using System;
    using System.Collections.Generic;
    using System.IO;

    internal static class InventoryImport
    {
        /// <summary>
        /// Returns null, not an empty list, when the stream has zero length, so callers must handle
        /// both. Parsed rows are added to inventories rather than returned.
        /// </summary>
        public static List<string> Import(List<string> translatedList, string fileType, Stream dataStream, int cpyId, List<InventoryDto> inventories, bool isValuationEnabled, bool isProductManagementEnabled)
        {
            List<string> list = null;
            if (dataStream.Length != 0L)
            {
                WorkBook workBook = new WorkBook();
                if (IsValidInventoryImportFile(workBook, fileType, dataStream))
                {
                    list = ImportInventoryFile(translatedList, workBook, cpyId, inventories, isValuationEnabled, isProductManagementEnabled);
                }
            }
            return list;
        }

        public static string GetTradKeyInventoryDate()
        {
            return InventoryImportFormatHeader.GetTradKeyInventoryDate();
        }

        /// <summary>
        /// Either returns true or throws, never false, so the check in Import only passes or lets
        /// the exception propagate.
        /// </summary>
        private static bool IsValidInventoryImportFile(WorkBook workBook, string fileType, Stream dataStream)
        {
            // Upper-casing makes the comparison against the three accepted types case-insensitive.
            string str = fileType.ToUpperInvariant();
            if (str != ok.clk(26709) && str != ok.clk(26704) && str != ok.clk(26698))
            {
                throw new Exception(ok.clk(26693));
            }

            workBook.read(dataStream);
            return true;
        }

        private static List<string> ImportInventoryFile(List<string> translatedList, WorkBook workBook, int cpyId, List<InventoryDto> inventories, bool isValuationEnabled, bool isProductManagementEnabled)
        {
            List<string> list = new List<string>();
            for (int i = 0; i < workBook.NumSheets; i++)
            {
                // ImportInventorySheet reads rows through workBook, so the current sheet must be
                // selected before the call.
                workBook.Sheet = i;
                string text2 = ImportInventorySheet(translatedList, workBook, inventories, cpyId, isValuationEnabled, isProductManagementEnabled);
                // A sheet that parsed without error adds nothing, so an empty result means no
                // sheet reported a problem.
                if (!string.IsNullOrEmpty(text2))
                {
                    list.Add(text2);
                }
            }

            return list;
        }

        private static string ImportInventorySheet(List<string> translatedList, WorkBook workBook, List<InventoryDto> inventories, int cpyId, bool isValuationEnabled, bool isProductManagementEnabled)
        {
            string errorMessage = string.Empty;
            List<InventoryImportFormat> list = new List<InventoryImportFormat>();
            InventoryImportFormatHeader header = null;
            InventoryImportFormatLineHeader lineHeader = null;
            // LastRow and LastCol are used as inclusive bounds.
            for (int i = 0; i <= workBook.LastRow; i++)
            {
                var cells = new List<object>();
                int emptyCells = 0;
                for (int j = 0; j <= workBook.LastCol; j++)
                {
                    // Types 1, 3 and 4 are read as numbers, type 2 as trimmed text, and anything
                    // else counts as blank.
                    switch (workBook.getType(i, j))
                    {
                        case 1:
                            cells.Add(workBook.getNumber(i, j));
                            break;
                        case 2:
                            cells.Add(workBook.getText(i, j).Trim());
                            break;
                        case 3:
                        case 4:
                            cells.Add(workBook.getNumber(i, j));
                            break;
                        default:
                            // Before the column header is accepted, blank cells are dropped, so
                            // the header rows are compacted. Afterwards a null keeps every cell
                            // aligned with its column.
                            if (lineHeader != null)
                            {
                                cells.Add(null);
                                emptyCells++;
                            }
                            break;
                    }
                }

                // Wholly blank rows are skipped. For example, a data row of five blank cells gives
                // Count 5 and emptyCells 5, so it is ignored.
                if (cells.Count > 0 && cells.Count > emptyCells)
                {
                    if (header == null)
                    {
                        header = InventoryImportFormatHeader.ImportLine(translatedList, cells);
                        // A date that is not later than the current local time is accepted, and
                        // parsing moves on to the next row.
                        if (!(header.DateInventory > DateTime.Now))
                        {
                            continue;
                        }

                        // A future inventory date ends this sheet before any data line is
                        // collected.
                        errorMessage = ok.clk(28596);
                        break;
                    }

                    if (lineHeader == null)
                    {
                        lineHeader = InventoryImportFormatLineHeader.ImportLine(cells, isValuationEnabled, isProductManagementEnabled);
                        if (lineHeader.IsValid)
                        {
                            continue;
                        }

                        // The first rejected column header ends the sheet, and a wrong column
                        // count gets its own message.
                        if (lineHeader.Error == InventoryImportFormatLineHeader.ImportLineStatus.IncorrectColumnNumber)
                        {
                            errorMessage = ok.clk(28562);
                            break;
                        }

                        errorMessage = ok.clk(28657);
                        break;
                    }

                    InventoryImportFormat inventoryImportFormat = InventoryImportFormat.ImportLine(cells, isValuationEnabled, isProductManagementEnabled);
                    // Converts the zero-based row index to a one-based row number, so index 4 is
                    // reported as row 5.
                    inventoryImportFormat.ImportRowNumber = i + 1;
                    // Invalid rows, and rows with no quantity text, are dropped without any
                    // message.
                    if (inventoryImportFormat.IsValid && !string.IsNullOrEmpty(inventoryImportFormat.InventoryText))
                    {
                        list.Add(inventoryImportFormat);
                    }
                }
            }

            // Runs even after an error. In that case list is empty, because lines are only
            // collected once both headers are accepted, so a null header is never read.
            ConvertInventoryLines(inventories, header, list, cpyId);
            return errorMessage;
        }

        private static void ConvertInventoryLines(List<InventoryDto> inventories, InventoryImportFormatHeader inventoryImportHeader, List<InventoryImportFormat> inventoriesImportLines, int cpyId)
        {
            foreach (InventoryImportFormat item in inventoriesImportLines)
            {
                InventoryDto inventoryDto = new InventoryDto();
                inventoryDto.StockArticle = new StockArticleDto();
                inventoryDto.StockArticle.Material = new ZalneBex.Base.MaterialDto();
                inventoryDto.StockArticle.Material.Name = item.Material;
                inventoryDto.StockArticle.Treatment = new ZalneBex.Base.TreatmentDto();
                inventoryDto.StockArticle.Treatment.Name = item.Treatment;
                inventoryDto.StockArticle.Profile = new ZalneBex.Base.ProfileDto();
                inventoryDto.StockArticle.Profile.Name = item.ProfileName;
                inventoryDto.StockArticle.Product = new ZalneBex.Base.ProductDto();
                inventoryDto.StockArticle.Product.Name = item.ProductName;
                inventoryDto.Storage = new ZalneBex.Base.StorageDto();
                inventoryDto.Storage.Name = item.Warehouse;
                inventoryDto.Storage.CompanyId = cpyId;
                inventoryDto.Location = new ZalneBex.Base.LocationDto();
                inventoryDto.Location.Name = item.Location;
                inventoryDto.Tracking = new TrackingDto();
                inventoryDto.Tracking.Number = item.TrackingId;
                inventoryDto.Tracking.CompanyId = cpyId;
                // Every row on the sheet shares the date from the header row.
                inventoryDto.InventoryDateTime = inventoryImportHeader.DateInventory;
                inventoryDto.CompanyId = cpyId;
                // A length of zero or less leaves the DTO default, while the raw text is always
                // kept in ImportLength. Width follows the same rule.
                if (item.Length > 0.0)
                {
                    inventoryDto.Length = item.Length;
                }
                inventoryDto.ImportLength = item.LengthText;
                if (item.Width > 0.0)
                {
                    inventoryDto.Width = item.Width;
                }
                inventoryDto.ImportWidth = item.WidthText;
                inventoryDto.Price = item.InventoryPrice;
                inventoryDto.ImportPrice = item.InventoryPriceText;
                // A missing quantity becomes 0, and the original text is kept in ImportQuantity.
                inventoryDto.Quantity = item.Inventory ?? 0.0;
                inventoryDto.PlateOffcut = new ZalneBex.Nesting.PlateOffcutDto();
                inventoryDto.PlateOffcut.Name = item.Offcut;
                // The offcut name is stored both on the nested PlateOffcut and directly on the
                // DTO.
                inventoryDto.PlateOffcutName = item.Offcut;
                inventoryDto.Supplier = new SupplierDto();
                inventoryDto.Supplier.Name = item.Supplier;
                inventoryDto.CertificateNumber = item.CCPU;
                inventoryDto.HeatNumbers = item.Casting;
                inventoryDto.ImportRowNumber = item.ImportRowNumber;
                inventoryDto.ImportQuantity = item.InventoryText;
                inventories.Add(inventoryDto);
            }
        }
    }
}
