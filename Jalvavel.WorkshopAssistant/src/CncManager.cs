/*
 * Turns feedback rows into a processing selection list, sends it through a CNC exporter when the
 * workstation supports it, and writes the export outcome back onto the rows as quantities, CNC
 * data and stock info. Run picks one of three ways to build the list: a bar dialog that yields
 * label results, bar validation without labels, or a plain per-row conversion. Rows left out of
 * the list, or not answered by the exporter, get an input quantity of 0. Label results collected
 * in Run can then be printed through PrintLabels, whose report contexts read bar identifiers from
 * each label. UpdateConfig reloads the workstation row and rebuilds the exporter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Extensions;
using Jalvavel.WorkshopAssistant.Modules;
using Data = NormeLin;
using Core = ValvoNia;

namespace Jalvavel.WorkshopAssistant
{
    public class CncManager
    {
        /// <summary>
        /// Shared with the exporter, the label manager and the bar forms; its WsRow is replaced by
        /// ResetWsRow in UpdateConfig.
        /// </summary>
        readonly Context _context;
        /// <summary>
        /// Stays null when there is no WsRow, when HasPpcMode is false, or when the constructor
        /// threw; Run then skips export and keeps the quantities of the selected rows.
        /// </summary>
        Processes.Plm.Cnc.CncExporter _cncExporter;

        /// <summary>
        /// Read from the current WsRow on every access, so it follows a reload made by
        /// UpdateConfig; true only when the column holds a value that is neither null nor DBNull.
        /// </summary>
        public bool PartLabelsmanagement => !_context.WsRow.WS_REP_ID_PCE.IsNullOrDbNull();

        public bool RemainLabelsmanagement => !_context.WsRow.WS_REP_ID_CHU.IsNullOrDbNull();

        /// <summary>
        /// False whenever there is no exporter.
        /// </summary>
        public bool Handling => _cncExporter != null && _cncExporter.Handling;

        public CncManager(Context context)
        {
            if(context == null)
                throw new ArgumentNullException(nameof(context));

            _context = context;

            // Any failure while creating the exporter is swallowed, so the manager still works,
            // just without CNC export.
            if (_context.WsRow != null && _context.WsRow.HasPpcMode())
            {
                try
                {
                    _cncExporter = new Processes.Plm.Cnc.CncExporter(_context.WsRow, _context.EmpId);
                }
                catch
                {
                    _cncExporter = null;
                }
            }
        }

        /// <summary>
        /// Returns the label results to print, or null after zeroing every row's quantity when the
        /// bar label dialog is cancelled.
        /// </summary>
        public List<Processes.Plm.LabelResult> Run(List<Data.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row> viewFeedbackManRowList, bool isBar)
        {
            Processes.Plm.Cnc.SelectProcessingList selectProcessingList;

            if (isBar)
            {
                if (PartLabelsmanagement)
                {
                    selectProcessingList = PrepareSelectBarProcessingWithLabels(viewFeedbackManRowList);
                }
                else
                {
                    selectProcessingList = PrepareSelectBarProcessing(viewFeedbackManRowList);
                }
            }
            else
            {
                selectProcessingList = new Processes.Plm.Cnc.SelectProcessingList();
                
                foreach (var viewFeedbackManRow in viewFeedbackManRowList)
                {
                    Processes.Plm.Cnc.SelectProcessing selectProcessing;

                    // A value of 0 or less in either key makes the row use the two-argument
                    // constructor; for example, PART_KEYRI_ID 5 with PART_KEYDI_ID 0 gives a
                    // selection built from PCS_ID and quantity only.
                    if (viewFeedbackManRow.PART_KEYRI_ID.ToInt32(0) > 0 && viewFeedbackManRow.PART_KEYDI_ID.ToInt32(0) > 0)
                    {
                        selectProcessing =
                            new Processes.Plm.Cnc.SelectProcessing(viewFeedbackManRow.PCS_ID.ToInt32(0),
                                viewFeedbackManRow.PART_KEYDI_ID.ToInt32(0),
                                viewFeedbackManRow.PART_KEYRI_ID.ToInt32(0),
                                viewFeedbackManRow.INPUT_QTY.ToInt32(0));
                    }
                    else
                    {
                        selectProcessing =
                            new Processes.Plm.Cnc.SelectProcessing(viewFeedbackManRow.PCS_ID.ToInt32(0),
                                viewFeedbackManRow.INPUT_QTY.ToInt32(0));
                    }

                    selectProcessing.ViewFeedbackManRow = viewFeedbackManRow;

                    // When the list already reports an equal entry, the new one is dropped, so the
                    // row attached to the earlier entry is the one that receives the export
                    // result.
                    if (!selectProcessingList.Contains(selectProcessing))
                    {
                        selectProcessingList.Add(selectProcessing);
                    }
                }
            }

            // Null only comes from a cancelled label dialog in the bar path.
            if (selectProcessingList != null)
            {
                foreach (var viewFeedbackManRow in viewFeedbackManRowList)
                {
                    // Rows that did not make it into the selection, for example those failing bar
                    // validation or left unselected in the dialog, are zeroed so they are not fed
                    // back.
                    if (!selectProcessingList.Contains(viewFeedbackManRow))
                    {
                        viewFeedbackManRow.INPUT_QTY = 0;
                    }
                }

                Dictionary<Processes.Plm.Cnc.SelectProcessing, string> cncResults = null;

                if (_cncExporter != null)
                {
                    // An empty list is never sent to the exporter, so cncResults stays null and
                    // the loop below has no entries to process.
                    if (selectProcessingList.Count > 0)
                    {
                        cncResults = _cncExporter.Export(selectProcessingList, _context, _context.WsId);

                        // Persists the WsRow table after the export when the exporter asks for it.
                        if (_cncExporter.SaveAfterRun)
                        {
                            _context.WsRow.Table.FactorySave();
                        }
                    }
                }

                var results = new List<Processes.Plm.LabelResult>();

                foreach (var selectProcessing in selectProcessingList)
                {
                    // With results, an entry the exporter did not answer loses its quantity; with
                    // an exporter but no result dictionary, every entry does; with no exporter,
                    // quantities stay as entered.
                    if (cncResults != null)
                    {
                        if (cncResults.ContainsKey(selectProcessing))
                        {
                            selectProcessing.ViewFeedbackManRow.INPUT_CNC_DATA = cncResults[selectProcessing];
                        }
                        else
                        {
                            selectProcessing.ViewFeedbackManRow.INPUT_QTY = 0;
                        }
                    }
                    else
                    {
                        if (_cncExporter != null && cncResults == null)
                        {
                            selectProcessing.ViewFeedbackManRow.INPUT_QTY = 0;
                        }
                    }

                    // Only entries still holding a non-zero quantity get stock info and a label.
                    if (selectProcessing.ViewFeedbackManRow.INPUT_QTY.ToInt32(0) != 0)
                    {
                        // StockInfo is only set by the two bar paths; INPUT_WS is written even
                        // when StockInfos is empty and no stock info gets copied.
                        if (selectProcessing.StockInfo != null)
                        {
                            var stockInfo = selectProcessing.StockInfo.StockInfos.FirstOrDefault();

                            if (stockInfo != null)
                            {
                                selectProcessing.ViewFeedbackManRow.SetStockInfo(stockInfo);
                            }

                            selectProcessing.ViewFeedbackManRow.INPUT_WS = _context.WsRow.WS_ID;
                        }

                        // The label takes the quantity as it stands after export, so the printed
                        // quantity matches what was fed back.
                        if (selectProcessing.PartLabelSelection is Processes.Plm.LabelResult label)
                        {
                            label.UpdateQuantity(selectProcessing.ViewFeedbackManRow.INPUT_QTY.ToInt32(0));

                            results.Add(label);
                        }
                    }
                }

                return results;
            }

            foreach(var viewFeedbackManRow in viewFeedbackManRowList)
                    viewFeedbackManRow.INPUT_QTY = 0;

            return null;
        }

        /// <summary>
        /// Each label's ProcessingEntityLabel must be a ProcessingBarLabel; any other type makes
        /// the handler casts throw InvalidCastException. The handlers are attached before
        /// PrintLabels, so each report context exists when the manager raises the events.
        /// </summary>
        public void PrintLabels(IEnumerable<Processes.Plm.LabelResult> labelResults)
        {
            var labelManager = new Labels.LabelsManager(_context);

            labelManager.PartLabelReportContextRequired += e =>
            {
                var rc = new Edition.ReportContext();

                e.ReportContext = rc;

                rc.ReportModule = Core.Base.TradCombos.ReportModule.PartLabel;
                rc.UserId = Core.Base.CurrentUser.ID;

                var p = rc.AddParam("PCS_ID", "PCS_ID", Edition.ReportParamType.Integer);
                p.Value = ((Data.Plm.Feedback.ProcessingBarLabel)e.ProcessingEntityLabel).PcnId;

                var barParam = rc.AddParam("BAR_ID", "BAR_ID", Edition.ReportParamType.Integer);
                barParam.Value = ((Data.Plm.Feedback.ProcessingBarLabel)e.ProcessingEntityLabel).BarId;
            };

            labelManager.RemainLabelReportContextRequired += e =>
            {
                var rc = new Edition.ReportContext();

                e.ReportContext = rc;

                rc.ReportModule = Core.Base.TradCombos.ReportModule.RemainLabel;
                rc.UserId = Core.Base.CurrentUser.ID;

                var p = rc.AddParam("BAR_ID", "BAR_ID", Edition.ReportParamType.Integer);
                p.Value = ((Data.Plm.Feedback.ProcessingBarLabel)e.ProcessingEntityLabel).PcnId;
            };

            labelManager.PrintLabels(new Processes.Plm.LabelResultList(labelResults));
        }

        /// <summary>
        /// Only an exporter that already exists is rebuilt, so one that was null stays null even if
        /// the reloaded row now has the mode; unlike the constructor, an exception from CncExporter
        /// reaches the caller.
        /// </summary>
        public void UpdateConfig()
        {
            _context.ResetWsRow();

            if (_cncExporter != null)
            {
                _cncExporter = new Processes.Plm.Cnc.CncExporter(_context.WsRow, _context.EmpId);
            }
        }

        /// <summary>
        /// ValidateBar returns stock info keyed by PCS_ID. When it is non-null, rows whose PCS_ID
        /// is missing from it are skipped; when it is null, every row is kept without stock info.
        /// </summary>
        Processes.Plm.Cnc.SelectProcessingList PrepareSelectBarProcessing(List<Data.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row> viewFeedbackManRowList)
        {
            var selectProcessingList = new Processes.Plm.Cnc.SelectProcessingList();

            var pcsStockInfoList = Forms.FormFeedbackManager.ValidateBar(_context, viewFeedbackManRowList.ToArray());

            foreach (var viewFeedbackManRow in viewFeedbackManRowList)
            {
                Processes.Api.Model.PcsStockInfo pcsStockInfo = null;

                if (pcsStockInfoList != null)
                {
                    if (!pcsStockInfoList.Contains(viewFeedbackManRow.PCS_ID.ToInt32(0)))
                    {
                        continue;
                    }
                }

                if (pcsStockInfoList != null)
                {
                    pcsStockInfo = pcsStockInfoList[viewFeedbackManRow.PCS_ID.ToInt32(0)];
                }
                else
                {
                    pcsStockInfo = null;
                }

                var selectProcessing =
                    new Processes.Plm.Cnc.SelectProcessing(viewFeedbackManRow.PCS_ID.ToInt32(0), viewFeedbackManRow.INPUT_QTY.ToInt32(0));

                selectProcessing.StockInfo = pcsStockInfo;
                selectProcessing.ViewFeedbackManRow = viewFeedbackManRow;

                // The bar's part id is taken from the row's INPUT_DES column.
                selectProcessing.BarPcsId = selectProcessing.ViewFeedbackManRow.INPUT_DES.ToInt32(0);

                // With remain label management each row carries its own LabelResult, which Run
                // returns for printing once the row keeps a non-zero quantity.
                if (RemainLabelsmanagement)
                {
                    var pbl = Data.Plm.Feedback.ProcessingBarLabel.GetFromViewFeedbackManRow(viewFeedbackManRow);

                    selectProcessing.PartLabelSelection =
                        new Processes.Plm.LabelResult(pbl, pcsStockInfo, null, true);
                }

                selectProcessingList.Add(selectProcessing);
            }

            return selectProcessingList;
        }

        /// <summary>
        /// Lets the user pick bars and parts in a modal form; only the confirmed label results
        /// become selections, and rows not picked are zeroed later in Run.
        /// </summary>
        Processes.Plm.Cnc.SelectProcessingList PrepareSelectBarProcessingWithLabels(List<Data.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row> viewFeedbackManRowList)
        {
            var selectProcessingList = new Processes.Plm.Cnc.SelectProcessingList();
            Processes.Plm.LabelResult[] labelResults;

            using (var formLabelsManager = new Forms.FormBarsLabelManager(_context,
                Data.Plm.Feedback.ProcessingBarLabel.GetFromViewFeedbackManRowList(viewFeedbackManRowList),
                Labels.BarsLabelMode.BarWithParts)
            )
            {
                formLabelsManager.Load();

                if (formLabelsManager.ShowModal(DevComponents.DotNetBar.Controls.eSlideSide.Right) ==
                    System.Windows.Forms.DialogResult.OK)
                {
                    labelResults = formLabelsManager.ResultList.ToArray();
                }
                else
                {
                    // Cancel yields null, which makes Run zero every row and return null.
                    return null;
                }
            }

            foreach (var labelResult in labelResults)
            {
                // PCS_ID and quantity come from the row attached to the label, not from the row
                // list passed in.
                var selectProcessing =
                    new Processes.Plm.Cnc.SelectProcessing(
                        ((Data.Plm.Feedback.ProcessingEntityLabel)labelResult.ProcessingBarLabel).PcsId,
                        ((Data.Plm.Feedback.ProcessingEntityLabel)labelResult.ProcessingBarLabel).Row.INPUT_QTY.ToInt32(0)
                    );

                selectProcessing.StockInfo = labelResult.StockInfo;
                selectProcessing.ViewFeedbackManRow =
                    ((Data.Plm.Feedback.ProcessingEntityLabel)labelResult.ProcessingBarLabel).Row;
                selectProcessing.PartLabelSelection = labelResult;

                selectProcessingList.Add(selectProcessing);
            }

            return selectProcessingList;
        }
    }
}
