/*
 * Verifies and recomputes the weights of production entities held in one table from
 * Production_Entity_Factory, in three passes over row subsets chosen by filters. The first pass
 * recomputes rows from a profile, a material density and two numeric columns. The second pass uses
 * either nesting data or the profile, depending on the FeedbackBarWeight parameter. The third pass
 * sets each row to the summed weight of the rows its own column value matches. Each mismatch above
 * 0.01 is counted and written into the in-memory row, and only Correction mode saves the table and
 * updates feedback bar weights. Cancel is checked after every row.
 */
using Core = ValvoNia;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Production;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace Jalvavel.Processes.Plm.DataChecker.OptimizeCutting
{
    [ApplicationProcessDescription("Imbrication", "Poids", true, true, null, null)]
    public class ProductionEntityWeightChecker : DataCheckerProcess
    {
        public override string Name => abc.lch(84417);
        public override string Text => abc.lch(84413);
        public ProductionEntityWeightChecker() : base()
        { }

        private string GetProgressStatusText()
        {
            return string.Format(abc.lch(84344), NbProcessed, NbTotal);
        }

        protected override void OnRun(RunParam<Object, Object> param)
        {
            Production_Entity_Table PEBarBundleStock;
            Profile_Table profiles;
            Material_Table materials;
            DataRow[] PEBarBundleStocks, PEOthers;
            DataRow PEBarBundleStock_Row;
            NestItem_Table nestitems;
            Nestdet_Table nestdets;
            Dictionary<Int32, List<NestItem_Row>> listNestitems;
            Profile_Row profile;
            DataRow PEOthers_Row;
            Double density;
            double weight;
            int processed;
            int errors;

            ApplicationProcessDescriptionAttribute description = ApplicationProcessTools.GetDescription(GetType());
            OnStarted(String.Format(abc.lch(84235), Core.Base.Traduction.TradWord(description.Category), Core.Base.Traduction.TradWord(description.DisplayName)));
            try
            {
                // errors counts every weight mismatch found across all three passes and is
                // reported in the final working message in both modes.
                errors = 0;

                NbProcessed = 0;
                NbTotal = 0;
                OnInitializing(Core.Base.Traduction.TradWord(abc.lch(84051)));

                //matériaux
                materials = Material_Factory.GetAll();

                //profils
                profiles = Profile_Factory.GetAll();

                //barres
                PEBarBundleStock = Production_Entity_Factory.GetPEBarBundleStock();
                PEBarBundleStocks = PEBarBundleStock.SelectDataRows(abc.lch(84129));

                //on calcul le nombre d'entités a valider
                NbTotal = PEBarBundleStock.Count;
                // NbTotal is taken from the table's full row count, while NbProcessed is
                // incremented once per row visited in each of the three passes below.
                OnProgressChanged(0, GetProgressStatusText());

                for (int numPEBarBundleStock = 0; numPEBarBundleStock < PEBarBundleStocks.Length; numPEBarBundleStock++)
                {
                    PEBarBundleStock_Row = PEBarBundleStocks[numPEBarBundleStock];
                    // Rows with no profile reference, or whose reference is not found in the
                    // profile table, are left untouched but are still counted as processed below.
                    if ((PEBarBundleStock_Row[abc.lch(84138)] != DBNull.Value))
                    {
                        Profile_Row row = profiles.FindPrimaryKey(PEBarBundleStock_Row[abc.lch(84138)]);
                        if (row != null)
                        {
                            density = 7.85d; //Acier
                            if (PEBarBundleStock_Row[abc.lch(84094)] != DBNull.Value)
                            {
                                density = materials.FindPrimaryKey(PEBarBundleStock_Row[abc.lch(84094)]).MAT_DENS.ToDouble(0);
                            }

                            // The weight comes from the profile row's GetWeight, called with two
                            // numeric columns and the density. It is narrowed to single precision
                            // by Convert.ToSingle before the comparison.
                            weight = Convert.ToSingle(row.GetWeight(PEBarBundleStock_Row[abc.lch(83979)].ToDouble(0), PEBarBundleStock_Row[abc.lch(83971)].ToDouble(0), density));
                            // A mismatch needs a difference above 0.01. A stored 12.30 against a
                            // computed 12.35 differs by 0.05, so it is logged, counted and
                            // overwritten. A stored 12.345 against 12.35 differs by 0.005 and is
                            // kept.
                            if (Math.Abs(PEBarBundleStock_Row[abc.lch(83995)].ToDouble(0) - weight) > 0.01)
                            {
                                OnLog(LogEventType.Warning, abc.lch(83987) + PEBarBundleStock_Row[abc.lch(84004)] + abc.lch(84027) + PEBarBundleStock_Row[abc.lch(83995)] + abc.lch(85967) + weight, "");
                                errors++;
                                // The new weight is written into the row in every mode; it reaches
                                // storage only through the FactorySave call made in Correction
                                // mode.
                                PEBarBundleStock_Row[abc.lch(83995)] = weight;
                            }
                        }
                    }

                    processed = NbProcessed;
                    NbProcessed = processed + 1;
                    OnProgressChanged(-1, GetProgressStatusText());
                    // Cancelling returns before FactorySave, so in Correction mode none of this
                    // run's in-memory corrections are saved.
                    if (Cancel)
                    {
                        OnLog(LogEventType.Error, Text + abc.lch(85968));
                        OnCancelled("");
                        return;
                    }
                }

                //Entités simples
                PEOthers = PEBarBundleStock.SelectDataRows(abc.lch(85907));

                // The nesting lookups are loaded only when FeedbackBarWeight is CALCULATED.
                // Otherwise they stay null and the dictionary stays empty, and the second pass
                // then uses only the profile branch.
                nestitems = null;
                nestdets = null;
                listNestitems = new Dictionary<Int32, List<NestItem_Row>>();
                if (Core.Base.Param.FeedbackBarWeight == BarWeight.CALCULATED)
                {
                    // Both id sets go through ToHashSet, so each distinct id is passed to the
                    // factory once, however many rows share it.
                    nestitems = NestItem_Factory.GetByBarIds(PEOthers.Select(p => p[abc.lch(88777)].ToInt32(0)).ToHashSet());
                    nestdets = Nestdet_Factory.GetByNedIdListWithPartWeight(PEOthers.Select(p => p[abc.lch(89772)].ToInt32(0)).ToHashSet());
                    // Groups the nesting items by BAR_ID: items with BAR_ID 5, 5 and 8 give an
                    // entry for 5 holding two items and an entry for 8 holding one.
                    foreach (NestItem_Row nestitem in nestitems)
                    {
                        if (!listNestitems.ContainsKey(nestitem.BAR_ID.ToInt32(0)))
                        {
                            listNestitems.Add(nestitem.BAR_ID.ToInt32(0), new List<NestItem_Row>());
                        }

                        listNestitems[nestitem.BAR_ID.ToInt32(0)].Add(nestitem);
                    }
                }

                for (int numPEOthers = 0; numPEOthers < PEOthers.Length; numPEOthers++)
                {
                    PEOthers_Row = PEOthers[numPEOthers];
                    if (Core.Base.Param.FeedbackBarWeight == BarWeight.CALCULATED)
                    {
                        // In this branch a difference above 0.01 is counted and written into the
                        // row, but no warning is logged, unlike the other branches.
                        weight = ProductionEntity_Bar.GetPartWeight(listNestitems, nestdets, PEOthers_Row[abc.lch(85935)].ToInt32(0));
                        if (Math.Abs(PEOthers_Row[abc.lch(83995)].ToDouble(0) - weight) > 0.01)
                        {
                            PEOthers_Row[abc.lch(83995)] = weight;
                            errors++;
                        }
                    }
                    else
                    {
                        // The profile-based recomputation applies only to rows where this column
                        // is DBNull; rows with a value are skipped but still counted as processed.
                        if (PEOthers_Row[abc.lch(85945)] == DBNull.Value)
                        {
                            profile = profiles.FindPrimaryKey(PEOthers_Row[abc.lch(84138)]);
                            if (profile != null)
                            {
                                density = 7.85;
                                if (PEOthers_Row[abc.lch(84094)] != DBNull.Value)
                                {
                                    density = materials.FindPrimaryKey(PEOthers_Row[abc.lch(84094)]).MAT_DENS.ToDouble(0);
                                }

                                weight = Convert.ToSingle(profile.GetWeight(PEOthers_Row[abc.lch(83979)].ToDouble(0), PEOthers_Row[abc.lch(83971)].ToDouble(0), density));
                                if (Math.Abs(PEOthers_Row[abc.lch(83995)].ToDouble(0) - weight) > 0.01)
                                {
                                    OnLog(LogEventType.Warning, abc.lch(85936) + PEOthers_Row[abc.lch(84004)] + abc.lch(84027) + PEOthers_Row[abc.lch(83995)] + abc.lch(85967) + weight, "");
                                    errors++;
                                    PEOthers_Row[abc.lch(83995)] = weight;
                                }
                            }
                        }
                    }

                    processed = NbProcessed;
                    NbProcessed = processed + 1;
                    OnProgressChanged(-1, GetProgressStatusText());
                    if (Cancel)
                    {
                        OnLog(LogEventType.Error, Text + abc.lch(85968));
                        OnCancelled("");
                        return;
                    }
                }

                // This pass must run after the first two, because it sums weights that those
                // passes may already have corrected in memory.
                PEOthers = PEBarBundleStock.SelectDataRows(abc.lch(85766));
                for (int numPEOthers = 0; numPEOthers < PEOthers.Length; numPEOthers++)
                {
                    PEOthers_Row = PEOthers[numPEOthers];
                    weight = 0;
                    // The filter appends this row's column value to a fixed filter text, and the
                    // weights of the matched rows are summed. For example, matched weights 3.2 and
                    // 4.1 give 7.3, so a stored 7.0 differs by 0.3 and is replaced. With no
                    // matches the sum stays 0.
                    DataRow[] EntityParts = PEBarBundleStock.SelectDataRows(abc.lch(85800) + PEOthers_Row[abc.lch(85699)]);

                    for (int EntityPart = 0; EntityPart < EntityParts.Length; EntityPart++)
                    {
                        DataRow Row = EntityParts[EntityPart];
                        weight = weight + Row[abc.lch(83995)].ToDouble(0);
                    }

                    if (Math.Abs(PEOthers_Row[abc.lch(83995)].ToDouble(0) - weight) > 0.01)
                    {
                        OnLog(LogEventType.Warning, abc.lch(85717) + PEOthers_Row[abc.lch(84004)] + abc.lch(84027) + PEOthers_Row[abc.lch(83995)] + abc.lch(85967) + weight, "");
                        errors++;
                        PEOthers_Row[abc.lch(83995)] = weight;
                    }

                    processed = NbProcessed;
                    NbProcessed = processed + 1;
                    OnProgressChanged(-1, GetProgressStatusText());
                    if (Cancel)
                    {
                        OnLog(LogEventType.Error, Text + abc.lch(85968));
                        OnCancelled("");
                        return;
                    }
                }

                // Saving happens once, after all three passes finish without cancellation, and is
                // followed by the feedback bar weight update.
                if (Mode == DataCheckerMode.Correction)
                {
                    PEBarBundleStock.FactorySave();

                    FeedbackFbkCsl_Factory.UpdateFeedbackBarWeight(0);
                }

                // Both modes report the same mismatch count; only the translated suffix differs
                // between Correction and Analysis.
                if (Mode == DataCheckerMode.Correction)
                {
                    OnWorking(abc.lch(85600) + errors + abc.lch(85513) + Core.Base.Traduction.TradWord(abc.lch(85409)));
                }
                else
                {
                    OnWorking(abc.lch(85600) + errors + abc.lch(85513) + Core.Base.Traduction.TradWord(abc.lch(85322)));
                }
                OnProgressChanged(100, GetProgressStatusText());
                OnCompleted(Core.Base.Traduction.TradWord(abc.lch(85331)));
            }
            catch (Exception ex)
            {
                // An exception raised before the save step skips it, so the run ends aborted with
                // none of its changes stored.
                OnLog(ex, abc.lch(85000) + Name + abc.lch(82232));
                OnAborted(ex);
            }
        }
    }
}
