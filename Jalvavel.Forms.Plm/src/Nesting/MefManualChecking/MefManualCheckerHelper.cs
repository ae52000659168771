/*
 * Builds a manual-checking model for fabrication jobs. For each requested job id it walks from the
 * job's qualifying fabrication detail rows to their parts and projects, then to nestings, nesting
 * details, nest items and bars, and adds one checker item per nest item it reaches. Tables tied to
 * one job are fetched from factories inside the loop. The nesting, bar, detail, treatment,
 * painting, profile and material tables come from the caller and are searched for every job. A
 * second extension method turns one checker item into a part manual-checking record with its
 * piece, bar profile, grade and differences.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Part;
using NormeLin.Plm.Neststk;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Profile;
using NormeLin.Base.Material;
using NormeLin.Base.Painting;
using NormeLin.Base.Project;
using NormeLin.Base.Treatment;
using Jalvavel.Processes.Plm.Nesting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Forms.Plm.Nesting.MefManualChecking
{
    /// <summary>
    /// This class contains helpers for manual checking operations.
    /// </summary>
    internal static class MefManualCheckerHelper
    {

        #region internal methods.

        /// <summary>
        /// Get mef checker for manual workflow.
        /// </summary>
        /// <param name="bradavanMefNesting">List of MefNesting.</param>
        /// <param name="bradavanFabJobRow"> List of fabJobRow.</param>
        /// <param name="unitMgr">Unit manager.</param>
        /// <param name="nestingTable">Nesting table.</param>
        /// <param name="nestBarTable">NestingBar table.</param>
        /// <param name="nestdetTable">Nestingdetail table.</param>
        /// <param name="treatmentTable">Treatment table.</param>
        /// <param name="paintingTable">Painting table.</param>
        /// <param name="profileTable">Profile table.</param>
        /// <param name="materialTable">Material table.</param>
        /// <returns>Instance of mef checker.</returns>
        internal static MefManualChecker GetMefManualChecker(List<int> bradavanMefNesting, List<Fabjob_Row> bradavanFabJobRow, UnitConverter unitMgr, Nesting_Table nestingTable, NestBar_Table nestBarTable, Nestdet_Table nestdetTable, Treatment_Table treatmentTable, Painting_Table paintingTable, Profile_Table profileTable, Material_Table materialTable)
        {
            // Collects one item per nested bar of each checked part, across every job in
            // bradavanMefNesting.
            MefManualChecker mefChecker = new MefManualChecker();

            // These per-job tables are reassigned for each job id after the skip checks, so a
            // skipped job never fetches them.
            NestItem_Table nestItemTable;
            Neststk_Table neststkTable;
            Equivalence_Table equivalenceTable;
            Part_Table partTable;
            Project_Table projectTable;

            // Ids are not de-duplicated, so an id listed twice is processed twice and yields its
            // items twice.
            foreach (var mefId in bradavanMefNesting)
            {
                // Only the first job row whose MEF_ID converts to this id is used, and ids with no
                // matching row contribute nothing.
                Fabjob_Row fabjob = bradavanFabJobRow.FirstOrDefault(item => item.MEF_ID.ToInt32(0) == mefId);

                if (fabjob == null)
                    continue;

                Fabdet_Table fabdetTable = Fabdet_Factory.GetByMefId(mefId);

                // A job with no detail rows adds no items, and its remaining tables are never
                // fetched.
                if (fabdetTable == null || fabdetTable.Count <= 0)
                    continue;

                nestItemTable = NestItem_Factory.GetByMefId(mefId);
                neststkTable = Neststk_Factory.GetByMefId(mefId);
                equivalenceTable = Equivalence_Factory.GetEquivMaterialForFabjob(mefId);
                partTable = Part_Factory.GetByMefId(mefId);
                projectTable = Project_Factory.GetByMefId(mefId);

                // The part and project caches are declared per job, so each job starts with them
                // empty.
                Part_Row part = null;

                Painting_Row painting = null;
                Treatment_Row treatment = null;

                Project_Row project = null;

                Equivalence_Row equivalence = null;

                // Only detail rows whose LMF_MOD is 1 or 4 are checked. Ordering by drawing and
                // then by piece keeps rows of the same piece next to each other within a drawing,
                // which lets the part cache below be reused.
                foreach (var fabdet in fabdetTable.Where(item => item.LMF_MOD.ToInt32(0) == 1 || item.LMF_MOD.ToInt32(0) == 4).OrderBy(item => item.DWG_ID.ToInt32(0)).ThenBy(item => item.PCE_ID.ToInt32(0)))
                {
                    // The part, painting and treatment are reloaded only when the piece id
                    // changes. For example, rows for pieces 5, 5 and 8 cause two part lookups, not
                    // three.
                    if (part == null || part.PCE_ID.ToInt32(0) != fabdet.PCE_ID.ToInt32(0))
                    {
                        part = partTable.FindPrimaryKey(fabdet.PCE_ID.ToInt32(0));

                        if (part != null)
                        {
                            painting = paintingTable.FindPrimaryKey(part.PNT_ID.ToInt32(0));
                            treatment = treatmentTable.FindPrimaryKey(part.TRT_ID.ToInt32(0));
                        }
                        else
                        {
                            painting = null;
                            treatment = null;
                        }
                    }

                    // A detail row whose part is not found adds no items.
                    if (part != null)
                    {
                        // The project is reloaded only when the part's COM_ID differs from the
                        // cached one.
                        if (project == null || project.COM_ID.ToInt32(0) != part.COM_ID.ToInt32(0))
                        {
                            project = projectTable.FindPrimaryKey(part.COM_ID.ToInt32(0));

                            // If the project is missing, this detail row is skipped. The project
                            // stays null, so the next row retries the lookup.
                            if (project == null)
                                continue;
                        }

                        // All nestings of the current job are scanned for every detail row, and
                        // the nesting detail match below keeps only those that hold this piece.
                        List<Nesting_Row> nestingRows = nestingTable.Where(itm => itm.MEF_ID.ToInt32(0) == fabjob.MEF_ID.ToInt32(0)).ToList();

                        if (nestingRows != null)
                        {
                            foreach (Nesting_Row nesting in nestingRows)
                            {
                                // Only the first nesting detail for this piece in this nesting is
                                // used, so extra detail rows for the same piece in one nesting add
                                // no items.
                                Nestdet_Row nestdet = nestdetTable.FirstOrDefault(item => item.PCE_ID.ToInt32(0) == part.PCE_ID.ToInt32(0) && item.NES_ID.ToInt32(0) == nesting.NES_ID.ToInt32(0));

                                if (nestdet != null)
                                {
                                    // Nest items belong to the nesting detail through its NED_ID.
                                    List<NestItem_Row> nestItemRows = nestItemTable.Where(item => item.NED_ID.ToInt32(0) == nestdet.NED_ID.ToInt32(0)).ToList();

                                    if (nestItemRows != null)
                                    {
                                        foreach (NestItem_Row nestItem in nestItemRows)
                                        {
                                            // Searches the job's nest items for one with no NED_ID
                                            // whose BAR_IDS equals this item's BAR_ID. If one is
                                            // found, its BAR_ID becomes the bar and the item is
                                            // not flagged. For example, an item on bar 7 with a
                                            // matching row that carries BAR_ID 12 gives bar 12 and
                                            // manual_checking false. With no such row, it gives
                                            // bar 7 and manual_checking true.
                                            NestItem_Row nesItm = nestItemTable.FirstOrDefault(item => item.NED_ID == DBNull.Value && item.BAR_IDS.ToInt32(0) == nestItem.BAR_ID.ToInt32(0));
                                            int? barId = nesItm != null ? (int?)nesItm.BAR_ID.ToInt32(0) : null;
                                            bool manual_checking = false;
                                            if (!barId.HasValue)
                                            {
                                                barId = nestItem.BAR_ID.ToInt32(0);
                                                manual_checking = true;
                                            }
                                            NestBar_Row nestBarRow = nestBarTable.FindPrimaryKey(barId);

                                            // The label is the translated word for BON, then a
                                            // space, then the nesting's NES_BON value.
                                            string bon = string.Format("{0} {1}", Traduction.TradWord("BON"), nesting.NES_BON);

                                            // Each item combines the project id, job name, label,
                                            // nesting type parsed from NES_TYP, the chosen bar
                                            // row, the detail row, the unit converter, and the
                                            // part's painting and treatment.
                                            MefManualCheckerItem item = new MefManualCheckerItem(project.COM_ID.ToInt32(0), fabjob.MEF_NAM.ToString(), bon, nesting.NES_TYP.ToEnumType<ValvoNia.Base.Enums.NestingType>(), nestBarRow, fabdet, unitMgr, painting, treatment);

                                            // The stock row is found through the chosen bar's
                                            // NST_ID. Without it, profile, material and
                                            // equivalence stay null.
                                            Neststk_Row neststk = neststkTable.FindPrimaryKey(nestBarRow.NST_ID.ToInt32(0));

                                            Profile_Row profile = null;
                                            Material_Row material = null;
                                            // Resetting this for each item keeps an equivalence
                                            // found for an earlier bar from being passed with this
                                            // one.
                                            equivalence = null;

                                            if (neststk != null)
                                            {
                                                profile = profileTable.FindPrimaryKey(neststk.PRF_ID.ToInt32(0));
                                                material = materialTable.FindPrimaryKey(neststk.MAT_ID.ToInt32(0));

                                                // The equivalence is looked up only when the project
                                                // has material equivalence set to 1. Otherwise it
                                                // stays null for this bar.
                                                if (project.COM_MAT_EQUIV.ToInt32(0) == 1)
                                                {
                                                    // Takes the first equivalence that maps the detail
                                                    // row's material to the stock row's material.
                                                    equivalence = equivalenceTable.FirstOrDefault(equ => equ.MAT_ID.ToInt32(0) == fabdet.MAT_ID.ToInt32(0) && equ.MAT_ID_EQUIV.ToInt32(0) == neststk.MAT_ID.ToInt32(0));
                                                }
                                            }

                                            // The manual_checking flag from the bar choice above
                                            // is passed with the stock, profile, material and
                                            // equivalence.
                                            mefChecker.AddManualCheckerItem(item, neststk, profile, material, equivalence, manual_checking);
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }

            // An empty id list, or jobs that were all skipped, give a checker with no items.
            return mefChecker;
        }
        #endregion internal methods.

        #region public methods.

        /// <summary>
        /// From a mef checker item create a mef part manual checking.
        /// </summary>
        /// <param name="item">Item to create mef part manual checking.</param>
        /// <returns>Instance of mef part manual checking.</returns>
        public static MefPartManualChecking GetMefPartManualChecking(this MefManualCheckerItem item)
        {
            // The new record is keyed by the item's piece id, bar profile id and bar material
            // grade id.
            MefPartManualChecking mefPartManualChecking = new MefPartManualChecking(item.PceId, item.BarProfileId, item.BarMaterialGradeId);

            // The item's differences are appended to the record's own collection.
            mefPartManualChecking.Differences.AddRange(item.Differences);

            return mefPartManualChecking;
        }


        #endregion public methods.
    }
}
