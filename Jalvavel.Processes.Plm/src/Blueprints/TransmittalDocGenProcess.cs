/*
 * Builds the documents for a batch of transmittals: each request yields either an Excel workbook
 * drawn cell by cell with SmartXLS or a PDF obtained from the report manager. OnRun walks the
 * requests in order. When a request has no contacts, it first loads them from the transmittal's
 * recipient records. It then dispatches on the wanted type and wraps each stream, or an error
 * text, in a TransmittalDoc. GenerateAsExcel lays out the workbook top-down: the header block, the
 * logo, the To and Cc recipient lists, the two-row column header and one row per action. Each
 * section's start row is computed from where the previous one ended, so the steps must run in this
 * order.
 */
using Newtonsoft.Json.Linq;
using ValvoNia.Cad;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ValvoNia.Base;
using System.IO;
using ValvoNia.Base.Tools;
using NormeLin.Plm;
using ValvoNia.Base.Collections;
using Jalvavel.Edition;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Contact;
using NormeLin.Base.Company;
using System.Management.Instrumentation;
using SmartXLS;
using NormeLin.Plm.Transmittal;
using NormeLin.Plm.TransmittalAction;
using NormeLin.Plm.TransmittalActionTemplate;
using NormeLin.Plm.TransmittalRecipient;

namespace Jalvavel.Processes.Plm.Blueprints
{
    /// <summary>
    /// Takes a sequence of generation requests and produces one TransmittalDoc per request whose
    /// DocTypeWanted is Excel or PDF; OnRun adds no result for any other value.
    /// </summary>
    public class TransmittalDocGenProcess : ApplicationProcess<IEnumerable<TransmittalDocGenParam>, IEnumerable<TransmittalDoc>>
    {
        private const int RowNbMax = 20;
        private const int RowHeight = 275;

        /// <summary>
        /// Returns an in-memory XLSX positioned at 0, which the caller then owns. Column 0 is
        /// hidden and holds numeric ids: the transmittal id in the first cell and each action's id
        /// on its row. Columns 1 to 12 carry the visible content. Rows are placed by running
        /// counters rather than fixed positions, so the table moves down as the recipient list
        /// grows.
        /// </summary>
        private Stream GenerateAsExcel(Transmittal_Row transmittalRow, TransmittalAction_Table taTab, EmailContactList emailContacts)
        {
            // Both lookups run once, before any drawing. The per-action loop searches the template
            // table in memory, and both recipient queries join against the loaded contacts.
            var actionTempTable = TransmittalActionTemplate_Factory.GetByCpyId(CurrentCompany.ID);
            var ctctTab = Contact_Factory.GetByIds(emailContacts.Select(emc => emc.ConId).ToList());
            var ms = new MemoryStream();
            using (var workBook = new WorkBook())
            {
                workBook.insertSheets(0, 1);
                // The sheet name is taken from the transmittal number through SP_Substring(0, 31);
                // Excel caps sheet names at 31 characters.
                workBook.setSheetName(0, (transmittalRow.TTL_NUM + "").SP_Substring(0, 31));

                int curRowIdx;
                RangeStyle rangeStyle;
                int imageRowIdxRef;

                workBook.Sheet = 0;
                workBook.deleteSheets(1, 1);
                // Hiding column 0 keeps the id cells written by setNumber out of the printed and
                // visible layout while leaving them in the file.
                workBook.setColHidden(0, true);

                //column width
                for (int colIdx = 1; colIdx <= 8; colIdx++)
                {
                    // Columns 1 to 8, 10 and 11 share one narrow width. Columns 9 and 12 are
                    // widened because they hold the sending and response remarks.
                    workBook.setColWidth(colIdx, 2750);
                }
                workBook.setColWidth(9, 17875);
                workBook.setColWidth(10, 2750);
                workBook.setColWidth(11, 2750);
                workBook.setColWidth(12, 17875);

                // Calling getRangeStyle with no range sets the font and top alignment as the base
                // for the whole sheet. The ranged styles that follow only override the size or
                // italics.
                rangeStyle = workBook.getRangeStyle();
                {
                    rangeStyle.FontName = "Microsoft Sans Serif";
                    rangeStyle.VerticalAlignment = RangeStyle.VerticalTop;
                    workBook.setRangeStyle(rangeStyle);
                }

                //print setup
                workBook.PrintLandscape = true;
                workBook.PrintTopMargin = 0.75;
                workBook.PrintBottomMargin = 0.75;
                workBook.PrintLeftMargin = 0.25;
                workBook.PrintRightMargin = 0.25;
                // Fit-to-page with one horizontal page makes all 12 visible columns print on a
                // single landscape page width, however many action rows there are.
                workBook.PrintScaleFitToPage = true;
                workBook.PrintScaleFitHPages = 1;

                // Rows 0 to 2 form the title block: labels and values in columns 1 to 3 get the
                // larger size, and the comment cells that start at column 5 get a smaller one.
                // Auto row height lets these rows grow to fit them.
                rangeStyle = workBook.getRangeStyle(0, 1, 2, 3);
                rangeStyle.FontSize = 400;
                workBook.setRangeStyle(rangeStyle, 0, 1, 2, 3);
                rangeStyle = workBook.getRangeStyle(0, 5, 2, 5);
                rangeStyle.FontSize = 300;
                workBook.setRangeStyle(rangeStyle, 0, 5, 2, 5);
                workBook.setRowHeightAuto(0, true);
                workBook.setRowHeightAuto(1, true);
                workBook.setRowHeightAuto(2, true);

                rangeStyle = workBook.getRangeStyle(0, 1, 2, 1);
                rangeStyle.FontItalic = true;
                workBook.setRangeStyle(rangeStyle, 0, 1, 2, 1);
                // ToInt32(0) turns an id that does not convert into 0 rather than failing.
                workBook.setNumber(0, 0, transmittalRow.TTL_ID.ToInt32(0));

                workBook.setText(0, 1, Traduction.TradWord("Numéro du Bordereau"));
                ExcelExtension.MergeCells(workBook, 0, 1, 0, 2);
                workBook.setText(0, 3, transmittalRow.TTL_NUM + "");
                ExcelExtension.MergeCells(workBook, 0, 3, 0, 4, 3);
                // Each header line follows the same pattern: the label is merged over columns 1
                // and 2, and the value over 3 and 4. The sent and response lines also merge their
                // comment over columns 5 to 9.
                workBook.setText(1, 1, Traduction.TradWord("Date du Bordereau"));
                ExcelExtension.MergeCells(workBook, 1, 1, 1, 2);
                // Unlike the texts around them, the dates go through setEntry with a string from
                // ToExcelDateString.
                workBook.setEntry(1, 3, transmittalRow.TTL_SENT_DATE.ToExcelDateString());
                ExcelExtension.MergeCells(workBook, 1, 3, 1, 4);
                workBook.setText(1, 5, transmittalRow.TTL_SENT_CMT + "");
                ExcelExtension.MergeCells(workBook, 1, 5, 1, 9, 1);
                workBook.setText(2, 1, Traduction.TradWord("Date de réponse attendue"));
                ExcelExtension.MergeCells(workBook, 2, 1, 2, 2);
                workBook.setEntry(2, 3, transmittalRow.TTL_RESP_BY_DATE.ToExcelDateString());
                ExcelExtension.MergeCells(workBook, 2, 3, 2, 4);
                workBook.setText(2, 5, transmittalRow.TTL_RESP_CMT + "");
                ExcelExtension.MergeCells(workBook, 2, 5, 2, 9, 1);

                // The value -1 means no logo. It makes imageRowIdxRef + 1 equal 0 in the header
                // placement, so the recipient list alone then decides where the table starts.
                imageRowIdxRef = -1;
                var comp = Company_Factory.GetById(CurrentCompany.ID).GetFirst();
                // The logo bytes are only decoded when the company has a value in CPY_LOGO. The
                // picture is anchored at column 12, row 0, beyond the merged header cells.
                if (!comp.CPY_LOGO.IsNullOrDbNull())
                {
                    using (var ms2 = new MemoryStream((byte[])comp.CPY_LOGO))
                    {
                        using (var bitmap = new Bitmap(ms2))
                        {
                            imageRowIdxRef = workBook.AddPicture(bitmap, 12, 0, 13, -1);
                        }
                    }
                }
                // Recipients start at row 5, leaving rows 3 and 4 empty under the title block.
                // Each group's label shares a row with its first name, and the counter advances
                // once per listed contact.
                int rowReceiverIdx = 5;
                workBook.setText(rowReceiverIdx, 1, Traduction.TradWord("Distribution : réceptionnaire(s) direct(s)"));
                // The inner join keeps only email contacts whose ConId matches a loaded contact,
                // so unmatched ids are left out. A ConId listed twice in emailContacts yields two
                // rows. Names are sorted so the list order does not depend on input order.
                var emCtcts = emailContacts.Where(emc => emc.EmailContactType == ValvoNia.Base.Enums.EmailContactType.To).Join(ctctTab, emc => emc.ConId, ctct => ctct.CON_ID.ToInt32(0), (emc, ctct) => new { Name = ctct.ToString(false), Email = ctct.CON_EML + "" }).OrderBy(r => r.Name).ToList();
                foreach (var x in emCtcts)
                {
                    workBook.setText(rowReceiverIdx, 2, x.Name);
                    workBook.setText(rowReceiverIdx, 4, x.Email);
                    rowReceiverIdx++;
                }
                workBook.setText(rowReceiverIdx, 1, Traduction.TradWord("Pour Information : CC"));
                // When a group is empty, no row is consumed. Example: two To and one Cc contacts
                // put To names on rows 5 and 6, the Cc label and name on row 7, and leave
                // rowReceiverIdx at 8 before the blank-row increment.
                var emCtctsCC = emailContacts.Where(emc => emc.EmailContactType == ValvoNia.Base.Enums.EmailContactType.Cc).Join(ctctTab, emc => emc.ConId, ctct => ctct.CON_ID.ToInt32(0), (emc, ctct) => new { Name = ctct.ToString(false), Email = ctct.CON_EML + "" }).OrderBy(r => r.Name).ToList();
                foreach (var x in emCtctsCC)
                {
                    workBook.setText(rowReceiverIdx, 2, x.Name);
                    workBook.setText(rowReceiverIdx, 4, x.Email);
                    rowReceiverIdx++;
                }
                rowReceiverIdx++;

                //headers
                curRowIdx = System.Math.Max(imageRowIdxRef + 1, rowReceiverIdx);
                workBook.setText(curRowIdx, 1, Traduction.TradWord("N°"));
                // The two-row header either merges a cell vertically (N°, Origin, Remarks) or puts
                // a group title over two or three sub-columns on the second row (Revision,
                // Document, File, Action).
                ExcelExtension.MergeCells(workBook, curRowIdx, 1, curRowIdx + 1, 1, 2, 1);
                ExcelExtension.SetBorderCells(workBook, curRowIdx, 1, curRowIdx + 1, 1, 2);
                workBook.setText(curRowIdx, 2, Traduction.TradWord("REVISION"));
                workBook.setText(curRowIdx + 1, 2, Traduction.TradWord("Ref"));
                ExcelExtension.AlignCells(workBook, curRowIdx + 1, 2, -1, -1, 3);
                workBook.setText(curRowIdx + 1, 3, Traduction.TradWord("Revision"));
                ExcelExtension.SetBorderCells(workBook, curRowIdx, 2, curRowIdx + 1, 3, 2, -1, -1, -1, -1, -1, -1, -1, 4);
                ExcelExtension.MergeCells(workBook, curRowIdx, 2, curRowIdx, 3, 2);
                workBook.setText(curRowIdx, 4, Traduction.TradWord("Document"));
                workBook.setText(curRowIdx + 1, 4, Traduction.TradWord("Type"));
                workBook.setText(curRowIdx + 1, 5, Traduction.TradWord("Name"));
                ExcelExtension.SetBorderCells(workBook, curRowIdx, 4, curRowIdx + 1, 5, 2, -1, -1, -1, -1, -1, -1, -1, 4);
                ExcelExtension.MergeCells(workBook, curRowIdx, 4, curRowIdx, 5, 2);
                workBook.setText(curRowIdx, 6, Traduction.TradWord("Origin"));
                ExcelExtension.SetBorderCells(workBook, curRowIdx, 6, curRowIdx + 1, 6, 2);
                ExcelExtension.MergeCells(workBook, curRowIdx, 6, curRowIdx + 1, 6, 2, 1);
                workBook.setText(curRowIdx, 7, Traduction.TradWord("File"));
                workBook.setText(curRowIdx + 1, 7, Traduction.TradWord("Name"));
                workBook.setText(curRowIdx + 1, 8, Traduction.TradWord("Size"));
                ExcelExtension.AlignCells(workBook, curRowIdx + 1, 8, -1, -1, 3);
                ExcelExtension.SetBorderCells(workBook, curRowIdx, 7, curRowIdx + 1, 8, 2, -1, -1, -1, -1, -1, -1, -1, 4);
                ExcelExtension.MergeCells(workBook, curRowIdx, 7, curRowIdx, 8, 2);
                workBook.setText(curRowIdx, 9, Traduction.TradWord("Remarks"));
                ExcelExtension.SetBorderCells(workBook, curRowIdx, 9, curRowIdx + 1, 9, 2);
                ExcelExtension.MergeCells(workBook, curRowIdx, 9, curRowIdx + 1, 9, 2, 1);
                workBook.setText(curRowIdx, 10, Traduction.TradWord("Action"));
                workBook.setText(curRowIdx + 1, 10, Traduction.TradWord("Taken"));
                workBook.setText(curRowIdx + 1, 11, Traduction.TradWord("Condition"));
                workBook.setText(curRowIdx + 1, 12, Traduction.TradWord("Remarks"));
                ExcelExtension.SetBorderCells(workBook, curRowIdx, 10, curRowIdx + 1, 12, 2, -1, -1, -1, -1, -1, -1, -1, 4);
                ExcelExtension.MergeCells(workBook, curRowIdx, 10, curRowIdx, 12, 2);
                workBook.setRowHeight(curRowIdx, 300);
                workBook.setRowHeight(curRowIdx, 300);

                // The validation's Formula1 names dvTransmittalCondResp, a defined name set near
                // the end of the method. It is attached to the Condition column only after the
                // file rows are known.
                DataValidation dvRespCond = workBook.CreateDataValidation();
                dvRespCond.Type = DataValidation.eUser;
                dvRespCond.Formula1 = "dvTransmittalCondResp";
                dvRespCond.Type = DataValidation.eUser;

                // Data starts directly under the two header rows. In the running example, header
                // row 9 gives a first action on row 11.
                int filesRowIdxMin = curRowIdx + 2;
                int rowFileListIdx = filesRowIdxMin;

                foreach (TransmittalAction_Row tac in taTab)
                {
                    // A missing template leaves tat null. The null-conditional plus the
                    // concatenation with "" then writes an empty Action cell instead of throwing.
                    var tat = actionTempTable.Where(t => t.TAT_ID.ToInt32(0) == tac.TAT_ID.ToInt32(0)).FirstOrDefault();
                    workBook.setNumber(rowFileListIdx, 0, tac.TAC_ID.ToInt32(0));
                    workBook.setText(rowFileListIdx, 1, tac.BPR_NAM + "");
                    workBook.setNumber(rowFileListIdx, 2, tac.BPR_REV.ToInt32(0));
                    workBook.setText(rowFileListIdx, 3, tac.BPR_REV_MARK + "");
                    // ENTITY_TYPE 0 is labelled Bplan; any other value, including one that fails
                    // to convert, is labelled Montage.
                    workBook.setText(rowFileListIdx, 4, (tac.ENTITY_TYPE.ToInt32(0) == 0) ? Traduction.TradWord("Bplan") : Traduction.TradWord("Montage"));
                    workBook.setText(rowFileListIdx, 5, tac.ENTITY_NAME + "");
                    workBook.setText(rowFileListIdx, 6, tac.BPR_AUTH + "");
                    workBook.setText(rowFileListIdx, 7, tac.DOC_NAM_ORIG + "");
                    // DOC_SIZE is stored as a raw count and written as formatted text, so the Size
                    // cell is right-aligned text rather than a number.
                    workBook.setText(rowFileListIdx, 8, ElnoRa.FileSizeFormater.StrFormatByteSize(tac.DOC_SIZE.ToLong(0)));
                    workBook.setText(rowFileListIdx, 9, tac.TAC_SEND_CMT + "");
                    workBook.setText(rowFileListIdx, 10, tat?.TAT_NAM + "");
                    workBook.setText(rowFileListIdx, 12, tac.TAC_RESP_CMT + "");
                    // Auto height on each action row lets the wrapped remark cells, set just
                    // below, grow the row.
                    workBook.setRowHeightAuto(rowFileListIdx, true);
                    rowFileListIdx++;
                }

                //formatting file list
                ExcelExtension.SetBorderCells(workBook, filesRowIdxMin, 1, rowFileListIdx - 1, 1, 2);
                ExcelExtension.SetBorderCells(workBook, filesRowIdxMin, 2, rowFileListIdx - 1, 3, 2, -1, -1, -1, -1, -1, -1, -1, 4);
                ExcelExtension.SetBorderCells(workBook, filesRowIdxMin, 4, rowFileListIdx - 1, 5, 2, -1, -1, -1, -1, -1, -1, -1, 4);
                ExcelExtension.SetBorderCells(workBook, filesRowIdxMin, 6, rowFileListIdx - 1, 6, 2);
                ExcelExtension.SetBorderCells(workBook, filesRowIdxMin, 7, rowFileListIdx - 1, 8, 2, -1, -1, -1, -1, -1, -1, -1, 4);
                ExcelExtension.AlignCells(workBook, filesRowIdxMin, 8, rowFileListIdx - 1, 8, 3);
                ExcelExtension.SetBorderCells(workBook, filesRowIdxMin, 9, rowFileListIdx - 1, 12, 2, -1, -1, -1, -1, -1, -1, -1, 4);

                // Word wrap is applied to columns 9 and 10, the sending remark and the template
                // name, so long text stays inside the fixed widths.
                rangeStyle = workBook.getRangeStyle(filesRowIdxMin, 9, rowFileListIdx - 1, 10);
                rangeStyle.WordWrap = true;
                workBook.setRangeStyle(rangeStyle, filesRowIdxMin, 9, rowFileListIdx - 1, 10);
                ExcelExtension.AlignCells(workBook, filesRowIdxMin, 1, rowFileListIdx - 1, 11, -1, 1);
                // The selection is set to the Condition column of the action rows right before the
                // validation is assigned to the workbook, so the validation targets that range.
                workBook.setSelection(filesRowIdxMin, 11, rowFileListIdx - 1, 11);
                workBook.DataValidation = dvRespCond;

                // These names point at cells B7 and B6 of a sheet named Info.
                workBook.setDefinedName("transmittalPath", "=Info!B7");
                workBook.setDefinedName("recipIdxB", "=Info!B6");
                // Defined names use 1-based whole-row references while the code indexes rows from
                // 0, hence the +1 on the start; rowFileListIdx is already one past the last data
                // row, so it equals the 1-based last row. Example: header at row 8 gives data from
                // 10, and three actions give "=11:13". The recipients run from row 5 to the row
                // before the gap, which is two rows above rowReceiverIdx.
                workBook.setDefinedName("filesB", string.Format("={0}:{1}", filesRowIdxMin + 1, rowFileListIdx));
                workBook.setDefinedName("reciepientsB", string.Format("={0}:{1}", 5 + 1, rowReceiverIdx - 1));
                // This is the name read by the validation's Formula1. It covers the same whole-row
                // range as filesB.
                workBook.setDefinedName("dvTransmittalCondResp", string.Format("={0}:{1}", filesRowIdxMin + 1, rowFileListIdx));

                // ms is created outside the workbook's using block, so it stays open after the
                // workbook is disposed. Resetting Position lets the caller read from the start and
                // check Length.
                workBook.writeXLSX(ms);
                ms.Position = 0;
            }
            return ms;
        }

        #region ApplicationProcess Members

        public override string Name
        {
            // Display name of the process. It is a fixed literal and is not passed through
            // Traduction.
            get { return "Génération de la documentation d'un bordereau"; }
        }

        /// <summary>
        /// Results are collected in request order and assigned once at the end, so param.Result
        /// stays unset if any generation throws. The single content variable is reassigned per
        /// request and handed to the result, never disposed here.
        /// </summary>
        protected override void OnRun(RunParam<IEnumerable<TransmittalDocGenParam>, IEnumerable<TransmittalDoc>> param)
        {
            Stream content = default;
            List<TransmittalDoc> results = new List<TransmittalDoc>();
            foreach (var dataArg in param.Args)
            {
                // When no contacts were supplied, they are loaded from the transmittal's recipient
                // records and stored back onto the request object itself. TRC_TYP values that do
                // not map fall back to To.
                if (dataArg.EmailContacts is null)
                {
                    var ttlId = dataArg.TransmittalRow.TTL_ID.ToInt32(0);
                    dataArg.EmailContacts = new EmailContactList();
                    var ttlRecips = TransmittalRecipient_Factory.GetByTtlId(ttlId);
                    foreach (var emC in ttlRecips.Select(r => new EmailContact(r.CON_ID.ToInt32(0), r.TRC_TYP.ToEnumType(ValvoNia.Base.Enums.EmailContactType.To))))
                    {
                        dataArg.EmailContacts.Add(emC);
                    }
                }
                switch (dataArg.DocTypeWanted)
                {
                    case TransmittalDocType.Excel:
                        content = GenerateAsExcel(dataArg.TransmittalRow, dataArg.TransmittalActionsTable, dataArg.EmailContacts);
                        // A null or empty stream becomes an error document with no FileName or
                        // Content. Its message is translated and followed by the transmittal
                        // number and sent comment, so one failed transmittal does not stop the
                        // rest of the batch.
                        if (content != null && content.Length > 0)
                            results.Add(new TransmittalDoc
                            {
                                DocType = dataArg.DocTypeWanted,
                                FileName = $"{dataArg.TransmittalRow.TTL_NUM}_Données.xlsx",
                                Content = content,
                                Error = ""
                            });
                        else
                            results.Add(new TransmittalDoc
                            {
                                DocType = dataArg.DocTypeWanted,
                                Error = Traduction.TradWord("Échec de génération du document \"Données\" pour le bordereau de transmittal") + $" \"{dataArg.TransmittalRow.TTL_NUM}: {dataArg.TransmittalRow.TTL_SENT_CMT}\""
                            });
                        break;
                    case TransmittalDocType.PDF:
                        content = GenerateAsPDF(dataArg.TransmittalRow, dataArg.TransmittalActionsTable, dataArg.EmailContacts);
                        if (content != null && content.Length > 0)
                            results.Add(new TransmittalDoc
                            {
                                DocType = dataArg.DocTypeWanted,
                                FileName = $"Transmittal_{dataArg.TransmittalRow.TTL_NUM}.pdf",
                                Content = content,
                                Error = ""
                            });
                        else
                            results.Add(new TransmittalDoc
                            {
                                DocType = dataArg.DocTypeWanted,
                                Error = Traduction.TradWord("Échec de génération du document \"Impression\" pour le bordereau de transmittal") + $" \"{dataArg.TransmittalRow.TTL_NUM}: {dataArg.TransmittalRow.TTL_SENT_CMT}\""
                            });
                        break;
                }
            }
            param.Result = results;
        }
        /// <summary>
        /// Generate a pdf in memory containing a report for transmittal sent
        /// </summary>
        /// <param name="transmittalRow"> Transmittal we want to generate report for</param>
        /// <param name="taTab"> Transmittal actions made for the transmittal </param>
        /// <param name="emailContacts"> Receivers for the transmittal actions </param>
        /// <returns> The generated pdf as a stream </returns>
        private Stream GenerateAsPDF(Transmittal_Row transmittalRow, TransmittalAction_Table taTab, EmailContactList emailContacts)
        {
            // The report is built from the transmittal id alone, with 0 as the ToInt32 fallback
            // and null as the second argument, so its content comes from what the report manager
            // reads for that id.
            return CrystalReportManager.GenerateTransmittalReport(transmittalRow.TTL_ID.ToInt32(0), null);

        }
        #endregion
    }
}
