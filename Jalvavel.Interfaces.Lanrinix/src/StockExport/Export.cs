/*
 * Exports stock movements into a two-sheet XLSX workbook in the export folder. GetDataInterface
 * resolves the data source once per instance: it reads the company parameter LINK_STOCK_IN, loads
 * that link's DLL from the interface folder and keeps its import object if it also implements
 * IGetDataInterface. Run queries the LanrinixStockExport table from the stored end date and last
 * id up to the current week start, writes a movement sheet and an article sheet from the same
 * rows, and saves the file. The resume point in the options advances only after the workbook is
 * written, and any exception is logged through the threading manager.
 */
using SmartXLS;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Link;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

#pragma warning disable CS0618

namespace Jalvavel.Interfaces.Lanrinix.StockExport
{
    [LinkObjectInfo(1)]
    public class Export : IFeedbackDataExport
    {
        private bool readOnly;
        private FeatureInfo softProtect = null;
        private ExportOptions options;
        /// <summary>
        /// Cached once found, so a later change to LINK_STOCK_IN has no effect on this instance.
        /// </summary>
        private IGetDataInterface idataInterface;
        private NormeLin.Base.Link.Link_Row linkRow;

        public bool HasOptions
        {
            get
            {
                return false;
            }
        }
        public string Name
        {
            get
            {
                return @"TELVOTRO LANRINIX Strandsnijlijst export";
            }
        }
       

        public Export()
        {
            if (Manager.Initialized)
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            options = new ExportOptions();
        }
        /// <summary>
        /// Returns true when a data interface is available. While it is still missing, every call
        /// repeats the lookup, so a link configured later is picked up on the next run.
        /// </summary>
        private bool GetDataInterface()
        {
            if (idataInterface == null)
            {
                if (linkRow == null)
                {
                    // The parameter defaults to 0, and any value of 0 or below means no link is
                    // configured. linkRow then stays null and the method returns false.
                    int linkId = ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(NormeLin.Base.Param.Param_Factory.ValeurParam(CurrentCompany.ID, "LINK_STOCK_IN", 0));
                    if (linkId > 0)
                    {
                        var t = NormeLin.Base.Link.Link_Factory.GetById(linkId);
                        linkRow = t.GetFirst();
                    }
                }
                if (linkRow != null)
                {
                    var linkDll = LinkDllLoader.GetDllLoader(StringFunctions.AddSlashToDirectory(Variables.InterfaceFolder) + linkRow.LNK_DLL);
                    LinkType linkType = (LinkType)linkRow.LNK_TYP.ToEnumType(typeof(LinkType), LinkType.None);
                    // LNK_TYP falls back to LinkType.None and LNK_DLL_ORD to -1 when they don't
                    // convert. Only the first matching link object is used.
                    var linkObj = linkDll.LinkObjectCollection.GetItems(linkType, ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(linkRow.LNK_DLL_ORD, -1));
                    if (linkObj != null)
                    {
                        if (linkObj.Length > 0)
                        {
                            // The instance must be both an ILinkImport and an IGetDataInterface.
                            // Otherwise idataInterface stays null and Run skips straight to the
                            // completed log.
                            var importObj = linkObj[0].GetInstance() as ILinkImport;
                            if (importObj != null)
                            {
                                idataInterface = importObj as IGetDataInterface;
                            }
                        }
                    }
                }
            }
            return idataInterface != null;
        }
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            if (!CheckLicense())
                throw new ProtectException((string)null);
            try
            {

                Log.WriteLog(LogEventType.ExportStarted, "LANRINIX STOCK export run", "", "");
                if (GetDataInterface())
                {
                    int latesLastId = options.LatestSuccessfulExportLastId;
                    // dateNow is the GetFirstDayOfWeek result for now, not the current time. It is
                    // the query's end date and becomes the next run's start date.
                    DateTime dateNow = DateTimeFunctions.GetFirstDayOfWeek(DateTime.Now);
                    DateTime latestDate = options.LatestSuccessfulExportEndDate;
                    if (latestDate == DateTime.MinValue)
                        latestDate = dateNow;
                    // Dates go to the query as 8-digit yyyyMMdd strings, not as date parameters.
                    var p = new SpDbParameterCollection()
                    {
                        { new SpDbParameter("BEG_DAT", DbType.String, latestDate.ToString("yyyyMMdd")) },
                        { new SpDbParameter("LAST_ID", DbType.Int32, latesLastId) },
                        { new SpDbParameter("END_DAT", DbType.String, dateNow.ToString("yyyyMMdd")) },
                    };


                    var dt = idataInterface.GetTable("LanrinixStockExport", p);
                    if (dt != null)
                    {
                        int rowCount = 0;
                        int newLastId = 0;
                        // A null or empty result writes no file and leaves the options unchanged,
                        // so the next run sends the same BEG_DAT and LAST_ID.
                        if ((dt.Rows?.Count ?? 0) > 0)
                        {
                            var workBook = new WorkBook();
                            // Each sheet has headers in row 0 and data from row 1, which is why
                            // rowCount starts at 1.
                            workBook.NumSheets = 2;
                            workBook.setSheetName(0, "Beweging");
                            workBook.setSheetName(1, "Arikel stam");
                            workBook.Sheet = 0;
                            rowCount = 1;

                            int colIndex;
                            var headerRow = new List<string> {
                                "Bew. id",
                                "Datum",
                                "Kode",
                                "Aantal",
                                "Item CODE",
                                "Waarde",
                                "Asset",
                                "Rendita",
                                "Dubbel span",
                                "Query",
                                "Batch",
                                "Ripresa",
                                "Aanvraag",
                                "Leverancier",
                                "Artikel",
            
                            };
                            colIndex = 0;
                            // The lambda shares colIndex, so the headers fill columns 0 upward in
                            // list order.
                            headerRow.ForEach(header => workBook.setText(0, colIndex++, header));
                            foreach (DataRow row in dt.Rows)
                            {
                                // Tracks the largest MOV_INT_SRL seen. A value that doesn't
                                // convert counts as 0.
                                if (row["MOV_INT_SRL"].ToInt32(0) > newLastId)
                                    newLastId = row["MOV_INT_SRL"].ToInt32(0);
                                // Columns are written by position: each set call advances
                                // colIndex, so adding or removing one call shifts every later
                                // column on this sheet.
                                colIndex = 0;
                                workBook.setText(rowCount, colIndex++, row["CODE"].ToString());
                                string itcCod = row["ITC_COD"].ToString();
                                double itcDsl = row["ITC_DSL"].ToDoubleEx(0d);
                                // Formatted with the current culture. For example, ITC_COD "A1"
                                // and ITC_DSL 12.5 give "A1-12.5", or "A1-12,5" where the comma is
                                // the decimal separator.
                                workBook.setText(rowCount, colIndex++, $"{itcCod}-{itcDsl}");
                                double refTxt1 = row["MOV_NUM"].ToDoubleEx(0d);
                                workBook.setNumber(rowCount, colIndex++, refTxt1);
                                workBook.setNumber(rowCount, colIndex++, 0.0);
                                // MOV_DAT must hold at least eight characters as year, month and
                                // day. Shorter text makes Substring throw, and a part that
                                // converts to 0 makes the DateTime constructor throw. Either way
                                // the whole run ends in the catch, with no file written and no
                                // options saved.
                                DateTime movDat1 = new DateTime(row["MOV_DAT"].ToString().Substring(0, 4).ToInt32(0), row["MOV_DAT"].ToString().Substring(4, 2).ToInt32(0), row["MOV_DAT"].ToString().Substring(6, 2).ToInt32(0));
                                workBook.setText(rowCount, colIndex++, "");
                                // ITC_COD, fifteen spaces, then the date in the current culture's
                                // short format.
                                string refTxt2 = $"{itcCod}               {movDat1.ToShortDateString()}";
                                workBook.setText(rowCount, colIndex++, "");
                                workBook.setText(rowCount, colIndex++, row["MOV_TXT1"].ToString());
                                workBook.setText(rowCount, colIndex++, refTxt2);
                                workBook.setText(rowCount, colIndex++, row["MOV_TXT2"].ToString());
                                double purUnt = row["PUR_UNT"].ToDoubleEx(0d);
                                workBook.setNumber(rowCount, colIndex++, purUnt);
                                workBook.setText(rowCount, colIndex++, "");
                                workBook.setEntry(rowCount, colIndex++, movDat1.ToShortDateString());
                                rowCount++;
                            }
                            // The name has minute resolution (yyMMddHHmm), so two runs within the
                            // same minute share a base name; a numeric suffix keeps them apart.
                            string fileName = Path.Combine(exportFolderPath, $"Lanrinix_{DateTime.Now.ToString("yyMMddHHmm")}"); ;
                            // The second sheet reuses the same rows, so an article moved several
                            // times appears once per movement.
                            workBook.Sheet = 1;
                            colIndex = 0;
                            headerRow = new List<string> {
                                "Kode at",
                                "Codice set",
                                "CODE SOC",
                                "Lunghe zz",
                                "Larghezza",
                                "Ugello 1",
                                "Ugello 2",
                                "Ugello 3",
                                "Ugello 4",
                                "Ugello 5",
                                "Ugello 6",
                                "Tipologie",
                                "Impugnatui",
                                "Materiale",
                                "Foto",
                            };
                            colIndex = 0;
                            headerRow.ForEach(header => workBook.setText(0, colIndex++, header));
                            rowCount = 1;
                            foreach (DataRow row in dt.Rows)
                            {
                                if (row["MOV_INT_SRL"].ToInt32(0) > newLastId)
                                    newLastId = row["MOV_INT_SRL"].ToInt32(0);
                                colIndex = 0;
                                workBook.setText(rowCount, colIndex++, row["ITC_COD"].ToString());
                                double itcDsl = row["ITC_DSL"].ToDoubleEx(0d);
                                // Here ITC_DSL is written as a number, while the movement sheet
                                // embeds it in text.
                                workBook.setNumber(rowCount, colIndex++, itcDsl);
                                workBook.setText(rowCount, colIndex++, "");
                                workBook.setNumber(rowCount, colIndex++, 0.0);
                                workBook.setText(rowCount, colIndex++, "");
                                workBook.setText(rowCount, colIndex++, "");
                                workBook.setText(rowCount, colIndex++, "");
                                workBook.setText(rowCount, colIndex++, "");
                                workBook.setText(rowCount, colIndex++, "");
                                workBook.setText(rowCount, colIndex++, "");
                                workBook.setText(rowCount, colIndex++, "");
                                workBook.setText(rowCount, colIndex++, "");
                                workBook.setText(rowCount, colIndex++, "");
                                workBook.setText(rowCount, colIndex++, "");
                                rowCount++;

                            }

                            string baseFileName = fileName;
                            fileName = Path.ChangeExtension(baseFileName, ".xlsx");
                            // Tries Lanrinix_<stamp>.xlsx first, then appends _1, _2 and so on
                            // until the name is free.
                            for (int suffix = 1; File.Exists(fileName); suffix++)
                                fileName = Path.ChangeExtension($"{baseFileName}_{suffix}", ".xlsx");
                            workBook.writeXLSX(fileName);
                            Log.WriteLog(LogEventType.ExportStarted, $"LANRINIX STOCK REPORT XLSX: {fileName}\nDates: {latestDate.ToString("yyyyMMdd")}-{dateNow.ToString("yyyyMMdd")}\t{(int)latesLastId}-{(int)newLastId}", "", "");
                            // The next run passes these values as LAST_ID and BEG_DAT. Because
                            // they are set only after writeXLSX returns, a failed write keeps the
                            // previous resume point.
                            options.LatestSuccessfulExportLastId = newLastId;
                            options.LatestSuccessfulExportEndDate = dateNow;
                            options.SaveAfterRun = true;
                        }
                    }
                }
                Log.WriteLog(LogEventType.ExportStarted, "LANRINIX STOCK export completed", "", "");
            }
            catch (Exception ex)
            {
                // Exceptions from lookup, query, row parsing or writing all end here, so the
                // completed log line is not written for a failed run.
                exportThreading.AddLogMessage(ex);
            }
        }
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new ProtectException((string)null);
            DialogResult dialogResult = DialogResult.None;
            // Uses the StockExport options manager with the current options object and the
            // read-only flag set by SetReadOnly.
            var om = new FormExportOptionsManager(options, readOnly);
            try
            {
                om.Load();
                dialogResult = ((Jalvavel.Forms.FormManager<FormExportOptions>)om).ShowDialog();
            }
            finally
            {
                if (om != null)
                    om.Dispose();
            }
            return dialogResult;
        }

        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                var exportOptions = options as ExportOptions;
                // A null argument is ignored; a non-null argument of another options type is
                // rejected.
                if (exportOptions == null)
                    throw new ArgumentOutOfRangeException();
                this.options = exportOptions;
            }
        }

        public LinkOptions GetOptions()
        {
            return options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        public void DeserializeOptions(string xml)
        {
            options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            // Falls back to default options, so the next Run behaves like a first run.
            if (options == null)
                options = new ExportOptions();
        }

        public bool CheckLicense()
        {
            return NormeLin.Base.Link.LinkExtensions.CheckFeedbackDataExportLicense(softProtect);
        }
        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }
    }
}
