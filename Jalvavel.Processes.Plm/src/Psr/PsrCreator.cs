/*
 * Builds a production status report for the current company by running up to four exports and
 * appending what each produces to the run result: cut bars with their parts, cut bundles,
 * standalone parts and operations. OnRun works in one of two modes. In incremental mode, an export
 * runs only when the factory reports a next id above the stored start id, and that next id is then
 * written to LastId. In date mode, the counters are forced to -1 and cleared at the end. The row
 * builders read the shared _param flags and register bars and parts in _tracking under their
 * OpNoStart value. When time tracking export is on, the tracking rows are read once at the end,
 * and CreateBarTimeTracking2 spreads their durations over the registered items, so it has to run
 * after every builder.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Profile;
using NormeLin.Base.PlateScrap;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.PlateNesting;
using Jalvavel.Processes.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Processes.Plm.Pni;
using Jalvavel.Psr;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using ValvoNia.Cad.Dstv;
using ValvoNia.Services.Cad;
using NormeLin.Plm.LinearNesting;
using ValvoNia.Single;
using Math = System.Math;
using Helper = Jalvavel.Psr.Helper;

namespace Jalvavel.Processes.Plm.Psr
{
    /// <summary>
    /// Crée le rapport d'état de production (PSR) : barres, bundles, pièces et opérations.
    ///     L'export se fait depuis les derniers id (Start...) ou sur une plage de dates.
    /// </summary>
    public class PsrCreator : ApplicationProcess<PsrCreatorArgs, PsrCreatorResult>, IDisposable
    {
        //Arguments du traitement
        private PsrCreatorArgs _param;
        //Contient les time tracking de No Op Tracking
        //Key = NoOpTrackingId / Value = barres et pièces
        private Dictionary<Int32, PsrCreatorTrackingList> _tracking;

        #region ParentParts

        /// <summary>
        /// Retourne le nom de la classe
        /// </summary>
        public override string Name => "PSR Creator";

        /// <summary>
        /// Lance la création du PSR
        /// </summary>
        /// <param name="param"></param>
        protected override void OnRun(RunParam<PsrCreatorArgs, PsrCreatorResult> param)
        {
            // These locals start as copies of the arguments so that date mode can override them
            // below without changing param.Args itself.
            Int32 nestingId = 0;
            Int32 opId = 0;
            Int32 partId = 0;
            Int32 psrBundleId = 0;
            Boolean exportAllBars = false;
            Boolean exportBundles = false;
            DateTime? dateStart = null;
            DateTime? dateEnd = null;

            try
            {
                DataTable feedBackNesting = null;

                #region Arguments

                nestingId = param.Args.StartNesting;
                partId = param.Args.StartParts;
                opId = param.Args.StartOp;
                psrBundleId = param.Args.StartBundle;
                exportAllBars = param.Args.ExportAllBars;
                exportBundles = param.Args.ExportBundles;
                dateStart = param.Args.DateStart;
                dateEnd = param.Args.DateEnd;

                // _param must be assigned before any builder runs, because every builder reads
                // ExportFFCId, Note2BarName and ExportTimeTracking from it. _tracking is rebuilt
                // on each run so that items registered by an earlier run do not receive time in
                // this one.
                _param = param.Args;
                _tracking = new Dictionary<Int32, PsrCreatorTrackingList>();

                // An end date without a start date is rejected. This throw, like any other in the
                // block, lands in the catch below, which logs it and resets the result, so the
                // caller gets an emptied result rather than an exception.
                if (param.Args.DateStart == null && param.Args.DateEnd != null)
                {
                    throw new Exception("Veuillez spécifier une date de début pour la date");
                }

                // The order check needs both dates. A start date alone is accepted and gives a
                // range with no end, because dateEnd stays null in the factory calls.
                if (dateEnd != null && dateStart != null && dateStart > dateEnd)
                {
                    throw new Exception("La date de fin ne peut pas être en avant de la date de début");
                }

                //Export par date : les compteurs ne sont pas utilisés
                if (param.Args.DateStart != null)
                {
                    // Setting every counter to -1 makes each "id >= 0" guard false, so the exports
                    // run only through their "dateStart != null" alternative. Clearing
                    // exportBundles means bundles are never exported in date mode, and clearing
                    // exportAllBars sends false to the nesting query.
                    nestingId = -1;
                    partId = -1;
                    opId = -1;
                    psrBundleId = -1;
                    exportAllBars = false;
                    exportBundles = false;
                }


                //Init le Result si null
                if (param.Result == null)
                {
                    // A result is created only when none was supplied. An existing PsrObject is
                    // appended to by AddRange, never replaced.
                    param.Result = new PsrCreatorResult();
                }

                //Export les données [Nesting]
                //Ignoré si le dernier id est à -1 sans date
                if (nestingId >= 0 || dateStart != null)
                {
                    // In date mode the next id is set to 0, which always passes the check against
                    // nestingId = -1. In incremental mode, with a start of 120 and a returned 135,
                    // the export runs; a returned 120 means nothing is new, so the block is
                    // skipped and LastId.Nesting is left as it was.
                    Int32 nextNestingId = dateStart != null ? 0 : FeedbackFbkCsl_Factory.GetPsrNextLastId(CurrentCompany.ID, nestingId, exportAllBars);
                    if (nextNestingId > nestingId)
                    {
                        if (dateStart == null)
                        {
                            // Incremental query: it passes the start id and leaves the date range
                            // null. The date branch does the reverse.
                            feedBackNesting = FeedbackFbkCsl_Factory.GetPsrFeedbackExport(CurrentCompany.ID, nestingId, null, exportAllBars, null);
                        }
                        else
                        {
                            feedBackNesting = FeedbackFbkCsl_Factory.GetPsrFeedbackExport(CurrentCompany.ID, null, dateStart, exportAllBars, dateEnd);
                        }
                        // LastId.Nesting moves forward only when rows actually came back. An empty
                        // or null table leaves the counter alone, so the next run asks again from
                        // the same start id.
                        if (feedBackNesting != null && feedBackNesting.Rows.Count > 0)
                        {
                            using (feedBackNesting)
                            {
                                // GetNestingPsr routes rows with status 93 to Parts and every
                                // other row to Bars. That is why both lists are merged here.
                                using (ProductionStatusReport psr = GetNestingPsr(feedBackNesting))
                                {
                                    if (psr.Bars.Count > 0)
                                    {
                                        param.Result.PsrObject.Bars.AddRange(psr.Bars);
                                    }
                                    if (psr.Parts.Count > 0)
                                    {
                                        param.Result.PsrObject.Parts.AddRange(psr.Parts);
                                    }
                                }
                            }
                            // The counter takes the value reported by GetPsrNextLastId, not an id
                            // read from the exported rows.
                            param.Result.PsrObject.LastId.Nesting = nextNestingId;
                        }
                    }
                }

                //Export les données [PSRBundle]
                if (exportBundles)
                {
                    //Ignoré si le dernier id est à -1 sans date
                    if (psrBundleId >= 0 || dateStart != null)
                    {
                        // Bundles follow the same next-id pattern as nestings. Because
                        // exportBundles is cleared in date mode, the date alternatives inside this
                        // block cannot be reached in practice.
                        Int32 nextBundleId = dateStart != null ? 0 : FeedbackFbkCsl_Factory.GetPsrBundleNextLastId(CurrentCompany.ID, psrBundleId);
                        if (nextBundleId > psrBundleId)
                        {
                            if (dateStart == null)
                            {
                                // The variable feedBackNesting is reused by every export. Each
                                // earlier table has already been disposed by its own using block,
                                // so only a reference is overwritten here.
                                feedBackNesting = FeedbackFbkCsl_Factory.GetPsrFeedbackBundle(CurrentCompany.ID, psrBundleId, null, null);
                            }
                            else
                            {
                                feedBackNesting = FeedbackFbkCsl_Factory.GetPsrFeedbackBundle(CurrentCompany.ID, null, dateStart, dateEnd);
                            }

                            if (feedBackNesting != null && feedBackNesting.Rows.Count > 0)
                            {
                                using (feedBackNesting)
                                {
                                    ProductionStatusReport psrCoupe;
                                    // The same id or date filter is passed on so that GetPsrBundle
                                    // fetches the closing records for the same range as the bundle
                                    // rows.
                                    if (dateStart == null)
                                    {
                                        psrCoupe = GetPsrBundle(feedBackNesting, psrBundleId, null, null);
                                    }
                                    else
                                    {
                                        psrCoupe = GetPsrBundle(feedBackNesting, null, dateStart, dateEnd);
                                    }
                                    using (psrCoupe)
                                    {
                                        // GetPsrBundle can return an empty list when no closing
                                        // record is found, and in that case nothing is appended.
                                        // LastId.Bundle still advances below, because the check
                                        // before it looks only at the feedback rows.
                                        if (psrCoupe.Bundles.Count > 0)
                                        {
                                            param.Result.PsrObject.Bundles.AddRange(psrCoupe.Bundles);
                                        }
                                    }
                                }

                                param.Result.PsrObject.LastId.Bundle = nextBundleId;
                            }
                        }
                    }
                }

                //Export les données [PartPSR]
                //Ignoré si le dernier id est à -1 sans date
                if (partId >= 0 || dateStart != null)
                {
                    // Standalone parts use their own counter, GetPartPsrNextLastId, and follow the
                    // same skip rule when the next id is not greater than the start id.
                    Int32 nextPartId = dateStart != null ? 0 : FeedbackFbkCsl_Factory.GetPartPsrNextLastId(CurrentCompany.ID, partId);
                    if (nextPartId > partId)
                    {
                        if (dateStart == null)
                        {
                            feedBackNesting = FeedbackFbkCsl_Factory.GetPsrFeedbackExportForStandaloneParts(CurrentCompany.ID, partId, null, null);
                        }
                        else
                        {
                            feedBackNesting = FeedbackFbkCsl_Factory.GetPsrFeedbackExportForStandaloneParts(CurrentCompany.ID, null, dateStart, dateEnd);
                        }
                        if (feedBackNesting != null && feedBackNesting.Rows.Count > 0)
                        {
                            using (feedBackNesting)
                            {
                                // GetPsr turns each row into a PartsProduction through
                                // GetPartInfo, and GetPartInfo also registers the part in
                                // _tracking when its OpNoStart is positive.
                                using (ProductionStatusReport psrParts = GetPsr(feedBackNesting))
                                {
                                    if (psrParts.Parts.Count > 0)
                                    {
                                        param.Result.PsrObject.Parts.AddRange(psrParts.Parts);
                                    }
                                }
                                // This counter is updated inside the using block rather than after
                                // it. The value written is the same either way.
                                param.Result.PsrObject.LastId.SinglePart = nextPartId;
                            }
                        }
                    }
                }

                //Export les données [OperationPsr]
                //Ignoré si le dernier id est à -1 sans date
                if (opId >= 0 || dateStart != null)
                {
                    // The next operation id is logged before the comparison, including the case
                    // where it does not exceed opId and the export is skipped.
                    Int32 nextOpId = dateStart != null ? 0 : FeedbackFbkCsl_Factory.GetOperationPsrNextLastId(CurrentCompany.ID, opId);
                    ValvoNia.Base.Log.WriteLog(LogEventType.INFO, "Operation PSR next id: " + nextOpId.ToString());
                    if (nextOpId > opId)
                    {
                        if (dateStart == null)
                        {
                            feedBackNesting = FeedbackFbkCsl_Factory.GetPsrFeedbackExportForOperations(CurrentCompany.ID, opId, null, null);
                        }
                        else
                        {
                            feedBackNesting = FeedbackFbkCsl_Factory.GetPsrFeedbackExportForOperations(CurrentCompany.ID, null, dateStart, dateEnd);
                        }
                        if (feedBackNesting != null && feedBackNesting.Rows.Count > 0)
                        {
                            using (feedBackNesting)
                            {
                                using (ProductionStatusReport psrOperation = GetPsrOperations(feedBackNesting))
                                {
                                    if (psrOperation.Operations.Count > 0)
                                    {
                                        // Operations are not registered in _tracking, so they
                                        // never receive time tracking elements.
                                        param.Result.PsrObject.Operations.AddRange(psrOperation.Operations);
                                    }
                                }
                            }
                            param.Result.PsrObject.LastId.Operation = nextOpId;
                        }
                    }
                }

                #endregion

                //Export par date : on ne conserve pas les compteurs
                if (dateStart != null)
                {
                    // In date mode every LastId field written above holds 0. Calling Reset keeps
                    // those zeros from being reported as counters.
                    if (param.Result?.PsrObject != null)
                    {
                        param.Result.PsrObject.LastId.Reset();
                    }
                }

                //Si l'export de no op tracking est activé
                if (_param.ExportTimeTracking == false || _tracking == null || _tracking.Count <= 0)
                {
                    return;
                }

                // A single query loads the tracking rows for all groups at once.
                // CreateBarTimeTracking2 then filters them per group in memory.
                DataTable feedBackNoOpTracking = GetNoOpTracking();
                if (feedBackNoOpTracking == null || feedBackNoOpTracking.Rows.Count <= 0)
                {
                    return;
                }

                //On a des données, on les rentres dans le psr
                CreateBarTimeTracking2(feedBackNoOpTracking);
            }
            catch (Exception ex)
            {
                // A failure in any step, including the tracking step at the end, discards the
                // whole run. The null-conditional on Result covers the date checks, which throw
                // before Result is created.
                ValvoNia.Base.Log.WriteLog(LogEventType.ERROR, ex.Message);
                param.Result?.Reset();
            }
        }

        #endregion

        #region NoOpTracking Methods   

        /// <summary>
        /// Creer une partie tracking pour les bars, 
        /// et les pieces de bars de nesting avec op tracking
        /// </summary>
        /// <param name="noOpTrackingData"></param>
        private void CreateBarTimeTracking2(DataTable noOpTrackingData)
        {
            // Each tracking group pairs an OpNoStart key with the bars and parts that carried it.
            // The group's time rows are first turned into elements with a percentage share. On the
            // first item, each element is then rescaled to totalDur / itemCount × share, and each
            // item receives those shared elements plus, when its own duration is longer, a
            // remainder element. For example, with 2 bars and rows of 60 s and 40 s: totalDur is
            // 100, the shares are 60 and 40, and the rescaled durations are 30 and 20, so
            // addDiffTime is 50. A bar of 80 s gets a 30 s remainder element; a bar of 40 s gets
            // none.
            foreach (var current in _tracking)
            {
                // The filter compares the tracking id column with the integer key, so the
                // expression needs no quoting.
                string selectString = CpsPsr.FFC_NO_OP_TRACKING_ID + "=" + current.Key.ToInt32(0);
                //Timetrack psr
                DateTime currentDateTime = DateTime.Now;

                // DataTable.Select returns an empty array, not null, when no row matches. The null
                // check below is only an extra guard.
                DataRow[] allRows = noOpTrackingData.Select(selectString);

                // This list is built once per group, and the same element instances are later
                // added to every item of the group. A change to one element is therefore seen on
                // every bar and part that holds it.
                List<TimeTrackingElement> trackElements = new List<TimeTrackingElement>();
                //Total feedback temps coupés
                Double totalDur = 0;

                if (allRows != null && allRows.Length > 0)
                {
                    foreach (DataRow val in allRows)
                    {
                        // The first pass only sums Duree, because each element's percentage in the
                        // second pass needs the group total. A null Duree counts as 0.
                        totalDur += val["Duree"].ToDouble(0.0);
                    }

                    foreach (DataRow row in allRows)
                    {
                        TimeTrackingElement timeTrackingElement = new TimeTrackingElement();
                        // GroupId carries the tracking key only when ExportFFCId is set and is -1
                        // otherwise, the same convention used for FeedbackId elsewhere.
                        timeTrackingElement.GroupId = _param.ExportFFCId ? current.Key : -1;
                        currentDateTime = row["DebutPrcn"].ToDateTime(true);
                        timeTrackingElement.StartDate = currentDateTime.ToXsDate();
                        timeTrackingElement.StartTime = currentDateTime.ToXsTime();
                        currentDateTime = row["FinPrcn"].ToDateTime(true);
                        timeTrackingElement.EndDate = currentDateTime.ToXsDate();
                        timeTrackingElement.EndTime = currentDateTime.ToXsTime();

                        // The raw row duration stored here is temporary. The rescaling pass below
                        // overwrites both Duration and TmDuration with rounded shares.
                        timeTrackingElement.Duration = row["Duree"].ToDouble(0d);
                        timeTrackingElement.TmDuration.Value = row["Duree"].ToDouble(0d);
                        //Arrondi a 2 decimals le pourcentage
                        timeTrackingElement.PercentageOfTotal = Math.Round((timeTrackingElement.Duration * 100d) / (totalDur), 2);
                        timeTrackingElement.Operator = row["Operateur"].ToTrim();
                        timeTrackingElement.OperatorId = row["OperateurId"].ToTrim();

                        trackElements.Add(timeTrackingElement);
                    }
                }

                // A group without matching rows is logged and skipped, and its items keep whatever
                // tracking elements they already had.
                if (trackElements.Count <= 0)
                {
                    ValvoNia.Base.Log.WriteLog(LogEventType.DATA_NOT_FOUND, "No Op Tracking Time Warning: " + selectString);
                    continue;
                }

                // Both variables belong to one group. calculRestDur limits the rescaling to the
                // first item the group contains, whichever type it is, and addDiffTime then holds
                // the sum of one item's share for every later item.
                bool calculRestDur = true;
                Double addDiffTime = 0;
                foreach (var currentTrack in current.Value)
                {
                    // Items that are neither BarInfo nor PartsProduction are passed over without
                    // any elements.
                    if (currentTrack is BarInfo)
                    {
                        var currentBarInfo = (BarInfo)currentTrack;

                        // A bar's own duration is the DureeBrut value stored by the builders, in
                        // seconds.
                        var durTimeSpan = currentBarInfo.DurationTimeSpan;
                        Double dur = durTimeSpan.TotalSeconds;
                        if (calculRestDur)
                        {
                            foreach (var currentBarTimeTracked in trackElements)
                            {
                                // _tracking[current.Key].Count equals current.Value.Count. The
                                // division spreads the group total evenly over its items and
                                // rounds each share to whole seconds; for example, 3 items, a 90 s
                                // total and a 50 % share give 15.
                                currentBarTimeTracked.Duration = Math.Round(totalDur / _tracking[current.Key].Count * currentBarTimeTracked.PercentageOfTotal / 100d, 0);
                                currentBarTimeTracked.TmDuration.Value = Math.Round(totalDur / _tracking[current.Key].Count * currentBarTimeTracked.PercentageOfTotal / 100d, 0);
                                addDiffTime += currentBarTimeTracked.Duration;
                            }
                            calculRestDur = false;
                        }

                        //Il faut verifier si il reste du temps a ajouter comme une bar ayant reduite de  quantite avec l'OP de tracking
                        //Ou il y a encore qqch sur le machine pendant la coupe qui na pas ete selectionne dans le tracking de la bar
                        if (dur > addDiffTime)
                        {
                            // The remainder element has only an end date and time, copied from the
                            // bar, and no start date or time.
                            var diffTimeTrack = new TimeTrackingElement();
                            diffTimeTrack.GroupId = _param.ExportFFCId ? current.Key : -1;
                            diffTimeTrack.EndDate = currentBarInfo.EndDate;
                            diffTimeTrack.EndTime = currentBarInfo.EndTime;
                            // The remainder is the part of the bar's own time not covered by the
                            // per-item shares. For example, 80 − 50 = 30 s.
                            diffTimeTrack.Duration = dur - addDiffTime;
                            diffTimeTrack.TmDuration.Value = diffTimeTrack.Duration;
                            diffTimeTrack.Operator = currentBarInfo.Operator;
                            diffTimeTrack.OperatorId = currentBarInfo.OperatorId;
                            currentBarInfo.TimeTrackingElements.Add(diffTimeTrack);
                        }
                        // calcul des temps perdu pour les bars
                        currentBarInfo.TimeTrackingElements.AddRange(trackElements);
                    }
                    else if (currentTrack is PartsProduction)
                    {
                        // This branch mirrors the bar branch but uses PartsProduction.Duration,
                        // which GetPartInfo rounded to 2 decimals.
                        var currentPart = (PartsProduction)currentTrack;
                        Double dur = currentPart.Duration;
                        if (calculRestDur)
                        {
                            // This block runs only when a part is the first item of its group.
                            // Otherwise the shares were already computed in the bar branch and
                            // addDiffTime is reused.
                            foreach (var currentBarTimeTracked in trackElements)
                            {
                                currentBarTimeTracked.Duration = Math.Round(totalDur / _tracking[current.Key].Count * currentBarTimeTracked.PercentageOfTotal / 100d, 0);
                                currentBarTimeTracked.TmDuration.Value = Math.Round(totalDur / _tracking[current.Key].Count * currentBarTimeTracked.PercentageOfTotal / 100d, 0);
                                addDiffTime += currentBarTimeTracked.Duration;
                            }
                            calculRestDur = false;
                        }

                        //Pieces de nesting qui viennent de barres de coupes normales
                        if (dur > addDiffTime)
                        {
                            // The part's remainder element copies the part's end date, end time
                            // and operator, and like the bar version it has no start time.
                            var diffTimeTrack = new TimeTrackingElement();
                            diffTimeTrack.GroupId = _param.ExportFFCId ? current.Key : -1;
                            diffTimeTrack.EndDate = currentPart.EndDate;
                            diffTimeTrack.EndTime = currentPart.EndTime;
                            diffTimeTrack.Duration = dur - addDiffTime;
                            diffTimeTrack.TmDuration.Value = diffTimeTrack.Duration;
                            diffTimeTrack.Operator = currentPart.Operator;
                            diffTimeTrack.OperatorId = currentPart.OperatorId;
                            currentPart.TimeTrackingElements.Add(diffTimeTrack);
                        }
                        // calcul des temps perdu pour les pieces
                        currentPart.TimeTrackingElements.AddRange(trackElements);
                    }
                }
            }
        }

        /// <summary>
        /// Crée le DataTable
        /// </summary>
        /// <returns></returns>
        private DataTable GetNoOpTracking()
        {
            // On any failure the error is logged and null is returned, and OnRun treats null the
            // same as having no tracking data.
            DataTable retDt = null;

            var sb = new StringBuilder();
            // The column names selected here are the ones CreateBarTimeTracking2 reads: Duree,
            // DebutPrcn, FinPrcn, Operateur and OperateurId. Renaming any of them breaks that
            // method.
            sb.AppendLine("Select NoOpTracking_Id, Operateur, Ressource, NoOp, FinPrcn, DebutPrcn, Duree, NoOp_Id, OperateurId, RessourceId ");
            sb.AppendLine("From VP_NoOpTrackings");
            sb.AppendLine("Order By NoOpTracking_Id Desc");

            using (DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sb.ToString()))
            {
                try
                {
                    // The tracking keys collected during the exports are passed as the @IdValue
                    // list parameter. _tracking must therefore be filled before this method is
                    // called.
                    ConnexionManager.PlmMain.AddIntListParameter(cmd, "@IdValue", _tracking.Keys);

                    SP_DataTable table = null;
                    // The helper fills the table through the ref argument. SP_DataTable is
                    // assignable to DataTable, which allows the direct assignment.
                    ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);
                    retDt = table;
                }
                catch (Exception ex)
                {
                    ValvoNia.Base.Log.WriteLog(ex);
                    retDt = null;
                }
            }

            return retDt;
        }

        #endregion

        #region psr

        /// <summary>
        /// Permet de serailiser les bundles de coupes FBK
        /// </summary>
        /// <param name="feedbacks"></param>
        /// <param name="idBundle"></param>
        /// <param name="dateStart"></param>
        /// <param name="dateEnd"></param>
        /// <returns></returns>
        private ProductionStatusReport GetPsrBundle(DataTable feedbacks, Nullable<Int32> idBundle = null, Nullable<DateTime> dateStart = null, Nullable<DateTime> dateEnd = null)
        {
            //Retourne le PSR
            ProductionStatusReport retPsr = new ProductionStatusReport();
            // Grouping relies on row order. A new bundle starts whenever IdPrincipal differs from
            // the previous row, and a new bar whenever LastRecord differs. Every row, including
            // the one that starts a bar, adds one part to the current bar.
            PsrBundleInfo bundle = null;

            //La barre présente dans l'itération précédent
            BarInfo lastBar = null;
            //Les id(nesting + Bar)
            Int32 lastNesting = 0;
            // Both trackers start at 0, and the ToInt32 conversions use -1 as the default, so a
            // missing id on the first row still counts as a change.
            Int32 lastBarId = 0;

            foreach (DataRow feedback in feedbacks.Rows)
            {
                //Ce bundle
                Int32 currentNesting = feedback["IdPrincipal"].ToInt32(-1);

                //Cette barre
                Int32 currentBarId = feedback["LastRecord"].ToInt32(-1);

                #region Premiere fois qu'on accede au bundle
                // When a new bundle starts, lastBarId is reset to 0. The bundle's first bar is
                // then always created, even if its LastRecord equals that of the last bar in the
                // previous bundle.
                if (lastNesting != currentNesting)
                {
                    bundle = new PsrBundleInfo();

                    bundle.BundleId    = currentNesting;
                    // Bundle thickness comes from Epaisseur and width from LargeurFeuille, both
                    // converted to the company unit. SerializeUOM is set below so that the unit is
                    // written out.
                    bundle.Height      = feedback["Epaisseur"  ].ToDouble(0.0).ToMeasurement(Param.Unite.ToUOM()); //Si null retourne 0 sinon hauteur
                    bundle.Width       = feedback["LargeurFeuille"      ].ToDouble(0.0).ToMeasurement(Param.Unite.ToUOM());  //Si c'est null retourne 0 sinon le width
                    bundle.NestingsName= feedback["CycleId"    ].ToString32();      //Si c'est nulll retourne String.Empty
                    bundle.Order       = feedback["No_operation"].ToString32();
                    bundle.Width.SerializeUOM = true;
                    bundle.Height.SerializeUOM = true;

                    retPsr.Bundles.Add(bundle);
                    lastNesting = currentNesting;
                    lastBarId = 0;
                }
                #endregion

                if (lastBarId != currentBarId)
                {
                    lastBar       = new BarInfo();

                    // Bundle bars take their FeedbackId from the FFC_Sp column, whereas nesting
                    // bars use LastRecord.
                    lastBar.FeedbackId    = _param.ExportFFCId ? feedback["FFC_Sp"].ToInt32(0) : -1;
                    // With Note2BarName set, Note2 becomes the bar name, and the name is built
                    // from BeamID and PartNumber only when Note2 is empty. Without the flag, the
                    // built name is always used and Note2 goes to NestingComment.
                    if (_param.Note2BarName)
                    {
                        lastBar.NestingName = feedback["Note2"].ToTrimNullable();
                        if (String.IsNullOrEmpty(lastBar.NestingName))
                            lastBar.NestingName = String.Format(CpsPsr.NAME_BAR,feedback["BeamID"  ].ToInt32(0),feedback["PartNumber"].ToInt32(0));
                    }
                    else
                    {
                        lastBar.NestingName = String.Format(CpsPsr.NAME_BAR,feedback["BeamID"  ].ToInt32(0),feedback["PartNumber"].ToInt32(0));
                        lastBar.NestingComment = feedback["Note2"].ToTrimNullable();
                    }
                    lastBar.NestingsName    = feedback["CycleId"    ].ToString32(); //Si c'est nulll retourne String.Empty
                    lastBar.MachineProgram  = feedback["MachineProgram"].ToString32();
                    lastBar.NestingProgram  = feedback["MachineProgram"].ToString32();
                    // Bundle bars read their quantity from the row, while GetNestingPsr always
                    // uses 1.
                    lastBar.Quantity        = feedback["Quantity"      ].ToInt32 (0);
                    // The Remainder value is rounded to 4 decimals before it is converted into the
                    // company weight unit.
                    lastBar.Weight          = Math.Round(feedback["Remainder"   ].ToDouble (0.0),4).ToWeight(Param.Unite.ToUOW());
                    lastBar.Length          = feedback["EtatProfile"   ].ToDouble (0.0).ToMeasurement(Param.Unite.ToUOM());
                    lastBar.Length.SerializeUOM = true;
                    lastBar.MachineName     = feedback["MachineName"   ].ToString32();
                    lastBar.Width           = feedback["EtatProfile2"  ].ToDouble (0.0).ToMeasurement(Param.Unite.ToUOM());
                    lastBar.Width.SerializeUOM = true;
                    lastBar.Profile         = feedback["Profile"       ].ToString32();
                    // The grade falls back to Note1 whenever Grade2 is empty. The same rule is
                    // used for nesting bars and parts.
                    lastBar.Grade           = String.IsNullOrEmpty(feedback["Grade2"].ToString32()) ? feedback["Note1"].ToString32() : feedback["Grade2"].ToString32();
                    lastBar.Operator        = feedback["Nom_Employe"   ].ToString32();
                    lastBar.OperatorId      = feedback["No_Employe"    ].ToString32();
                    lastBar.Remarks         = feedback["NoteSurvol"    ].ToString64();
                    lastBar.HeatNumber      = feedback["Fonte2"        ].ToString32();
                    lastBar.HeatNumberEst   = feedback["Fonte"         ].ToString32();
                    lastBar.PONumber        = feedback["NoDeProdFab"   ].ToString32();
                    lastBar.SectionName     = feedback["StatutPrcn2"   ].ToString32();
                    // The location is written as "Rangee - Secteur" when either part is present.
                    // For example, "A" with an empty Secteur gives "A - ".
                    if (feedback["Rangee"].ToString32().Length > 0 || feedback["Secteur"].ToString32().Length > 0)
                    {
                        lastBar.Location = feedback["Rangee"].ToString32() + " - " + feedback["Secteur"].ToString32();
                    }
                    else
                    {
                        lastBar.Location = String.Empty;
                    }

                    DateTime dt = feedback["FinPrcn"].ToDateTime(true);
                    lastBar.EndTime = dt.ToXsTime();
                    lastBar.EndDate = dt.ToXsDate();

                    //Calcule les timespan de productions
                    lastBar.DurationTimeSpan           = TimeSpan.FromSeconds(feedback["DureeBrut"          ].ToDouble(0.0));
                    // Total, TmDuration and production duration all come from the same DureeBrut
                    // seconds. Bundle bars have no breakdown into drilling or cutting time.
                    lastBar.TmDuration.Value           = feedback["DureeBrut"].ToDouble(0.0);
                    lastBar.ProductionDurationTimeSpan = TimeSpan.FromSeconds(feedback["DureeBrut"          ].ToDouble(0.0));

                    // Bundle bars are always marked Done, whatever their status. Nesting bars
                    // choose their status from StatutNesting.
                    lastBar.Status = BarStatus.Done;

                    // A missing OpNoStart converts to 0, which is not registered. Only a positive
                    // id, with tracking export enabled, adds the bar to its group, creating the
                    // group on first use.
                    Int32 id = feedback["OpNoStart"].ToInt32(0);

                    if (_param.ExportTimeTracking && id > 0)
                    {
                        if (!_tracking.ContainsKey(id))
                        {
                            _tracking.Add(id, new PsrCreatorTrackingList());
                        }
                        _tracking[id].Add(lastBar);
                    }

                    bundle.Bars.Add(lastBar);

                    lastBarId = currentBarId;
                }

                // The part is built from the same row as the bar. A bar therefore gets as many
                // parts as it has rows.
                var partInfo = GetBarPartInfo(feedback);
                if (lastBar != null && lastBar.Parts != null)
                {
                    lastBar.Parts.Add(partInfo);
                }
            }

            //Va chercher les fermetures de bundle
            DataTable temp = null;
            // The closing records use the same filter as the bundle query. When neither an id nor
            // a start date is supplied, temp stays null and every bundle is dropped below.
            if (idBundle != null)
            {
                temp = FeedbackFbkCsl_Factory.GetPsrFeedbackBundleClosingRecord(CurrentCompany.ID, idBundle, null, null);
            }
            else if (dateStart != null)
            {
                temp = FeedbackFbkCsl_Factory.GetPsrFeedbackBundleClosingRecord(CurrentCompany.ID, null, dateStart, dateEnd);

            }

            // Only bundles that have a closing record are kept. For example, if bundles 7 and 9
            // were read but only 9 has a record with Id = 9, the result holds bundle 9 alone.
            if (temp == null || temp.Rows.Count == 0)
            {
                retPsr.Bundles.Clear();
            }
            else
            {
                List<PsrBundleInfo> bundlesWithDuration = new List<PsrBundleInfo>();

                String cmd = null;
                foreach (var temp2 in retPsr.Bundles)
                {
                    // The filter matches the closing record's Id column against BundleId. Only the
                    // first matching row supplies the duration.
                    cmd = string.Format("Id = {0}", temp2.BundleId);
                    DataRow[] temp5 = temp.Select(cmd);
                    if (temp5.Length > 0)
                    {
                        // The closing row's DureeBrut, in seconds, is turned into the bundle's
                        // duration string by Helper.TimeSpanToDurationString.
                        temp2.Duration = Helper.TimeSpanToDurationString(TimeSpan.FromSeconds(temp5[0]["DureeBrut"].ToDouble(0.0)));
                        bundlesWithDuration.Add(temp2);
                    }
                }
                // The list is cleared and refilled so that only bundles with a duration remain, in
                // their original order.
                retPsr.Bundles.Clear();
                retPsr.Bundles.AddRange(bundlesWithDuration);
            }

            return retPsr;
        }

        /// <summary>
        /// Permet de serialiser les barres coupées des feuilles de débit
        /// et les pièces produites hors barre
        /// </summary>
        /// <param name="feedbacks"></param>
        /// <returns></returns>
        private ProductionStatusReport GetNestingPsr(DataTable feedbacks)
        {
            //Retourne le PSR
            ProductionStatusReport retPsr = new ProductionStatusReport();
            // All plate scraps and profiles are loaded once per call. The remnant classification
            // below then looks them up in memory for every bar.
            PlateScrap_Table plateScraps = PlateScrap_Factory.GetAll();
            Profile_Table profiles = Profile_Factory.GetAll();

            //La barre présente dans l'itération précédent
            BarInfo lastBar = null;
            //Les id(nesting + Bar)
            Int32 lastNesting = 0;
            Int32 lastBarId = 0;
            // lastBarKey holds the previous bar's BundleId text. It is used only to split rows
            // whose IdPrincipal is missing (-1).
            String lastBarKey = String.Empty;

            foreach (DataRow feedback in feedbacks.Rows)
            {
                //Cette feuille de débit
                Int32 currentNesting = feedback["IdPrincipal"].ToInt32(-1);

                //Cette barre
                Int32 currentBarId = feedback["LastRecord"].ToInt32(-1);

                // The variable named grade holds the BundleId column as text, which is an empty
                // string for DBNull. It becomes lastBarKey once a bar is created.
                var grade = feedback["BundleId"].ToString();

                // A missing StatutNesting converts to 0, and 0 is later treated like 95 when the
                // bar status is chosen.
                Int32 status = feedback["StatutNesting"].ToInt32(0);

                //Pièce produite hors barre
                if (status == 93)
                {
                    // These rows go to Parts without touching lastBar or the tracking ids, so they
                    // never split or interrupt the surrounding bar.
                    var feedbackPart = GetPartInfo(feedback);
                    retPsr.Parts.Add(feedbackPart);
                    continue;
                }

                // A bar starts when the nesting or bar id changes, or, for rows without an
                // IdPrincipal, when the BundleId text changes. For example, rows (5,10), (5,10),
                // (5,11) give 2 bars, and rows (-1,-1,"A"), (-1,-1,"B") also give 2.
                if (lastNesting != currentNesting || lastBarId != currentBarId || (currentNesting == -1 && lastBarKey != grade))
                {
                    lastBar       = new BarInfo();

                    // Nesting bars use LastRecord, the same column that groups the rows, as their
                    // FeedbackId.
                    lastBar.FeedbackId    = _param.ExportFFCId ? feedback["LastRecord"].ToInt32(0) : -1;
                    if (_param.Note2BarName)
                    {
                        lastBar.NestingName = feedback["Note2"].ToTrimNullable();
                        if (String.IsNullOrEmpty(lastBar.NestingName))
                            lastBar.NestingName = String.Format(CpsPsr.NAME_BAR,feedback["BeamID"  ].ToInt32(0),feedback["PartNumber"].ToInt32(0));
                    }
                    else
                    {
                        lastBar.NestingName = String.Format(CpsPsr.NAME_BAR,feedback["BeamID"  ].ToInt32(0),feedback["PartNumber"].ToInt32(0));
                        lastBar.NestingComment = feedback["Note2"].ToTrimNullable();
                    }
                    lastBar.NestingsName    = feedback["CycleId"    ].ToString32(); //Si c'est nulll retourne String.Empty
                    lastBar.MachineProgram  = feedback["MachineProgram"].ToString32();
                    lastBar.NestingProgram  = feedback["MachineProgram"].ToString32();
                    // The quantity is always 1 here, because each grouped bar stands for one bar,
                    // unlike bundle bars, which read Quantity from the row.
                    lastBar.Quantity        = 1;
                    lastBar.Weight          = Math.Round(feedback["Remainder"   ].ToDouble (0.0),4).ToWeight(Param.Unite.ToUOW());
                    lastBar.Length          = feedback["EtatProfile"   ].ToDouble (0.0).ToMeasurement(Param.Unite.ToUOM());
                    lastBar.Length.SerializeUOM = true;
                    lastBar.MachineName     = feedback["MachineName"   ].ToString32();
                    lastBar.Width           = feedback["EtatProfile2"  ].ToDouble (0.0).ToMeasurement(Param.Unite.ToUOM());
                    lastBar.Width.SerializeUOM = true;
                    lastBar.Profile         = feedback["Profile"       ].ToString32();
                    lastBar.Grade           = String.IsNullOrEmpty(feedback["Grade2"].ToString32()) ? feedback["Note1"].ToString32() : feedback["Grade2"].ToString32();
                    lastBar.Operator        = feedback["Nom_Employe"   ].ToString32();
                    lastBar.OperatorId      = feedback["No_Employe"    ].ToString32();
                    lastBar.Remarks         = feedback["NoteSurvol"    ].ToString64();
                    lastBar.HeatNumber      = feedback["Fonte2"        ].ToString32();
                    lastBar.HeatNumberEst   = feedback["Fonte"         ].ToString32();
                    lastBar.PONumber        = feedback["NoDeProdFab"   ].ToString32();
                    lastBar.SectionName     = feedback["StatutPrcn2"   ].ToString32();
                    if (feedback["Rangee"].ToString32().Length > 0 || feedback["Secteur"].ToString32().Length > 0)
                    {
                        lastBar.Location = feedback["Rangee"].ToString32() + " - " + feedback["Secteur"].ToString32();
                    }
                    else
                    {
                        lastBar.Location = String.Empty;
                    }

                    DateTime dt = feedback["FinPrcn"].ToDateTime(true);
                    lastBar.EndDate = dt.ToXsDate();
                    lastBar.EndTime = dt.ToXsTime();

                    //Calcule les timespan de productions
                    lastBar.DurationTimeSpan           = TimeSpan.FromSeconds(feedback["DureeBrut"          ].ToDouble(0.0));
                    // TmDuration keeps the raw DureeBrut seconds. CreateBarTimeTracking2 compares
                    // this same value, through DurationTimeSpan, with the tracking shares.
                    lastBar.TmDuration.Value           = feedback["DureeBrut"].ToDouble(0.0);
                    lastBar.ProductionDurationTimeSpan = TimeSpan.FromSeconds(feedback["DureeBrut"          ].ToDouble(0.0));
                    // Drilling time is the sum of two columns, and each missing value counts as 0.
                    lastBar.DrillingDurationTimeSpan   = TimeSpan.FromSeconds(feedback["TempPernageTrtFrmge"].ToDouble(0.0) +
                                                                              feedback["TempPernageAlaPres"  ].ToDouble(0.0));
                    // Cutting time adds the cut duration and two alarm durations. TempsAlarmeIBM
                    // is kept apart as the alarm duration below.
                    lastBar.CuttingDurationTimeSpan    = TimeSpan.FromSeconds(feedback["DureeDeCoupe"       ].ToDouble(0.0) +
                                                                              feedback["TempsAlarmeAI"      ].ToDouble(0.0) +
                                                                              feedback["TempsAlarme"        ].ToDouble(0.0));
                    lastBar.ScribingDurationTimeSpan   = TimeSpan.FromSeconds(feedback["TempMarquAlignClip" ].ToDouble(0.0));
                    lastBar.MarkingDurationTimeSpan    = TimeSpan.FromSeconds(feedback["TempsMarquage"       ].ToDouble(0.0));
                    lastBar.AlarmDurationTimeSpan      = TimeSpan.FromSeconds(feedback["TempsAlarmeIBM"      ].ToDouble(0.0));
                    lastBar.MillingDurationTimeSpan    = TimeSpan.FromSeconds(feedback["TempsFonctionnemBande"].ToDouble(0.0)); //Fraisage

                    // GetPsrInventoryInfo never throws. It returns an empty object when the
                    // profile category is null or on any error.
                    lastBar.InventoryInfo = GetPsrInventoryInfo(feedback);

                    // A non-blank Note2 selects the plate offcut path. Otherwise the bar takes the
                    // linear remnant path based on Remainder.
                    String profileEstimatedLossComment = feedback["Note2"].ToStringValue(null);
                    if (String.IsNullOrWhiteSpace(profileEstimatedLossComment) == false)
                    {
                        //Utilisée en cas d'erreur
                        String programErrors = feedback["Note1"].ToTrimNullable();
                        // Note1 is preferred as the replacement program name, with Note2 as the
                        // fallback. The result replaces NestingProgram only when it is not empty.
                        if (String.IsNullOrEmpty(programErrors))
                        {
                            programErrors = feedback["Note2"].ToTrimNullable();
                        }
                        if (String.IsNullOrEmpty(programErrors) == false)
                        {
                            lastBar.NestingProgram = programErrors;
                        }
                        // When the last four characters start with "_1", that "_1" becomes "_P".
                        // For example, "CUT_101" ends in "_101", which becomes "_P01", giving
                        // "CUT_P01". Names shorter than four characters are left unchanged.
                        if (lastBar.NestingProgram.Length >= 4)
                        {
                            String substr = lastBar.NestingProgram.Substring(lastBar.NestingProgram.Length - 4);
                            if (substr.StartsWith("_1"))
                            {
                                substr = substr.Replace("_1", "_P");
                                lastBar.NestingProgram = lastBar.NestingProgram.Substring(0, lastBar.NestingProgram.Length - 4) + substr; 
                            }
                        }

                        // The offcut file list is derived from the Note2 text, and only the first
                        // file is read.
                        var offcutFiles = SolrozoHelper.GetDprOffcutsFiles(profileEstimatedLossComment);

                        if (offcutFiles != null && offcutFiles.Length > 0)
                        {
                            DprOffcutInfo offcutInfo = SolrozoHelper.GetOffcutInfo(offcutFiles[0]);

                            if (offcutInfo != null)
                            {
                                // When SpecificWeight is missing, 7.85 is used. The plate weight
                                // is computed from that value with the offcut's thickness and
                                // surface.
                                var offcutWeight = PlateNestingHelper.GetPlateWeight(feedback["SpecificWeight"].ToDouble(7.85), offcutInfo.MmThickness, offcutInfo.Surface);

                                lastBar.ScrapLength = offcutInfo.MmLength.ToMeasurement(Param.Unite.ToUOM());
                                lastBar.ScrapLength.SerializeUOM = true;
                                lastBar.ScrapWidth = offcutInfo.MmWidth.ToMeasurement(Param.Unite.ToUOM());
                                lastBar.ScrapWidth.SerializeUOM = true;
                                lastBar.ScrapWeight = Math.Round(offcutWeight, 4).ToWeight(Param.Unite.ToUOW());

                                // The variable named surface holds the offcut length, not an area.
                                // It is passed to IsReusableScrap together with the width and
                                // thickness to decide RemnantType.
                                var surface = offcutInfo.MmLength;
                                double width = offcutInfo.MmWidth;
                                double thickness = offcutInfo.MmThickness;

                                lastBar.RemnantType = PlateScrap_Factory.IsReusableScrap(plateScraps, surface, width, thickness);
                            }
                        }
                    }
                    else
                    {
                        // On this path the remainder length is Remainder. Its weight is estimated
                        // from that length, the bar length (EtatProfile) and Remainder again.
                        var cuttingWasteLength = feedback["Remainder"].ToDouble(0.0);
                        var cuttingWasteWeight = LinearNestingHelper.GetEstimatedRemnantWeight(cuttingWasteLength, feedback["EtatProfile"].ToDouble(0.0), feedback["Remainder"].ToDouble(0.0));
                        // The profile name goes through StringToRowFilter before it is placed
                        // between quotes in the DataTable filter.
                        var cmd = string.Format("Profile = '{0}'", lastBar.Profile.StringToRowFilter());
                        var pro = profiles.Select(cmd);
                        // For a known profile that is not MESH, RemnantType is true only when the
                        // waste is longer than the profile's maximum scrap value; for example, 620
                        // against 500 gives true. Unknown and MESH profiles count any positive
                        // waste.
                        if (pro != null && pro.Length > 0 && pro[0].GetCategory() != Profile_Category.MESH)
                        {
                            double maxScrapSize = pro[0].GetMaxScrapValue();
                            lastBar.RemnantType = cuttingWasteLength > maxScrapSize;
                        }
                        else
                        {
                            if (cuttingWasteLength > 0)
                                lastBar.RemnantType = true;
                            else
                                lastBar.RemnantType = false;
                        }
                        lastBar.ScrapLength = cuttingWasteLength.ToMeasurement(Param.Unite.ToUOM());
                        lastBar.ScrapLength.SerializeUOM = true;
                        lastBar.ScrapWeight = Math.Round(cuttingWasteWeight, 4).ToWeight(Param.Unite.ToUOW());
                    }

                    // Statuses 95 and 0 map to Production and every other value maps to Done.
                    // Because a missing status converts to 0, it also yields Production.
                    if (status == 95 || status == 0)
                        lastBar.Status = BarStatus.Production;
                    else
                        lastBar.Status = BarStatus.Done;

                    // Registration works the same way as for bundle bars. A bar is added to its
                    // tracking group only when tracking export is on and OpNoStart is positive.
                    Int32 id = feedback["OpNoStart"].ToInt32(0);

                    if (_param.ExportTimeTracking && id > 0)
                    {
                        if (!_tracking.ContainsKey(id))
                        {
                            _tracking.Add(id, new PsrCreatorTrackingList());
                        }
                        _tracking[id].Add(lastBar);
                    }

                    retPsr.Bars.Add(lastBar);

                    // The trackers are updated only when a bar is created. Rows belonging to the
                    // same bar therefore leave them unchanged.
                    lastNesting = currentNesting;
                    lastBarId = currentBarId;
                    lastBarKey = grade;
                }

                // The part is attached even on the row that created the bar. lastBar is null only
                // if every earlier row had status 93.
                var partInfo = GetBarPartInfo(feedback);
                if (lastBar != null && lastBar.Parts != null)
                {
                    lastBar.Parts.Add(partInfo);
                }
            }

            return retPsr;
        }

        /// <summary>
        /// Permet la serialization des pièces produites hors barre
        /// </summary>
        /// <param name="feedbacks"></param>
        /// <returns></returns>
        private ProductionStatusReport GetPsr(DataTable feedbacks)
        {
            // Each row becomes one standalone part. The rows are neither grouped nor filtered.
            ProductionStatusReport retPsr = new ProductionStatusReport();

            foreach (DataRow feedback in feedbacks.Rows)
            {
                var feedbackPart = GetPartInfo(feedback);
                retPsr.Parts.Add(feedbackPart);
            }

            return retPsr;
        }

        /// <summary>
        /// Permet de charger et de serialiser les opération dans le psr
        /// </summary>
        /// <param name="feedbacks"></param>
        /// <returns></returns>
        private ProductionStatusReport GetPsrOperations(DataTable feedbacks)
        {
            //Retourne le PSR
            ProductionStatusReport retPsr = new ProductionStatusReport();

            // Each row becomes one operation, in the order of the table.
            foreach (DataRow feedback in feedbacks.Rows)
            {
                OperationInfo psrOp = GetOperationPsr(feedback);
                retPsr.Operations.Add(psrOp);
            }

            return retPsr;
        }

        /// <summary>
        /// Permet de charger une operation dans le psr
        /// </summary>
        /// <param name="feedback"></param>
        /// <returns></returns>
        private OperationInfo GetOperationPsr(DataRow feedback)
        {
            // The FeedbackId comes from the column named by CpsPsr.FEEDBACK_OPERATION_ID when
            // ExportFFCId is set, and is -1 otherwise. Project is read from the NoStock column.
            var retValue = new OperationInfo
            {
                FeedbackId = _param.ExportFFCId ? feedback[CpsPsr.FEEDBACK_OPERATION_ID].ToInt32(0) : -1,
                Operation  = feedback["OperationDes"].ToString32(),
                Operator   = feedback["Nom_Employe"].ToString32(),
                Project    = feedback["NoStock"].ToString32()
            };

            DateTime dateTime = feedback["FinPrcn"].ToDateTime(true);
            retValue.EndTime  = dateTime.ToXsTime();
            retValue.EndDate  = dateTime.ToXsDate();
            // The operation duration is the integer conversion of DureeBrut, while parts and bars
            // keep it as a double.
            retValue.Duration = feedback["DureeBrut"].ToInt32(0);
            retValue.TmDuration.Value = feedback["DureeBrut"].ToInt32(0);

            retValue.MachineName = feedback["MachineName"].ToString32();
            retValue.SectionName = feedback["StatutPrcn2"].ToString32();

            return retValue;
        }

        /// <summary>
        /// Permet la serialisation des inventaires (Ne pas mélangé avec les chutes de coupe)
        /// </summary>
        /// <param name="feedback"></param>
        /// <returns></returns>
        private PsrInventoryInfo GetPsrInventoryInfo(DataRow feedback)
        {
            // Any exception while the inventory fields are read is caught, and a new empty
            // PsrInventoryInfo is returned, so a bad row never stops the export.
            Double weight, height, flangeWidth, length, thickness;

            try
            {
                var retVal = new PsrInventoryInfo();

                // A DBNull category returns an object with no field filled, not even Quantity or
                // Name.
                if (feedback["ProfileCategory"] == DBNull.Value)
                {
                    return retVal;
                }

                var category = feedback["ProfileCategory"].ToProfileCategory(Profile_Category.NULL);

                // The category is mapped to its DSTV code, and that code decides below whether
                // Width and Thickness are filled.
                retVal.DSTVProgarlaVel = DstvConverter.ConvertPrf_CAM_TO_DSTV(category).ToDstvProgarlaVel();

                retVal.StockType = feedback["ProfileType"].ToInt32(0);

                // The unit is read from the column first, so that the value is converted in that
                // same unit.
                retVal.Length.UOM = feedback["Length"].ToUOM();
                retVal.Length.Value = feedback["Length"].ToMeasure(retVal.Length.UOM);

                height = feedback["Height"].ToDouble(0d);
                flangeWidth = feedback["FlangeWidth"].ToDouble(0d);
                length = feedback["Length"].ToDouble(0d);
                thickness = feedback["Thickness"].ToDouble(0d);

                // Only for the Q code are Width and Thickness filled. For every other code, those
                // two measures keep their defaults.
                if (retVal.DSTVProgarlaVel == DstvProgarlaVel.Q)
                {
                    // For the Q code, the Width column replaces the thickness argument passed to
                    // GetWeight. The Thickness column is still used for the Thickness measure.
                    thickness = feedback["Width"].ToDouble(0d);
                    retVal.Width.UOM = feedback["Width"].ToUOM();
                    retVal.Width.Value = feedback["Width"].ToMeasure(retVal.Width.UOM);
                    retVal.Thickness.UOM = feedback["Thickness"].ToUOM();
                    retVal.Thickness.Value = feedback["Thickness"].ToMeasure(retVal.Thickness.UOM);
                }

                // The weight is computed from the category's own formula using the four raw
                // values, each 0 when missing, and is rounded to 4 decimals before conversion.
                weight = category.GetWeight(height, flangeWidth, length, thickness);

                retVal.Quantity = feedback["Quantity"].ToInt32(0);
                retVal.Comment1 = feedback["Comment1"].ToTrimNullable();
                retVal.Certificate = feedback["Certificate"].ToTrimNullable();
                retVal.Comment2 = feedback["Comment2"].ToTrimNullable();
                retVal.Name = feedback["Name"].ToTrimNullable();
                retVal.Location = feedback["Location"].ToTrimNullable();
                retVal.Comment3 = feedback["Comment3"].ToTrimNullable();
                retVal.Warehouse = feedback["Warehouse"].ToTrimNullable();
                retVal.Weight = Math.Round(weight, 4).ToWeight(Param.Unite.ToUOW());
                retVal.ItemCode = feedback["NoStockSource"].ToTrimNullable();

                return retVal;
            }
            catch
            {
                return new PsrInventoryInfo();
            }
        }

        /// <summary>
        /// Permet le chargement des information d'une pièce produite dans le psr
        /// </summary>
        /// <param name="feedback"></param>
        /// <returns></returns>
        private PartsProduction GetPartInfo(DataRow feedback)
        {
            // Besides filling the part, this method registers it in _tracking. GetPsr and the
            // status-93 rows of GetNestingPsr both go through it.
            PartsProduction partInfo = new PartsProduction();

            // The FeedbackId is read from the column named by CpsPsr.FEEDBACK_PRODUCTION_ID, which
            // is the same column GetBarPartInfo uses.
            partInfo.Part.FeedbackId = _param.ExportFFCId ? feedback[CpsPsr.FEEDBACK_PRODUCTION_ID].ToInt32(0) : -1;

            partInfo.Part.Project       = feedback["No_Stock"           ].ToString32();
            partInfo.Part.Drawing       = feedback["NoAssembly"  ].ToString32();
            partInfo.Part.Assembly      = feedback["NoPrctn"            ].ToString32();
            partInfo.Part.Part          = feedback["No_Pieces"          ].ToString32();
            partInfo.Part.ItemCode      = feedback["NoStockSource"      ].ToString64();

            // GUIDs are created only when the column is not DBNull. Otherwise they keep the
            // defaults of the part object.
            if (feedback["IdAssemblyOriModified"] != DBNull.Value)
            {
                partInfo.Part.AssemblyGuid = new GuidInfoPsr(feedback["IdAssemblyOriModified"].ToString());
            }

            if (feedback["PartGuid"] != DBNull.Value)
            {
                partInfo.Part.PartGuid = new GuidInfoPsr(feedback["PartGuid"].ToString());
            }

            // Unlike GetBarPartInfo, Qty is read here without checking that the column exists, so
            // the table must contain it.
            partInfo.NestingsName = feedback["CycleId"].ToString32();
            partInfo.Quantity = feedback["Qty"].ToInt32(0);
            partInfo.Length = feedback["PartLen"].ToDouble(0.0).ToMeasurement(Param.Unite.ToUOM());
            partInfo.Length.SerializeUOM = true;
            partInfo.Width = feedback["PartWidth"].ToDouble(0.0).ToMeasurement(Param.Unite.ToUOM());
            partInfo.Width.SerializeUOM = true;
            partInfo.Weight = Math.Round(GetRealPartWeight(feedback), 4).ToWeight(Param.Unite.ToUOW());
            partInfo.MachineName = feedback["MachineName"].ToString32();
            partInfo.Profile = feedback["Profile"].ToString32();
            partInfo.Grade = String.IsNullOrEmpty(feedback["Grade2"].ToString32()) ? feedback["Note1"].ToString32() : feedback["Grade2"].ToString32();
            partInfo.Operator = feedback["Nom_Employe"].ToString32();
            partInfo.OperatorId = feedback["No_Employe"].ToString32();
            partInfo.Remarks = feedback["NoteSurvol"].ToString32();
            partInfo.SectionName = feedback["StatutPrcn2"].ToString32();

            DateTime dt = feedback["FinPrcn"].ToDateTime(true);
            partInfo.EndTime = dt.ToXsTime();
            partInfo.EndDate = dt.ToXsDate();
            // Duration is rounded to 2 decimals, while TmDuration keeps the raw value.
            // CreateBarTimeTracking2 compares against the rounded Duration.
            partInfo.Duration = Math.Round(feedback["DureeBrut"].ToDouble(0d), 2);
            partInfo.TmDuration.Value = feedback["DureeBrut"].ToDouble(0d);

            // A positive OpNoStart adds the part to its tracking group, exactly as bars are
            // registered.
            Int32 id = feedback["OpNoStart"].ToInt32(0);

            if (_param.ExportTimeTracking && id > 0)
            {
                if (!_tracking.ContainsKey(id))
                {
                    _tracking.Add(id, new PsrCreatorTrackingList());
                }
                _tracking[id].Add(partInfo);
            }

            return partInfo;
        }

        /// <summary>
        /// Permet le chargement des information d'une pièce de barre dans le psr
        /// </summary>
        /// <param name="feedback"></param>
        /// <returns></returns>
        private BarPartInfo GetBarPartInfo(DataRow feedback)
        {
            // Bar parts are not registered in _tracking and get no operator or time fields. Their
            // time is carried only by the bar they belong to.
            BarPartInfo partInfo = new BarPartInfo();

            // The FeedbackId convention is the same as in GetPartInfo: the production feedback id
            // when ExportFFCId is set, and -1 otherwise.
            partInfo.Part.FeedbackId = _param.ExportFFCId ? feedback[CpsPsr.FEEDBACK_PRODUCTION_ID].ToInt32(0) : -1;

            partInfo.Part.Project       = feedback["No_Stock"           ].ToString32();
            partInfo.Part.Drawing       = feedback["NoAssembly"  ].ToString32();
            partInfo.Part.Part          = feedback["No_Pieces"          ].ToString32();
            partInfo.Part.ItemCode      = feedback["NoStockSource"      ].ToString64();
            partInfo.Part.Assembly      = feedback["NoPrctn"            ].ToString32();

            if (feedback["IdAssemblyOriModified"] != DBNull.Value)
            {
                partInfo.Part.AssemblyGuid = new GuidInfoPsr(feedback["IdAssemblyOriModified"].ToString());
            }

            if (feedback["PartGuid"] != DBNull.Value)
            {
                partInfo.Part.PartGuid = new GuidInfoPsr(feedback["PartGuid"].ToString());
            }

            // Position and Quantity are read only when the table has these columns. Otherwise they
            // keep the defaults of BarPartInfo.
            if (feedback.Table.Columns.Contains("PartNumber"))
            {
                partInfo.Position = feedback["PartNumber"].ToInt32(0);
            }

            if (feedback.Table.Columns.Contains("Qty"))
            {
                partInfo.Quantity = feedback["Qty"].ToInt32(0);
            }

            partInfo.Length = feedback["PartLen"].ToDouble(0.0).ToMeasurement(Param.Unite.ToUOM());
            partInfo.Length.SerializeUOM = true;
            partInfo.Width = feedback["PartWidth"].ToDouble(0.0).ToMeasurement(Param.Unite.ToUOM());
            partInfo.Width.SerializeUOM = true;
            // The weight depends on the company weight type through GetRealPartWeight, and is
            // rounded to 4 decimals before conversion.
            partInfo.Weight = Math.Round(GetRealPartWeight(feedback), 4).ToWeight(Param.Unite.ToUOW());

            return partInfo;
        }

        #endregion

        #region Utils

        /// <summary>
        /// Permet de recuperer le bon poids pour une partie
        /// 
        /// Valeur par defaut 0 lors d'une erreur
        /// </summary>
        /// <param name="feedback"></param>
        /// <returns></returns>
        private Double GetRealPartWeight(DataRow feedback)
        {
            Double retVal = 0;

            WeightType partWeight;
            try
            {
                // The weight type is read inside the try block, so an error reading Param also
                // gives 0.
                partWeight = Param.CpyWeightType;
                switch (partWeight)
                {
                    // SOLROZO, MEM_CUR and any unlisted weight type all read PartWeight. Only ORI_CUR
                    // and USER use other columns.
                    case WeightType.SOLROZO:
                    // ZeroSiNull is applied to the converted value, whose missing-value default is
                    // already 0.0.
                    default: retVal = ConversionFunctions.ZeroSiNull(feedback["PartWeight"].ToDouble(0.0)); break;
                    case WeightType.MEM_CUR: retVal = ConversionFunctions.ZeroSiNull(feedback["PartWeight"].ToDouble(0.0)); break;
                    case WeightType.ORI_CUR: retVal = ConversionFunctions.ZeroSiNull(feedback["LinkOriPartWeight"].ToDouble(0.0)); break;
                    case WeightType.USER: retVal = ConversionFunctions.ZeroSiNull(feedback["TheoritWeight"].ToDouble(0.0)); break;
                }
            }
            catch
            {
                // Any failure, such as a missing weight column, returns 0 instead of stopping the
                // export.
                return 0;
            }

            return retVal;
        }

        #endregion
    }
}
