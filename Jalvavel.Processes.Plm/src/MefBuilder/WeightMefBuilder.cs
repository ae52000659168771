/*
 * Splits the pieces listed in a part-level view table into batches whose total weight stays within
 * MefWeight, records each batch as a selection with its piece rows, and then turns each selection
 * into a MEF. OnRun loads the view table when none was given, calls WeightMefFromSelect and wraps
 * the MEF ids and selection ids in the result. Pieces are added one unit at a time to the open
 * selection, with the running total kept in mSumWeight; when pre-assembly is enabled, each unit
 * also counts its sub-parts in the same selection. Selections are saved as soon as they are
 * opened, while piece rows are saved in one bulk call at the end.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Contract;
using NormeLin.Plm.MefBuilder;
using NormeLin.Plm.Part;
using NormeLin.Plm.Select_Part;
using NormeLin.Plm.Selection;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalvavel.Processes.Plm.MefBuilder
{
    public class WeightMefBuilder : BaseMefBuilder<WeightMefBuilderArgs, WeightMefBuilderResult>
    {
        #region PROPERTIES

        /// <summary>
        /// MefPrefix, StartIndex and MefWeight read and write the args object directly, so a value
        /// set here before Run is the one the batching and naming code sees.
        /// </summary>
        public string MefPrefix
        {
            get { return args.MefPrefix; }
            set { args.MefPrefix = value; }
        }
        public int StartIndex
        {
            get { return args.StartIndex; }
            set { args.StartIndex = value; }
        }
        public double MefWeight
        {
            get { return args.MefWeight; }
            set { args.MefWeight = value; }
        }

        public override string Name => "WeightMefBuilder";
        public override string Text => "Création par poids";

        #endregion PROPERTIES

        /// <summary>
        /// The constructor replaces this initial instance with one built from its parameters.
        /// </summary>
        private WeightMefBuilderArgs args = new WeightMefBuilderArgs();
        /// <summary>
        /// Collects the id returned by SelectToMef for each selection. Neither OnRun nor Dispose
        /// clears it, so a second Run on the same instance appends to the ids of the first.
        /// </summary>
        private List<int> mMefIds = new List<int>();
        /// <summary>
        /// Running weight of the open batch. WeightMefFromSelect, SerializeMef and
        /// RoundProfileNumberInMef all read it, and only Dispose resets it outside the batching
        /// loops.
        /// </summary>
        private double mSumWeight;

        #region CONSTRUCTOR

        public WeightMefBuilder(MefBuilderView_Table mefBuilderViewTable, UsinageInfos usiInfos, int projectId, int drawingId, int profileId, int materialId)
            : base(usiInfos)
        {
            args = new WeightMefBuilderArgs(mefBuilderViewTable, usiInfos, projectId, drawingId, profileId, materialId);
        }

        #endregion CONSTRUCTOR

        #region LOGIC

        public object Run()
        {
            return base.Run(args);
        }

        /// <summary>
        /// The result pairs the MEF ids gathered in mMefIds with the selection ids returned by
        /// WeightMefFromSelect.
        /// </summary>
        protected override void OnRun(RunParam<WeightMefBuilderArgs, WeightMefBuilderResult> param)
        {
            List<int> cutIds = new List<int>();

            OnProgressChanged(0, "Initialisation");

            // When no view table was passed in, the rows are loaded at part level for the project,
            // drawing, profile and material ids held in args.
            if (args.MefBuilderViewTable == null)
            {
                args.MefBuilderViewTable = MefBuilderView_Factory.GetByLevel(MefBuilderLevel.Part, args.ProjectId, args.DrawingId, args.ProfileId, args.MaterialId, -1, null, false, -1);
            }

            cutIds = WeightMefFromSelect();

            OnProgressChanged(100, "Terminé!");

            param.Result = new WeightMefBuilderResult(mMefIds, cutIds);
        }

        /// <summary>
        /// Returns the ids of the selections it created, in creation order. An empty view table
        /// returns an empty list and saves nothing.
        /// </summary>
        private List<int> WeightMefFromSelect()
        {
            Select_Part_Row profileRow = null;
            Select_Part_Row subPartRow = null;
            Select_Part_Row[] profileRows;

            List<int> selectIds = new List<int>();
            int i = 0;
            // The row count sets the scale of the first progress phase, which runs from 0 to 80
            // percent.
            int lRowCount = args.MefBuilderViewTable.Count;
            Selection_Table selectSelectCutsTable = Selection_Factory.GetById(-1);
            Select_Part_Table selectSelectPartsTable = new Select_Part_Table();
            Select_Part_Factory.SetById(selectSelectPartsTable, -1);
            Selection_Row selectCutRow = null;
            List<int> profileIds = new List<int>();

            DataTable preAssemblageTable = null;

            if (lRowCount > 0)
            {

                // The sub-assembly rows are fetched once, for the drawing, assembly and piece ids
                // of every view row, rather than once per piece.
                if (Param.bPreAssemblage)
                {
                    preAssemblageTable = Part_Factory.drForSelectSubAssembly(
                        new HashSet<ProcCopiePartFilter>(args.MefBuilderViewTable.Select(row => new ProcCopiePartFilter(
                                row.DWG_ID.ToInt32(0),
                                row.ASS_ID.ToInt32(0),
                                row.PCE_ID.ToInt32(0)
                            ))));
                }

                foreach (var mefBuilderViewRow in args.MefBuilderViewTable)
                {
                    double profileWeight = Convert.ToDouble(mefBuilderViewRow.PDS_UNI);

                    // A row is skipped when no quantity is left or its unit weight is not
                    // positive. A row whose single piece is heavier than MefWeight is skipped as
                    // well, so it never lands in any batch.
                    if (mefBuilderViewRow.QTY_LEFT.ToInt32(0) > 0 && profileWeight > 0)
                    {
                        if (profileWeight <= MefWeight)
                        {
                            // Decides, before the first unit of a new row, whether it joins the
                            // open batch. Example with limit 100: the open batch holds 90 and the
                            // unit weighs 20, so 110 is over the limit; a new selection is opened
                            // and the sum restarts at 0.
                            if (mSumWeight + profileWeight > MefWeight)
                            {
                                selectCutRow = GetNewCutRow(selectSelectCutsTable);
                                profileIds.Add(selectCutRow.SLC_ID.ToInt32(0));
                                mSumWeight = 0;
                            }
                            else if (selectCutRow == null)
                            {
                                selectCutRow = GetNewCutRow(selectSelectCutsTable);
                                profileIds.Add(selectCutRow.SLC_ID.ToInt32(0));
                            }

                            // Cleared so that the first unit of this row creates its own piece row
                            // in the current selection instead of reusing the previous row's.
                            profileRow = null;

                            int a = 0;
                            while (a < mefBuilderViewRow.QTY_LEFT.ToInt32(0))
                            {
                                // profileRow is null at the start of the row and again after a
                                // batch closes, so each selection gets its own piece row for this
                                // view row.
                                if (profileRow == null)
                                {
                                    // selectCutRow is null here only after a batch was closed
                                    // earlier in this row.
                                    if (selectCutRow == null)
                                    {
                                        selectCutRow = GetNewCutRow(selectSelectCutsTable);
                                        profileIds.Add(selectCutRow.SLC_ID.ToInt32(0));
                                    }
                                    profileRow = GetNewProfileRow(selectSelectPartsTable, selectCutRow, mefBuilderViewRow);
                                }
                                profileRow.SLC_QTY = profileRow.SLC_QTY.ToInt32(0) + 1;


                                if (preAssemblageTable != null && preAssemblageTable.Rows.Count > 0)
                                {
                                    // Finds the pre-assembly rows whose ASS_ID equals the current
                                    // piece id, which are the sub-parts of that piece.
                                    DataRow[] preassemblageRows = preAssemblageTable.Select(String.Format("ASS_ID={0}", profileRow.PCE_ID));
                                    if (preassemblageRows.Length > 0)
                                    {
                                        foreach (DataRow pceRow in preassemblageRows)
                                        {
                                            // Looks up an existing sub-part row in the current
                                            // selection, so each sub-part has a single row per
                                            // selection. Its quantity grows by one for each unit
                                            // of the parent piece.
                                            profileRows = selectSelectPartsTable.Select(String.Format("SLC_ID={0} AND DWG_ID={1} AND ASS_ID={2} AND PCE_ID={3} AND PRE_ID={4} AND LAN_ID={5}", selectCutRow.SLC_ID, pceRow["DWG_ID"].ToInt32(0), pceRow["PCE_ID"].ToInt32(0), pceRow["DWG_GUI"].ToInt32(0), pceRow["POS_ID"].ToInt32(0), pceRow["MAR_ID"].ToInt32(0)));
                                            if (profileRows.Length > 0)
                                            {
                                                subPartRow = profileRows[0];
                                                subPartRow.SLC_QTY = subPartRow.SLC_QTY.ToInt32(0) + 1;
                                            }
                                            else
                                            {
                                                subPartRow = new Select_Part_Row(selectSelectPartsTable.GetTable());
                                                {
                                                    subPartRow.BOO_ACT = 1;
                                                    subPartRow.SLC_ID = selectCutRow.SLC_ID;
                                                    subPartRow.DWG_ID = pceRow["DWG_ID"].ToInt32(0);
                                                    subPartRow.ASS_ID = pceRow["PCE_ID"].ToInt32(0);
                                                    subPartRow.PRE_ID = pceRow["POS_ID"].ToInt32(0);
                                                    subPartRow.LAN_ID = pceRow["MAR_ID"].ToInt32(0);
                                                    subPartRow.PCE_ID = pceRow["DWG_GUI"].ToInt32(0);
                                                    subPartRow.SLC_QTY = 1;
                                                }

                                                selectSelectPartsTable.NewRow(subPartRow);
                                            }
                                        }
                                    }
                                }

                                mSumWeight = mSumWeight + profileWeight;
                                // Checked after the piece is added: if one more piece of the same
                                // weight would overflow, the batch is closed now and the next
                                // piece opens a new one, so the limit
                                // is never exceeded. Example with limit 100 and pieces of 30: the
                                // sum goes 30, 60, 90, and then 120 is over, so the batch closes
                                // at 90 with three pieces.
                                if (mSumWeight + profileWeight > MefWeight)
                                {
                                    selectCutRow = null;
                                    mSumWeight = 0;
                                    profileRow = null;
                                }

                                a++;
                            }
                        }
                    }

                    i++;

                    // Example: after 3 of 12 rows, 3 / 12 × 80 rounds to 20 percent.
                    int percentCompleted = (int)Math.Round((((double)i / (double)lRowCount) * 80));
                    OnProgressChanged(percentCompleted, "Création des cependants");
                }

                // All piece and sub-part rows are written in one bulk call. The selections they
                // point to were already saved one by one in GetNewCutRow.
                NormeLin.ConnexionManager.PlmMain.SaveBulk(selectSelectPartsTable, "SELECT_PART", true);

                i = 0;

                foreach (int profileId in profileIds)
                {
                    String mefLetter = null;

                    // With a prefix, names are the prefix followed by StartIndex plus the
                    // position. Prefix "M" and StartIndex 1 give "M1", "M2" and so on. Without a
                    // prefix, a null name is passed on.
                    if (this.MefPrefix != null)
                    {
                        mefLetter = this.MefPrefix + (this.StartIndex + i++);
                    }

                    this.mMefIds.Add(Select_Part_Factory.SelectToMef(profileId, mefLetter));

                    AffecteUsinages(profileId);
                    selectIds.Add(profileId);

                    // Second progress phase, from 80 to 100 percent, scaled by the number of
                    // selections.
                    int percentCompleted = 80 + (int)Math.Round((((double)i / (double)profileIds.Count) * 20));
                    OnProgressChanged(percentCompleted, "Création des cependants");
                }
            }

            return selectIds;
        }


        /// <summary>
        /// Builds the row for a top-level piece in the given selection. PRE_ID and LAN_ID are set
        /// to -1, whereas sub-part rows carry values taken from the pre-assembly table.
        /// </summary>
        private Select_Part_Row GetNewProfileRow(Select_Part_Table selectSelectPartsTable, Selection_Row selectCutRow, MefBuilderView_Row mefBuilderViewRow)
        {
            Select_Part_Row profileRow = new Select_Part_Row(selectSelectPartsTable.GetTable());

            profileRow.BOO_ACT = 1;
            profileRow.SLC_ID = selectCutRow.SLC_ID;

            profileRow.DWG_ID = mefBuilderViewRow.DWG_ID.ToInt32(0);
            profileRow.ASS_ID = mefBuilderViewRow.ASS_ID.ToInt32(0);
            profileRow.PCE_ID = mefBuilderViewRow.PCE_ID.ToInt32(0);
            profileRow.PRE_ID = -1;
            profileRow.LAN_ID = -1;

            // KEYDI_ID and KEYRI_ID are copied only when GUID management is on and the source
            // value is positive; otherwise the new row keeps its default values.
            if (Param.GestionGuid)
            {
                int lUsinageId = mefBuilderViewRow.KEYDI_ID.ToInt32(0);
                if (lUsinageId > 0) profileRow.KEYDI_ID = lUsinageId;
                int lUsinageLandId = mefBuilderViewRow.KEYRI_ID.ToInt32(0);
                if (lUsinageLandId > 0) profileRow.KEYRI_ID = lUsinageLandId;
            }

            // The row is only added to the table here; it is written to the database later by the
            // bulk save in WeightMefFromSelect.
            selectSelectPartsTable.NewRow(profileRow);

            return profileRow;

        }

        /// <summary>
        /// The selection table is saved as soon as the row is added, because callers read SLC_ID
        /// from the returned row right away to link piece rows and collect the selection id.
        /// </summary>
        private Selection_Row GetNewCutRow(Selection_Table selectSelectCutsTable)
        {
            Selection_Row selectCutRow = new Selection_Row(selectSelectCutsTable.GetTable());
            selectSelectCutsTable.NewRow(selectCutRow);
            selectSelectCutsTable.FactorySave(true);

            return selectCutRow;
        }

        /// <summary>
        /// Groups view rows into contract element collections using the same weight rule, but with
        /// each row's PDS weight and one element per row, without regard to quantity. It starts
        /// from whatever mSumWeight already holds, and a collection is closed when the next row
        /// would push the sum over MefWeight.
        /// </summary>
        private List<ContractElementDefCollection> SerializeMef()
        {
            List<ContractElementDefCollection> eltsDefColls = new List<ContractElementDefCollection>();
            ContractElement projectElt = new ContractElement();
            ContractElement commandElt = null;
            ContractElement drawingElt = null;
            ContractElement assemblyElt = null;
            ContractElement componentElt = null;
            ContractElementDefCollection eltDefColl = new ContractElementDefCollection();
            Level level = Level.Part;
            int lRowCount = args.MefBuilderViewTable.Count;
            int i = 0;

            foreach (var mefBuilderViewRow in args.MefBuilderViewTable)
            {
                double profileWeight = Convert.ToDouble(mefBuilderViewRow.PDS);
                if (profileWeight > 0)
                {
                    if (profileWeight <= MefWeight)
                    {
                        if (mSumWeight + profileWeight > MefWeight)
                        {
                            eltsDefColls.Add(eltDefColl);
                            eltDefColl = new ContractElementDefCollection();
                            mSumWeight = 0;
                        }

                        mSumWeight += profileWeight;

                        assemblyElt = new ContractElement(level, mefBuilderViewRow.ASS_ID.ToInt32(0), ProjectGuid.Null, mefBuilderViewRow.ASS_NAM.ToString().Trim());
                        componentElt = new ContractElement(level, mefBuilderViewRow.PCE_ID.ToInt32(0), ProjectGuid.Null, mefBuilderViewRow.PCE_NAM.ToString().Trim());
                        commandElt = new ContractElement(level, mefBuilderViewRow.COM_ID.ToInt32(0), ProjectGuid.Null, mefBuilderViewRow.COM_NAM.ToString().Trim());
                        drawingElt = new ContractElement(level, mefBuilderViewRow.DWG_ID.ToInt32(0), ProjectGuid.Null, mefBuilderViewRow.DWG_NAM.ToString().Trim());

                        var eltDef = new ContractElementDef(projectElt, commandElt, drawingElt, assemblyElt, componentElt, level, default(TopLevel));

                        eltDefColl.Add(eltDef);
                    }
                }

                i++;

                int percentCompleted = (int)Math.Round((((double)i / (double)lRowCount) * 80));
                OnProgressChanged(percentCompleted, "Analyse des pièce");
            }

            // The last collection is still open after the loop, so it is added here if it holds
            // any elements.
            if (eltDefColl.Count > 0)
            {
                eltsDefColls.Add(eltDefColl);
            }

            return eltsDefColls;
        }

        /// <summary>
        /// Only the prefix, start index and running weight are reset; args and the MEF id list are
        /// left as they are.
        /// </summary>
        public override void Dispose()
        {
            MefPrefix = null;
            StartIndex = 0;
            mSumWeight = 0;
        }

        /// <summary>
        /// Number of whole units that still fit in the open batch. Example: limit 100, sum 40 and
        /// unit weight 25 give 60 / 25 = 2.4, truncated to 2.
        /// </summary>
        private int RoundProfileNumberInMef(double profileWeight)
        {
            int lSubParquetNumber = (int)Math.Truncate((MefWeight - mSumWeight) / profileWeight);

            return lSubParquetNumber;
        }

        #endregion LOGIC
    }
}
