// The stock check of the feedback screen's bars, moved out of FormFeedbackManager.OnClosing.cs (the screen is out of the build) so that the label dialogs and CncManager can call it; one join: UOM.Millimeter -> UOM.mm.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Processes.Api.Model;
using Jalvavel.WorkshopAssistant.Modules;
using View_Feedback_Man = NormeLin.Plm.Feedback.View_Feedback_Man;

namespace Jalvavel.WorkshopAssistant.Forms
{
    internal sealed partial class FormFeedbackManager
    {
        /// <summary>
        /// Returns one PcsStockInfo per piece, each carrying exactly one chosen StockInfo. Pieces
        /// whose stock could not be resolved, including those left open when the choice dialog is
        /// not confirmed with OK, are missing from the result. The result may be empty but is never
        /// null.
        /// </summary>
        public static PcsStockInfoList ValidateBar(Context context, View_Feedback_Man.View_Feedback_Man_Row[] barProcessList)
        {
            var pcsWithMultipleMatchingStocks = new PcsStockInfoList();
            var pcsWithMatchingStock = new PcsStockInfoList();

            PcsStockInfoList pcsStockInfoList = null;
            // The stock lookup is only tried when the workstation asks for a heat number
            // (FbkProCastInput > 0) and a stock interface or PLM stock exists.
            if (context.SelectableWorkstations[context.WsId].FbkProCastInput > 0)
            {
                if (Jalvavel.Forms.Plm.Stock.StockInterfaceHelper.HasStockInfoInterface(context.CpyId) || StockInterfaceHelper.HasPlmStock())
                {
                    // With company stock management, the references are entered through a modal
                    // dialog, and pcsStockInfoList stays null. That makes the code fall through to
                    // building the list from the view rows below.
                    if (context.CompanyStockManagement)
                    {
                        using (var dialog = new FormStockRefInputManager(context))
                        {
                            dialog.ViewFbkRowList = barProcessList.ToList();
                            dialog.Load();
                            dialog.ShowModal();
                        }
                    }
                    else
                    {
                        pcsStockInfoList = StockInterfaceHelper.GetFromStockInterface(context, barProcessList, true);
                    }
                }
            }

            // This fallback also covers an interface that returned null or an empty list. Each row
            // becomes a single mandatory, default StockInfo taken from its INPUT_* columns.
            if (pcsStockInfoList == null || pcsStockInfoList.Count <= 0)
            {
                var pcsStockInfos = barProcessList.Select(vfmr => new PcsStockInfo
                {
                    PcsId = vfmr.PCS_ID.ToInt32(),
                    StockInfos = new List<StockInfo>
                    {
                        new StockInfo
                        {
                            PcsId = vfmr.PCS_ID.ToInt32(),
                            HeatNumber = vfmr.INPUT_CST.ToString(),
                            IsMandatory = true,
                            IsDefault = true,
                            Quantity = vfmr.INPUT_QTY.ToInt32(),
                            Length =  vfmr.INPUT_BAR_LEN.ToDouble(),
                            Storage = vfmr.INPUT_STR.ToString(),
                            Location = vfmr.INPUT_LOC.ToString(),
                            ExpectedRemnantLength = new Measurement(UOM.mm, Math.Ceiling(vfmr.NestingBarRemnant + (vfmr.INPUT_BAR_LEN.ToDouble() - vfmr.NestingBarLength)), true),
                            RibMaxLength =  vfmr.NESTING_BAR_RIB_MAX.ToDouble()
                        }
                    }                
                });

                if (pcsStockInfos.Count() > 0)
                {
                    pcsStockInfoList = new PcsStockInfoList();
                    foreach (var pcsStockInfo in pcsStockInfos)
                    {
                        // An Add that throws is swallowed, so that piece is dropped silently
                        // rather than aborting validation.
                        try
                        {
                            pcsStockInfoList.Add(pcsStockInfo);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            
            if (pcsStockInfoList != null)
            {
                foreach (var pcsStockInfo in pcsStockInfoList)
                {
                    // A piece counts as resolved by its first mandatory StockInfo. Any other
                    // entries are discarded, leaving the piece with a single StockInfo.
                    var stockInfo = pcsStockInfo
                        .StockInfos
                        .FirstOrDefault(x => x.IsMandatory);

                    if (stockInfo != null)
                    {
                        var pcsWithManadoryStockInfo = new PcsStockInfo
                        {
                            PcsId = pcsStockInfo.PcsId,
                            StockInfos = new List<StockInfo> { stockInfo }
                        };
                        pcsWithMatchingStock.Add(pcsWithManadoryStockInfo);
                    }
                    else
                    {
                        // Pieces with no mandatory entry are those with several candidate stocks.
                        // The user must pick one for each of them.
                        pcsWithMultipleMatchingStocks.Add(pcsStockInfo);
                    }
                }
            
                if (pcsWithMultipleMatchingStocks.Count > 0)
                {   
                    using (var subDialog = new FormStockInfoManager(context, barProcessList, pcsWithMultipleMatchingStocks))
                    {
                        subDialog.Load();
                        if (subDialog.ShowModal() == DialogResult.OK)
                        {
                            // Only with OK are the user's choices added. Otherwise those pieces do
                            // not appear in the result at all.
                            foreach (var stockRefInput in subDialog.ResultList)
                            {
                                pcsWithMatchingStock.Add(stockRefInput);
                            }
                        }
                    }
                }
            }

            return pcsWithMatchingStock;
        }
    }
}
