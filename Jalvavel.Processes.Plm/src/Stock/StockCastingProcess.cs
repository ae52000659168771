/*
 * Fills the casting table for a stock or consumable analysis. When BranoLiaLink is set, OnRun
 * first tries the external interface: it sends cast names to a stored procedure and copies
 * quantities onto the rows that come back. If the interface is absent or fails, it loads locally
 * from Casting_Factory, choosing the query by Kind and Filter. For stock with IsStockPlm, local
 * rows then get extra characteristics from GetByCastListForStock. Errors inside the main try are
 * logged and passed to OnAborted rather than thrown.
 */
using NormeLin.Plm.Analysis.Casting;
using ValvoNia.Base;
using System;
using ElnoRa.Stock;
using Jalvavel.Processes.Base;
using System.Collections.Generic;
using Jalvavel.Processes.Base.Link;
using NormeLin;
using NormeLin.Base.Link;
using System.Data;
using ValvoNia.Base.Extensions;
using System.Linq;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.Plm.Stock
{

    public class StockCastingProcess : ApplicationProcess<StockCastingProcessArgs, StockCastingProcessResult>
    {
        #region Proprietes

        public override string Name
        {
            get { return "Stock casting processus"; }
        }

        public override string Text
        {
            get { return "Stock casting"; }
        }
        #endregion

        public StockCastingProcess()
        {
        }
        #region Execution

        /// <summary>
        /// Result always gets an empty Casting_Table before any loading. A run whose Kind or Filter
        /// matches no case therefore ends with an empty table, not null.
        /// </summary>
        protected override void OnRun(RunParam<StockCastingProcessArgs, StockCastingProcessResult> param)
        {
            OnLog(LogEventType.Start, Text + " debut", "");
            this.OnStarted(Traduction.TradWord("Traitement en cours"));
            // This check sits outside the try, so the exception reaches the caller instead of
            // OnAborted, even though OnStarted has already been raised.
            if (param.Args == null)
                throw new ArgumentNullException(" Les parametres du processus sont incorrect.s");

            try
            {
                param.Result = new StockCastingProcessResult();
                param.Result.CastingTable = new Casting_Table();
                if (param.Args.BranoLiaLink)
                {
                    // A null interface means no external link is configured; BranoLiaLink is then
                    // turned off so local loading runs instead.
                    IGetDataInterface getData = BranoLiaHelper.GetDataInterface();
                    if (getData != null)
                    {
                        try
                        {
                            // The castings returned are keyed by cast name. The keys name the
                            // casts to ask for, and the value for each key becomes that row's
                            // quantity further down.
                            var castings = FeedbackFbkCsl_Factory.GetCastings(param.Args.Filter, param.Args.Ids);
                            if (castings.Count > 0)
                            {
                                // Each name is wrapped in > and < and all are joined with |. For
                                // example, casts A and B give the single string ">A<|>B<" for
                                // @CarNam.
                                var carNams = new List<string>();
                                foreach (var cst in castings.Keys)
                                {
                                    carNams.Add(">" + cst + "<");
                                }

                                var dt = getData.GetSpTable("Sp_ListCastFromCarNam",
                                  new SpDbParameterCollection{
                                        new SpDbParameter("@CarNam", DbType.String, string.Join("|",carNams))
                                       ,new SpDbParameter("@Filtre", DbType.Int32, param.Args.Filter.ToInt32(0))
                                       ,new SpDbParameter("@TradIndefini", DbType.String, param.Args.TradIndefini)
                                  });
                                param.Result.CastingTable = new Casting_Table(dt);
                            }
                            // When castings is empty this loop runs over the empty table from the
                            // start of OnRun and does nothing. A failure in the lookup falls into
                            // the catch below like any other error.
                            foreach (Casting_Row row in param.Result.CastingTable) { row.ITM_QTY = castings[row.CST_NAM.ToString()]; }
                        }
                        catch
                        {
                            // Any failure in the external path clears BranoLiaLink on the caller's
                            // args. This both triggers local loading now and makes later runs with
                            // the same args skip the interface.
                            param.Args.BranoLiaLink = false;
                        }

                    }
                    else param.Args.BranoLiaLink = false;
                }

                // This block runs both when the link was off from the start and when it was
                // cleared above. A switch that matches no case leaves in place whatever
                // CastingTable already holds.
                if (!param.Args.BranoLiaLink)
                {
                    // on charge les cast des stocks
                    if (param.Args.Kind == StockKindFilter.Stock)
                    {
                        switch (param.Args.Filter)
                        {
                            case ProjectAnalysisFilter.ALL:
                                // With ALL, only the first element of Ids is used, as the company
                                // id, so Ids must hold at least one element.
                                param.Result.CastingTable = Casting_Factory.GetByCpyId(param.Args.Ids[0]);
                                break;
                            // Filters not listed here, such as Fabjob, skip loading for stock.
                            case ProjectAnalysisFilter.Project:
                            case ProjectAnalysisFilter.Contract:
                            case ProjectAnalysisFilter.Drawing:
                            case ProjectAnalysisFilter.Assembly:
                            case ProjectAnalysisFilter.Part:
                                param.Result.CastingTable = Casting_Factory.GetByAnalysisItemId(param.Args.Filter, param.Args.Ids, param.Args.TradIndefini);
                                break;
                        }
                        if (param.Args.IsStockPlm)
                        {
                            // on met a jour les caractere
                            List<string> listCastName = param.Result.CastingTable.Select((Casting_Row row) => row.CST_NAM.ToString()).Distinct().ToList();
                            Casting_Table castXg1 = Casting_Factory.GetByCastListForStock(param.Args.CpyId, listCastName, null);
                            if (castXg1 != null && castXg1.Count > 0)
                            {
                                foreach (Casting_Row row in castXg1)
                                {
                                    // A row is matched first on the pair CST_KEY and CST_CHR_02,
                                    // then on CST_KEY with an empty CST_CHR_02. For example, a
                                    // source row keyed K with "X" finds the local row (K, "X") if
                                    // there is one, and otherwise (K, ""). Source rows with
                                    // neither match are skipped.
                                    Casting_Row castRow = param.Result.CastingTable.FindPrimaryKey(new object[] { row["CST_KEY"], row["CST_CHR_02"] } );
                                    if (castRow == null) castRow = param.Result.CastingTable.FindPrimaryKey(new object[] { row["CST_KEY"], "" });
                                    if (castRow != null)
                                    {
                                        // An existing CST_CHR_02 is kept and only an empty one is
                                        // filled, while the other columns are always overwritten.
                                        // XG1_NAM and XG4_NAM are copied only when the source row
                                        // has those columns.
                                        if (string.IsNullOrEmpty(castRow["CST_CHR_02"].ToString()))
                                            castRow["CST_CHR_02"] = row["CST_CHR_02"];
                                        castRow["CST_CHR_03"] = row["CST_CHR_03"];
                                        if (row.ContainProperty("XG1_NAM")) castRow["XG1_NAM"] = row["XG1_NAM"];
                                        castRow["CST_BRU_WGT"] = row["CST_BRU_WGT"];
                                        castRow["CST_COV_HEI"] = row["CST_COV_HEI"];
                                        if (row.ContainProperty("XG4_NAM")) castRow["XG4_NAM"] = row["XG4_NAM"];
                                        castRow.AcceptChanges();

                                    }
                                }
                            }
                        }
                        
                    }
                    // on charge les produit de consomation
                    else if (param.Args.Kind == StockKindFilter.Consumable)
                    {
                        // Consumables take a different set of filters from stock: Project and
                        // Assembly are not handled here, and Fabjob is.
                        switch (param.Args.Filter)
                        {
                            case ProjectAnalysisFilter.ALL:
                                // on charge uniquement par rapport a lentreprise actuelle
                                param.Result.CastingTable = Casting_Factory.GetConsumableByCpyId(param.Args.Ids[0]);
                                break;
                            case ProjectAnalysisFilter.Contract:
                            case ProjectAnalysisFilter.Drawing:
                            case ProjectAnalysisFilter.Part:
                            case ProjectAnalysisFilter.Fabjob:
                                param.Result.CastingTable = Casting_Factory.GetConsumableByItemId(param.Args.Filter, param.Args.Ids);
                                break;
                        }

                    }
                }

                // End logging and OnCompleted are reached only when nothing in the try has thrown.
                OnLog(LogEventType.End, Text + " fin", "");
                this.OnCompleted(Traduction.TradWord("Traitement terminé"));
            }
            catch (Exception ex)
            {
                OnLog(ex, "Process " + Text + " abandonné");
                OnAborted(ex);
            }
        }

        #endregion
    }
}
