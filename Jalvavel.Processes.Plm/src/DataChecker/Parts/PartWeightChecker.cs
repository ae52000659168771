/*
 * Scans parts for invalid net weight, gross weight or surface, logs each one, and in fix mode
 * recalculates and saves them. OnRun gets the suspect part IDs as a list of ID batches. It loads
 * each batch into a Part_Table, wrapped in a Cam3DPartTableManager that is configured and loaded
 * before the rows are read. Each row is tested, a warning is logged with the reason, and in fix
 * mode its weights are recomputed from material and profile tables that are fetched once up front.
 * After each batch a count is reported, and in fix mode the batch table is saved.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Part;
using NormeLin.Plm.Cam3D;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using System;
using System.Collections.Generic;
using System.Linq;
using Cam3DUpdateMode = NormeLin.Cam3DUpdateMode;

namespace Jalvavel.Processes.Plm.DataChecker.Parts
{
    [ApplicationProcessDescription("Pieces", "Poids/Surface", true, true, CanFix = true)]
    public class PartWeightChecker : DataCheckerProcess
    {
        public override string Name { get { return "Poids/Surface"; } }
        public override string Text { get { return "Pièces : Poids/Surface"; } }

        /// <summary>
        /// Holds the current batch's table only; each batch replaces it, and the save after the row
        /// loop acts on it.
        /// </summary>
        private Part_Table allBadItems;

        public PartWeightChecker()
        { }

        private string GetProgressText()
        { return string.Format("Items traités : {0}/{1}", NbProcessed, NbTotal); }

        protected override void OnRun(RunParam<object, object> param)
        {
            ApplicationProcessDescriptionAttribute attrDescription = ApplicationProcessTools.GetDescription(GetType());
            OnStarted(string.Format("Début du processus {0} : {1}", Traduction.TradWord(attrDescription.Category), Traduction.TradWord(attrDescription.DisplayName)));
            try
            {
                OnInitializing(ValvoNia.Base.Traduction.TradWord("Initialisation du processus"));

                int nbStuffs = 0;
                int nbSkip = 0;
                List<List<int>> allBadPceId = Part_Factory.GetBadWeightOrSurfacePceId(ValvoNia.Base.CurrentCompany.ID);

                NbProcessed = 0;
                // The total is the number of IDs across all batches, so progress runs over the
                // whole job, not per batch.
                NbTotal = allBadPceId.SelectMany(b => b).Count();

                NormeLin.Base.Material.Material_Table materialTable = null;
                NormeLin.Base.Profile.Profile_Table profileTable = null;
                // Materials and profiles are needed only for recalculation, so they are loaded
                // once for all batches and only in fix mode.
                if (base.Mode == DataCheckerMode.FixErrors)
                {
                    materialTable = Material_Factory.GetAll();
                    profileTable = Profile_Factory.GetAll();
                }


                foreach (List<int> pceId in allBadPceId)
                {
                    // A failure inside one batch is logged and the loop moves on to the next
                    // batch, without aborting the process.
                    try
                    {
                        allBadItems = NormeLin.Plm.Part.Part_Factory.GetBadWeightOrSurface(ValvoNia.Base.CurrentCompany.ID, pceId);


                        if (allBadItems == null)
                            throw new ArgumentNullException("badItems must be not null");

                        // The using block disposes the manager at the end of every batch,
                        // including on cancel or exception.
                        using (Cam3DPartTableManager c3pm = new Cam3DPartTableManager(allBadItems))
                        {
                            c3pm.Context.Level = Cam3DUpdateLevel.All;
                            c3pm.Context.Mode = Cam3DUpdateMode.Update;
                            c3pm.Context.ToolingsSource = Cam3DUpdateToolingsSource.Database;
                            c3pm.Load();
                            Part_Row partRow = null;
                            int i = 0;
                            while (i < allBadItems.Count())
                            {
                                partRow = allBadItems[i];

                                if (partRow != null)
                                {
                                    // Gross weight must be positive for the comparison to count.
                                    // For example, net 3 and gross 2 set isGreater, but net 3 and
                                    // gross 0 do not.
                                    bool isGreater = partRow.PCE_PDS.ToDouble() > partRow.PCE_PDS_BRUT.ToDouble() && partRow.PCE_PDS_BRUT.ToDouble() > 0.0;
                                    // Zero or negative weights are also invalid, so net 0 with
                                    // gross 5 is flagged even though isGreater is false.
                                    bool bad1 = (partRow.PCE_PDS.ToDouble() <= 0.0 || partRow.PCE_PDS_BRUT.ToDouble() <= 0.0) || isGreater;

                                    bool bad2 = partRow.PCE_SUR.ToDouble() <= 0.0;

                                    List<string> messages = new List<string>();
                                    if (bad1)
                                    {
                                        // Only one weight reason is logged, tested in this order.
                                        // A net weight that is missing or below 0.001 wins (net 0,
                                        // gross 5 gives "Poids net : 0"). Next comes net greater
                                        // than gross (3 > 2). Otherwise the gross weight is
                                        // reported (net 3, gross 0 gives "Poids brut : 0").
                                        if (partRow.PCE_PDS.IsNullOrDbNull() || partRow.PCE_PDS.ToDouble() < 0.001)
                                            messages.Add(ValvoNia.Base.Traduction.TradWord("Poids net") + " : " + (partRow.PCE_PDS.IsNullOrDbNull() ? "empty" : partRow.PCE_PDS.ToStringValue()));
                                        else if (isGreater)
                                            messages.Add(ValvoNia.Base.Traduction.TradWord("Poids net") + " > " + ValvoNia.Base.Traduction.TradWord("Poids brut") + " (" + partRow.PCE_PDS.ToStringValue() + " > " + partRow.PCE_PDS_BRUT.ToStringValue() + ")");
                                        else
                                            messages.Add(ValvoNia.Base.Traduction.TradWord("Poids brut") + " : " + (partRow.PCE_PDS_BRUT.IsNullOrDbNull() ? "empty" : partRow.PCE_PDS_BRUT.ToStringValue()));
                                    }
                                    if (bad2)
                                        messages.Add(ValvoNia.Base.Traduction.TradWord("Surface") + " : " + (partRow.PCE_SUR.IsNullOrDbNull() ? "empty" : partRow.PCE_SUR.ToStringValue()));

                                    if (bad1 || bad2)
                                    {
                                        string context = string.Format("Pièce {0} ({1})", partRow["PCE_NAM_CFG"], partRow.PCE_NAM);
                                        // With the contract option the part code is appended in
                                        // brackets, for example "Pièce CFG (NAM) [CODE]", because
                                        // the format arguments are swapped.
                                        if (Param.Contract)
                                            context = string.Format("{1} [{0}]", partRow["PCE_CODE_PIECE"], context);

                                        OnLog(LogEventType.WARNING, context.PadRight(31) + " est au poids ou surface invalide : " + string.Join(", ", messages), "");

                                        if (base.Mode == DataCheckerMode.FixErrors)
                                        {
                                            try
                                            {
                                                // The row's weights are recomputed from the shared
                                                // tables, and its manager is released before moving
                                                // on.
                                                partRow.UpdateNetAndGrossWeightForCheckIntegrity(materialTable, profileTable);
                                                partRow.DisposeManager();

                                                GC.Collect();
                                                GC.Collect();
                                            }
                                            catch (Exception e)
                                            {
                                                // nbSkip counts flagged parts whose recalculation
                                                // threw; these are subtracted from the corrected
                                                // total reported below.
                                                nbSkip++;

                                                messages.Add(ValvoNia.Base.Traduction.TradWord("Non corrigé") + " : " + context);
                                                messages.Add(e.Message);
                                            }
                                        }

                                        // Counted for every flagged part in either mode, so in
                                        // verification mode this is the number of invalid parts.
                                        nbStuffs++;
                                    }


                                }

                                i++;

                                // Every index counts toward progress, including null rows, so
                                // NbProcessed reaches NbTotal.
                                NbProcessed = NbProcessed + 1;
                                OnProgressChanged(-1, GetProgressText(), null);

                                // Returning here leaves the loop before the batch save, so
                                // recalculations made in the current batch are not saved.
                                if (Cancel)
                                {
                                    OnLog(LogEventType.INFO, Text + " : Action annulée", "");
                                    OnCancelled("");
                                    return;
                                }
                            }

                            // Reports after each batch, so verification mode shows a running total
                            // of invalid parts.
                            if (base.Mode == DataCheckerMode.Verification)
                                OnWorking("Nombre de composant chec " + nbStuffs + " : " + Traduction.TradWord("OK"));
                            else
                            {
                                // nbStuffs and nbSkip are cumulative over all batches, so the
                                // reported count is the running total of repaired parts.
                                if (nbStuffs - nbSkip > 0 && base.Mode == DataCheckerMode.FixErrors)
                                    allBadItems.FactorySave();

                                // The corrected count is printed in every mode other than
                                // verification, but the save above happens only in fix mode.
                                OnWorking(string.Format("Nombre de composant corrigé {0} : {1}", nbStuffs - nbSkip, Traduction.TradWord("OK")));
                            }
                        }
                    }

                    catch (Exception ex)
                    {
                        OnLog(ex, "Le processus " + Name + " a lancé une erreur");
                    }
                }


                // Reached even when some batches failed, because their errors were caught per
                // batch.
                OnCompleted(ValvoNia.Base.Traduction.TradWord("Vérification terminée"));
            }
            catch (Exception ex)
            {
                // Catches failures outside the batch loop, such as fetching the ID batches or the
                // material and profile tables, and aborts the process.
                OnLog(ex, "Le processus " + Name + " a lancé une erreur");
                OnAborted(ex);
            }
        }
    }
}
