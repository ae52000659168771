/*
 * Four loaders derived from BilanAnalysisLoader, each of which overrides SpecificRun to turn
 * runParam.Args.AnalysisFilterObject into a database command held in the inherited currentCommand
 * field. When a command exists, its connection is opened if closed and
 * ConnexionManager.PlmMain.GetSPTableEtDataAdapter fills an SP_DataTable from it. That table goes
 * into a new result dictionary under a fixed key, but only when the caller passed dicResults as
 * null. The feedback-type loader also overwrites the static BilanAnalysisFactory.dctBilanTimData,
 * which is shared by everything reading that field. The production loader instead folds the
 * fetched rows into a two-row Done/Remainings summary table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Import;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cn;
using ValvoNia.Cad;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Tools;
using NormeLin.Base.Enums;
using NormeLin.Base.Feedback;
using NormeLin.Base.Project;
using NormeLin.Plm;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Production;
using NormeLin.Plm.Analysis.BilanAnalysis;
using ValvoNia.Single;
using Data = NormeLin;
using Feedback_Type = NormeLin.Base.Feedback.Feedback_Type;

namespace Jalvavel.Processes.Plm.Analysis
{
    /// <summary>
    /// Loads the progress monitor rows into "dataTable" and refreshes the shared time summary in
    /// BilanAnalysisFactory.dctBilanTimData for the same selection.
    /// </summary>
    public class BilanFbkTypeLoader : BilanAnalysisLoader
    {
        public override string Name
        {
            get
            {
                return "LoadBilanFbkTypes";
            }
        }

        public override string Text
        {
            get
            {
                return "LoadTimeBilanForAll";
            }
        }

        protected override void SpecificRun(ref Dictionary<string, DataTable> dicResults)
        {
            // A multiple selection at fabjob or project level is loaded by its id list; any other
            // selection is loaded from the single ids of each hierarchy level.
            if (this.runParam.Args.AnalysisFilterObject.IsMultiple() && this.runParam.Args.AnalysisFilterObject.LevelIsFabjobOrProject())
            {
                ProjectAnalysisFilter pai = this.runParam.Args.AnalysisFilterObject.Level;
                // The filter level must be turned into a ProgressBarLevel because the multi-id
                // factory methods take that enum rather than the filter level.
                ProgressBarLevel structLevel;
                // Contract maps to None rather than to a contract level, and any filter value not
                // listed, such as Fabjob, falls to the default and becomes Fabjob.
                switch (pai)
                {
                    case ProjectAnalysisFilter.Contract:
                        structLevel = ProgressBarLevel.None;
                        break;
                    case ProjectAnalysisFilter.Project:
                        structLevel = ProgressBarLevel.Project;
                        break;
                    case ProjectAnalysisFilter.Drawing:
                        structLevel = ProgressBarLevel.Drawing;
                        break;
                    case ProjectAnalysisFilter.Assembly:
                        structLevel = ProgressBarLevel.Assembly;
                        break;
                    case ProjectAnalysisFilter.Part:
                        structLevel = ProgressBarLevel.Part;
                        break;
                    default:
                        structLevel = ProgressBarLevel.Fabjob;
                        break;
                }

                // Chargement du bilan avancement
                this.currentCommand = Prod_Progress_Factory.GetProductionMonitorCommandForAnalysis(structLevel, "", this.runParam.Args.CpyId, this.runParam.Args.AnalysisFilterObject.MultipleIds.ToList());

                // Chargement du bilan de temps
                BilanAnalysisFactory.dctBilanTimData = BilanAnalysisFactory.GetTimeBilanInSelection(this.runParam.Args.CpyId, -1, -1, -1, -1, -1, -1, -1, -1, structLevel, this.runParam.Args.AnalysisFilterObject.MultipleIds.ToList());
            }
            else
            {
                // Chargement du bilan avancement
                this.currentCommand = BilanAnalysisFactory.GetProductionMonitor
                    (this.runParam.Args.CpyId, this.runParam.Args.AnalysisFilterObject.CntId, this.runParam.Args.AnalysisFilterObject.ComId,
                    this.runParam.Args.AnalysisFilterObject.DwgId, this.runParam.Args.AnalysisFilterObject.AssId, this.runParam.Args.AnalysisFilterObject.PceId,
                    this.runParam.Args.AnalysisFilterObject.MefId, this.runParam.Args.AnalysisFilterObject.FasId, this.runParam.Args.AnalysisFilterObject.JobId,
                    this.runParam.Args.AnalysisFilterObject.Level, Project_Factory.ProdMonitorRegroup.Undefined);

                // Chargement du bilan de temps
                BilanAnalysisFactory.dctBilanTimData = BilanAnalysisFactory.GetTimeBilanInSelection(this.runParam.Args.CpyId, this.runParam.Args.AnalysisFilterObject.CntId, this.runParam.Args.AnalysisFilterObject.ComId,
                    this.runParam.Args.AnalysisFilterObject.DwgId, this.runParam.Args.AnalysisFilterObject.AssId, this.runParam.Args.AnalysisFilterObject.PceId,
                    this.runParam.Args.AnalysisFilterObject.MefId, this.runParam.Args.AnalysisFilterObject.FasId, this.runParam.Args.AnalysisFilterObject.JobId);
            }

            // Fin des chargements
            if (this.currentCommand != null)
            {
                // The command is returned with its connection, which is opened here if closed and
                // is not closed again in this method.
                if (this.currentCommand.Connection.State == ConnectionState.Closed)
                    this.currentCommand.Connection.Open();

                SP_DataTable currentData = null;
                // The table is created by the call and handed back through the ref argument, so
                // currentData stays null until it returns.
                Data.ConnexionManager.PlmMain.GetSPTableEtDataAdapter(this.currentCommand, ref currentData, false, false);
                // A new dictionary receives the table only when the caller passed null; a
                // dictionary passed in is left as it was.
                if (dicResults == null)
                {
                    dicResults = new Dictionary<string, DataTable>();
                    dicResults["dataTable"] = currentData;
                }
            }
        }
    }

    /// <summary>
    /// Builds a two-row summary of bar production, one row for work done and one for work
    /// remaining, either from team-grouped monitor rows or, when only production time is asked for,
    /// from a time bilan query.
    /// </summary>
    public class BilanProductionLoader : BilanAnalysisLoader
    {
        public override string Name
        {
            get
            {
                return "LoadBilanPro";
            }
        }

        public override string Text
        {
            get
            {
                return "LoadTimeBilanForProduction";
            }
        }

        /// <summary>
        /// Creates the summary table only when the reference is null, so a second call keeps the
        /// existing table and its values.
        /// </summary>
        private void InitPrdTable(ref SP_DataTable dtPrd)
        {
            if (dtPrd == null)
            {
                dtPrd = new SP_DataTable();
                dtPrd.Columns.Add("Production");
                dtPrd.Columns.Add("Theoretical time", typeof(float));
                dtPrd.Columns.Add("Pieces", typeof(int));
                dtPrd.Columns.Add("% Charged", typeof(float));
                dtPrd.Columns.Add("% Nb Ops", typeof(float));
                dtPrd.Columns.Add("Weight (kg)", typeof(float));
                // Row order is fixed: index 0 is "Done" and index 1 is "Remainings", and
                // SpecificRun reads the rows by these indexes and matches incoming labels against
                // these texts.
                dtPrd.Rows.Add("Done", DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value);
                dtPrd.Rows.Add("Remainings", DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value);
            }
        }

        protected override void SpecificRun(ref Dictionary<string, DataTable> dicResults)
        {
            SP_DataTable currentData = null;
            List<int> ftaIds = null;
            // ftaIds stays null for a single selection, and that null is what both factory calls
            // receive in that case.
            bool selIsMultiple = runParam.Args.AnalysisFilterObject.IsMultiple();
            if (selIsMultiple)
            {
                ftaIds = runParam.Args.AnalysisFilterObject.MultipleIds.ToList();
            }

            // The full path aggregates counts, percentages and weights; the other path fills only
            // the "Theoretical time" column.
            if (!this.runParam.Args.LoadOnlyProductionTime)
            {
                // Chargement du suive de temps
                currentCommand = BilanAnalysisFactory.GetProductionMonitor
                    (runParam.Args.CpyId
                    , runParam.Args.AnalysisFilterObject.CntId
                    , runParam.Args.AnalysisFilterObject.ComId
                    , runParam.Args.AnalysisFilterObject.DwgId
                    , runParam.Args.AnalysisFilterObject.AssId
                    , runParam.Args.AnalysisFilterObject.PceId
                    , runParam.Args.AnalysisFilterObject.MefId
                    , runParam.Args.AnalysisFilterObject.FasId
                    , runParam.Args.AnalysisFilterObject.JobId
                    , runParam.Args.AnalysisFilterObject.Level
                    , Project_Factory.ProdMonitorRegroup.ByTeam
                    , selIsMultiple
                    , ftaIds
                    , true);

                // Fin du chargement
                if (this.currentCommand != null)
                {
                    // Same connection handling as the other loaders: open if closed, left open
                    // afterwards.
                    if (this.currentCommand.Connection.State == ConnectionState.Closed)
                        this.currentCommand.Connection.Open();

                    System.Console.WriteLine(string.Format("{0} Start Loading StdPrd", DateTime.Now));
                    SP_DataTable tablePrd = null;
                    Data.ConnexionManager.PlmMain.GetSPTableEtDataAdapter(this.currentCommand, ref tablePrd, false, false);
                    System.Console.WriteLine(string.Format("{0} Stop Loading", DateTime.Now));

                    // An empty or null result leaves currentData null, so the dictionary later
                    // gets a null table under "dataTable".
                    if (tablePrd != null && tablePrd.Rows.Count > 0)
                    {
                        System.Console.WriteLine(string.Format("{0} Start Byprd loading;Nb={1}", DateTime.Now, tablePrd.Rows.Count));

                        System.Console.WriteLine(string.Format("{0} Start Filter Bar only", DateTime.Now));
                        // Limite les prod_gen aux seuls bar qui nous interesse
                        var v = from dtRow in tablePrd.AsEnumerable()
                                where dtRow["0_IsBarPart"].ToInt32(-1) == 1
                                select dtRow["0_PrdId"].ToInt32(0);

                        // Distinct production ids of rows flagged as bar parts. A flag that is
                        // missing or cannot be converted becomes -1, so that row is left out.
                        var bradavan = v.Distinct().ToList();
                        System.Console.WriteLine(string.Format("{0} Stop Filter Bar only", DateTime.Now));

                        // With no bar ids, no summary table is built and currentData stays null.
                        if (bradavan.Count > 0)
                        {
                            InitPrdTable(ref currentData);
                            DataRow dr1 = currentData.Rows[0];
                            DataRow dr2 = currentData.Rows[1];

                            // These totals run across every selected production id, so the summary
                            // describes the whole selection and not one bar.
                            int totalQte = 0, totalPlannedQte = 0, totalOkOpe = 0, totalOp = 0;
                            Double totalWeight = 0.0, totalPlannedWeight = 0.0;
                            Double totalHt = 0.0, totalPlannedHt = 0.0;
                            Double pctOp = 0.0, pctHt = 0.0;

                            System.Console.WriteLine(string.Format("{0} Start PrdBar loading;Nb={1}", DateTime.Now, bradavan.Count));
                            foreach (var prdid in bradavan)
                            {
                                // index tracks the row's position in ser so the last row of each
                                // production id can be detected.
                                int index = 0;
                                System.Console.WriteLine(string.Format("{0} Start DataRow[] ser", DateTime.Now));
                                DataRow[] ser = tablePrd.Select(string.Format("0_PrdId={0}", prdid));
                                System.Console.WriteLine(string.Format("{0} Stop  DataRow[] ser", DateTime.Now));
                                foreach (DataRow dtRow in ser)
                                {
                                    // The feedback type decides how a row counts: BarPermanent
                                    // rows carry planned figures, types with a numeric value below
                                    // 5000 carry done work, and all other rows are skipped.
                                    Feedback_Type.Feedback_Type_Ord fto = dtRow["0_FboType"].ToEnumType<Feedback_Type.Feedback_Type_Ord>();
                                    // Planned quantity comes from "0_PlannedPrdQte" and planned
                                    // weight is summed from the "0_PlannedPrdHt" column.
                                    if (fto == Feedback_Type.Feedback_Type_Ord.BarPermanent)
                                    {
                                        totalPlannedQte += dtRow["0_PlannedPrdQte"].ToInt32(0);
                                        totalPlannedWeight += dtRow["0_PlannedPrdHt"].ToDouble(0);
                                    }
                                    else if ((int)fto < 5000)
                                    {
                                        // Piece quantity and weight are added only from the last
                                        // row of ser, so each production id counts them once. If
                                        // that last row is BarPermanent or has a type of 5000 or
                                        // more, nothing is added for that id.
                                        if (index == ser.Length - 1)
                                        {
                                            totalQte += dtRow["0_PceQte"].ToInt32(0);
                                            totalWeight += dtRow["0_WeightTotal"].ToDouble(0);
                                        }

                                        // Each counted row adds its successful operations and its
                                        // operation count, which give the "% Nb Ops" ratio, and
                                        // its "0_CODE5" and "0_PrdHt" values, which give the "%
                                        // Charged" ratio.
                                        int ok = dtRow["0_FboOk"].ToInt32(0);
                                        int tempqte = dtRow["0_PrdQte"].ToInt32(0);

                                        totalOkOpe += ok;
                                        totalOp += tempqte;
                                        totalHt += dtRow["0_CODE5"].ToDouble(0);
                                        totalPlannedHt += dtRow["0_PrdHt"].ToDouble(0);
                                    }
                                    index++;
                                } // fin foreach
                            } // fin foreach
                            System.Console.WriteLine(string.Format("{0} End PrdBar loading", DateTime.Now));

                            // Pour les pièces déjà faites
                            dr1["Pieces"] = totalQte;
                            dr1["Weight (kg)"] = totalWeight;
                            // Example: 30 successful operations out of 40 gives 75; a zero
                            // denominator gives 0 instead of dividing by zero.
                            pctOp = totalOp != 0 ? totalOkOpe * 100d / totalOp : 0d;
                            pctHt = totalPlannedHt != 0 ? totalHt * 100d / totalPlannedHt : 0d;
                            dr1["% Nb Ops"] = pctOp;
                            dr1["% Charged"] = pctHt;

                            // Pour les pièces restantes
                            dr2["% Nb Ops"] = 100d - pctOp;
                            // Remaining percentages are the complements of the done ones, for
                            // example 100 - 75 = 25. Remaining pieces and weight are planned minus
                            // done, so 120 planned and 80 done gives 40, and the result goes
                            // negative when done exceeds planned.
                            dr2["% Charged"] = 100d - pctHt;
                            dr2["Pieces"] = totalPlannedQte - totalQte;
                            dr2["Weight (kg)"] = totalPlannedWeight - totalWeight;
                        } // fin if(bradavan.Count > 0
                    }
                }
            }
            else
            {
                // The time-only query uses the filter level and single ids, plus ftaIds, which is
                // null unless the selection is multiple.
                this.currentCommand = BilanAnalysisFactory.GetTimeProductionBilan(this.runParam.Args.AnalysisFilterObject.Level, this.runParam.Args.AnalysisFilterObject.CntId, this.runParam.Args.AnalysisFilterObject.ComId, this.runParam.Args.AnalysisFilterObject.DwgId, this.runParam.Args.AnalysisFilterObject.AssId, this.runParam.Args.AnalysisFilterObject.PceId, this.runParam.Args.AnalysisFilterObject.MefId, ftaIds);

                if (this.currentCommand.Connection.State == ConnectionState.Closed)
                    this.currentCommand.Connection.Open();

                SP_DataTable tablePrd = null;
                Data.ConnexionManager.PlmMain.GetSPTableEtDataAdapter(this.currentCommand, ref tablePrd, false, false);

                // At least two rows are needed, and only the first two are examined.
                if (tablePrd != null && tablePrd.Rows.Count >= 2)
                {
                    InitPrdTable(ref currentData);
                    DataRow dr1 = currentData.Rows[0];
                    DataRow dr2 = currentData.Rows[1];

                    // Each of the first two rows is matched by its "Production" label to the
                    // summary row of the same text. Example: a row labelled "Done" with time 12.5
                    // sets Done's "Theoretical time" to 12.5, while blank or other labels are
                    // ignored.
                    for (int i = 0; i < 2; i++)
                    {
                        var v = tablePrd.Rows[i]["Production"].ToStringValue(null);
                        if (!string.IsNullOrWhiteSpace(v))
                        {
                            if (v == dr1["Production"].ToString())
                                dr1["Theoretical time"] = tablePrd.Rows[i]["Theoretical time"].ToDouble(0);
                            else if (v == dr2["Production"].ToString())
                                dr2["Theoretical time"] = tablePrd.Rows[i]["Theoretical time"].ToDouble(0);
                        }
                    }
                }
            }

            // Fin du chargement
            if (dicResults == null)
            {
                // As in the other loaders, the table is stored only when dicResults came in null;
                // currentData may itself still be null here.
                dicResults = new Dictionary<string, DataTable>();
                dicResults["dataTable"] = currentData;
            }
        }
    }

    /// <summary>
    /// Loads the operations summary into "dtOperation" for a contract or project selection, using
    /// the selection's id list.
    /// </summary>
    public class BilanOperationsLoader : BilanAnalysisLoader
    {
        public override string Name
        {
            get
            {
                return "LoadBilanTimeOperation";
            }
        }

        public override string Text
        {
            get
            {
                return "LoadTimeBilanForOperations";
            }
        }

        protected override void SpecificRun(ref Dictionary<string, DataTable> dicResults)
        {
            // For other levels no command is built, and currentCommand keeps whatever value it
            // already held, so nothing new is fetched by this method.
            if (this.runParam.Args.AnalysisFilterObject.LevelIsContractOrProject())
            {
                // Chargement du suive de temps
                this.currentCommand = BilanAnalysisFactory.GetOperationsBilan(this.runParam.Args.AnalysisFilterObject.Level, runParam.Args.AnalysisFilterObject.MultipleIds.ToList());
            }

            // Fin du chargement
            if (this.currentCommand != null)
            {
                if (this.currentCommand.Connection.State == ConnectionState.Closed)
                    this.currentCommand.Connection.Open();

                SP_DataTable currentData = null;
                // This call uses the overload without the two boolean flags passed by the bilan
                // loaders above.
                Data.ConnexionManager.PlmMain.GetSPTableEtDataAdapter(this.currentCommand, ref currentData);
                if (dicResults == null)
                {
                    dicResults = new Dictionary<string, DataTable>();
                    // The key "dtOperation" is what consumers of this loader's result look up.
                    dicResults["dtOperation"] = currentData;
                }
            }
        }

    }

    /// <summary>
    /// Loads nesting time figures into "nti_tab" for the selected ids at the filter's level.
    /// </summary>
    public class BilanNestingsLoader : BilanAnalysisLoader
    {
        public override string Name
        {
            get
            {
                return "LoadNestingsBilandTemps";
            }
        }

        public override string Text
        {
            get
            {
                return "LoadNestingsBilandTemps";
            }
        }

        protected override void SpecificRun(ref Dictionary<string, DataTable> dicResults)
        {
            // Nothing is loaded for an empty id list, and dicResults is left unchanged in that
            // case.
            if (this.runParam.Args.AnalysisFilterObject.MultipleIds.Length > 0)
            {
                // Chargement du suive de temps
                this.currentCommand = BilanAnalysisFactory.GetNestingsBilan(this.runParam.Args.CpyId, this.runParam.Args.AnalysisFilterObject.MultipleIds, this.runParam.Args.AnalysisFilterObject.Level);

                // Fin du chargement
                if (this.currentCommand != null)
                {
                    if (this.currentCommand.Connection.State == ConnectionState.Closed)
                        this.currentCommand.Connection.Open();

                    SP_DataTable currentData = null;
                    Data.ConnexionManager.PlmMain.GetSPTableEtDataAdapter(this.currentCommand, ref currentData);
                    if (dicResults == null)
                    {
                        dicResults = new Dictionary<string, DataTable>();
                        // Stored under "nti_tab", and only when the caller passed dicResults as
                        // null.
                        dicResults["nti_tab"] = currentData;
                    }
                }
            }
        }
    }
}
