/*
 * Imports transmittal action outcomes from uploaded documents and applies them to a transmittal.
 * OnRun walks the document list in order, gives PDF files an error result, and passes each Excel
 * file's content stream to XSLXRead, which disposes it. XSLXRead finds the transmittal number, the
 * commentary and the action table through workbook defined names, collects one ActionInput for
 * each row with a usable outcome, and hands them to TransmittalStateManager, whose progress and
 * log events are forwarded. Errors are reported through the shared readError field, which OnRun
 * reads right after each call, so reads must not overlap.
 */
using SmartXLS;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Transmittal;

using System;
using System.Collections.Generic;
using System.IO;

namespace Jalvavel.Processes.Plm.Blueprints
{
    public class TransmittalDocImpProcess : ApplicationProcess<TransmittalImportArgs, IEnumerable<TransmittalImportResult>>
    {
        // Error met by the last XSLXRead call, empty when none.
        private string readError = string.Empty;
        /// <summary>
        /// The workbook must define NameNumber, NameCommentary, NameTableAction, NameActionList and
        /// NameActionListModel, and all five are resolved before any cell is read. A failure
        /// anywhere in reading is logged and stored in readError instead of being thrown, and the
        /// stream is disposed in every case.
        /// </summary>
        private void XSLXRead(Stream stream, Transmittal_Table transmittalTable)
        {
            int tranId = -1;
            var actionInputs = new List<ActionInput>();
            string comment = string.Empty;
            readError = string.Empty;

            using (var wb = new WorkBook())
            {
                try
                {
                    OnLog(LogEventType.Info, Traduction.TradWord("XSLX_Trans_Reading"), "");

                    wb.readXLSX(stream);

                    string definedName = string.Empty;
                    string tranIdName = string.Empty;
                    string commentaryName = string.Empty;
                    string actionTableName = string.Empty;
                    string actionListName = string.Empty;
                    string actionListModelName = string.Empty;
                    // definedName is set before each lookup so that the exception message names
                    // the lookup that failed.
                    try
                    {
                        definedName = "NameNumber";
                        tranIdName = wb.getDefinedName(definedName);
                        definedName = "NameCommentary";
                        commentaryName = wb.getDefinedName(definedName);
                        definedName = "NameTableAction";
                        actionTableName = wb.getDefinedName(definedName);
                        definedName = "NameActionList";
                        actionListName = wb.getDefinedName(definedName);
                        definedName = "NameActionListModel";
                        actionListModelName = wb.getDefinedName(definedName);
                    }
                    catch
                    {
                        throw new Exception("XLS_Trans_Import_Error_Get_Name_Space: " + definedName);
                    }

                    // The number is truncated to an int; a value of zero or less later means that
                    // nothing is applied.
                    tranId = (int)wb.getNumber(tranIdName);
                    comment = wb.getText(commentaryName);

                    wb.setSelection(actionTableName);
                    var actionsTableRange = wb.getSelection();

                    wb.setSelection(actionListName);
                    var actionListRange = wb.getSelection();

                    wb.setSelection(actionListModelName);
                    var actionListModelRange = wb.getSelection();

                    // The model range is copied over the action list range before the action table
                    // is exported.
                    wb.copyRange(
                        actionListModelRange.Row1, 
                        actionListModelRange.Col1, 
                        actionListModelRange.Row2, 
                        actionListModelRange.Col2, 
                        actionListRange.Row1, 
                        actionListRange.Col1, 
                        actionListRange.Row2, 
                        actionListRange.Col2);

                    // The whole action table range is exported with no header row, and its columns
                    // are used by position: 0 the action id, 1 the outcome, 2 the outcome comment.
                    var outcomeEnumerable = wb.ExportDataTable(
                        actionsTableRange.Row1,
                        actionsTableRange.Col1,
                        actionsTableRange.Row2 - actionsTableRange.Row1 + 1,
                        actionsTableRange.Col2 - actionsTableRange.Col1 + 1,
                        false)
                        .Rows.GetEnumerator();

                    while (outcomeEnumerable.MoveNext())
                    {
                        var drItem = (System.Data.DataRow)outcomeEnumerable.Current;
                        var dr = drItem;
                        int actionId = dr[0].ToInt32();
                        string outcome = dr[1].ToString();
                        string outcomeComment = dr[2].ToString();

                        if (!string.IsNullOrWhiteSpace(outcome))
                        {
                            // The outcome text is upper-cased before conversion; rows with a blank
                            // outcome or one that converts to Unknown are skipped.
                            var outcomeEnum = (ActionOutcome)outcome.ToUpper().ToEnumType(ActionOutcome.Unknown);

                            if (outcomeEnum != ActionOutcome.Unknown)
                            {
                                actionInputs.Add(new ActionInput()
                                {
                                    TacId = actionId,
                                    Outcome = outcomeEnum,
                                    OutcomeComment = outcomeComment
                                });
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    readError = Traduction.TradWord("Error(s) found while reading Excel file");
                    OnLog(LogEventType.Error, readError, "");
                    OnLog(ex, "");
                }
                finally
                {
                    // The caller's stream is disposed here, so the document's Content cannot be
                    // read again afterwards.
                    stream.Dispose();
                }
            }

            // This runs after the workbook is disposed, and inputs collected before an exception
            // are still applied if a positive transmittal number was read.
            if (tranId > 0 && actionInputs.Count > 0)
            {
                OnProgressChanged(10);
                var tsm = new TransmittalStateManager(tranId, null, transmittalTable);

                // The manager's events are raised again with this process as sender.
                tsm.ProgressChanged += (_, e) => OnProgressChanged(this, e);
                tsm.Log += (o, e) => OnLog(this, e);

                tsm.ApplyChanges(actionInputs, comment);
            }
            else
            {
                OnLog(LogEventType.Warning, Traduction.TradWord("XLS_Trans_Import_No_Actions"), "");
            }
        }
        public override string Name => "XLS_Trans_Import_Proc";

        public TransmittalDocImpProcess(bool withLog, bool closeOnEnd)
        {
            this.CloseOnEnd = closeOnEnd;
            this.LogEnabled = withLog;
        }

        protected override void OnRun(RunParam<TransmittalImportArgs, IEnumerable<TransmittalImportResult>> param)
        {
            var resultList = new List<TransmittalImportResult>();

            // Only PDF and Excel documents add a result, so the list can be shorter than the
            // input.
            foreach (var item in param.Args.DocList)
            {
                // Progress restarts at 0 for each file and carries its name.
                OnProgressChanged(0, item.FileName, null);
                OnLog(LogEventType.Info, Traduction.TradWord("XLS_Trans_Import_Processing") + " : " + item.FileName, "");

                TransmittalDocType transmittalDocType;

                switch (transmittalDocType = item.DocType)
                {
                    case TransmittalDocType.PDF:
                        resultList.Add(new TransmittalImportResult(item) { Error = Traduction.TradWord("XLS_Trans_Import_FTRRA") });
                        OnLog(LogEventType.Error, Traduction.TradWord("XLS_Trans_Import_FTRRA"), "");
                        break;
                    case TransmittalDocType.Excel:
                        XSLXRead(item.Content, param.Args.TransmittalTable);
                        // The Error carries any problem met while reading, and is empty otherwise.
                        resultList.Add(new TransmittalImportResult(item) { Error = readError });
                        break;
                }
            }

            param.Result = resultList;
        }
    }
}
