/*
 * Runs a linear nesting search that places each profile's parts onto stock bars, tries other ways
 * of filling the bars within a time budget, and keeps the best solutions for each profile. Start
 * picks one of two flows. The manual flow is CalculOptimisation, where a SelectBar handler chooses
 * one bar at each step. The automatic flow runs CalculProfile for each profile, then equivalence
 * transfers, then a round-robin over queued bars. SplitMethodMinPriority fills candidate bars on
 * cloned parts and stock, queueing variants in BarNotProcessed and finished bars in BarCompleted.
 * One AlgoTimer, created by Start, bounds the loops, and progress goes out through the
 * SolutionProcess and ProcessTime events.
 */
using Data = NormeLin;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.LinearAuto;
using Jalvavel.Processes.Plm.CutChecking;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base.Enums;
using System.Diagnostics;
using NormeLin.Plm.Nestdet;
using ValvoNia.Base;
using ValvoNia.Base.TradCombos;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Profile;
using NormeLin.Plm.OptimizeCuttingView;

namespace Jalvavel.Processes.Plm.Nesting.LinearAuto
{
    /// <summary>
    /// Holds per-run state. ProfileAutoCollection and LinearAuto must both be set before Start or
    /// ProcessCatalogPart. The zone cache, the timer and the two counters live as long as the
    /// instance, and Start does not reset the counters or the cache.
    /// </summary>
    public class Algo
    {
        /// <summary>
        /// Profiles to nest. Each carries its parts, stock, queued bars and solutions, and the
        /// algorithm changes these in place.
        /// </summary>
        private ProfileAutoCollection profileAutoCollection;
        /// <summary>
        /// Parameters and lookup tables read throughout: LinearParameter, ProfileTable, the
        /// equivalence tables, BradavanComIdPartial and DtPartOKForPacket. The manual flow also
        /// writes the handler's choices back into LinearParameter.
        /// </summary>
        private NormeLin.Plm.LinearAuto.LinearAuto linearAuto;
        /// <summary>
        /// Time budget shared by the search loops. Start creates it with
        /// LinearParameter.AuthorizedTime, and CalculOptimisation and ProcessAllProfiles restart
        /// it. Code that reads Finished or Percent needs Start to have run first.
        /// </summary>
        private AlgoTimer algoTimer;
        /// <summary>
        /// Progress figure sent through SolutionProcess. CalculProfile adds the number of queued
        /// bars. CalculBarProcessed subtracts the queue size before handling a bar and adds it back
        /// afterwards, so the figure follows the net growth of BarNotProcessed.
        /// </summary>
        private int nbSolutionDone;
        /// <summary>
        /// Count of bars handled. It grows by one per CalculBarProcessed step, by one at the end of
        /// ProcessAllProfiles, and by the number of queued bars that TestAndAddSolution removes.
        /// </summary>
        private int nbBarProcessed;
        /// <summary>
        /// Raised by gestSolutionProcess with nbBarProcessed and nbSolutionDone.
        /// </summary>
        public event SolutionProcessEventHandler SolutionProcess;
        /// <summary>
        /// Raised by gestTimer with the timer's Percent. gestTimer runs after every candidate bar
        /// in SplitMethodMinPriority, so handlers are called often.
        /// </summary>
        public event ProcessTimeEventHandler ProcessTime;
        /// <summary>
        /// A subscriber, together with Manual mode, selects the interactive flow in Start. The
        /// handler picks one bar from BarCompleted and may change the time, remnant percent,
        /// solution count and NbRepereMaxi.
        /// </summary>
        public event SelectBarEventHandler SelectBar;
        /// <summary>
        /// Profil
        /// Trié dans l'algo
        /// </summary>
        public ProfileAutoCollection ProfileAutoCollection
        {
            get { return profileAutoCollection; }
            set { profileAutoCollection = value; }
        }
        /// <summary>
        /// Paramètre pour l'algo
        /// </summary>
        public NormeLin.Plm.LinearAuto.LinearAuto LinearAuto
        {
            get { return linearAuto; }
            set { linearAuto = value; }
        }

        /// <summary>
        /// Zone results cached per part id (PCE_ID) by GetCutCheckingZoneResult. The cache is never
        /// cleared, so each part id is queried at most once per instance. Parts without a zone
        /// manager get no entry and are looked up again on every call.
        /// </summary>
        private Dictionary<int, CutCheckingZoneResult[]> dicCutCheckingZoneResult = 
            new Dictionary<int, CutCheckingZoneResult[]>();

        /// <summary>
        /// Initialisation
        /// </summary>
        public Algo()
        {
        }


        /// <summary>
        /// Lancement
        /// </summary>
        public void Start()
        {
            // Both inputs must be set; otherwise InvalidOperationException is thrown before any
            // state changes.
            if (this.profileAutoCollection == null || this.linearAuto == null)
                throw new InvalidOperationException("Process>Nesting>LinearAuto>Algo>Les paramêtres sont mal initialisées !");


            // Each Start creates a new timer. Its budget comes from AuthorizedTime, which the
            // manual flow may later overwrite with the value the SelectBar handler returns.
            this.algoTimer = new AlgoTimer();
            this.algoTimer.AuthorizedTime = this.linearAuto.LinearParameter.AuthorizedTime;
            // The manual flow needs both Manual mode and a SelectBar handler. Manual mode without
            // a handler falls back to the automatic ProcessAllProfiles.
            if (this.linearAuto.LinearParameter.Mode == MebAutoMode.Manual && this.SelectBar != null)
                this.ProcessAlgo();
            else
                this.ProcessAllProfiles();
        }

       
        /// <summary>
        /// Calcule une solution avec les barres du catalogue pour chaque profil
        /// </summary>
        public void ProcessCatalogPart(int noSolution)
        {
            // Profiles with an empty CatalogPart are skipped. noSolution must index an existing
            // entry of Solutions for every profile that already has solutions. The timer used
            // further down the call chain is created only by Start, so this runs after Start.
            foreach (ProfileAuto profileAuto in this.profileAutoCollection)//Par type de profil
            {
                if(profileAuto.CatalogPart.Count>0)
                {
                    this.ComputeCatalogPart(profileAuto, noSolution);
                }
            }
        }

        /// <summary>
        /// Gets the maximum cut length. 
        /// It computes the best value to match with the best cut length zone.
        /// </summary>
        /// <param name="nestdetRow">The current part</param>
        /// <param name="maxCutLength">
        ///		The starting maxCutLength. It will be used if there are not configured zones. 
        /// </param>
        /// <param name="weldThickness">the weld thickness of the profile</param>
        /// <returns>Null if the maxLenght is 0 or not specified.</returns>
        public double? GetCutLength(Nestdet_Row nestdetRow, double maxCutLength,  double weldThickness)
        {
            double? best = null;
            // A non-positive maximum yields null, meaning no limit. Otherwise the part's zone
            // results, when there are any, choose the best length below maxCutLength. Then 0.01 is
            // subtracted so the cut falls strictly under that length. Example: maxCutLength 6000
            // on a part whose category has no zone manager returns 5999.99.
            if (maxCutLength <= 0)
                return best;

            // Null here means no zone manager exists for the part's profile category, not that the
            // part has no holes.
            CutCheckingZoneResult[] zonesResult = this.GetCutCheckingZoneResult(nestdetRow);
            if (zonesResult != null)
            {
                // To be under the zone, we have to subtract the blade and machine widths
                best = CutCheckingZoneResult.GetBestMaxCutLength(zonesResult, maxCutLength, weldThickness, 0.01);
                // If GetBestMaxCutLength returns null, the lifted subtraction also gives null.
                return best - 0.01;
            }

            return maxCutLength - 0.01;
        }


        /// <summary>
        /// Retourne les zones pour la pièce
        /// </summary>
        /// <param name="nestdetRow"></param>
        /// <returns></returns>
        private CutCheckingZoneResult[] GetCutCheckingZoneResult(Nestdet_Row nestdetRow)
        {
            // Lookup keyed on PCE_ID alone, so a second part row with the same PCE_ID gets the
            // first row's results even if its length differs.
            int pceId = nestdetRow.PCE_ID.ToInt32(0);
            if (this.dicCutCheckingZoneResult.ContainsKey(pceId))
                return this.dicCutCheckingZoneResult[pceId];

            // The profile height stays 0 when the profile row is not found in ProfileTable.
            double heigh = 0;

            Profile_Row profileRow = this.linearAuto.ProfileTable.FindPrimaryKey(nestdetRow.PRF_ID.ToInt32(0));
            if (profileRow != null)
                heigh = profileRow.PRF_H.ToDouble(0d);

            // The zone manager is chosen by the part's profile category.
            CutCheckingZoneManager zoneManager =
                CutCheckingZoneManager.GetForPart(nestdetRow.PRF_CAT.ToProfileCategory());

            // The part will not to be cut if there are no zones configured
            if (zoneManager != null)
            {
                /*Récupération des perçage X des repères*/
                DataTable drillingXDataTable = Data.Plm.Part.Part_Factory.GetDrillingXForPart(pceId);
                // The part's X drilling positions are fed to the manager so the zone results take
                // the holes into account. MinX and MaxX are set only when their column is not
                // null; otherwise they keep the CutCheckingHole defaults.
                zoneManager.UseHoleList = true;
                foreach (DataRow row in drillingXDataTable.Rows)
                {
                    CutCheckingHole hole = new CutCheckingHole();
                    hole.X = row[Data.Plm.Part.Part_Table.PUN_POS_X_FieldName].ToDouble(0d);
                    if (!row[Data.Plm.Part.Part_Table.PUN_MIN_X_FieldName].IsNullOrDbNull())
                        hole.MinX = row[Data.Plm.Part.Part_Table.PUN_MIN_X_FieldName].ToDouble(0d);
                    if (!row[Data.Plm.Part.Part_Table.PUN_MAX_X_FieldName].IsNullOrDbNull())
                        hole.MaxX = row[Data.Plm.Part.Part_Table.PUN_MAX_X_FieldName].ToDouble(0d);
                    hole.HoleType = row[Data.Plm.Part.Part_Table.PUN_TYP_FieldName].ToEnumType<DrillingTypeValue>();
                    zoneManager.HoleList.Add(hole);
                }

                // Part length and profile height are set after the holes and before GetZoneResult,
                // which works from all of them.
                zoneManager.PartLength = nestdetRow.PCE_LEN.ToDouble(0);
                zoneManager.ProfileHeight = heigh;
                // The result is cached even when it is empty, so later calls for this part skip
                // the drilling query.
                CutCheckingZoneResult[] zonesResult = zoneManager.GetZoneResult(true);
                this.dicCutCheckingZoneResult.Add(pceId, zonesResult);
                return zonesResult;
            }
            return null;
        }
       
        #region ProcessAlgo
        /// <summary>
        /// Process LinearAuto avec sélection de la barre
        /// </summary>
        private void ProcessAlgo()
        {
            // Profiles are handled one after another, each with its own series of handler
            // selections.
            foreach (ProfileAuto profileAuto in this.profileAutoCollection)//Par type de profil
            {
                this.CalculOptimisation(profileAuto);
            }
        }

        /// <summary>
        /// Calcul Optimisation
        /// </summary>
        private void CalculOptimisation(ProfileAuto profileAuto)
        {
            // barSelected is the bar the handler last chose; each round's candidates are created
            // from it, and the first round starts from null. After each choice, partToProcess, the
            // stock and the in-progress sets are replaced by the selected bar's own copies, so the
            // next round resumes from the state that bar left.
            LinearNestingBarAuto barSelected = null;
            ProfilePartAutoCollection partToProcess = profileAuto.ProfilePartAutoCollection;
            NestDorrevikAutoCollection nestDorrevikAutoCollection = profileAuto.NestDorrevikAutoCollection;
            HashSet<int> bradavanPartInProgress = new HashSet<int>();
            HoleToolList bradavanToolInProgress = new HoleToolList();
            // Each round adds one bar to the chain. The loop ends when no parts remain, when
            // CreateBarsMinPriority offers no candidate, or when the handler asks for automatic
            // completion.
            while (partToProcess.Count > 0)
            {
                this.algoTimer.Start();
                // The working collection is sorted again each round because it is replaced after
                // each selection.
                partToProcess.SortByLength();
                LinearNestingBarAutoCollection linearNestingBarAutoCollection =
                    LinearNestingBarAutoCollection.CreateBarsMinPriority(profileAuto,
                                                                         barSelected,
                                                                         nestDorrevikAutoCollection,
                                                                         partToProcess,
                                                                         this.linearAuto.LinearParameter,
                                                                         false, 
                                                                         this.algoTimer.Finished);
                if (linearNestingBarAutoCollection.Count <= 0)
                    break;
                // equivProcess is false, so every filled candidate goes straight into BarCompleted
                // and the return value is null. Variants go into BarNotProcessed.
                this.SplitMethodMinPriority(profileAuto, linearNestingBarAutoCollection, partToProcess, nestDorrevikAutoCollection, false, bradavanPartInProgress, bradavanToolInProgress);
                // Queued variants are explored until one of three things happens: time runs out,
                // the queue empties, or NbSolutionManual completed bars meet the
                // RemnantPourcentManual rule.
                while (!this.algoTimer.Finished && // Timeout
                    profileAuto.BarNotProcessed.Count > 0 && // Il faut encore traiter des pces
                    profileAuto.NbBarCompletedOKRemnant(this.linearAuto.LinearParameter.RemnantPourcentManual) < this.linearAuto.LinearParameter.NbSolutionManual
                    )
                {
                    // Passes true to GetNextBarToProcess, where the automatic path in
                    // CalculBarProcessed passes false.
                    LinearNestingBarAuto linearNestingBarAuto = profileAuto.GetNextBarToProcess(this.linearAuto, true);
                    if (linearNestingBarAuto != null)
                    {
                        // Each variant is refilled against the stock and parts that
                        // GetStockAndPart rebuilds for it, not against the round's shared
                        // collections.
                        BestBar bestBar = new BestBar();
                        bestBar.Bar = linearNestingBarAuto;
                        bestBar.GetStockAndPart(profileAuto);
                        linearNestingBarAutoCollection = new LinearNestingBarAutoCollection();
                        linearNestingBarAutoCollection.Add(bestBar.Bar);
                        bestBar.Part.SortByLength();
                        this.SplitMethodMinPriority(profileAuto, linearNestingBarAutoCollection, bestBar.Part, bestBar.Stock, false, bestBar.BradavanPartInProgress, bestBar.BradavanToolInProgress);
                    }
                }
                // Queued and in-progress variants are discarded before the choice, so the next
                // round starts with empty queues and the handler sees only BarCompleted.
                profileAuto.BarNotProcessed.ClearAll();
                profileAuto.BarProcess.ClearAll();
                // If no bar completed in this round, no selection happens and the loop repeats
                // with the same barSelected and parts.
                if (this.SelectBar != null && profileAuto.BarCompleted.Count > 0)
                {
                    // The handler receives the current settings and writes back its choice. Each
                    // value it returns replaces the matching LinearParameter value for the
                    // following rounds.
                    SelectBarEventArgs selectBarEventArgs = new SelectBarEventArgs(profileAuto, profileAuto.BarCompleted,   this.linearAuto.LinearParameter.AuthorizedTime);
                    selectBarEventArgs.PourcentRiblon = this.linearAuto.LinearParameter.RemnantPourcentManual;
                    selectBarEventArgs.NbSolution = this.linearAuto.LinearParameter.NbSolutionManual;
                    selectBarEventArgs.NbRepereMaxi = this.linearAuto.LinearParameter.NbRepereMaxi;
                    this.SelectBar(this, selectBarEventArgs);
                    barSelected = selectBarEventArgs.SelectBar;
                    this.algoTimer.AuthorizedTime = selectBarEventArgs.TimeSecond;
                    this.linearAuto.LinearParameter.RemnantPourcentManual = selectBarEventArgs.PourcentRiblon;
                    this.linearAuto.LinearParameter.NbSolutionManual = selectBarEventArgs.NbSolution;
                    this.linearAuto.LinearParameter.NbRepereMaxi = selectBarEventArgs.NbRepereMaxi;
                    // Every completed bar except the selected instance, compared by reference, is
                    // disposed while iterating backwards.
                    for (int i = profileAuto.BarCompleted.Count - 1; i >= 0; i--)
                    {
                        LinearNestingBarAuto linearNestingBarAuto = profileAuto.BarCompleted[i];
                        if (!object.ReferenceEquals(linearNestingBarAuto, barSelected))
                        {
                            linearNestingBarAuto.Dispose();
                        }
                    }
                    profileAuto.BarCompleted.Clear();
                    // IncreaseLevel raises profileAuto.Level, which SplitMethodMinPriority uses as
                    // its branching depth: bars with Level above Level + 1 get no variants.
                    profileAuto.IncreaseLevel();
                    // Automatic completion: the selected bar is pushed as completed and the
                    // remaining queue is processed by CalculBarProcessed under a fresh timer. With
                    // TimeSecond 0 the loop ignores the timer and breaks after its first pass, so
                    // at most one step runs.
                    if (selectBarEventArgs.Automatic)
                    {
                        barSelected.UpdateTotalScrap();
                        barSelected.UpdateTotalNbBarre();
                        profileAuto.BarCompleted.Add(barSelected);
                        this.algoTimer.Start();
                        while (profileAuto.BarWaitingProcess() &&
                                (!this.algoTimer.Finished || selectBarEventArgs.TimeSecond == 0))
                        {
                            this.CalculBarProcessed(profileAuto);
                            if (selectBarEventArgs.TimeSecond == 0)
                                break;
                        }
                        // Leaves the outer loop, so the solution below is built from barSelected
                        // with partToProcess as it stood before this choice.
                        break;
                    }
                    // Manual continuation: the next round starts from the selected bar's stock,
                    // parts and in-progress part and tool sets.
                    BestBar selectedBestBar = new BestBar();
                    selectedBestBar.Bar = barSelected;
                    selectedBestBar.GetStockAndPart(profileAuto);
                    partToProcess = selectedBestBar.Part;
                    nestDorrevikAutoCollection = selectedBestBar.Stock;
                    bradavanPartInProgress = selectedBestBar.BradavanPartInProgress;
                    bradavanToolInProgress = selectedBestBar.BradavanToolInProgress;
                }
            }
            // Null when no round produced a selection; then no solution is added for the profile.
            if (barSelected != null)
            {
                profileAuto.Solutions.Add(barSelected.CreateSolution(partToProcess.GetNbPartRemaining()));
            }
        }

        /// <summary>
        /// Traitement de tous les profils
        /// </summary>
        private void ProcessAllProfiles()
        {
            // One timer start covers every profile, the equivalence phase and the queued-bar
            // phase, so early profiles can use up the whole budget.
            this.algoTimer.Start();
            foreach (ProfileAuto profileAuto in this.profileAutoCollection)
            {
                // On a profile with no solutions yet, CreateBarsMinPriority gets true as its last
                // argument, and with ManualChoice SortForPacket is used. Later calls see the
                // solution the first call added, so they take different branches.
                this.CalculProfile(profileAuto);
                // A second pass runs when the first result priority is 3 or manual choice is on.
                // It is skipped after timeout and for profiles with equivalence.
                if (this.linearAuto.LinearParameter.ResultPriority[0] == 3 || this.linearAuto.LinearParameter.ManualChoice)
                {
                    if (!this.algoTimer.Finished && !profileAuto.HaveEquivalence)
                        this.CalculProfile(profileAuto);
                }
                // A further pass runs for profiles with several stock kinds, under the same time
                // and equivalence conditions, so a profile can be computed up to three times.
                if (!this.algoTimer.Finished && !profileAuto.HaveEquivalence && profileAuto.HaveMultiStock())
                    this.CalculProfile(profileAuto);
            }
            // Equivalence works from every profile's first solution, so it runs after the loop; it
            // ends by recomputing the profiles it touched.
            if (this.profileAutoCollection.Equivalence)
                this.CalcEquivalence();
            this.nbBarProcessed++;
            this.gestTimer();
            // Any remaining time goes to the queued variants of all profiles.
            if (!this.algoTimer.Finished)
                this.ProcessBarNotProcessed();
        }

        /// <summary>
        /// Calcul de la première solution d'un profil
        /// </summary>
        private void CalculProfile(ProfileAuto profileAuto)
        {
            // Parts are sorted by length, or by quantity then length when equivalence is on. The
            // first candidate bars are then created from the profile's own stock with no parent
            // bar.
            BestBar bestBar = null;
            profileAuto.ProfilePartAutoCollection.SortByLength();
            if (profileAuto.HaveEquivalence)
                profileAuto.ProfilePartAutoCollection.SortByQtyAscLength();
            LinearNestingBarAutoCollection bradavanLinearNestingBarAuto =
                LinearNestingBarAutoCollection.CreateBarsMinPriority(profileAuto,
                                                                     null,
                                                                     profileAuto.NestDorrevikAutoCollection,
                                                                     profileAuto.ProfilePartAutoCollection,
                                                                     this.linearAuto.LinearParameter,
                                                                     profileAuto.HaveEquivalence,
                                                                     this.algoTimer.Finished || profileAuto.Solutions.Count == 0);
            // With candidates, the in-progress sets start empty and the best filling is extended
            // into a chain by EquivPaternMethod. With equivalence, parts not fully placed are
            // handed to equivalence, and what remains is offered as a solution.
            if (bradavanLinearNestingBarAuto.Count > 0)
            {
                HashSet<int> bradavanPartInProgress = new HashSet<int>();
                HoleToolList bradavanToolInProgress = new HoleToolList();
                bestBar = this.SplitMethodMinPriority(profileAuto, bradavanLinearNestingBarAuto, profileAuto.ProfilePartAutoCollection, profileAuto.NestDorrevikAutoCollection, true, bradavanPartInProgress, bradavanToolInProgress);
                if (bestBar != null)
                {
                    // EquivPaternMethod returns null when a bar fails CanBeTheBest, and then
                    // nothing is added.
                    bestBar = this.EquivPaternMethod(profileAuto, bestBar);
                    if (bestBar != null)
                    {
                        // GestEquivalencePart may empty every bar and set Bar to null, hence the
                        // check below.
                        if (profileAuto.HaveEquivalence)
                            this.GestEquivalencePart(profileAuto, bestBar);
                        if (bestBar.Bar != null)
                            profileAuto.TestAndAddSolution(bestBar.Bar, this.linearAuto.LinearParameter, bestBar.Part.GetNbPartRemaining());
                    }
                }
                // The queued variants from this computation are added to the progress figure;
                // every path that had candidates returns here.
                this.nbSolutionDone += profileAuto.BarNotProcessed.Count;
                this.gestSolutionProcess();
                return;
            }
            // When no bar can be created and equivalence is on, every part of the profile is
            // offered to EquivalencePart so CalcEquivalence can place it on another profile.
            if (profileAuto.HaveEquivalence)
            {
                foreach (PartAutoCollection partAutoCollection in profileAuto.ProfilePartAutoCollection)
                {
                    foreach (PartAuto partAuto in partAutoCollection)
                    {
                        profileAuto.EquivalencePart.SetPartAutoInPartAutoCollection(partAuto, partAutoCollection.WsAuto,
                            this.linearAuto.LinearParameter, this.linearAuto.GestEquiv);
                    }
                }
            }
        }

        /// <summary>
        /// Fills each candidate bar with parts on private clones of the parts and stock, resuming
        /// at the bar's LevelCollection and LevelPartAuto. Along the way it queues variants, such
        /// as bars without their last added items or with one piece fewer, in BarNotProcessed, and
        /// puts alternative completed bars in BarCompleted. With equivProcess it returns the best
        /// filled candidate with its clones; otherwise every filled bar goes to BarCompleted and
        /// null is returned. The in-progress part and tool sets enforce NbRepereMaxi and
        /// NbToolingMaxi along a bar chain.
        /// </summary>
        private BestBar SplitMethodMinPriority(ProfileAuto profileAuto,
                                                LinearNestingBarAutoCollection lstpartforbar,
                                                ProfilePartAutoCollection partToProcess,
                                                NestDorrevikAutoCollection nestDorrevikAutoCollection,
                                                bool equivProcess,
                                                HashSet<int> bradavanPartInProgress,
                                                HoleToolList bradavanToolInProgress)
        {

            // reperet holds the part ids on the current bar. It is filled only on CNC_REP
            // workstations and is used to stop at REP_MAX distinct ids.
            HashSet<int> reperet = new HashSet<int>();
            // The level sets start empty. They are replaced by copies of the caller's sets when
            // the matching limit is active and the caller's set is not null; otherwise the set
            // left by the previous candidate is reused.
            HashSet<int> bradavanPartInProgressLevel = new HashSet<int>();
            HoleToolList bradavanToolInProgressLevel = new HoleToolList();
            IEnumerable<LinearNestingBarAuto> linearNestingBarAutos = lstpartforbar;
            BestBar curBestBar = null;
            // With CutParts, only the first candidate is filled.
            if (this.linearAuto.LinearParameter.CutParts && lstpartforbar.Count > 1)
                linearNestingBarAutos = new LinearNestingBarAuto[]{lstpartforbar[0]};

            foreach (LinearNestingBarAuto linearNestingBarAuto in linearNestingBarAutos)
            {
                reperet.Clear();
                // The copy leaves the caller's set unchanged, so every candidate starts from the
                // same in-progress state.
                if (this.linearAuto.LinearParameter.NbRepereMaxi > 0 && bradavanPartInProgress != null)
                {
                    bradavanPartInProgressLevel = new HashSet<int>();
                    bradavanPartInProgressLevel.UnionWith(bradavanPartInProgress);
                }

                if (this.linearAuto.LinearParameter.NbToolingMaxi > 0 && bradavanToolInProgress != null)
                {
                    bradavanToolInProgressLevel = bradavanToolInProgress.Copy();
                }

                bool nbRepereMaxiReached = false;
                // The clones keep candidates apart: quantities used by one filling do not reach
                // the next candidate or the caller's collections. The stock clone takes
                // PriorityMaxStock.
                ProfilePartAutoCollection partAutoCollection = (ProfilePartAutoCollection)partToProcess.Clone();
                NestDorrevikAutoCollection stock = (NestDorrevikAutoCollection)nestDorrevikAutoCollection.Clone(profileAuto.PriorityMaxStock);
                // The bar's stock entry is rebound to the matching entry in the clone, looked up
                // by the key of its source type, so the QtyUse updates below change the clone. A
                // type not listed keeps the original entry.
                NestDorrevikAuto_Type type = linearNestingBarAuto.NestDorrevikAuto.Type;
                switch (type)
                {
                    case NestDorrevikAuto_Type.NestDorrevikRow:
                        linearNestingBarAuto.NestDorrevikAuto = stock.FindNestDorrevikAutoByNestDorrevikRow(linearNestingBarAuto.NestDorrevikAuto.NeststkRow);
                        break;
                    case NestDorrevikAuto_Type.Longueur_Commerciale:
                        linearNestingBarAuto.NestDorrevikAuto = stock.FindNestDorrevikAutoByProfileBizLengthRow(linearNestingBarAuto.NestDorrevikAuto.ProfileBizLengthRow);
                        break;
                    case NestDorrevikAuto_Type.Barre_Manuelle:
                        linearNestingBarAuto.NestDorrevikAuto = stock.FindNestDorrevikAutoByOptimizeCuttingViewRow(linearNestingBarAuto.NestDorrevikAuto.OptimizecuttingViewRow);
                        break;
                }
                // For a completed bar, its bar quantity is charged to the cloned stock and its
                // items are not relinked.
                if (linearNestingBarAuto.Completed)
                {
                    linearNestingBarAuto.NestDorrevikAuto.QtyUse = linearNestingBarAuto.NestDorrevikAuto.QtyUse + linearNestingBarAuto.BAR_QTY;
                }
                else
                {
                    // For an uncompleted bar, its items are relinked to the cloned parts so that
                    // later quantity changes fall on the clone. Items whose part is not found keep
                    // their original PartAuto.
                    for (int i = 0; i < linearNestingBarAuto.Items.Count; i++)
                    {
                        if (linearNestingBarAuto.WsAuto.CNC_REP) // ce paramètre indique s'il y a des repères dans le poste
                            reperet.Add(linearNestingBarAuto.Items[i].PartAuto.NestdetRow.PCE_ID.ToInt32(0));
                        PartAuto part = partAutoCollection.FindPartAuto(linearNestingBarAuto.Items[i].PartAuto.NestdetRow);
                        if (part != null)
                        {
                            linearNestingBarAuto.Items[i].PartAuto = part;
                        }
                    }
                    // An equality test: the limit counts as reached only when the distinct id
                    // count equals REP_MAX exactly.
                    if (linearNestingBarAuto.WsAuto.REP_MAX > 0)
                        nbRepereMaxiReached = reperet.Count ==  linearNestingBarAuto.WsAuto.REP_MAX;

                }

                // on n'a plus besoin d'intérrogation d'équivalence si l'on n'a pas autorisé l'équivalence.
                if (!profileAuto.HaveEquivalence)
                {
                    // Packet workstations, result priority 3, or manual choice before any solution
                    // sort parts for packets. Otherwise parts are sorted by category relative to
                    // this bar's length, or by length.
                    if (linearNestingBarAuto.WsAuto.CncPacket || this.linearAuto.LinearParameter.ResultPriority[0] == 3 ||
                        (this.linearAuto.LinearParameter.ManualChoice && profileAuto.Solutions.Count == 0))
                    {
                        partAutoCollection.SortForPacket(this.linearAuto, linearNestingBarAuto.WsAuto.WsID);
                    }
                    else if (this.linearAuto.LinearParameter.SortPartNestingAuto == SortPartNestingAuto.Category)
                    {
                        partAutoCollection.SortByCategoryLength(linearNestingBarAuto.BarLength);
                    }
                    else
                    {
                        partAutoCollection.SortByLength();
                    }
                }
                else
                {
                    //Tri par nb de barre
                    partAutoCollection.SortByQtyAscLength();
                }

                // The resume position lets a variant queued earlier restart the scan where its
                // parent stopped, so parts before that point are not retried on it. pceUseCount
                // records the item count on entry, to tell whether this pass added anything.
                int levelCollection = linearNestingBarAuto.LevelCollection;
                int levelPartAuto = linearNestingBarAuto.LevelPartAuto;
                int pceUseCount = linearNestingBarAuto.Items.Count;
                for (; levelCollection < partAutoCollection.Count; levelCollection++)
                {
                    // Whole priority groups may be skipped, depending on BarWithSamePriority and
                    // the stock.
                    if (linearNestingBarAuto.IsValidPartAutoCollection(partAutoCollection[levelCollection],
                                                                       partAutoCollection,
                                                                       this.linearAuto.LinearParameter.BarWithSamePriority,
                                                                       nestDorrevikAutoCollection))
                    {
                        for (; levelPartAuto < partAutoCollection[levelCollection].Count; levelPartAuto++)
                        {
                            // The first item placed sets the bar's workstation to that of its
                            // group.
                            if (linearNestingBarAuto.Items.Count == 0)
                            {
                                linearNestingBarAuto.WsAuto = partAutoCollection[levelCollection].WsAuto;
                            }
                            PartAuto partAuto = partAutoCollection[levelCollection][levelPartAuto];
                            // The forced symmetric angle flag is reset before each placement
                            // attempt.
                            partAuto.SymXYAngleForced = false;

                            // Both limit checks run before any placement; with both limits at 0
                            // they always pass.
                            bool NbRepereValid = this.TestMaxiReperesValid(bradavanPartInProgressLevel, partAuto, linearNestingBarAuto);
                            bool NbTooling = this.TestMaxiToolingValid(bradavanToolInProgressLevel, partAuto, linearNestingBarAuto.WsAuto.WsID);
                            if (NbRepereValid && NbTooling)
                            {
                                // Once the repere limit is reached no more parts are added, and
                                // parts with no remaining quantity are skipped.
                                if (!nbRepereMaxiReached && partAuto.RemainingQty > 0)
                                {
                                    if (linearNestingBarAuto.IsValidPartAuto(partAuto, this.linearAuto))
                                    {
                                        int itemCount = linearNestingBarAuto.Items.Count;
                                        // The third argument is true only when a single part
                                        // remains in a single group. The delegate lets AddPartAuto
                                        // cap lengths by cut zones. AddPartAuto may add no item or
                                        // several, hence the count comparison below.
                                        linearNestingBarAuto.AddPartAuto(
                                            partAuto,
                                            this.linearAuto,
                                            (partAutoCollection.Count == 1 && partAutoCollection[levelCollection].Count == 1),
                                            this.GetMaxLengthByCutZone);
                                        if (linearNestingBarAuto.Items.Count > itemCount)
                                        {
                                            // New distinct ids count toward REP_MAX only on
                                            // CNC_REP workstations.
                                            if (linearNestingBarAuto.WsAuto.CNC_REP)
                                            {
                                                if (!reperet.Contains(partAuto.NestdetRow.PCE_ID.ToInt32(0)))
                                                {
                                                    // On a besoin de savoir si l'on va atteindre le nb max de repeer autorisé
                                                    reperet.Add(partAuto.NestdetRow.PCE_ID.ToInt32(0));
                                                    nbRepereMaxiReached = reperet.Count == linearNestingBarAuto.WsAuto.REP_MAX;
                                                }
                                            }

                                            //Vérification Max Rep
                                            if ((this.linearAuto.LinearParameter.NbRepereMaxi > 0 && bradavanPartInProgressLevel != null) ||
                                                (this.linearAuto.LinearParameter.NbToolingMaxi > 0 && bradavanToolInProgressLevel != null))
                                            {
                                                // While the part still has quantity left it stays in
                                                // the in-progress sets. Once used up it leaves the
                                                // part set, EpureToolings runs with the tool set,
                                                // and the scan indices go back to the bar's saved
                                                // resume position. Parts that the limits rejected
                                                // earlier are then tested again against the smaller
                                                // set.
                                                if (partAuto.RemainingQty > 0)
                                                {
                                                    if (this.linearAuto.LinearParameter.NbRepereMaxi > 0 && bradavanPartInProgressLevel != null)
                                                    {
                                                        bradavanPartInProgressLevel.Add(partAuto.NestdetRow.PCE_ID.ToInt32(0));
                                                    }
                                                    if (this.linearAuto.LinearParameter.NbToolingMaxi > 0 && bradavanToolInProgressLevel != null)
                                                    {
                                                        bradavanToolInProgressLevel.CustomUnionWith(partAuto.GetToolList(linearNestingBarAuto.WsAuto.WsID));
                                                    }
                                                }
                                                else
                                                {
                                                    if (this.linearAuto.LinearParameter.NbRepereMaxi > 0 && bradavanPartInProgressLevel != null)
                                                    {
                                                        bradavanPartInProgressLevel.Remove(partAuto.NestdetRow.PCE_ID.ToInt32(0));
                                                    }
                                                    if (this.linearAuto.LinearParameter.NbToolingMaxi > 0 && bradavanToolInProgressLevel != null)
                                                    {
                                                        partAutoCollection.EpureToolings(bradavanToolInProgressLevel, linearNestingBarAuto.WsAuto.WsID);
                                                    }
                                                    levelCollection = linearNestingBarAuto.LevelCollection;
                                                    levelPartAuto = linearNestingBarAuto.LevelPartAuto;
                                                }
                                            }

                                            // Variants are created only when three conditions
                                            // hold: the bar is at most one level past the
                                            // profile's Level, the timer has not run out, and the
                                            // bar holds more than one item or more than one piece
                                            // of its last item.
                                            if (linearNestingBarAuto.Level <= profileAuto.Level + 1)
                                            {
                                                if (!this.algoTimer.Finished)
                                                {
                                                    if (linearNestingBarAuto.Items.Count > 1 || linearNestingBarAuto.Items[linearNestingBarAuto.Items.Count - 1].Quantity > 1)
                                                    {
                                                        // Not yet at the last part of the last group:
                                                        // variants are queued that drop the newly added
                                                        // items one by one. Example: with 2 items before and
                                                        // 4 after AddPartAuto, endDuplique runs 3 then 2.
                                                        // The first variant drops item 3, and the second is
                                                        // copied from the first and also drops item 2. Both
                                                        // resume at the next part.
                                                        if (levelCollection + 1 != partAutoCollection.Count ||
                                                            levelPartAuto + 1 != partAutoCollection[levelCollection].Count)
                                                        {
                                                            LinearNestingBarAuto temp = linearNestingBarAuto;
                                                            int endDuplique = linearNestingBarAuto.Items.Count - 1;
                                                            int nbDistinctPartRemaining = partAutoCollection.GetNbDistinctPartRemaining();
                                                            for (; endDuplique >= itemCount; endDuplique--)
                                                            {
                                                                int indexStartDuplique = endDuplique;
                                                                // With SmallPartLocation at MinBarIndex, the first
                                                                // item is removed instead, each variant again copied
                                                                // from the previous one.
                                                                if (linearNestingBarAuto.SmallPartLocation == SmallPartIndex.MinBarIndex)
                                                                {
                                                                    indexStartDuplique = 0;
                                                                }
                                                                temp = temp.DupliqueBar();
                                                                temp.Completed = false;
                                                                temp.LevelCollection = levelCollection;
                                                                temp.LevelPartAuto = levelPartAuto + 1;
                                                                // If the item being removed had several pieces, a
                                                                // sibling variant that keeps it with one piece fewer
                                                                // is queued as well.
                                                                if (linearNestingBarAuto.Items[indexStartDuplique].Quantity > 1)
                                                                {
                                                                    LinearNestingBarAuto tempOk = temp.DupliqueBar();
                                                                    tempOk.Items[indexStartDuplique].Quantity = linearNestingBarAuto.Items[indexStartDuplique].Quantity - 1;
                                                                    tempOk.Category = partAuto.GetCategory(tempOk.BarLength);
                                                                    tempOk.NbDistinctPartRemaining = nbDistinctPartRemaining;
                                                                    profileAuto.BarNotProcessed.Add(tempOk);
                                                                }
                                                                temp.Items.RemoveAt(indexStartDuplique);
                                                                // A variant left with no items is disposed instead
                                                                // of being queued. For T parts, a variant with an
                                                                // invalid remain is not queued but still serves as
                                                                // the base for the next copy.
                                                                if (temp.Items.Count > 0)
                                                                {
                                                                    temp.Category = partAuto.GetCategory(temp.BarLength);
                                                                    temp.NbDistinctPartRemaining = nbDistinctPartRemaining;
                                                                    if (partAuto.NestdetRow.IsT()
                                                                        && !temp.LinearNestingManager.IsValidRemain())
                                                                        continue;
                                                                    profileAuto.BarNotProcessed.Add(temp);
                                                                }
                                                                else
                                                                {
                                                                    temp.Dispose();
                                                                    temp = null;
                                                                }
                                                            }
                                                        }
                                                        else if (linearNestingBarAuto.Items.Count > 1
                                                                && linearNestingBarAuto.Items[linearNestingBarAuto.Items.Count - 1].Quantity > 1)
                                                        {
                                                            int nbDistinctPartRemaining = partAutoCollection.GetNbDistinctPartRemaining();
                                                            // The alternative is created only while distinct
                                                            // parts remain.
                                                            if (nbDistinctPartRemaining > 0)
                                                            {
                                                                LinearNestingBarAuto tempOk = linearNestingBarAuto.DupliqueBar();
                                                                tempOk.Items[tempOk.Items.Count - 1].Quantity = tempOk.Items[tempOk.Items.Count - 1].Quantity - 1;
                                                                tempOk.Category = partAuto.GetCategory(tempOk.BarLength);
                                                                tempOk.NbDistinctPartRemaining = nbDistinctPartRemaining;
                                                                tempOk.NeedIncreaseQty = true;
                                                                tempOk.Completed = true;
                                                                tempOk.UpdateTotalScrap();
                                                                tempOk.UpdateTotalNbBarre();
                                                                profileAuto.BarCompleted.Add(tempOk);
                                                            }

                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // The part scan stops once the repere limit is reached or the bar has
                            // 1 unit or less of scrap left; the same test also stops the group
                            // scan below.
                            if (nbRepereMaxiReached || !(linearNestingBarAuto.Scrap > 1))
                                break;
                        }
                    }
                    if (nbRepereMaxiReached || !(linearNestingBarAuto.Scrap > 1))
                        break;
                    // Later groups are scanned from their first part.
                    levelPartAuto = 0;
                }
                // A progress event is raised after each candidate.
                this.gestTimer();
                if (linearNestingBarAuto.Items.Count > pceUseCount)
                {
                    // Remnant rule: when scrap lies above BAR_RIB_MAX but below MinRemnantAllowed,
                    // the pieces added in this pass are taken back one at a time from the end.
                    // This stops when scrap reaches the minimum or the bar is back to its item
                    // count on entry. Example: with MinRemnantAllowed 500, BAR_RIB_MAX 100 and
                    // scrap 300, pieces are removed until scrap is at least 500.
                    if (this.linearAuto.LinearParameter.TestRemnant &&
                        Param.MinRemnantAllowed > 0 && linearNestingBarAuto.Scrap < Param.MinRemnantAllowed &&
                        linearNestingBarAuto.Scrap > linearNestingBarAuto.NestDorrevikAuto.BAR_RIB_MAX)
                    {
                        while (linearNestingBarAuto.Scrap < Param.MinRemnantAllowed &&
                                linearNestingBarAuto.Items.Count > pceUseCount)
                        {
                            PartAuto lastPartAuto = linearNestingBarAuto.Items[linearNestingBarAuto.Items.Count - 1].PartAuto;
                            // The piece's QtyUse is given back to its part before the item shrinks
                            // or is removed.
                            lastPartAuto.QtyUse = lastPartAuto.QtyUse - 1;
                            if(linearNestingBarAuto.Items[linearNestingBarAuto.Items.Count - 1].Quantity >1)
                            {
                                linearNestingBarAuto.Items[linearNestingBarAuto.Items.Count - 1].Quantity
                                    = linearNestingBarAuto.Items[linearNestingBarAuto.Items.Count - 1].Quantity - 1;
                            }
                            else
                            {
                                linearNestingBarAuto.Items.RemoveAt(linearNestingBarAuto.Items.Count - 1);    
                            }
                        }
                    }
                }

                // Finishing step for bars that gained items or were not yet completed.
                if (linearNestingBarAuto.Items.Count > pceUseCount || !linearNestingBarAuto.Completed)
                {
                    // Bar repetition is skipped for ManyBarManyPartWithResolutionPce and for bars
                    // that contain a cut part.
                    if (this.linearAuto.LinearParameter.BarWithSamePriority != ValvoNia.Base.Enums.PriorityNesting.ManyBarManyPartWithResolutionPce)
                    {
                        if (!linearNestingBarAuto.ContainCut())
                        {
                            int barQty = linearNestingBarAuto.BAR_QTY.ToInt32(0);
                            // IncreaseQuantity may raise BAR_QTY to repeat the same filling;
                            // barQty keeps the previous value so the change can be detected.
                            linearNestingBarAuto.IncreaseQuantity();

                            // The increase is detected only when a repere or tooling limit is
                            // active; otherwise increased stays false.
                            bool increased = false;
                            if ((this.linearAuto.LinearParameter.NbRepereMaxi > 0 && bradavanPartInProgressLevel != null) ||
                                (this.linearAuto.LinearParameter.NbToolingMaxi > 0 && bradavanToolInProgressLevel != null))
                                increased = linearNestingBarAuto.BAR_QTY.ToInt32(0) > barQty;

                            // Under the equivalence process, if repeating used up any part on the
                            // bar, one repetition is undone on the bar, on the stock and on each
                            // item's part. Example: for an item of quantity 2, its part's QtyUse
                            // drops by 2.
                            if (increased && equivProcess)
                            {
                                bool ok = false;
                                foreach (LinearNestingItemAuto linearNestingItemAuto in linearNestingBarAuto.Items)
                                {
                                    ok = linearNestingItemAuto.PartAuto.RemainingQty == 0;
                                    if (ok)
                                        break;
                                }
                                if (ok)
                                {
                                    linearNestingBarAuto.BAR_QTY = linearNestingBarAuto.BAR_QTY.ToInt32(0) - 1;
                                    linearNestingBarAuto.NestDorrevikAuto.QtyUse = linearNestingBarAuto.NestDorrevikAuto.QtyUse - 1;
                                    foreach (LinearNestingItemAuto item in linearNestingBarAuto.Items)
                                    {
                                        item.PartAuto.QtyUse = item.PartAuto.QtyUse - item.Quantity;
                                    }
                                }
                            }

                            // On packet workstations, the bars are checked against the packet
                            // rules.
                            if (linearNestingBarAuto.WsAuto != null &&
                                linearNestingBarAuto.WsAuto.CncPacket)
                            {

                                // The bar weight stays 0 when the profile has no material row.
                                double barWeight = 0;
                                if (profileAuto.MaterialRow != null)
                                {
                                    barWeight = profileAuto.ProfileRow.GetWeight(linearNestingBarAuto.BarLength, 0,
                                       profileAuto.MaterialRow.MAT_DENS.ToDouble(0));
                                }

                                // NbBarAvailablePacket lists the bar counts that form a valid
                                // packet; an empty list means the bars cannot be packed.
                                linearNestingBarAuto.NbBarAvailablePacket = linearNestingBarAuto.ProfileAuto.ProfileRow
                                    .GetNbBarOnPacket(
                                    linearNestingBarAuto.WsAuto.CncPacketWidth,
                                    linearNestingBarAuto.WsAuto.CncPacketHeight,
                                    linearNestingBarAuto.WsAuto.CNC_UNI,
                                    linearNestingBarAuto.WsAuto.CncPacketImbU,
                                    linearNestingBarAuto.WsAuto.CncPacketRect,
                                    barWeight,
                                    linearNestingBarAuto.WsAuto.CNC_WEIGHT_MAX);
                                linearNestingBarAuto.IsOKPacket = linearNestingBarAuto.NbBarAvailablePacket.Count > 0;

                                // Every part must be listed in DtPartOKForPacket for this
                                // workstation and have no cut angle; otherwise the packet is
                                // refused.
                                foreach (LinearNestingItemAuto nestingItemAuto in linearNestingBarAuto.Items)
                                {
                                    if (this.linearAuto.DtPartOKForPacket != null &&
                                        this.linearAuto.DtPartOKForPacket.Select(
                                            "\r\n                                PCE_ID = " +
                                            nestingItemAuto.PartAuto.NestdetRow.PCE_ID + " AND WS_ID = " +
                                            linearNestingBarAuto.WsAuto.WsID).Length == 0)
                                    {
                                        //On a pas trouvé.
                                        linearNestingBarAuto.IsOKPacket = false;
                                        break;
                                    }
                                    if (nestingItemAuto.PartAuto.HaveCutAngle)
                                    {
                                        linearNestingBarAuto.IsOKPacket = false;
                                        break;
                                    }
                                }
                                // When the packet's Sp differs from the current one by more than
                                // 0.01, the bar's length is recomputed with the packet value. If
                                // the remain becomes invalid, the bar goes back to CNC_SP and
                                // loses packet status.
                                if (linearNestingBarAuto.IsOKPacket &&
                                    linearNestingBarAuto.BAR_QTY.ToInt32(0) > 0
                                    && linearNestingBarAuto.WsAuto.CncPacketSp > 0.01
                                    && Math.Abs(linearNestingBarAuto.LinearNestingParameters.Sp - linearNestingBarAuto.WsAuto.CncPacketSp) > 0.01)
                                {
                                    linearNestingBarAuto.LinearNestingParameters.Sp = linearNestingBarAuto.WsAuto.CncPacketSp;
                                    linearNestingBarAuto.LinearNestingManager.ComputeLength();
                                    if (!linearNestingBarAuto.LinearNestingManager.IsValidRemain())
                                    {
                                        linearNestingBarAuto.IsOKPacket = false;
                                        linearNestingBarAuto.LinearNestingParameters.Sp = linearNestingBarAuto.WsAuto.CNC_SP;
                                        // In that case, within the depth and time limits, a packet
                                        // variant is built. It is copied, set to the packet Sp,
                                        // and trimmed from the end until its remain is valid. It
                                        // is then repeated, and its quantity is rounded to a
                                        // packet size.
                                        if (linearNestingBarAuto.Level <= profileAuto.Level + 1)
                                        {
                                            if (!this.algoTimer.Finished)
                                            {
                                                if (linearNestingBarAuto.Items.Count > 1 || linearNestingBarAuto.Items[linearNestingBarAuto.Items.Count - 1].Quantity > 1)
                                                {
                                                    LinearNestingBarAuto tempPack = linearNestingBarAuto.DupliqueBar();

                                                    BestBar tempPackBestBar = new BestBar();
                                                    tempPackBestBar.Bar = tempPack;
                                                    tempPackBestBar.GetStockAndPart(profileAuto);

                                                    tempPack.LinearNestingParameters.Sp = linearNestingBarAuto.WsAuto.CncPacketSp;
                                                    tempPack.Completed = true;
                                                    while (!tempPack.LinearNestingManager.IsValidRemain() && tempPack.Items.Count > 0)
                                                    {
                                                        if (tempPack.Items[tempPack.Items.Count - 1].Quantity > 1)
                                                        {
                                                            tempPack.Items[tempPack.Items.Count - 1].Quantity =
                                                                tempPack.Items[tempPack.Items.Count - 1].Quantity - 1;
                                                        }
                                                        else
                                                        {
                                                            tempPack.Items.RemoveAt(tempPack.Items.Count - 1);
                                                        }
                                                    }
                                                    if (tempPack.Items.Count > 0)
                                                    {
                                                        tempPack.IsOKPacket = true;
                                                        tempPack.IncreaseQuantity();

                                                        int packetBarCount = tempPack.BAR_QTY.ToInt32(0);
                                                        // BAR_QTY is brought to a count built from packet
                                                        // sizes. Whole packets of the last listed size are
                                                        // subtracted; the rest is then decreased until it
                                                        // matches a listed size or reaches 1, and only those
                                                        // decrements come off BAR_QTY. Example: sizes 2, 4,
                                                        // 6 and BAR_QTY 11: 11 becomes 5, one decrement
                                                        // gives 4, so BAR_QTY becomes 10.
                                                        for (; packetBarCount > tempPack.NbBarAvailablePacket[tempPack.NbBarAvailablePacket.Count - 1];
                                                                packetBarCount -= tempPack.NbBarAvailablePacket[tempPack.NbBarAvailablePacket.Count - 1]) { }
                                                        int i = 0;
                                                        for (; tempPack.NbBarAvailablePacket.IndexOf(packetBarCount) < 0 && packetBarCount > 1; packetBarCount--, i++) { }
                                                        tempPack.BAR_QTY = tempPack.BAR_QTY - i;

                                                        tempPack.UpdateTotalScrap();
                                                        tempPack.UpdateTotalNbBarre();
                                                        profileAuto.BarCompleted.Add(tempPack);
                                                    }
                                                    else
                                                    {
                                                        tempPack.Dispose();
                                                        tempPack = null;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Totals are refreshed and the bar is marked completed.
                    // EpurePartAutoCollection then runs on the cloned parts with the level sets.
                    linearNestingBarAuto.UpdateTotalScrap();
                    linearNestingBarAuto.UpdateTotalNbBarre();
                    linearNestingBarAuto.Completed = true;
                    partAutoCollection.EpurePartAutoCollection(bradavanPartInProgressLevel, bradavanToolInProgressLevel, linearNestingBarAuto.WsAuto.WsID);
                }

                // Bars with no items are neither compared nor kept.
                if (linearNestingBarAuto.Items.Count > 0)
                {

                    if (equivProcess)
                    {
                        // The first filled candidate becomes the best, together with its own
                        // clones and sets.
                        if (curBestBar == null)
                        {
                            curBestBar = new BestBar();
                            curBestBar.Bar = linearNestingBarAuto;
                            curBestBar.Part = partAutoCollection;
                            curBestBar.Stock = stock;
                            curBestBar.BradavanPartInProgress = bradavanPartInProgressLevel;
                            curBestBar.BradavanToolInProgress = bradavanToolInProgressLevel;
                        }
                        else
                        {
                            bool takeBest = false;
                            // getRemain selects the average remaining length mode for TestRiblon
                            // and TestScrap.
                            bool getRemain = this.linearAuto.LinearParameter.RemnantType == ValvoNia.Base.Enums.RemnantType.RemainingAverageLength;
                            if (this.linearAuto.LinearParameter.ResultPriority[0] == 2)// priorité sur le résiduel
                            {
                                // Lower TestRiblon wins, then lower TestScrap, then higher
                                // BAR_QTY. Differences under 0.01 count as ties, and a gain must
                                // exceed 0.005.
                                double riblonDiff = linearNestingBarAuto.TestRiblon(getRemain) - curBestBar.Bar.TestRiblon(getRemain);
                                double scrapDiff = linearNestingBarAuto.TestScrap(getRemain) - curBestBar.Bar.TestScrap(getRemain);
                                takeBest = riblonDiff < -0.005
                                           || (Math.Abs(riblonDiff) < 0.01 && scrapDiff < -0.005)
                                           || (Math.Abs(riblonDiff) < 0.01 && Math.Abs(scrapDiff) < 0.01 && linearNestingBarAuto.BAR_QTY > curBestBar.Bar.BAR_QTY);
                            }
                            else
                                if (this.linearAuto.LinearParameter.ResultPriority[0] == 1)
                                {
                                    // Priority 1: a candidate that leaves no part unplaced wins
                                    // over one that leaves some.
                                    int remainingPartCurBarCount = partAutoCollection.GetNbPartRemaining();
                                    int remainingPartBestBarCount = curBestBar.Part.GetNbPartRemaining();
                                    bool temp1 = remainingPartCurBarCount == 0;
                                    bool temp2 = remainingPartBestBarCount == 0;

                                    if (temp1 != temp2)
                                    {
                                        takeBest = temp1;
                                    }
                                    else
                                    {
                                        double lengthDiff = linearNestingBarAuto.NestDorrevikAuto.Length - curBestBar.Bar.NestDorrevikAuto.Length;
                                        double scrapDiff = linearNestingBarAuto.TestScrap(getRemain) - curBestBar.Bar.TestScrap(getRemain);
                                        double riblonDiff = linearNestingBarAuto.TestRiblon(getRemain) - curBestBar.Bar.TestRiblon(getRemain);
                                        // When both place everything, the shorter stock length
                                        // wins; when both leave parts, the longer one wins. Equal
                                        // lengths fall back to scrap, then TestRiblon.
                                        if (temp1)
                                        {
                                            takeBest = (linearNestingBarAuto.NestDorrevikAuto.Length < curBestBar.Bar.NestDorrevikAuto.Length - 0.01)
                                                         || (Math.Abs(lengthDiff) < 0.01 &&
                                                             (scrapDiff < -0.005 || (Math.Abs(scrapDiff) < 0.01 && riblonDiff < -0.005)));
                                        }
                                        else
                                        {
                                            takeBest = linearNestingBarAuto.NestDorrevikAuto.Length > curBestBar.Bar.NestDorrevikAuto.Length + 0.01
                                                        || (Math.Abs(lengthDiff) < 0.01 &&
                                                            (scrapDiff < -0.005 || (Math.Abs(scrapDiff) < 0.01 && riblonDiff < -0.005)));

                                        }
                                    }

                                }
                                else // priorité sur le scrap d'abord
                                {
                                    double scrapDiff = linearNestingBarAuto.TestScrap(getRemain) - curBestBar.Bar.TestScrap(getRemain);
                                    double riblonDiff = linearNestingBarAuto.TestRiblon(getRemain) - curBestBar.Bar.TestRiblon(getRemain);
                                    // Lower TestScrap wins first, then TestRiblon, then higher
                                    // BAR_QTY, with the same tolerances.
                                    takeBest = scrapDiff < -0.005 ||
                                                    (Math.Abs(scrapDiff) < 0.01 && riblonDiff < -0.005) ||
                                                    (
                                                        Math.Abs(scrapDiff) < 0.01 &&
                                                        Math.Abs(riblonDiff) < 0.01 &&
                                                        linearNestingBarAuto.BAR_QTY > curBestBar.Bar.BAR_QTY
                                                    );
                                }
                            // Applies with treatment before cut when the first part is treated. A
                            // losing candidate still wins if its stock row is treated and the
                            // best's is not. A winning candidate is refused if the best has a
                            // treated stock row and the candidate's stock is not a stock row or
                            // carries a treatment other than the first part's.
                            if (Param.MebTreatmentBeforeCut && linearNestingBarAuto.Items[0].PartAuto.NestdetRow.TRT_ID != DBNull.Value)
                            {
                                if (!takeBest)
                                {
                                    takeBest = linearNestingBarAuto.NestDorrevikAuto.Type == NestDorrevikAuto_Type.NestDorrevikRow
                                                && linearNestingBarAuto.NestDorrevikAuto.NeststkRow.TRT_ID != DBNull.Value
                                                &&
                                                (curBestBar.Bar.NestDorrevikAuto.Type != NestDorrevikAuto_Type.NestDorrevikRow
                                                    || curBestBar.Bar.NestDorrevikAuto.NeststkRow.TRT_ID == DBNull.Value);
                                }
                                else if (curBestBar.Bar.NestDorrevikAuto.Type == NestDorrevikAuto_Type.NestDorrevikRow
                                            && curBestBar.Bar.NestDorrevikAuto.NeststkRow.TRT_ID != DBNull.Value
                                            && (linearNestingBarAuto.NestDorrevikAuto.Type != NestDorrevikAuto_Type.NestDorrevikRow
                                                || linearNestingBarAuto.NestDorrevikAuto.NeststkRow.TRT_ID.ToInt32(0) != linearNestingBarAuto.Items[0].PartAuto.NestdetRow.TRT_ID.ToInt32(0))
                                            )
                                {
                                    takeBest = false;
                                }
                            }

                            if (takeBest)
                            {
                                // A replacement is allowed only while the current best still
                                // leaves parts, or when both leave none.
                                int barRemaning = curBestBar.Part.GetNbPartRemaining();
                                takeBest = (barRemaning == 0 && partAutoCollection.GetNbPartRemaining() == 0) ||
                                    barRemaning > 0;
                            }

                            if (takeBest)
                            {
                                // The displaced best is kept in BarCompleted if it is within the
                                // depth limit, the timer has not run out, and CanBeTheBest accepts
                                // it.
                                if (curBestBar.Bar.Level <= profileAuto.Level + 1)
                                {
                                    if (!this.algoTimer.Finished)
                                    {
                                        if (profileAuto.CanBeTheBest(curBestBar.Bar, this.linearAuto.LinearParameter))
                                        {
                                            profileAuto.BarCompleted.Add(curBestBar.Bar);
                                        }
                                    }
                                }
                                // The best now holds this candidate's clones and sets, which later
                                // steps continue from.
                                curBestBar.Bar = linearNestingBarAuto;
                                curBestBar.Part = partAutoCollection;
                                curBestBar.Stock = stock;
                                curBestBar.BradavanPartInProgress = bradavanPartInProgressLevel;
                                curBestBar.BradavanToolInProgress = bradavanToolInProgressLevel;
                            }
                        }
                    }
                    else
                    {
                        // Without equivalence, each filled bar becomes a completed result.
                        if (linearNestingBarAuto.Items.Count > 0)
                        {
                            linearNestingBarAuto.UpdateTotalScrap();
                            linearNestingBarAuto.UpdateTotalNbBarre();
                            profileAuto.BarCompleted.Add(linearNestingBarAuto);
                        }
                    }
                }
            }
            // Null when equivProcess is false or no candidate received items.
            return curBestBar;
        }

        /// <summary>
        /// Accepts every part when no repere limit is set, and refuses when the set is null. The
        /// part passes when its id is already in progress or the set is below NbRepereMaxi, unless
        /// this same PartAuto is already an item of the bar. Example: with limit 3 and ids 10, 11,
        /// 12 in progress, part 13 is refused and part 11 is accepted if it is not yet on the bar.
        /// </summary>
        private bool TestMaxiReperesValid(HashSet<int> bradavanPartInProgressLevel, PartAuto part, LinearNestingBarAuto linearNestingBarAuto)
        {
            /*Repères*/

            if (this.linearAuto.LinearParameter.NbRepereMaxi == 0)
                return true;

            if (bradavanPartInProgressLevel == null)
                return false;
            if (bradavanPartInProgressLevel.Contains(part.NestdetRow.PCE_ID.ToInt32(0))
                || bradavanPartInProgressLevel.Count < this.linearAuto.LinearParameter.NbRepereMaxi)
            {
                if (linearNestingBarAuto.Items.Count == 0)
                    return true;
                int i = 0;
                for (; i < linearNestingBarAuto.Items.Count; i++)
                {
                    if (linearNestingBarAuto.Items[i].PartAuto == part)
                        return false;
                }
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Works on a copy so the in-progress set is unchanged. The part passes when the union of
        /// tools stays within NbToolingMaxi. Example: with limit 4, three tools in progress and a
        /// part that brings two new ones, the union counts 5 and the part is refused.
        /// </summary>
        private bool TestMaxiToolingValid(HoleToolList bradavanToolInProgressLevel, PartAuto part, int wsID)
        {
            /*Toolings*/
            if (this.linearAuto.LinearParameter.NbToolingMaxi == 0)
                return true;

            if (bradavanToolInProgressLevel == null)
                return false;

            HoleToolList tempBradavanTool = bradavanToolInProgressLevel.Copy();
            tempBradavanTool.CustomUnionWith(part.GetToolList(wsID)); // get list union tool

            return tempBradavanTool.Count <= this.linearAuto.LinearParameter.NbToolingMaxi;

        }

        /// <summary>
        /// Extends a best bar into a chain while parts remain. Each step goes through
        /// SplitMethodMinPriority: a completed best gets child candidates from
        /// CreateBarsMinPriority, and an uncompleted one is refilled on its own. The method returns
        /// the last non-null best. If CanBeTheBest rejects a bar, that bar is disposed and null is
        /// returned for the whole call.
        /// </summary>
        private BestBar EquivPaternMethod(ProfileAuto profileAuto, BestBar bestBar)
        {
            BestBar initBestBar = bestBar;
            bool equivalenceConsideration = true;
            LinearNestingBarAutoCollection bradavanLinearNestingBarAuto = null;
            while (bestBar != null && bestBar.Part.Count > 0 && equivalenceConsideration)
            {
                if (profileAuto.CanBeTheBest(bestBar.Bar, this.linearAuto.LinearParameter))
                {
                    bestBar.Part.SortByLength();
                    bradavanLinearNestingBarAuto = !bestBar.Bar.Completed ?
                                                     new LinearNestingBarAutoCollection() { bestBar.Bar } :
                                                       LinearNestingBarAutoCollection.CreateBarsMinPriority(
                                                       profileAuto,
                                                       bestBar.Bar,
                                                       bestBar.Stock,
                                                       bestBar.Part,
                                                       this.linearAuto.LinearParameter,
                                                       profileAuto.HaveEquivalence,
                                                       this.algoTimer.Finished || profileAuto.Solutions.Count == 0);
                    // The chain ends when no candidate is offered, or when a split returns null;
                    // either way the previous best is kept.
                    if (bradavanLinearNestingBarAuto.Count > 0)
                    {
                        bestBar = this.SplitMethodMinPriority(profileAuto, bradavanLinearNestingBarAuto, bestBar.Part, bestBar.Stock, true, bestBar.BradavanPartInProgress, bestBar.BradavanToolInProgress);
                        if (bestBar != null)
                            initBestBar = bestBar;
                    }
                    else
                    {
                        equivalenceConsideration = false;
                    }
                }
                else
                {
                    bestBar.Bar.Dispose();
                    bestBar = null;
                    initBestBar = null;
                }
            }
            return initBestBar;
        }

        /// <summary>
        /// Remet les pièces restantes dans les pièces d'équivalence et retire des barres celles qui sont à refaire
        /// </summary>
        private BestBar GestEquivalencePart(ProfileAuto profileAuto, BestBar bestBar)
        {
            // Reconciles the chain with the profile's parts, and the caller sees the result
            // through bestBar, which is changed in place. Outside partial orders, a part placed
            // only partly is taken off the chain and any part with quantity left is handed to
            // EquivalencePart. Parts of partial orders are handed over as the chain's clone with
            // its usage. Bars left empty are then cut from the chain and their stock usage is
            // given back.
            bool partRemoved = false;
            for (int iPrio = profileAuto.ProfilePartAutoCollection.Count - 1; iPrio >= 0; iPrio--)
            {
                for (int iItem = profileAuto.ProfilePartAutoCollection[iPrio].Count - 1; iItem >= 0; iItem--)
                {
                    PartAuto partAuto = profileAuto.ProfilePartAutoCollection[iPrio][iItem];
                    PartAuto bestBarPart = bestBar.Part.FindPartAuto(partAuto.NestdetRow);
                    if (bestBarPart != null)
                    {
                        // The order of this part is not in BradavanComIdPartial, so the part must be
                        // placed in full and is not left partly placed.
                        if (this.linearAuto.BradavanComIdPartial.IndexOf(bestBarPart.NestdetRow.COM_ID.ToInt32(0)) < 0)
                        {
                            // Partly placed means some pieces used and some left; the bar and
                            // every parent lose the part and are marked not completed.
                            if (bestBarPart.QtyUse > 0 && bestBarPart.RemainingQty > 0)
                            {
                                partRemoved = true;
                                for (LinearNestingBarAuto bar = bestBar.Bar; bar != null; bar = bar.Parent)
                                {
                                    bar.RemovePartAuto(bestBarPart);
                                    bar.Completed = false;
                                }
                            }
                            // The profile's own PartAuto, not the chain's clone, is handed over
                            // here.
                            if (bestBarPart.RemainingQty > 0)
                            {
                                profileAuto.EquivalencePart.SetPartAutoInPartAutoCollection(partAuto,
                                    profileAuto.ProfilePartAutoCollection[iPrio].WsAuto,
                                    this.linearAuto.LinearParameter, this.linearAuto.GestEquiv);
                            }
                        }
                        else
                        {
                            // A partial order keeps its placement, and the clone with its used
                            // quantity is handed over.
                            profileAuto.EquivalencePart.SetPartAutoInPartAutoCollection(bestBarPart,
                                profileAuto.ProfilePartAutoCollection[iPrio].WsAuto,
                                this.linearAuto.LinearParameter, this.linearAuto.GestEquiv);
                        }
                    }
                }
            }
            if (partRemoved)
            {
                // Empty bars at the head of the chain are collected, and the first non-empty bar
                // becomes the new head. Above it, empty ancestors are skipped by relinking Parent.
                // Example: the chain C, B, A with B emptied becomes C, A, and B is disposed.
                List<LinearNestingBarAuto> bradavanBarToDispose = new List<LinearNestingBarAuto>();
                LinearNestingBarAuto bar = bestBar.Bar;
                while (bar != null && bar.Items.Count == 0)
                {
                    bradavanBarToDispose.Add(bar);
                    bar = bar.Parent;
                }
                if (bar != null)
                {
                    bestBar.Bar = bar;
                    for (LinearNestingBarAuto parent = bar.Parent; parent != null; parent = parent.Parent)
                    {
                        if (parent.Items.Count == 0)
                        {
                            bradavanBarToDispose.Add(parent);
                        }
                        else
                        {
                            bar.Parent = parent;
                            bar = bar.Parent;
                        }
                    }
                    // The last kept bar becomes the root, cutting off any empty ancestors above
                    // it.
                    bar.Parent = null;
                }
                else
                {
                    // Every bar was emptied, so the result has no bar.
                    bestBar.Bar = null;
                }
                foreach (LinearNestingBarAuto barToDispose in bradavanBarToDispose)
                {
                    // The stock usage of each dropped bar is given back when its entry is found by
                    // stock row.
                    NestDorrevikAuto nestDorrevikAuto = bestBar.Stock.FindNestDorrevikAutoByNestDorrevikRow(barToDispose.NestDorrevikAuto.NeststkRow);
                    if (nestDorrevikAuto != null)
                    {
                        nestDorrevikAuto.QtyUse = nestDorrevikAuto.QtyUse - barToDispose.BAR_QTY.ToInt32(0);
                    }
                    barToDispose.DisposeParent = false;
                    barToDispose.Dispose();
                }
            }
            return bestBar;
        }

        /// <summary>
        /// Round-robin: each pass gives every profile one CalculBarProcessed step, until the timer
        /// ends or no profile has a waiting bar. A profile with nothing to process does nothing in
        /// its step.
        /// </summary>
        private void ProcessBarNotProcessed()
        {
            while (!this.algoTimer.Finished && this.profileAutoCollection.BarWaitingProcess())
            {
                foreach (ProfileAuto profil in this.profileAutoCollection)
                {
                    this.CalculBarProcessed(profil);
                }
            }
        }

        /// <summary>
        /// Calcule la solution à partir du catalogue de pièces
        /// </summary>
        private void ComputeCatalogPart(ProfileAuto profileAuto, int noSolution)
        {
            // Adds catalog parts into the bars of solution noSolution. With AddInBar it also adds
            // them into manual stock bars not yet used, chained after the solution's first bar.
            // Each eligible bar is filled with equivProcess true, and the leftover catalog parts
            // pass from bar to bar. When manual bars were chained, the solution is rebuilt from
            // the last one, or added if the profile had none.
            LinearNestingBarAuto lastBar = null;
            LinearNestingBarAutoCollection bradavanBar = new LinearNestingBarAutoCollection();
            List<OptimizeCuttingViewRow> bradavanOptimizeCuttingViewRow = new List<OptimizeCuttingViewRow>();
            if (profileAuto.Solutions.Count > 0)
            {
                foreach (LinearNestingBarAuto bar in profileAuto.Solutions[noSolution])
                {
                    bradavanBar.Add(bar);
                    // Manual bars already in the solution are remembered so they are not chained a
                    // second time.
                    if (this.linearAuto.LinearParameter.AddInBar && bar.NestDorrevikAuto.Type == NestDorrevikAuto_Type.Barre_Manuelle)
                    {
                        bradavanOptimizeCuttingViewRow.Add(bar.NestDorrevikAuto.OptimizecuttingViewRow);
                    }
                }
            }
            if (this.linearAuto.LinearParameter.AddInBar)
            {
                LinearNestingBarAuto parentBar = null;
                if (profileAuto.Solutions.Count > 0)
                {
                    parentBar = profileAuto.Solutions[noSolution][0];
                }
                foreach (NestDorrevikAuto nestDorrevikAuto in profileAuto.NestDorrevikAutoCollection)
                {
                    if (nestDorrevikAuto.Type == NestDorrevikAuto_Type.Barre_Manuelle &&
                        bradavanOptimizeCuttingViewRow.IndexOf(nestDorrevikAuto.OptimizecuttingViewRow) < 0)
                    {
                        lastBar = new LinearNestingBarAuto(profileAuto, parentBar, nestDorrevikAuto,
                            nestDorrevikAuto.LinearNestingBar.WsAuto, nestDorrevikAuto.LinearNestingBar.WsAutoSec);
                        bradavanBar.Add(lastBar);
                        parentBar = lastBar;
                    }
                }
            }
            ProfilePartAutoCollection catalogPart = profileAuto.CatalogPart;
            foreach (LinearNestingBarAuto bar in bradavanBar)
            {
                // withoutRemnant is true when the bar's scrap length is below BAR_RIB_MAX.
                bool withoutRemnant = bar.LinearNestingManager.ScrapLength < bar.NestDorrevikAuto.BAR_RIB_MAX;
                // AllBars fills every bar, and BarsWithScrap fills only bars with withoutRemnant
                // true. Any other setting skips every bar.
                if (Param.BarCatalogPart != BarCatalogPart.AllBars)
                {
                    if (!(Param.BarCatalogPart == BarCatalogPart.BarsWithScrap && withoutRemnant))
                        continue;
                }
                LinearNestingBarAutoCollection bradavanLinearNestingBarAuto = new LinearNestingBarAutoCollection() { bar };
                // The in-progress sets are null, so for this filling the level sets start empty.
                BestBar bestBar = this.SplitMethodMinPriority(profileAuto, bradavanLinearNestingBarAuto, catalogPart, profileAuto.NestDorrevikAutoCollection, true, null, null);
                if (bestBar != null)
                {
                    // The next bar works on what this bar left.
                    catalogPart = bestBar.Part;
                }
            }
            // A solution is written only when manual bars were chained; otherwise the existing
            // solution's bars, filled in place, stand as they are.
            if (lastBar != null)
            {
                if (profileAuto.Solutions.Count == 0)
                {
                    profileAuto.Solutions.Add(lastBar.CreateSolution(0));
                    return;
                }
                profileAuto.Solutions[noSolution] = lastBar.CreateSolution(0);
            }
        }


        /// <summary>
        /// Traitement de la prochaine barre en attente du profil
        /// </summary>
        private void CalculBarProcessed(ProfileAuto profileAuto)
        {
            // Takes the next queued bar and rebuilds its parts and stock through GetStockAndPart.
            // It extends the bar with EquivPaternMethod and offers the result to
            // TestAndAddSolution. Example: with 9 waiting after the pick, 14 after the work and 12
            // after TestAndAddSolution, nbSolutionDone rises by 3 net and nbBarProcessed by 2 plus
            // 1.
            LinearNestingBarAuto linearNestingBarAuto = profileAuto.GetNextBarToProcess(this.linearAuto, false);
            if (linearNestingBarAuto != null)
            {
                if (ProfileAuto.Log)
                {
                    Trace.WriteLine("Profil :" + linearNestingBarAuto.Level.ToString());
                }
                LinearNestingBarAuto temp = linearNestingBarAuto;
                this.nbSolutionDone -= profileAuto.BarNotProcessed.Count;
                BestBar bestBar = new BestBar();
                bestBar.Bar = temp;
                bestBar.GetStockAndPart(profileAuto);
                // A completed bar flagged NeedIncreaseQty is repeated first. If BAR_QTY grew and
                // no parts remain, it is tested as a solution directly.
                if (temp.Completed)
                {
                    if (temp.NeedIncreaseQty)
                    {
                        int nb = temp.BAR_QTY.ToInt32(0);
                        temp.IncreaseQuantity();
                        if (temp.BAR_QTY.ToInt32(0) > nb)
                        {
                            temp.UpdateTotalNbBarre();
                            temp.UpdateTotalScrap();
                            bestBar.EpurePartCollection();
                            if (bestBar.Part.Count == 0)
                                profileAuto.TestAndAddSolution(bestBar.Bar, this.linearAuto.LinearParameter, bestBar.Part.GetNbPartRemaining());
                        }
                    }
                }

                // With parts left, a variant with one bar fewer is created in two cases:
                // multi-stock profiles with more than one bar, or packet bars with more than two.
                // It is kept only if CanBeTheBest accepts it: completed variants go to
                // BarCompleted, others to the queue with the parent's category.
                if (bestBar.Part.Count > 0)
                {
                    if (profileAuto.HaveMultiStock() && temp.BAR_QTY > 1
                        || temp.IsOKPacket && temp.BAR_QTY > 2)
                    {
                        LinearNestingBarAuto tempOk = temp.DupliqueBar();
                        tempOk.DecreaseQty = true;
                        tempOk.BAR_QTY -= 1;
                        tempOk.UpdateInfoBarDeleteQty(tempOk.BAR_QTY.ToInt32(0), temp.BAR_QTY.ToInt32(0));
                        if (profileAuto.CanBeTheBest(tempOk, this.linearAuto.LinearParameter))
                        {
                            if (tempOk.Completed)
                            {
                                tempOk.UpdateTotalNbBarre();
                                tempOk.UpdateTotalScrap();
                                profileAuto.BarCompleted.Add(tempOk);
                            }
                            else
                            {
                                tempOk.Category = temp.Category;
                                tempOk.NbDistinctPartRemaining = temp.NbDistinctPartRemaining;
                                profileAuto.BarNotProcessed.Add(tempOk);
                            }
                        }
                    }
                    // Parts are sorted by category relative to the bar length, or by length,
                    // before the chain is extended.
                    if (this.linearAuto.LinearParameter.SortPartNestingAuto == SortPartNestingAuto.Category)
                    {
                        bestBar.Part.SortByCategoryLength(temp.BarLength);
                    }
                    else
                    {
                        bestBar.Part.SortByLength();
                    }
                    bestBar = this.EquivPaternMethod(profileAuto, bestBar);
                    this.nbSolutionDone += profileAuto.BarNotProcessed.Count;
                    // When EquivPaternMethod returns null, no solution is tested.
                    if (bestBar != null)
                    {
                        int tmp = profileAuto.BarNotProcessed.Count;
                        profileAuto.TestAndAddSolution(bestBar.Bar, this.linearAuto.LinearParameter, bestBar.Part.GetNbPartRemaining());
                        tmp -= profileAuto.BarNotProcessed.Count;
                        this.nbSolutionDone -= tmp;
                        this.nbBarProcessed += tmp;
                    }
                }
                else
                    this.nbSolutionDone += profileAuto.BarNotProcessed.Count;
                this.nbBarProcessed += 1;
                this.gestSolutionProcess();
            }
        }
        #endregion

        #region Calcul Equivalence
        /// <summary>
        /// Calcul des Equivalances.
        /// </summary>
        private void CalcEquivalence()
        {

            // Fabrication de la liste des barres pour rentrer dans le sys. de gestion des composants.
            List<ProfileAuto> barToSystemGestion = new List<ProfileAuto>();
            // Two passes run over the profiles. In both, AnalyseEquivPriority offers the parts to
            // equivalent profiles. The first pass only charges the quantities used on a clone; the
            // second moves the placed quantities into the equivalent profiles and takes them off
            // the source. Equivalent profiles come first, then T profiles sorted by
            // ProfileAutoForTComparer, then their equivalents. Every profile touched is recomputed
            // at the end.
            bool takeBarToSystemGestion = true;
            for (int i = 0; i < 2; i++)
            {
                if (i == 1)
                    takeBarToSystemGestion = false;

                foreach (ProfileAuto profileAuto in this.profileAutoCollection)
                {
                    // Only profiles with equivalence that collected parts in EquivalencePart take
                    // part.
                    if (profileAuto.HaveEquivalence && profileAuto.EquivalencePart.Count > 0)
                    {
                        bool processedEquivalence = false;

                        // partprocess is a clone of EquivalencePart. It shrinks as parts are
                        // placed elsewhere, and what is left decides which parts the source
                        // profile keeps.
                        ProfilePartAutoCollection partprocess = (ProfilePartAutoCollection)profileAuto.EquivalencePart.Clone();
                        if (profileAuto.ProfileAutoEquivalence != null)
                        {
                            // The equivalence table for this profile and material decides, inside
                            // AnalyseEquivPriority, which orders may move.
                            Equivalence_Table equiv = Equivalence_Factory.GetEquivForProfileMaterial(profileAuto.PrfID, profileAuto.MatID,
                                this.linearAuto.EquivalenceProfilTable,
                                this.linearAuto.EquivalenceMaterialTable);
                            foreach (ProfileAuto buffer in profileAuto.ProfileAutoEquivalence)
                            {
                                // The buffer's Level is 0 during the analysis and 1 afterwards, so
                                // while it is analysed SplitMethodMinPriority branches bars up to
                                // level 1.
                                buffer.Level = 0;
                                if (this.AnalyseEquivPriority(buffer, partprocess, equiv, takeBarToSystemGestion))
                                {
                                    processedEquivalence = true;
                                    if (barToSystemGestion.IndexOf(buffer) < 0)
                                        barToSystemGestion.Add(buffer);
                                    if (partprocess.Count == 0)
                                        break;//Pièce terminée
                                }
                                buffer.Level = 1;
                                // Second pass: for each remaining part, its pieces on the buffer's
                                // recorded chain are summed along the Parent links as BAR_QTY
                                // times item quantity. That quantity is added to the buffer as a
                                // new PartAuto and taken off partprocess and the source's matching
                                // part. Example: 2 pieces on a bar with BAR_QTY 3, plus 1 on its
                                // parent with BAR_QTY 1, gives 7.
                                if (i == 1 && buffer.BradavanBarEquivalence.Count > 0)
                                {
                                    for (int iPrio = partprocess.Count - 1; iPrio >= 0; iPrio--)
                                    {
                                        for (int iItem = partprocess[iPrio].Count - 1; iItem >= 0; iItem--)
                                        {
                                            for (int j = 0; j < buffer.BradavanBarEquivalence.Count; j++)
                                            {
                                                if (object.ReferenceEquals(buffer.BradavanBarEquivalence[j].ProfileAuto, buffer))
                                                {
                                                    int qty = 0;
                                                    for (LinearNestingBarAuto nestingBarAuto = buffer.BradavanBarEquivalence[j];
                                                        nestingBarAuto != null;
                                                        nestingBarAuto = nestingBarAuto.Parent)
                                                    {
                                                        for (int k = nestingBarAuto.Items.Count - 1; k >= 0; k--)
                                                        {
                                                            if (object.ReferenceEquals(nestingBarAuto.Items[k].PartAuto.NestdetRow,
                                                                partprocess[iPrio][iItem].NestdetRow))
                                                            {
                                                                qty += nestingBarAuto.BAR_QTY * nestingBarAuto.Items[k].Quantity;
                                                            }
                                                        }
                                                    }
                                                    if (qty > 0)
                                                    {
                                                        processedEquivalence = true;
                                                        WsAuto wsAuto = partprocess[iPrio].WsAuto;
                                                        PartAuto addedPartAuto = new PartAuto(partprocess[iPrio][iItem].NestdetRow);
                                                        addedPartAuto.Quantity = qty;
                                                        buffer.ProfilePartAutoCollection.SetPartAutoInPartAutoCollection(addedPartAuto, wsAuto,
                                                            this.linearAuto.LinearParameter, this.linearAuto.GestEquiv);
                                                        partprocess[iPrio][iItem].Quantity = partprocess[iPrio][iItem].Quantity - qty;
                                                        for (int indexPrio = 0; indexPrio < profileAuto.ProfilePartAutoCollection.Count; indexPrio++)
                                                        {
                                                            for (int indexPartAuto = 0;
                                                                indexPartAuto < profileAuto.ProfilePartAutoCollection[indexPrio].Count;
                                                                indexPartAuto++)
                                                            {
                                                                if (object.ReferenceEquals(
                                                                    profileAuto.ProfilePartAutoCollection[indexPrio][indexPartAuto].NestdetRow,
                                                                    partprocess[iPrio][iItem].NestdetRow))
                                                                {
                                                                    profileAuto.ProfilePartAutoCollection[indexPrio][indexPartAuto].Quantity =
                                                                        profileAuto.ProfilePartAutoCollection[indexPrio][indexPartAuto].Quantity - qty;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                        if (barToSystemGestion.IndexOf(buffer) < 0)
                                                            barToSystemGestion.Add(buffer);
                                                        // On rajoute la barre courante pour avoir un positionnement de la pièce traitée 
                                                        if (barToSystemGestion.IndexOf(profileAuto) < 0)
                                                            barToSystemGestion.Add(profileAuto);
                                                    }
                                                    // For a given part, only the first recorded bar of
                                                    // this buffer is counted.
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (buffer.BradavanBarEquivalence.Count > 0)
                                {
                                    for (int iPrio = partprocess.Count - 1; iPrio >= 0; iPrio--)
                                    {
                                        for (int iItem = partprocess[iPrio].Count - 1; iItem >= 0; iItem--)
                                        {
                                            for (int j = 0; j < buffer.BradavanBarEquivalence.Count; j++)
                                            {
                                                if (object.ReferenceEquals(buffer.BradavanBarEquivalence[j].ProfileAuto, buffer))
                                                {
                                                    int qty = 0;
                                                    for (LinearNestingBarAuto nestingBarAuto = buffer.BradavanBarEquivalence[j];
                                                        nestingBarAuto != null;
                                                        nestingBarAuto = nestingBarAuto.Parent)
                                                    {
                                                        for (int k = nestingBarAuto.Items.Count - 1; k >= 0; k--)
                                                        {
                                                            if (object.ReferenceEquals(nestingBarAuto.Items[k].PartAuto.NestdetRow,
                                                                partprocess[iPrio][iItem].NestdetRow))
                                                            {
                                                                qty += nestingBarAuto.BAR_QTY * nestingBarAuto.Items[k].Quantity;
                                                            }
                                                        }
                                                    }
                                                    if (qty > 0)
                                                    {
                                                        bool get = false;
                                                        partprocess[iPrio][iItem].QtyUse = partprocess[iPrio][iItem].QtyUse + qty;
                                                        if (partprocess[iPrio][iItem].RemainingQty == 0)
                                                        {
                                                            partprocess[iPrio].RemoveAt(iItem);
                                                            get = true;
                                                        }
                                                        if (partprocess[iPrio].Count == 0)
                                                        {
                                                            partprocess.RemoveAt(iPrio);
                                                        }
                                                        // After a removal the index no longer points at the
                                                        // part, so the search for it stops.
                                                        if (get)
                                                            break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Parts left over are tried on the T profiles, with no equivalence table
                        // and isProfileForT set.
                        if (partprocess.Count > 0)
                        {
                            if (profileAuto.ProfileAutoForT != null && profileAuto.ProfileAutoForT.Count > 0)
                            {
                                profileAuto.ProfileAutoForT.Sort(new ProfileAutoForTComparer());
                                foreach (ProfileAuto profileAutoT in profileAuto.ProfileAutoForT)
                                {
                                    profileAutoT.Level = 0;
                                    if (this.AnalyseEquivPriority(profileAutoT, partprocess, null, takeBarToSystemGestion, true))
                                    {
                                        processedEquivalence = true;
                                        if (barToSystemGestion.IndexOf(profileAutoT) < 0)
                                            barToSystemGestion.Add(profileAutoT);
                                        if (partprocess.Count == 0)
                                            break;//Pièce terminée
                                    }
                                    profileAutoT.Level = 1;
                                    if (i == 1 && profileAutoT.BradavanBarEquivalence.Count > 0)
                                    {
                                        for (int iPrio = partprocess.Count - 1; iPrio >= 0; iPrio--)
                                        {
                                            for (int iItem = partprocess[iPrio].Count - 1; iItem >= 0; iItem--)
                                            {
                                                for (int j = 0; j < profileAutoT.BradavanBarEquivalence.Count; j++)
                                                {
                                                    if (object.ReferenceEquals(profileAutoT.BradavanBarEquivalence[j].ProfileAuto, profileAutoT))
                                                    {
                                                        int qty = 0;
                                                        for (LinearNestingBarAuto NestDetBarAuto = profileAutoT.BradavanBarEquivalence[j];
                                                            NestDetBarAuto != null;
                                                            NestDetBarAuto = NestDetBarAuto.Parent)
                                                        {
                                                            for (int k = NestDetBarAuto.Items.Count - 1; k >= 0; k--)
                                                            {
                                                                if (object.ReferenceEquals(NestDetBarAuto.Items[k].PartAuto.NestdetRow, partprocess[iPrio][iItem].NestdetRow))
                                                                {
                                                                    qty += NestDetBarAuto.BAR_QTY * NestDetBarAuto.Items[k].Quantity;
                                                                }
                                                            }
                                                        }
                                                        if (qty > 0)
                                                        {
                                                            processedEquivalence = true;
                                                            WsAuto wsAuto = partprocess[iPrio].WsAuto;
                                                            PartAuto addedPartAuto = new PartAuto(partprocess[iPrio][iItem].NestdetRow);
                                                            addedPartAuto.Quantity = qty;
                                                            profileAutoT.ProfilePartAutoCollection.SetPartAutoInPartAutoCollection(addedPartAuto, wsAuto,
                                                                this.linearAuto.LinearParameter, this.linearAuto.GestEquiv);
                                                            partprocess[iPrio][iItem].Quantity = partprocess[iPrio][iItem].Quantity - qty;
                                                            for (int indexPrio = 0; indexPrio < profileAuto.ProfilePartAutoCollection.Count; indexPrio++)
                                                            {
                                                                for (int indexPartAuto = 0;
                                                                    indexPartAuto < profileAuto.ProfilePartAutoCollection[indexPrio].Count;
                                                                    indexPartAuto++)
                                                                {
                                                                    if (object.ReferenceEquals(
                                                                        profileAuto.ProfilePartAutoCollection[indexPrio][indexPartAuto].NestdetRow,
                                                                        partprocess[iPrio][iItem].NestdetRow))
                                                                    {
                                                                        profileAuto.ProfilePartAutoCollection[indexPrio][indexPartAuto].Quantity =
                                                                            profileAuto.ProfilePartAutoCollection[indexPrio][indexPartAuto].Quantity - qty;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            if (barToSystemGestion.IndexOf(profileAutoT) < 0)
                                                                barToSystemGestion.Add(profileAutoT);

                                                            // On rajoute la barre courante pour avoir un positionnement de la pièce traitée 
                                                            if (barToSystemGestion.IndexOf(profileAuto) < 0)
                                                                barToSystemGestion.Add(profileAuto);
                                                        }
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Parts still left over are tried on the equivalents of each T
                                // profile, each with its own table; no quantity transfer follows
                                // for these.
                                if (partprocess.Count > 0)
                                {
                                    foreach (ProfileAuto profileAutoT in profileAuto.ProfileAutoForT)
                                    {
                                        if (profileAutoT.ProfileAutoEquivalence != null)
                                        {
                                            Equivalence_Table equivT = Equivalence_Factory.GetEquivForProfileMaterial(profileAutoT.PrfID, profileAutoT.MatID,
                                                this.linearAuto.EquivalenceProfilTable,
                                                this.linearAuto.EquivalenceMaterialTable);
                                            foreach (ProfileAuto bufferT in profileAutoT.ProfileAutoEquivalence)
                                            {
                                                bufferT.Level = 0;
                                                if (this.AnalyseEquivPriority(bufferT, partprocess, equivT, takeBarToSystemGestion))
                                                {
                                                    processedEquivalence = true;
                                                    if (barToSystemGestion.IndexOf(bufferT) < 0)
                                                        barToSystemGestion.Add(bufferT);
                                                    if (partprocess.Count == 0)
                                                        break;
                                                }
                                                bufferT.Level = 1;
                                            }
                                        }
                                        if (partprocess.Count == 0)//Pièce terminée
                                            break;
                                    }
                                }
                            }
                        }
                        // Parts no longer in partprocess, outside partial orders, are removed from
                        // the source profile and from EquivalencePart, and emptied groups are then
                        // dropped. The source profile is queued for recomputation whether or not
                        // anything was placed.
                        if (processedEquivalence)
                        {
                            for (int iPrio = profileAuto.EquivalencePart.Count - 1; iPrio >= 0; iPrio--)
                            {
                                for (int iItem = profileAuto.EquivalencePart[iPrio].Count - 1; iItem >= 0; iItem--)
                                {
                                    PartAuto part = profileAuto.EquivalencePart[iPrio][iItem];
                                    if (partprocess.FindPartAuto(part.NestdetRow) == null &&
                                        this.linearAuto.BradavanComIdPartial.IndexOf(part.NestdetRow.COM_ID.ToInt32(0)) == -1)
                                    {
                                        profileAuto.ProfilePartAutoCollection.RemovePartAuto(part.NestdetRow);
                                        profileAuto.EquivalencePart[iPrio].RemoveAt(iItem);
                                        if (barToSystemGestion.IndexOf(profileAuto) < 0)
                                            barToSystemGestion.Add(profileAuto);
                                    }
                                }
                            }
                            for (int i1 = profileAuto.EquivalencePart.Count - 1; i1 >= 0; i1--)
                            {
                                if (profileAuto.EquivalencePart[i1].Count == 0)
                                {
                                    profileAuto.EquivalencePart.RemoveAt(i1);
                                }
                            }
                        }
                        else if (barToSystemGestion.IndexOf(profileAuto) < 0)
                            barToSystemGestion.Add(profileAuto);
                        // After the second pass, the equivalent and T profile lists are cleared.
                        if (!takeBarToSystemGestion)
                        {
                            if (profileAuto.ProfileAutoEquivalence != null)
                                profileAuto.ProfileAutoEquivalence.Clear();
                            if (profileAuto.ProfileAutoForT != null)
                                profileAuto.ProfileAutoForT.Clear();
                        }
                    }
                }
            }
            // Génération des composants.
            foreach (ProfileAuto profileAuto in barToSystemGestion)
            {
                // ClearAll resets each touched profile before its first solution is computed again
                // with the moved parts.
                profileAuto.ClearAll();
                this.CalculProfile(profileAuto);
            }
        }

        /// <summary>
        /// Process Equivalence of the profileAuto
        /// </summary>
        /// <param name="profileAuto"></param>
        /// <param name="partprocess">List of parts to process</param>
        /// <param name="equiv">Equivalence values</param>
        /// <param name="takeBarToSystemGestion"></param>
        /// <param name="isProfileForT"></param>
        private bool AnalyseEquivPriority(ProfileAuto profileAuto,
                                  ProfilePartAutoCollection partprocess,
                                  Equivalence_Table equiv,
                                  bool takeBarToSystemGestion,
                                  bool isProfileForT = false)
        {

            // Tries to place the parts of partprocess on profileAuto and returns true when any
            // part was placed in full. Parts out of scope are set aside. The rest go first into
            // the bars of the profile's first solution, then onto new bars chained from it until
            // no candidate appears. Fully placed parts with no QtyUse move into the profile's
            // parts. Partly placed parts come back off the first solution, except on T profiles
            // and partial orders, where the chain head is recorded in BradavanBarEquivalence.
            LinearNestingBarAutoCollection bradavanLinearNestingBarAuto;
            bool processedEquivalence = false;
            List<Nestdet_Row> bradavanPartOutOfEquivalence = new List<Nestdet_Row>();
            // All work is done on a clone; partprocess itself changes only in the final loop.
            ProfilePartAutoCollection temporaire = (ProfilePartAutoCollection)partprocess.Clone();

            //remove part out of equivalence
            if (equiv != null)
            {
                for (int iPrio = temporaire.Count - 1; iPrio >= 0; iPrio--)
                {
                    for (int iItem = temporaire[iPrio].Count - 1; iItem >= 0; iItem--)
                    {
                        PartAuto partAuto = temporaire[iPrio][iItem];
                        // The project id comes from RatInfo when present, else from COM_ID. Parts
                        // whose id is not in the table are set aside.
                        RatInfo ratInfo = partAuto.NestdetRow.GetRatInfo();
                        int projectId = ratInfo != null ? ratInfo.ProjectId : partAuto.NestdetRow.COM_ID.ToInt32(0);
                        if (equiv.SelectFirst("COM_ID = " + projectId.ToString()) == null)
                        {
                            bradavanPartOutOfEquivalence.Add(partAuto.NestdetRow);
                            temporaire[iPrio].Remove(partAuto);
                        }
                    }
                }
            }
            else
            {
                for (int iPrio = temporaire.Count - 1; iPrio >= 0; iPrio--)
                {
                    for (int iItem = temporaire[iPrio].Count - 1; iItem >= 0; iItem--)
                    {
                        PartAuto partAuto = temporaire[iPrio][iItem];
                        // Without a table, haunch parts with BOO_HAUNCH 0 are set aside on
                        // workstations that nest haunches.
                        if (temporaire[iPrio].WsAuto.CNC_NESTING_HAUNCH &&
                            partAuto.NestdetRow.MacroHaunch != null &&
                            partAuto.NestdetRow.BOO_HAUNCH.ToInt32(-1) == 0)
                        {
                            bradavanPartOutOfEquivalence.Add(partAuto.NestdetRow);
                            temporaire[iPrio].Remove(partAuto);
                        }
                    }
                }
            }
            // Groups emptied by the filtering are removed.
            for (int iPrio = temporaire.Count - 1; iPrio >= 0; iPrio--)
            {
                if (temporaire[iPrio].Count == 0)
                    temporaire.RemoveAt(iPrio);
            }

            bool continueProcess = true;
            BestBar bestBar = new BestBar();
            // With an existing solution, each of its bars is filled with the parts first, and the
            // chain then continues from its first bar.
            if (profileAuto.Solutions.Count > 0)
            {
                foreach (LinearNestingBarAuto solutionBar in profileAuto.Solutions[0])
                {
                    bradavanLinearNestingBarAuto = new LinearNestingBarAutoCollection() { solutionBar };
                    bestBar = this.SplitMethodMinPriority(profileAuto, bradavanLinearNestingBarAuto, temporaire, profileAuto.NestDorrevikAutoCollection, true, null, null);
                    if (bestBar != null)
                        temporaire = bestBar.Part;
                }
                bestBar = new BestBar();
                bestBar.Bar = profileAuto.Solutions[0][0];
            }
            if (temporaire.Count > 0)
            {
                // GetStockAndPart supplies the bar's stock state; the parts come from temporaire,
                // not from the bar.
                if (bestBar != null)
                    bestBar.GetStockAndPart(profileAuto);
                // The loop stops when every part is placed, a split returns null, or no candidate
                // is offered.
                while (bestBar != null && temporaire.Count > 0 && continueProcess)
                {
                    // takeBarToSystemGestion is passed as the equivalence flag of
                    // CreateBarsMinPriority.
                    bradavanLinearNestingBarAuto = LinearNestingBarAutoCollection.CreateBarsMinPriority(profileAuto,
                                                                                                    bestBar.Bar,
                                                                                                    bestBar.Stock,
                                                                                                    temporaire,
                                                                                                    this.linearAuto.LinearParameter,
                                                                                                    takeBarToSystemGestion, 
                                                                                                    this.algoTimer.Finished);
                    if (bradavanLinearNestingBarAuto.Count > 0)
                    {
                        bestBar = this.SplitMethodMinPriority(profileAuto, bradavanLinearNestingBarAuto, temporaire, bestBar.Stock, true, null, null);
                        if (bestBar != null)
                            temporaire = bestBar.Part;
                    }
                    else
                        continueProcess = false;
                }
            }

            // Runs backwards over the original parts so removals keep the indices valid; parts set
            // aside earlier are left untouched.
            for (int iPrio = partprocess.Count - 1; iPrio >= 0; iPrio--)
            {
                for (int iItem = partprocess[iPrio].Count - 1; iItem >= 0; iItem--)
                {
                    PartAuto part = partprocess[iPrio][iItem];
                    if (bradavanPartOutOfEquivalence.IndexOf(part.NestdetRow) >= 0)
                        continue;
                    PartAuto partRemaining = temporaire.FindPartAuto(part.NestdetRow);
                    if (!this.linearAuto.BradavanComIdPartial.Contains(part.NestdetRow.COM_ID.ToInt32(0)))
                    {
                        if (!isProfileForT || partRemaining == null)
                        {
                            if (partRemaining == null)
                            {
                                processedEquivalence = true;
                                // A part already charged with QtyUse counts as placed but stays in
                                // partprocess.
                                if (part.QtyUse != 0)
                                    continue;
                                // RemovePartAuto returns the workstation of the group the part
                                // left, and the part joins profileAuto under that same
                                // workstation.
                                WsAuto wsAuto = partprocess.RemovePartAuto(part.NestdetRow);
                                profileAuto.ProfilePartAutoCollection.SetPartAutoInPartAutoCollection(part, wsAuto,
                                    this.linearAuto.LinearParameter, this.linearAuto.GestEquiv);
                                if (partprocess[iPrio].Count == 0)
                                    partprocess.Remove(partprocess[iPrio]);
                                continue;
                            }
                            // For a part placed only partly on a non-T profile, its items are
                            // removed from every bar of the first solution's chain.
                            LinearNestingBarAuto bar = null;
                            if (profileAuto.Solutions.Count > 0)
                                bar = profileAuto.Solutions[0][0];
                            while (bar != null)
                            {
                                for (int k = bar.Items.Count - 1; k >= 0; k--)
                                {
                                    if (object.ReferenceEquals(bar.Items[k].PartAuto.NestdetRow, part.NestdetRow))
                                        bar.Items.Remove(bar.Items[k]);
                                }
                                bar = bar.Parent;
                            }
                            continue;
                        }
                    }
                    // Partial orders, and parts left over on T profiles, record the chain head.
                    // The second pass replaces the entry for the same profile; the first pass
                    // appends, once for each such part.
                    if (bestBar != null && bestBar.Bar != null)
                    {
                        if (!takeBarToSystemGestion)
                        {
                            foreach (LinearNestingBarAuto barEquivalence in profileAuto.BradavanBarEquivalence)
                            {
                                if (object.ReferenceEquals(barEquivalence.ProfileAuto, bestBar.Bar.ProfileAuto))
                                {
                                    profileAuto.BradavanBarEquivalence.Remove(barEquivalence);
                                    break;
                                }
                            }
                            profileAuto.BradavanBarEquivalence.Add(bestBar.Bar);
                        }
                        else
                        {
                            profileAuto.BradavanBarEquivalence.Add(bestBar.Bar);
                        }
                    }
                }
            }
            return processedEquivalence;
        }
        #endregion

        /// <summary>
        /// The timer event is sent first, then the counts; both events fire only when they have
        /// subscribers.
        /// </summary>
        private void gestSolutionProcess()
        {
            this.gestTimer();
            if (this.SolutionProcess != null)
            {
                if (ProfileAuto.Log)
                {
                    Trace.WriteLine("Bar processed :" + this.nbBarProcessed.ToString() + " Solution :" + this.nbSolutionDone.ToString());
                }
                this.SolutionProcess(this, new SolutionProcessEventArgs(this.nbBarProcessed, this.nbSolutionDone));
            }
        }

        private void gestTimer()
        {
            if (this.ProcessTime != null)
            {
                this.ProcessTime(this, new ProcessTimeEventArgs(this.algoTimer.Percent));
            }
        }

        /// <summary>
        /// Matches the delegate AddPartAuto expects and routes to GetCutLength for the part's row,
        /// so zone results are cached per part.
        /// </summary>
        private double? GetMaxLengthByCutZone(PartAuto partAuto, double maxCutLength, double weldThickness)
        {
            return this.GetCutLength(partAuto.NestdetRow, maxCutLength, weldThickness);
        }
    }
}
