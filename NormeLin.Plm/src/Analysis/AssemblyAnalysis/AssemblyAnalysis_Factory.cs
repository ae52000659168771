/*
 * Builds SQL queries that vary by filter level and turns their results into in-memory tables for
 * assembly analysis. GetAssemblyAnalysis returns weighted assembly rows.
 * GetAssemblyProductionMonitor merges per-part and per-unit production rows into one table,
 * flagged by a DONE_UNIT column. The two GetReadyToAssembleInfo overloads count, for each drawing
 * and assembly pair, how many assembly units have every part instance marked done. They count
 * through AssemblyReadyInfo, which holds one PartReadyInfo per part row; each PartReadyInfo is a
 * boolean grid of part quantity by assembly quantity, filled in order. When a filter carries
 * multiple ids, or at Fabjob level, the ids are bound as the @getInC integer list parameter that
 * the query text joins against.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Analysis.BilanAnalysis;
using NormeLin.Base.Tools;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Analysis.AssemblyAnalysis
{
    public static class AssemblyAnalysis_Factory
    {
        /// <summary>
        /// Holds the adapter returned by the most recent GetAssemblyAnalysis call. Because it is
        /// static, each call replaces it for every caller.
        /// </summary>
        private static System.Data.Common.DbDataAdapter dataAdapter;

        /// <summary>
        /// Builds one query text, binds the id list when needed, and loads the result into an
        /// SP_DataTable. It then adds a view_ID column set to -1 on every row and wraps the table
        /// in AssemblyAnalysis_Table.
        /// </summary>
        public static AssemblyAnalysis_Table GetAssemblyAnalysis(AnalysisFilterObject analysisFilterObject)
        {
            // Accumulates the SQL text; every branch below appends to it before the command is
            // created.
            var ddv = "";
            System.Data.Common.DbCommand cmd;

            // Fabjob level selects raw merged-part rows joined to the id list. Every other level
            // builds a weighted select from the text returned by BuildClause.
            if (analysisFilterObject.Level != ProjectAnalysisFilter.Fabjob)
            {
                var cl = "";
                string clause = null;
                // With multiple ids, the built text goes into clause and cl stays empty. Otherwise
                // cl holds it and clause stays null, so the branches below use whichever one is
                // set.
                if (analysisFilterObject.IsMultiple())
                    clause = BilanAnalysisFactory.BuildClause(analysisFilterObject) + Environment.NewLine;
                else
                    cl = BilanAnalysisFactory.BuildClause(analysisFilterObject) + Environment.NewLine;

                // The Phase and Job levels differ only in the grouping columns placed between the
                // weight field and fab_2.FAB_ID.
                if (analysisFilterObject.Level == ProjectAnalysisFilter.Phase
                    || analysisFilterObject.Level == ProjectAnalysisFilter.Job)
                {
                    string groupKeys = "";
                    if (analysisFilterObject.Level == ProjectAnalysisFilter.Phase)
                    {
                        // At Phase level, the text held in cl is inserted between Drawing_ID and
                        // Ass_ID in the column list.
                        groupKeys = "Drawing_ID, " + cl + ", Ass_ID";
                    }
                    else if (analysisFilterObject.Level == ProjectAnalysisFilter.Job)
                    {
                        groupKeys = "Drawing_ID, Ass_ID";
                    }

                    var tf = "fab_2.FAB_ID";
                    // PartWeight.DbField supplies the first select column; the positional ORDER BY
                    // 1 DESC below sorts on it.
                    ddv += "SELECT " + PartWeight.DbField("assBsTw", false) + ", " + groupKeys + ",";
                    ddv = ddv + tf + Environment.NewLine;
                }
                else
                {
                    // For the remaining levels, the multi-id clause (if any) joins the column
                    // list, and the single-id text in cl follows FROM.
                    ddv += "SELECT " + PartWeight.DbField("assBsTw", false) + ", Drawing_ID, Ass_ID"
                        + (clause != null ? ", " + clause : "") + ", Fab_ID " + Environment.NewLine;
                    ddv += "FROM " + Environment.NewLine;
                    ddv += cl + Environment.NewLine;
                }
                // Sorts by the first column, the weight field, largest first.
                ddv += "ORDER BY 1 DESC" + Environment.NewLine;

                // A SQL Server hint that caps recursive common table expressions at 32 levels; a
                // query that goes deeper raises an error instead of returning rows.
                ddv += " OPTION (MAXRECURSION 32)";
            }
            else
            {
                // Joins merged parts to the @getInC list on PCE_FAB_ID, so only parts whose fab id
                // is in MultipleIds come back.
                ddv += "SELECT pce.* " + Environment.NewLine + "FROM T_PARTSMERGED_PCE pce";
                ddv += Environment.NewLine + "JOIN @getInC y ON y.Id = pce.PCE_FAB_ID";
            }

            cmd = ConnexionManager.PlmMain.GetCommand(ddv);
            // Allows the read up to 300 seconds before the provider gives up.
            cmd.CommandTimeout = 300;

            SP_DataTable gdt = null;

            // Fabjob text always references @getInC, so the list is bound at that level regardless
            // of IsMultiple; other levels bind it only when multiple ids are set.
            if (analysisFilterObject.Level == ProjectAnalysisFilter.Fabjob
                || analysisFilterObject.IsMultiple())
            {
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@getInC", analysisFilterObject.MultipleIds);
            }

            // Fills gdt through the ref argument and returns the adapter, which is stored in the
            // static field.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref gdt);

            // The column is added only when the query did not return it. The loop below then sets
            // -1 on every row, so values that came from the query are overwritten as well.
            if (!gdt.Columns.Contains("view_ID"))
                gdt.Columns.Add("view_ID", typeof(System.Int32));
            foreach (SP_DataRow row in gdt.Rows)
            {
                row["view_ID"] = -1;
            }

            return new AssemblyAnalysis_Table(gdt);
        }

        /// <summary>
        /// post traitement des quantité assemblées et quantité pièces assemblées.
        /// </summary>
        /// <param name="assemblyProductionMonitor"></param>
        public static System.Data.DataView GetReadyToAssembleInfo(AnalysisFilterObject analysisFilterObject
            , System.Data.DataView assemblyProductionMonitor)
        {
            // Stays null when the monitor view is null or empty, or when no row passes the filter
            // below; the caller then receives null.
            System.Data.DataView view = null;
            if (assemblyProductionMonitor != null && assemblyProductionMonitor.Count > 0)
            {
                // Only monitor rows with DONE_UNIT equal to 1 and TIME_UNIT_MAX equal to 2000 are
                // used. In GetAssemblyProductionMonitor, DONE_UNIT is 1 only on rows imported from
                // the per-unit view.
                int firstTime = 1;
                int lastTime = 2000;

                // RowFilter and Sort are set on the caller's view itself, so both are still
                // applied after this method returns.
                assemblyProductionMonitor.RowFilter = string.Format("DONE_UNIT = {0} and TIME_UNIT_MAX = {1}", firstTime, lastTime);
                assemblyProductionMonitor.Sort = "DRAWING_ID, ASS_ID, PCE_ID";

                if (assemblyProductionMonitor.Count > 0)
                {
                    SP_DataTable gdt2 = null;
                    // Loads part rows aliased as Pce_ID, Pce_Qty, Ass_Qty, Drawing_ID and Ass_ID
                    // into gdt2. The loops below index these names.
                    var cmd = GetPceInfoCommand(analysisFilterObject);
                    if (cmd != null)
                        ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref gdt2);

                    //yass2    compte le nombre de pce par ass
                    List<AssemblyReadyInfo> yass2 = new List<AssemblyReadyInfo>();
                    // Result table with one row per drawing and assembly pair. ASS_DONE defaults
                    // to 0 and is not written later.
                    SP_DataTable gdt3 = new SP_DataTable();
                    gdt3.Columns.Add("DRAWING_ID", typeof(System.Int32));
                    gdt3.Columns.Add("ASS_ID", typeof(System.Int32));
                    gdt3.Columns.Add("PCE_QTY", typeof(System.Int32));
                    gdt3.Columns.Add("ASS_READY", typeof(System.Int32));
                    System.Data.DataColumn column2 = new System.Data.DataColumn("ASS_DONE", typeof(System.Int32));
                    column2.DefaultValue = 0;
                    gdt3.Columns.Add(column2);

                    // First pass: builds one AssemblyReadyInfo per Drawing_ID and Ass_ID pair,
                    // using the Ass_Qty of the first row seen for that pair, and adds one
                    // PartReadyInfo per row. Example: rows (dwg 5, ass 7, pce 11, qty 2, assQty 3)
                    // and (5, 7, pce 12, qty 1) give one assembly holding a 2x3 grid and a 1x3
                    // grid.
                    foreach (System.Data.DataRow row2 in gdt2.Rows)
                    {
                        int drawingId = row2["Drawing_ID"].ToInt32(0);
                        int assemblyId = row2["Ass_ID"].ToInt32(0);
                        int pceId = row2["Pce_ID"].ToInt32(0);
                        int pceQty = row2["Pce_Qty"].ToInt32(0);

                        AssemblyReadyInfo assAssembly = yass2.FirstOrDefault(inf => inf.DwgId == drawingId && inf.AssId == assemblyId);
                        if (assAssembly == null)
                        {
                            int assQty = row2["Ass_Qty"].ToInt32(0);
                            assAssembly = new AssemblyReadyInfo(drawingId, assemblyId, assQty);
                            yass2.Add(assAssembly);
                        }

                        assAssembly.AddPart(pceId, pceQty);
                    }

                    // Second pass walks only the filtered, sorted monitor rows. It creates the
                    // gdt3 row for a pair the first time that pair appears, then records the row's
                    // done count against its part.
                    foreach (System.Data.DataRowView row in assemblyProductionMonitor)
                    {
                        int assemblyId = row["ASS_ID"].ToInt32(0);

                        int pceId = row["PCE_ID"].ToInt32(0);
                        int done = row["DONE_UNIT"].ToInt32(0);

                        int drawingId = row["DRAWING_ID"].ToInt32(0);

                        string filter = string.Format("DRAWING_ID = {0} and ASS_ID = {1}", drawingId, assemblyId);
                        //s'il n'y a pas d'enregistrement, on le crée
                        if (gdt3.Select(filter).Length == 0)
                        {
                            // PCE_QTY falls back to 1 when gdt2 has no row for the pair; otherwise
                            // it takes the first matching Ass_Qty.
                            int qty = 1;
                            var v = gdt2.Select(filter);
                            if (v.Length > 0)
                            {
                                qty = v[0]["Ass_Qty"].ToInt32(0);
                            }

                            // Values fill DRAWING_ID, ASS_ID, PCE_QTY and ASS_READY in column
                            // order; ASS_DONE takes its default of 0.
                            gdt3.Rows.Add(drawingId, assemblyId, qty, 0);
                        }

                        //on recherche les pce de l'ass dans le gdt2
                        var yrows = gdt2.Select(string.Format("{0} and Pce_ID = {1}", filter, pceId));
                        if (yrows.Length > 0)
                        {
                            //le nombre de pce realisé dans l'assemblage:
                            int pceQty = yrows[0]["Pce_Qty"].ToInt32(0);
                        }

                        //on l'enregistre ici
                        AssemblyReadyInfo assAssembly = yass2.FirstOrDefault(inf => inf.DwgId == drawingId && inf.AssId == assemblyId);
                        if (assAssembly != null)
                        {
                            // SetDone ignores part ids not in the list and counts of zero or less.
                            // Because of the DONE_UNIT filter, each qualifying row marks one more
                            // slot of that part.
                            assAssembly.SetDone(pceId, done);
                        }
                    }

                    //on cumul le nombre de pce realisé
                    foreach (AssemblyReadyInfo assAssembly in yass2)
                    {
                        // Assemblies found in gdt2 but absent from gdt3, because no monitor row
                        // passed the filter, match nothing here and get no ASS_READY value.
                        var viewRows = gdt3.Select(string.Format("DRAWING_ID = {0} and ASS_ID = {1}", assAssembly.DwgId, assAssembly.AssId));
                        if (viewRows != null)
                        {
                            if (viewRows.Length > 0)
                            {
                                viewRows[0]["ASS_READY"] = assAssembly.NbReady();
                            }
                        }
                    }

                    // Wraps the new result table, so later edits through this view do not reach
                    // gdt2 or the caller's monitor view.
                    view = new System.Data.DataView(gdt3);
                }
            }

            return view;
        }

        /// <summary>
        /// Creation d'un tableau de l'assemblé
        /// </summary>
        /// <param name="analysisFilterObject">Type de filtre</param>
        /// <returns></returns>
        public static System.Data.DataView GetReadyToAssembleInfo(AnalysisFilterObject analysisFilterObject)
        {
            // Single-query variant: part completion comes from the ACK column of the same result
            // set, not from production monitor rows. It returns null only when no command is
            // obtained.
            System.Data.Common.DbCommand cmd = GetReadyToAssembleCommand(analysisFilterObject);
            if (cmd != null)
            {
                SP_DataTable gdt = null;
                SP_DataTable gdt2 = null;
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref gdt);

                List<AssemblyReadyInfo> yass = new List<AssemblyReadyInfo>();

                //on ajoute une colonne pour le resultat
                gdt2 = new SP_DataTable();
                gdt2.Columns.Add("DRAWING_ID", typeof(System.Int32));
                gdt2.Columns.Add("ASS_ID", typeof(System.Int32));
                gdt2.Columns.Add("PCE_QTY", typeof(System.Int32));
                gdt2.Columns.Add("ASS_READY", typeof(System.Int32));
                System.Data.DataColumn column2 = new System.Data.DataColumn("ASS_DONE", typeof(System.Int32));
                column2.DefaultValue = 0;
                gdt2.Columns.Add(column2);

                foreach (System.Data.DataRow row in gdt.Rows)
                {
                    int drawingId = row["DRAWING_ID"].ToInt32(0);
                    int assemblyId = row["ASS_ID"].ToInt32(0);
                    int pceId = row["PCE_ID"].ToInt32(0);
                    // ASS_FAS_REALQUANTITY sets the number of assembly units, which becomes the
                    // column count of each part grid. The query keeps only rows where it is above
                    // zero.
                    int assQuantity = row["ASS_FAS_REALQUANTITY"].ToInt32(0);
                    int quantity = row["QUANTITY"].ToInt32(0);
                    // ACK is assPce_Fab_ID aliased in the query. It is passed to SetDone as a
                    // count, so a positive value marks that many slots, while null or 0 (read
                    // through ToInt32(0)) marks none.
                    int ack = row["ACK"].ToInt32(0);

                    AssemblyReadyInfo ass = null;
                    string filter = string.Format("DRAWING_ID = {0} and ASS_ID = {1}", drawingId, assemblyId);
                    // The first row for a pair adds a result row and a new AssemblyReadyInfo
                    // together, so gdt2 and yass stay in step and the First call below always
                    // finds a match.
                    if (gdt2.Select(filter).Length == 0)
                    {
                        gdt2.Rows.Add(drawingId, assemblyId, assQuantity, 0);
                        ass = new AssemblyReadyInfo(drawingId, assemblyId, assQuantity);
                        yass.Add(ass);
                    }
                    else
                    {
                        ass = yass.First(inf => inf.DwgId == drawingId && inf.AssId == assemblyId);
                    }

                    // If the same part id appears twice for one assembly, AddPart adds a second
                    // grid but SetDone finds the first. Later counts therefore keep filling the
                    // first grid until it is full, and the rest are dropped.
                    ass.AddPart(pceId, quantity);
                    ass.SetDone(pceId, ack);
                }

                foreach (var ass in yass)
                {
                    // Indexing [0] relies on the rule above that every yass entry has exactly one
                    // matching row in gdt2.
                    gdt2.Select(string.Format("DRAWING_ID = {0} and ASS_ID = {1}", ass.DwgId, ass.AssId))[0]["ASS_READY"] = ass.NbReady();
                }

                return new System.Data.DataView(gdt2);
            }
            return null;
        }

        /// <summary>
        /// Builds the ready-to-assemble query. Fabjob joins the id list directly. Other levels
        /// splice in BuildClause text: the multi-id clause goes before the T_PARTS_PCE join and the
        /// single-id clause after it. A final condition on ASS_FAS_REALQUANTITY is appended to
        /// every query.
        /// </summary>
        private static System.Data.Common.DbCommand GetReadyToAssembleCommand(AnalysisFilterObject a)
        {
            string query = null;

            if (a.Level == ProjectAnalysisFilter.Fabjob)
            {
                // Links each part link row to its assembly by project, drawing index and assembly
                // index. The link quantity and fab id are exposed as Quantity and ACK for the
                // reader above.
                query = "SELECT nest.*, assPce_Qty as Quantity, assPce_Fab_ID as ACK" + Environment.NewLine +
                "from T_ASSEMBLYPCE_ASP" + Environment.NewLine +
                "join T_ASSEMBLY_ASS nest on nest.ASS_FAS_PROJECT = assPce_Pro_ID" + Environment.NewLine +
                "and nest.ASS_FAS_DRAWINGINDEX = assPce_DwgIndex and nest.ASS_FAS_ASSINDEX = assPce_AssIndex" + Environment.NewLine +
                "join @getInC y on y.Id = assPce_Fab_ID" + Environment.NewLine;
            }
            else
            {
                string clause = null;
                string clause2 = null;
                if (a.IsMultiple())
                    clause = BilanAnalysisFactory.BuildClause(a) + Environment.NewLine;
                else
                    clause2 = BilanAnalysisFactory.BuildClause(a) + Environment.NewLine;

                query = @"select pce.*, nest.*, assPce_Qty as Quantity, assPce_Fab_ID as ACK" + Environment.NewLine + 
                @"from T_ASSEMBLYPCE_ASP" + Environment.NewLine + 
                @"join T_PARTSMERGED_PCE pce on pce.PCE_ID = assPce_Par_ID" + Environment.NewLine +
                @"join T_ASSEMBLY_ASS nest on nest.ASS_FAS_PROJECT = assPce_Pro_ID" + Environment.NewLine + 
                @"and nest.ASS_FAS_DRAWINGINDEX = assPce_DwgIndex and nest.ASS_FAS_ASSINDEX = assPce_AssIndex" + Environment.NewLine +
                clause + @"join T_PARTS_PCE pce2 on pce2.PCE_ID = assPce_Par_ID" + Environment.NewLine;
                query = query + clause2 + Environment.NewLine;
            }

            // This begins with "and", so it continues whatever condition ends the text before it.
            // In the Fabjob query it extends the ON condition of the @getInC join.
            query += @"and nest.ASS_FAS_REALQUANTITY > 0";

            var cmd = ConnexionManager.PlmMain.GetCommand(query);
            cmd.CommandTimeout = 300;

            // Same binding rule as in GetAssemblyAnalysis: Fabjob always binds the list, other
            // levels only when there are multiple ids.
            if (a.IsMultiple() || a.Level == ProjectAnalysisFilter.Fabjob)
            {
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@getInC", a.MultipleIds);
            }

            return cmd;
        }

        /// <summary>
        /// Returns part quantity rows, aliased as Pce_ID, Pce_Qty, Ass_Qty, Drawing_ID and Ass_ID,
        /// with the joins chosen by filter level. A multi-id clause sits in the join chain, and a
        /// single-id clause is appended at the end.
        /// </summary>
        private static System.Data.Common.DbCommand GetPceInfoCommand(AnalysisFilterObject a)
        {
            string query = null;
            
            if (a.Level == ProjectAnalysisFilter.Fabjob)
            {
                // At Fabjob level, Ass_Qty is read from the merged part's Pce_Qty column, and rows
                // are limited by joining assPce_Fab_ID to the @getInC list.
                query = @"select pce.PCE_ID as Pce_ID, assPce_Qty as Pce_Qty, pce.Pce_Qty as Ass_Qty, nest.DRAWING_ID as Drawing_ID, nest.ASS_ID as Ass_ID" + Environment.NewLine +
                @"from T_ASSEMBLYPCE_ASP" + Environment.NewLine +
                @"join T_PARTSMERGED_PCE pce on pce.PCE_ID = assPce_Par_ID" + Environment.NewLine +
                @"join T_ASSEMBLY_ASS nest on nest.ASS_FAS_PROJECT = assPce_Pro_ID" + Environment.NewLine +
                @"and nest.ASS_FAS_DRAWINGINDEX = assPce_DwgIndex and nest.ASS_FAS_ASSINDEX = assPce_AssIndex" + Environment.NewLine +
                @"join @getInC y on y.Id = assPce_Fab_ID";
            }
            else if (a.Level == ProjectAnalysisFilter.Phase)
            {
                string clause = null,
                    clause2 = null;

                if (a.IsMultiple())
                    clause = BilanAnalysisFactory.BuildClause(a) + Environment.NewLine;
                else
                    clause2 = BilanAnalysisFactory.BuildClause(a) + Environment.NewLine;

                // Phase level matches parts to assembly links by project, drawing index, assembly
                // index and part index. The left join keeps links that have no matching
                // T_FABJOB_FAB row.
                query = @"select assPce_Par_ID as Pce_ID, assPce_Qty as Pce_Qty, pce.Pce_Qty as Ass_Qty, nest.DRAWING_ID as Drawing_ID, nest.ASS_ID as Ass_ID" + Environment.NewLine +
                "from T_PARTSMERGED_PCE pce" + Environment.NewLine +
                "join T_ASSEMBLY_ASS nest on nest.ASS_FAS_PROJECT = pce.PCE_PRO_ID" + Environment.NewLine +
                "join T_ASSEMBLYPCE_ASP on assPce_Pro_ID = nest.ASS_FAS_PROJECT and assPce_DwgIndex = nest.ASS_FAS_DRAWINGINDEX" + Environment.NewLine +
                "and assPce_AssIndex = nest.ASS_FAS_ASSINDEX and assPce_PceIndex = pce.PCE_INDEX" + Environment.NewLine + 
                clause + "left join T_FABJOB_FAB fab on fab.FAB_ID = assPce_Fab_ID" + Environment.NewLine;
                query += clause2;
            }
            else if (a.Level == ProjectAnalysisFilter.Job)
            {
                string clause = null,
                    clause2 = null;

                if (a.IsMultiple())
                    clause = BilanAnalysisFactory.BuildClause(a) + Environment.NewLine;
                else
                    clause2 = BilanAnalysisFactory.BuildClause(a) + Environment.NewLine;

                // Job level uses the same joins as Phase but an inner join to T_FABJOB_FAB, so
                // links without a matching fabjob row are dropped.
                query = @"select assPce_Par_ID as Pce_ID, assPce_Qty as Pce_Qty, pce.Pce_Qty as Ass_Qty, nest.DRAWING_ID as Drawing_ID, nest.ASS_ID as Ass_ID" + Environment.NewLine +
                @"from T_PARTSMERGED_PCE pce
                join T_ASSEMBLY_ASS nest on nest.ASS_FAS_PROJECT = pce.PCE_PRO_ID
                join T_ASSEMBLYPCE_ASP on assPce_Pro_ID = nest.ASS_FAS_PROJECT and assPce_DwgIndex = nest.ASS_FAS_DRAWINGINDEX
                and assPce_AssIndex = nest.ASS_FAS_ASSINDEX and assPce_PceIndex = pce.PCE_INDEX
                " + clause + @"join T_FABJOB_FAB join2 on FAB_ID = assPce_Fab_ID " + Environment.NewLine;
                query += clause2;
            }
            else
            {
                string clause = null,
                    clause2 = null;
                if (a.IsMultiple()) clause = BilanAnalysisFactory.BuildClause(a) + Environment.NewLine;
                else clause2 = BilanAnalysisFactory.BuildClause(a) + Environment.NewLine;

                // For other levels there is no fabjob join, and the multi-id clause sits between
                // the assembly join and the link join.
                query = @"select assPce_Par_ID as Pce_ID, assPce_Qty as Pce_Qty, pce.Pce_Qty as Ass_Qty, nest.DRAWING_ID as Drawing_ID, nest.ASS_ID as Ass_ID" + Environment.NewLine +
                "from T_PARTSMERGED_PCE pce" + Environment.NewLine +
                "join T_ASSEMBLY_ASS nest on nest.ASS_FAS_PROJECT = pce.PCE_PRO_ID" + Environment.NewLine + clause +
                "join T_ASSEMBLYPCE_ASP on assPce_Pro_ID = nest.ASS_FAS_PROJECT and assPce_DwgIndex = nest.ASS_FAS_DRAWINGINDEX" + Environment.NewLine +
                "and assPce_AssIndex = nest.ASS_FAS_ASSINDEX and assPce_PceIndex = pce.PCE_INDEX" + Environment.NewLine;
                query = query + clause2 + Environment.NewLine;
            }

            var cmd = ConnexionManager.PlmMain.GetCommand(query);
            cmd.CommandTimeout = 300;

            if (a.IsMultiple() || a.Level == ProjectAnalysisFilter.Fabjob)
            {
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@getInC", a.MultipleIds);
            }

            return cmd;
        }

        /// <summary>
        /// renvoie un view des quantité produites par assemblage.
        /// </summary>
        public static System.Data.DataView GetAssemblyProductionMonitor(AnalysisFilterObject analysisFilterObject)
        {
            System.Data.DataView retour = null;
            System.Data.DataView pceProd = null;
            List<int> idList = null;

            // Stays -1 for a single-id filter. With multiple ids, each listed level maps to a code
            // passed unchanged as a parameter; a level not listed keeps -1.
            int n = -1;
            if (analysisFilterObject.IsMultiple())
            {
                idList = analysisFilterObject.MultipleIds.ToList();

                switch (analysisFilterObject.Level)
                {
                    case ProjectAnalysisFilter.Project: n = 1; break;
                    case ProjectAnalysisFilter.Contract: n = 0; break;
                    case ProjectAnalysisFilter.Drawing: n = 2; break;
                    case ProjectAnalysisFilter.Assembly: n = 3; break;
                    case ProjectAnalysisFilter.Part: n = 4; break;
                    case ProjectAnalysisFilter.Fabjob: n = 6; break;
                    case ProjectAnalysisFilter.Phase: n = 31; break;
                    case ProjectAnalysisFilter.Job: n = 32; break;
                }
            }

            // At Fabjob level, MefId goes in the third argument. The two calls differ only in
            // regrouping: Part returns per-part rows and PartUnit returns per-unit rows.
            if (analysisFilterObject.Level == ProjectAnalysisFilter.Fabjob)
            {
                int fasId = analysisFilterObject.MefId;

                retour = NormeLin.Base.Project.Project_Factory.GetProductionMonitorForAnalysis(
                    10, CurrentCompany.ID, fasId, -1, -1, -1, "", NormeLin.Base.Project.Project_Factory.ProdMonitorRegroup.Part, idList, n, -1, -1);
                pceProd = NormeLin.Base.Project.Project_Factory.GetProductionMonitorForAnalysis(
                    10, CurrentCompany.ID, fasId, -1, -1, -1, "", NormeLin.Base.Project.Project_Factory.ProdMonitorRegroup.PartUnit, idList, n, -1, -1);
            }
            else
            {
                int contractId = analysisFilterObject.CntId;
                int comId = analysisFilterObject.ComId;
                int dwgId = analysisFilterObject.DwgId;
                int assId = analysisFilterObject.AssId;
                int fasId = analysisFilterObject.FasId;
                int jobId = analysisFilterObject.JobId;

                // Both calls pass the same filter ids and differ only in the leading numeric
                // argument and the regroup mode.
                retour = NormeLin.Base.Project.Project_Factory.GetProductionMonitorForAnalysis(
                    3, comId, dwgId, assId, -1, contractId, "", NormeLin.Base.Project.Project_Factory.ProdMonitorRegroup.Part, idList, n, fasId, jobId);
                pceProd = NormeLin.Base.Project.Project_Factory.GetProductionMonitorForAnalysis(
                    4, comId, dwgId, assId, -1, contractId, "", NormeLin.Base.Project.Project_Factory.ProdMonitorRegroup.PartUnit, idList, n, fasId, jobId);
            }

            System.Data.DataTable dt0 = null;
            if (retour != null)
            {
                // The using block disposes retour after ToTable has copied it. The copy gets
                // DONE_UNIT with default 0, which marks every per-part row.
                using (var v = retour)
                {
                    dt0 = retour.ToTable();
                    System.Data.DataColumn column = new System.Data.DataColumn("DONE_UNIT", typeof(int));
                    column.DefaultValue = 0;
                    dt0.Columns.Add(column);
                }

                // Per-unit rows get DONE_UNIT 1 before import. TIME_UNIT_MAX is added to dt0 with
                // default -1, which fills the existing per-part rows. ImportRow matches columns by
                // name, so the imported rows carry their 1.
                if (dt0 != null && pceProd != null)
                {
                    using (var pce = pceProd)
                    {
                        System.Data.DataTable dt = pce.ToTable();
                        System.Data.DataColumn column = new System.Data.DataColumn("DONE_UNIT", typeof(int));
                        column.DefaultValue = 1;
                        dt.Columns.Add(column);
                        System.Data.DataColumn column2 = new System.Data.DataColumn("TIME_UNIT_MAX", typeof(int));
                        column2.DefaultValue = -1;
                        dt0.Columns.Add(column2);
                        foreach (System.Data.DataRow dra in dt.Rows)
                            dt0.ImportRow(dra);
                    }
                }
            }
            if (dt0 == null)
            {
                // Without a per-part view, the result is an empty DataView with no table, so
                // callers see Count 0.
                return new System.Data.DataView();
            }
            return new System.Data.DataView(dt0);
        }

        /// <summary>
        /// Tracks one assembly's parts. NbReady counts the assembly units for which every part grid
        /// has that unit's column fully true. Example: AssQty 3, part A with qty 2 and 4 done fills
        /// columns 0 and 1; part B with qty 1 and 3 done fills all three; so 2 units are ready.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("DwgId={this.DwgId}, AssId={this.AssId}, AssQty={this.AssQty}")]
        private class AssemblyReadyInfo
        {
            public List<PartReadyInfo> PceInfoList
            {
                get;
                private set;
            }

            public int DwgId
            {
                get;
                private set;
            }

            public int AssId
            {
                get;
                private set;
            }

            public int AssQty
            {
                get;
                private set;
            }

            public AssemblyReadyInfo(int dwgId, int assId, int assQty)
            {
                DwgId = dwgId;
                AssId = assId;
                AssQty = assQty;
                PceInfoList = new List<PartReadyInfo>();
            }

            /// <summary>
            /// Gives each part a grid of pceQty rows by AssQty columns. A repeated part id adds a
            /// separate entry rather than merging with the existing one.
            /// </summary>
            public void AddPart(int pceId, int pceQty)
            {
                PceInfoList.Add(new PartReadyInfo(pceId, pceQty, AssQty));
            }

            /// <summary>
            /// Ignores unknown part ids and counts of zero or less. Repeated calls add up, because
            /// filling always resumes at the first false slot.
            /// </summary>
            public void SetDone(int pceId, int doneQty)
            {
                var info = PceInfoList.FirstOrDefault(inf => inf.PceId == pceId);
                if (info == null)
                    return;

                if (doneQty <= 0)
                    return;

                info.SetDone(doneQty);
            }

            /// <summary>
            /// An assembly with no parts counts every unit as ready, and AssQty of 0 or less gives
            /// 0. A part with quantity 0 has no rows, so it never blocks a unit.
            /// </summary>
            public int NbReady()
            {
                int nb = 0;

                for (int i = 0; i < AssQty; ++i)
                {
                    bool done = true;
                    foreach (PartReadyInfo inf in PceInfoList)
                    {
                        for (int j = 0; j < inf.DoneArray.GetLength(0); ++j)
                        {
                            done &= inf.DoneArray[j, i];
                            if (!done)
                                break;
                        }

                        if (!done)
                            break;
                    }

                    if (done)
                        ++nb;
                }

                return nb;
            }
        }

        /// <summary>
        /// DoneArray[j, i] holds instance j of this part within assembly unit i.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("PceId={this.PceId}, PceQty={this.PceQty}")]
        private class PartReadyInfo
        {
            public bool[,] DoneArray
            {
                get;
                private set;
            }

            public int PceId
            {
                get;
                private set;
            }

            public int PceQty
            {
                get;
                private set;
            }

            public PartReadyInfo(int pceId, int pceQty, int assQty)
            {
                PceId = pceId;
                // A negative part or assembly quantity makes this allocation throw an
                // OverflowException.
                DoneArray = new bool[pceQty, assQty];
                PceQty = pceQty;
            }

            /// <summary>
            /// Fills column by column, so all instances needed by unit 0 are marked before unit 1.
            /// Counts beyond the free slots are dropped. Example: qty 2, assQty 3, doneQty 3 fills
            /// unit 0 completely and unit 1 halfway.
            /// </summary>
            public void SetDone(int doneQty)
            {
                if (doneQty > 0)
                {
                    for(int i = 0; i < DoneArray.GetLength(1); ++i)
                    {
                        for(int j = 0; j < DoneArray.GetLength(0); ++j)
                        {
                            if(!DoneArray[j, i])
                            {
                                DoneArray[j, i] = true;
                                --doneQty;

                                if (doneQty == 0)
                                    return;
                            }
                        }
                    }
                }
            }
        }
    }
}
