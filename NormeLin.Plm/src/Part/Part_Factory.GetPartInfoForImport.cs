/*
 * Builds SQL text for part records, runs it through ConnexionManager.PlmMain and returns the
 * result as a DataTable. Each method appends clauses to a string, with a newline after each, binds
 * any parameters, fills a table through GetSPTableEtDataAdapter and usually sets a primary key on
 * it. Each call overwrites the shared static _da field with that call's return value.
 * GetByComIdForSynch and GetByMefIdForSynch build a SELECT INTO #pceParent and pass it to
 * GetPartsForSynch. That method runs it first in one batch, copies the rows into
 * PriroBex_tblTmpCalcPceToParent, drops the temp table and then reads the full part rows.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace NormeLin.Plm.Part
{
    public static partial class Part_Factory
    {
        /// <summary>
        /// Gets all nested parts with material and weight and nest quantity 
        /// </summary>
        public static DataTable GetPartInfoForImport(string comNam, bool materialInfo = false, bool camInfo = true)
        {
            // Each clause ends with Environment.NewLine so that words from one appended piece
            // never run into the next.
            var query = "";
            query += "SELECT" + Environment.NewLine;
            query += " pce.pceId as pceId" + Environment.NewLine;
            // camInfo defaults to true, so pceNam is returned unless the caller turns it off.
            if (camInfo)
                query += ",pce.pceNam as pceNam" + Environment.NewLine;
            query += ",com.comNam as comNam" + Environment.NewLine;
            // The same materialInfo flag also adds p2d.nsNo as a sort key further down, so the
            // column and its ordering come and go together.
            if (materialInfo)
                query += ", p2d.nsNo as nsNo" + Environment.NewLine;
            query += ",pce.pceWgt as pceWgt" + Environment.NewLine;
            // The quantity comes from the nest calc row whose use flag is null; a part without
            // such a row still appears, with a null quantity.
            query += ", p2n.pce2NesQty as pce2NesQty" + Environment.NewLine;
            query += ", p2d.pnpPth as pceGeomFilePath" + Environment.NewLine;
            query += ", p2d.pnpPth as pce3DFilePath" + Environment.NewLine;
            query += ", p2d.pnpDwgId as dwgId" + Environment.NewLine;
            query += ", psp2d.dwg2StartPosX as dwg2StartPosX" + Environment.NewLine;
            query += ", psp2d.dwg2StartPosY as dwg2StartPosY" + Environment.NewLine;
            query += ", psp2d.dwg2BottomEndPosX as dwg2BottomEndPosX" + Environment.NewLine;
            query += ", psp2d.dwg2TopEndPosX as dwg2TopEndPosX" + Environment.NewLine;
            query += "FROM" + Environment.NewLine;
            query += " PriroBex_tblPartCadElements pce" + Environment.NewLine;
            // These are left joins, but the WHERE test on com.comNam drops rows that have no
            // company, because a null name never equals the parameter.
            query += "LEFT JOIN PriroBex_tblPartToDrawing p2d ON pce.pceId = p2d.pnpPceId" + Environment.NewLine;
            query += "LEFT JOIN PriroBex_tblCompanies com ON pce.pceComId = com.comId" + Environment.NewLine;
            // The use flag test sits in the ON clause rather than in WHERE, so a part whose nest
            // calc rows are all flagged keeps its row with null nest columns.
            query += "LEFT JOIN PriroBex_tblPartToNestCalc p2n ON pce.pceId = p2n.pce2NesCalPceId AND p2n.pce2NesCalUseFlg IS NULL" + Environment.NewLine;
            query += "LEFT JOIN PriroBex_tblDrawingNestPosition psp2d ON p2d.pnpDwgId = psp2d.dwgId" + Environment.NewLine;
            query += "WHERE" + Environment.NewLine;
            // Only rows with pceTyp 0 are read; the synch queries use the same test.
            query += "	pce.pceTyp = 0" + Environment.NewLine;

            query += "	AND com.comNam = @comNam" + Environment.NewLine;
            query += "	AND (" + Environment.NewLine;
            // nsNo must equal the highest nest2stkSeqNo stored for this company, or be null. For
            // example, with sequence numbers 3 and 7 only nsNo 7 passes. If the company has no
            // stock rows, MAX gives null, IN matches nothing, and only parts with a null nsNo
            // remain.
            query += "		p2d.nsNo in (SELECT MAX(nest2stkSeqNo) FROM PriroBex_tblPartToNestStock WHERE nest2stkComNam = @comNam)" + Environment.NewLine;
            query += "		OR p2d.nsNo IS NULL" + Environment.NewLine;
            query += "	)" + Environment.NewLine;
            // Only rows with no master part are returned.
            query += "	AND pce.pceMasPceId IS NULL" + Environment.NewLine;
            // Keeps only parts of the company whose name is comNam.
            query += "	AND pce.pceComId IN (SELECT comId FROM PriroBex_tblCompanies WHERE comNam = @comNam)" + Environment.NewLine;
            // Rows are grouped by company, then by drawing, then ordered by start Y, start X and
            // end positions, with pceId breaking any remaining ties.
            query += "ORDER BY" + Environment.NewLine;
            query += " com.comNam" + Environment.NewLine;
            if (materialInfo)
                query += ", p2d.nsNo" + Environment.NewLine;
            query += ", dwgId" + Environment.NewLine;
            query += ", dwg2StartPosY" + Environment.NewLine;
            query += ", dwg2StartPosX" + Environment.NewLine;
            query += ", dwg2TopEndPosX" + Environment.NewLine;
            query += ", dwg2BottomEndPosX" + Environment.NewLine;
            query += ", pceId" + Environment.NewLine;

            // comNam is bound as a parameter here rather than written into the text.
            var cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddStringParameter(cmd, "@comNam", comNam);

            SP_DataTable dta = null;
            // dta is passed by ref as null, and the next line reads it, so this call must assign a
            // table.
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dta);
            // Setting a DataTable primary key on values that are not unique throws, so each part
            // must match at most one drawing, nest calc and position row.
            dta.PrimaryKey = new[] { dta.Columns["pceId"] };
            return dta;
        }

        /// <summary>
        /// Gets all nested parts with nest quantity filter by comNam
        /// </summary>
        public static DataTable GetPartQuantityForFenlenixImport(string comNam)
        {
            var query = "";
            query += "SELECT" + Environment.NewLine;
            query += " pce.pceId as pceId" + Environment.NewLine;
            query += ", p2n.pce2NesQty as pce2NesQty" + Environment.NewLine;
            query += "FROM" + Environment.NewLine;
            query += " PriroBex_tblPartCadElements pce" + Environment.NewLine;
            // These inner joins drop parts with no company or no active nest calc row, where the
            // import query would keep them with nulls.
            query += "INNER JOIN PriroBex_tblCompanies com ON pce.pceComId = com.comId" + Environment.NewLine;
            query += "INNER JOIN PriroBex_tblPartToNestCalc p2n ON pce.pceId = p2n.pce2NesCalPceId AND p2n.pce2NesCalUseFlg IS NULL" + Environment.NewLine;
            query += "WHERE" + Environment.NewLine;
            query += " pce.pceTyp = 0" + Environment.NewLine;
            query += " AND com.comNam = @comNam" + Environment.NewLine;
            // This applies the same company restriction as the import query.
            query += " AND pce.pceComId IN (SELECT comId FROM PriroBex_tblCompanies WHERE comNam = @comNam)" + Environment.NewLine;

            var cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddStringParameter(cmd, "@comNam", comNam);

            SP_DataTable dta = null;
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dta);
            // The key pairs pceId with pce2NesQty, so one part may appear several times if its
            // active nest calc rows carry different quantities, but never twice with the same
            // quantity.
            dta.PrimaryKey = new[] { dta.Columns["pceId"], dta.Columns["pce2NesQty"] };
            return dta;
        }

        /// <summary>
        /// Gets all nested parts with nest quantity filter by comId
        /// </summary>
        public static DataTable GetByComIdForSynch(int comId, bool checkToolings)
        {
            // A company id of zero or less is rejected before any SQL is built.
            if (comId <= 0)
                throw new System.InvalidOperationException();

            var query = "";
            // These four column names are the ones GetPartsForSynch reads from #pceParent, so they
            // must not change on their own.
            query += "SELECT pce.pceId as tmpPceId, pce.pceMasPceId as pceMasPceId, t2n.pce2NesTolCalFac as pce2NesTolCalFac, pce.pceSvrGuiId as pceSvrGuiId" + Environment.NewLine;
            query += "INTO #pceParent" + Environment.NewLine;
            query += "FROM PriroBex_tblPartCadElements pce" + Environment.NewLine;
            query += "LEFT JOIN PriroBex_tblPartToNestCalc p2n ON pce.pceId = p2n.pce2NesCalPceId AND p2n.pce2NesCalUseFlg IS NULL" + Environment.NewLine;
            // The tolerance row must belong to the job of the part's active nest calc row; parts
            // without one get a null factor and go through the second insert in GetPartsForSynch.
            query += "LEFT JOIN PriroBex_tblPartToNestTol t2n ON p2n.pce2NesJobNo = t2n.pce2NesTolJobNo AND t2n.pce2NesTolCalPceId = pce.pceId" + Environment.NewLine;
            query += "WHERE" + Environment.NewLine;
            query += "	pce.pceTyp = 0" + Environment.NewLine;
            // comId is written into the text because GetPartsForSynch runs the batch without
            // binding any parameters.
            query += string.Format("	AND pce.pceComId = {0}", comId) + Environment.NewLine;

            return GetPartsForSynch(query, checkToolings);
        }

        /// <summary>
        /// Retourne les ids de cad elements pour synchronisation à partir de l'id de l'element maître
        /// </summary>
        public static DataTable GetByMefIdForSynch(int mefId)
        {
            if (mefId <= 0)
                throw new System.InvalidOperationException();

            var query = "";
            query += "SELECT pce.pceId as tmpPceId, pce.pceMasPceId as pceMasPceId, t2n.pce2NesTolCalFac as pce2NesTolCalFac, pce.pceSvrGuiId as pceSvrGuiId" + Environment.NewLine;
            query += "INTO #pceParent" + Environment.NewLine;
            query += "FROM PriroBex_tblPartCadElements pce" + Environment.NewLine;
            query += "LEFT JOIN PriroBex_tblPartToNestCalc p2n ON pce.pceId = p2n.pce2NesCalPceId AND p2n.pce2NesCalUseFlg IS NULL" + Environment.NewLine;
            query += "LEFT JOIN PriroBex_tblPartToNestTol t2n ON p2n.pce2NesJobNo = t2n.pce2NesTolJobNo AND t2n.pce2NesTolCalPceId = pce.pceId" + Environment.NewLine;
            query += "WHERE pce.pceTyp = 0" + Environment.NewLine;
            // Only a master part passes, and with the pceId test below the temp table holds rows
            // for that one id at most.
            query += "	AND pce.pceMasPceId IS NULL" + Environment.NewLine;
            query += string.Format("	AND pce.pceId = {0}", mefId) + Environment.NewLine;
            // This path always includes the tooling check.
            return GetPartsForSynch(query, true);
        }

        /// <summary>
        /// auxiliaire de la recuperation des pièces complètes à synchroniser
        /// </summary>
        public static DataTable GetPartsForSynch(string selectQuery, bool checkToolings)
        {
            // Null, empty or blank text is rejected, since the batch relies on the caller's text
            // to create #pceParent.
            if (string.IsNullOrEmpty(selectQuery) || string.IsNullOrWhiteSpace(selectQuery))
                throw new System.ArgumentNullException("selectQuery");
            var query = "";
            // The caller's SELECT INTO runs first in the same batch, so #pceParent exists for the
            // inserts below.
            query += "" + selectQuery + Environment.NewLine;
            // Rows that have a tooling factor are copied with that factor and their server GUID.
            query += "INSERT INTO PriroBex_tblTmpCalcPceToParent (tmpPceId, tmpPceMasPceId, tmpPce2NesFactor, tmpPceSvrGuiId)" + Environment.NewLine;
            query += "SELECT tmpPceId, pceMasPceId, pce2NesTolCalFac, pceSvrGuiId FROM #pceParent where pce2NesTolCalFac is not null " + Environment.NewLine;

            query += "INSERT INTO PriroBex_tblTmpCalcPceToParent (tmpPceId, tmpPceMasPceId, tmpPce2NesFactor, tmpPceSvrGuiId)" + Environment.NewLine;
            // Master parts selected into #pceParent without a tooling factor are added with
            // factor 1 and no server GUID.
            query += "SELECT pceId, pceMasPceId, 1, null FROM PriroBex_tblPartCadElements WHERE pceMasPceId IS NULL AND pceId IN (SELECT tmpPceId FROM #pceParent WHERE pce2NesTolCalFac IS NULL)" + Environment.NewLine;

            // The temp table is dropped after both inserts and before the final SELECT, which
            // reads only PriroBex_tblTmpCalcPceToParent.
            query += "DROP TABLE IF EXISTS #pceParent" + Environment.NewLine;

            // The outer SELECT wraps subquery T and adds drawing, BOM and view type columns to
            // every column of T.
            query += "SELECT" + Environment.NewLine;
            query += " T.*" + Environment.NewLine;
            query += ", p2d.nsNo as dorrevikNsNo" + Environment.NewLine;
            query += ", bop.pce2bopLoaNo as pce2bopLoaNo" + Environment.NewLine;
            // Width and length from T are cast to FLOAT and each is exposed under two names.
            query += ", CAST(T.pceNglDorrevikWdt AS FLOAT) as pce2NesTolCalDorrevikWdt" + Environment.NewLine;
            query += ", CAST(T.pceNglDorrevikLen AS FLOAT) as pce2NesTolCalDorrevikLen" + Environment.NewLine;
            query += ", CAST(T.pceNglDorrevikWdt AS FLOAT) as pce2NesTolCalPceWdt" + Environment.NewLine;
            query += ", CAST(T.pceNglDorrevikLen AS FLOAT) as pce2NesTolCalPceLen" + Environment.NewLine;
            query += ", pOp.opxOpxViwTypId as opxOpxViwTypId" + Environment.NewLine;
            query += "FROM(" + Environment.NewLine;
            query += " SELECT" + Environment.NewLine;
            query += "  pce.pceId as ppceId" + Environment.NewLine;
            query += ", pce.pceComId as pceComId" + Environment.NewLine;
            // The CASE takes the value from t2n and falls back to t2n2 when t2n gives null; the
            // Alp and Bet columns below follow the same rule.
            query += ", CASE " + Environment.NewLine;
            query += "	WHEN t2n.pce2NesTolCalPceId IS NULL THEN t2n2.pce2NesTolCalPceId " + Environment.NewLine;
            query += "	ELSE t2n.pce2NesTolCalPceId " + Environment.NewLine;
            query += " END AS pce2NesTolCalPceId " + Environment.NewLine;
            query += ", pce.pceTyp as pceTyp" + Environment.NewLine;
            query += ", pce.pceNam as pceNam" + Environment.NewLine;
            // CONVERT to INT drops any fractional part of the nest quantity.
            query += ", CONVERT(INT, p2n.pce2NesQty) as pce2NesQty" + Environment.NewLine;
            query += ", p2n.pce2NesBopRowNo as pce2NesBopRowNo" + Environment.NewLine;
            query += ", pce.pceWgt as pceWgt" + Environment.NewLine;
            // The thickness is text converted to FLOAT; a value that is not numeric makes the
            // whole batch fail.
            query += ", CONVERT(FLOAT, pce2dti.pce2dtiDataVal) as pceThi" + Environment.NewLine;
            query += ", mat.matId as matId" + Environment.NewLine;
            query += ", mat.matNam as matNam" + Environment.NewLine;
            query += ", CAST(grd.val AS FLOAT) as matLenKGM" + Environment.NewLine;
            query += ", pceDorrevik.dorrevikNam as pceDorrevik" + Environment.NewLine;
            query += ", pce.pceWdt as pceNglDorrevikWdt" + Environment.NewLine;
            query += ", pce.pceLen as pceNglDorrevikLen" + Environment.NewLine;
            query += ", pce.pceAre as pceNgl" + Environment.NewLine;
            // toolFlag is 1 only when pc2 matched, nsNo is null and the stack name is not 'A'; a
            // null stack name counts as empty and passes. For example, a matched part with no
            // drawing row gets 1.
            if (checkToolings)
                query += ",CAST((case when pc2.pceId is not null and p2d.nsNo IS NULL and ISNULL(pceDorrevik.dorrevikNam, '') <> 'A' then 1 else 0 end) AS INT)  as toolFlag" + Environment.NewLine;
            query += ",( CASE " + Environment.NewLine;
            query += "	WHEN t2n.pce2NesTolCalAlp IS NULL THEN t2n2.pce2NesTolCalAlp " + Environment.NewLine;
            query += "	ELSE t2n.pce2NesTolCalAlp " + Environment.NewLine;
            query += " END ) AS pce2NesTolCalAlp" + Environment.NewLine;
            query += ",( CASE " + Environment.NewLine;
            query += "	WHEN t2n.pce2NesTolCalBet IS NULL THEN t2n2.pce2NesTolCalBet " + Environment.NewLine;
            query += "	ELSE t2n.pce2NesTolCalBet " + Environment.NewLine;
            query += " END ) AS pce2NesTolCalBet" + Environment.NewLine;
            // pce2CteEdgCnt is returned as a constant null column.
            query += ", null as pce2CteEdgCnt" + Environment.NewLine;
            // The name is joined with +, so a null nsNo or pceNam makes the whole value null. For
            // example, nsNo N12, name P1 and id 45 give N12_PartP1_Id45_E3DDWG_tiffzoomOutCL.
            query += ",''+p2d.nsNo+'_Part'+ pce.pceNam+'_Id'+cast(pce.pceId as varchar)+ '_'+ 'E3DDWG'+ '_tiffzoomOutCL' as thumbNail" + Environment.NewLine;
            query += ", p2d.pnpDwgId as dwgId" + Environment.NewLine;
            // Rows come from the temp calc table; the inner join to material below drops parts
            // without a material row whose use flag is null.
            query += " FROM PriroBex_tblTmpCalcPceToParent tp INNER JOIN PriroBex_tblPartCadElements pce WITH(NOEXPAND) ON pce.pceId = tp.tmpPceId" + Environment.NewLine;
            query += " -- INNER JOIN PriroBex_tblPartCadElements pce WITH(NOEXPAND) ON pce.pceId = tp.tmpPceId" + Environment.NewLine;
            query += " INNER JOIN PriroBex_tblPartToMaterial pmtr WITH(NOEXPAND) ON pce.pceId = pmtr.pceTomatPceId AND pmtr.pceTomatUseFlg IS NULL" + Environment.NewLine;
            query += " LEFT JOIN PriroBex_tblMaterials mat WITH(NOEXPAND) ON pmtr.pceTomatMatId = mat.matId" + Environment.NewLine;
            query += " LEFT JOIN PriroBex_tblPartToDrawing p2d WITH(NOEXPAND) ON pce.pceId = p2d.pnpPceId" + Environment.NewLine;
            query += " LEFT JOIN PriroBex_tblCompanies com WITH(NOEXPAND) ON pce.pceComId = com.comId" + Environment.NewLine;
            query += " LEFT JOIN PriroBex_tblPartToDWGInformations pce2dti WITH(NOEXPAND) ON pce.pceId = pce2dti.pce2dtiPceId" + Environment.NewLine;
            query += " LEFT JOIN PriroBex_tblGrd grd WITH(NOEXPAND) ON mat.grdId = grd.id" + Environment.NewLine;
            // p2n is limited to the job number returned by the TOP 1 subquery over this part's
            // active nest calc rows, so at most one job feeds the tolerance joins.
            query += " LEFT JOIN PriroBex_tblPartToNestCalc p2n WITH(NOEXPAND) ON pce.pceId = p2n.pce2NesCalPceId AND p2n.pce2NesCalUseFlg IS NULL AND p2n.pce2NesJobNo = (SELECT TOP 1 nestJobHeaderId from PriroBex_tblNestingJobHeaders nestjob left join PriroBex_tblPartToNestCalc p2nn on nestjob.nestJobHeaderId = p2nn.pce2NesJobNo where p2nn.pce2NesCalPceId = pce.pceId AND p2nn.pce2NesCalUseFlg IS NULL)" + Environment.NewLine;
            query += " LEFT JOIN PriroBex_tblNestingJobHeaders nestJobHeader WITH(NOEXPAND) ON p2n.pce2NesJobNo = nestJobHeader.nestJobHeaderId" + Environment.NewLine;

            query += " LEFT JOIN PriroBex_tblPartToNestTol t2n WITH(NOEXPAND) ON p2n.pce2NesJobNo = t2n.pce2NesTolJobNo AND t2n.pce2NesTolCalPceId = pce.pceId" + Environment.NewLine;
            query += " LEFT JOIN PriroBex_tblPartToNestTol t2n2 WITH(NOEXPAND) ON p2n.pce2NesJobNo = t2n2.pce2NesTolJobNo AND t2n2.pce2NesTolCalPceId = p2n.pce2NesCalPceId" + Environment.NewLine;
            // The stack row is found through nsNo; its name feeds both pceDorrevik and the
            // toolFlag test.
            query += " LEFT JOIN PriroBex_tblStacks pceDorrevik WITH(NOEXPAND) ON p2d.nsNo = pceDorrevik.dorrevikId" + Environment.NewLine;
            if (checkToolings)
            {
                // pc2 matches only parts that are not the top part of a tooling with an active
                // task link whose process name is in the list, so toolFlag marks parts that have
                // no such tooling.
                query += " LEFT JOIN PriroBex_tblPROToPartCadElements pc2 WITH(NOEXPAND) ON pc2.pceId = pce.pceId" + Environment.NewLine;
                query += " AND pc2.pceId NOT IN (" + Environment.NewLine;
                query += " 	SELECT tool.pce2cdelTopPceId from PriroBex_tblPartCadElements2Tooling tool WITH(NOEXPAND)" + Environment.NewLine;
                query += " 	INNER JOIN PriroBex_tblToolingToTask top2task WITH(NOEXPAND) ON tool.toolingId = top2task.toolingToTaskTopToId AND top2task.toolingToTaskActFlg IS NULL" + Environment.NewLine;
                query += " 	INNER JOIN PriroBex_tblTasks tsk WITH(NOEXPAND) ON top2task.toolingToTaskTId = tsk.taskId" + Environment.NewLine;
                query += " 	INNER JOIN PriroBex_tblProcesses pro WITH(NOEXPAND) ON tsk.taskProcId = pro.prcId" + Environment.NewLine;
                query += " 	AND pro.prcCditNam in (" + Environment.NewLine;
                query += " 		'NormeLin.Plm.Tasks.GeometricMirrorTask',  'NormeLin.Plm.Tasks.HalfBevelTask',  'NormeLin.Plm.Tasks.HoleTask',  'NormeLin.Plm.Tasks.InversionTask',  'NormeLin.Plm.Tasks.LaserTask',  'NormeLin.Plm.Tasks.MultipleSketcher',  'NormeLin.Plm.Tasks.PrebendingTask',  'NormeLin.Plm.Tasks.SimpleBentTask'," + Environment.NewLine;
                query += " 		'NormeLin.Plm.Tasks.SimpleBevelTask',  'NormeLin.Plm.Tasks.SimpleCutTask',  'NormeLin.Plm.Tasks.SimpleInversionTask',  'NormeLin.Plm.Tasks.SimpleMirrorTask',  'NormeLin.Plm.Tasks.UBendTask',  'NormeLin.Plm.Tasks.WelderTask'" + Environment.NewLine;
                query += " 	)" + Environment.NewLine;
                query += " )" + Environment.NewLine;
            }
            query += ") T" + Environment.NewLine;
            // p2d is joined again outside T to give dorrevikNsNo, keyed on ppceId.
            query += "LEFT JOIN PriroBex_tblPartToDrawing p2d WITH(NOEXPAND) ON T.ppceId = p2d.pnpPceId" + Environment.NewLine;
            // The BOM link is limited to copy 1 rows whose use flag is null.
            query += "LEFT JOIN PriroBex_tblPartToBOM bop WITH(NOEXPAND) ON T.ppceId = bop.pceId AND pce2bopCpyId = 1 AND pce2bopUseFlg IS NULL" + Environment.NewLine;
            // This join does not refer to T, so every pOp row with these config ids repeats each
            // part row; it must match at most one row for ppceId to stay unique.
            query += "LEFT JOIN PriroBex_tblOptxOpWins pOp WITH(NOEXPAND) ON pOp.opxOpxImpCfgId = 200 AND pOp.opxOpxExpCfgId = 201" + Environment.NewLine;
            query += "ORDER BY pceNam desc" + Environment.NewLine;

            // No parameters are bound, since every value is already part of the text.
            var cmd = ConnexionManager.PlmMain.GetCommand(query);
            SP_DataTable dta = null;
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dta);
            // The key is set on ppceId, so the column must be present in T.* and must be unique.
            dta.PrimaryKey = new[] { dta.Columns["ppceId"] };
            return dta;
        }

        /// <summary>
        /// Returns the number of drawings of each of the given parts
        /// </summary>
        public static DataTable GetPartsWithDrawingQuantity(IEnumerable<int> bradavanPceIds)
        {
            // A null list is rejected; an empty list is passed through unchanged.
            if (bradavanPceIds == null)
                throw new System.ArgumentNullException(nameof(bradavanPceIds));

            var query = "";
            query += "" + Environment.NewLine;
            query += "SELECT " + Environment.NewLine;
            query += " p2d.pnpPceId as pceId" + Environment.NewLine;
            // The column named dwgId holds the number of drawing rows for each part, not an id.
            query += ", COUNT(p2d.pnpDwgId) as dwgId" + Environment.NewLine;
            query += "FROM PriroBex_tblPartToDrawing p2d" + Environment.NewLine;
            query += "WHERE p2d.pnpPceId IN (" + Environment.NewLine;

            query += "(SELECT" + Environment.NewLine;
            query += " pceId" + Environment.NewLine;
            query += "FROM" + Environment.NewLine;
            query += " PriroBex_tblPartCadElements" + Environment.NewLine;
            query += "WHERE" + Environment.NewLine;
            // The ids come from PriroBex_BigIntsToTable over @pceIds; ids that are not in
            // PriroBex_tblPartCadElements, or that have no drawing, return no row rather than a
            // zero count. For example, ids 4 and 9, where 9 has no drawing, give one row.
            query += "	pceId IN (SELECT number FROM dbo.PriroBex_BigIntsToTable(@pceIds)" + Environment.NewLine;
            query += ")))" + Environment.NewLine;
            query += "GROUP BY" + Environment.NewLine;
            query += "p2d.pnpPceId" + Environment.NewLine;

            var cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "@pceIds", bradavanPceIds);

            SP_DataTable dta = null;
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dta);
            // GROUP BY pnpPceId makes pceId unique, so the key can always be set.
            dta.PrimaryKey = new[] { dta.Columns["pceId"] };
            return dta;
        }

        /// <summary>
        /// Return part booguid from a drawing id
        /// </summary>
        public static DataTable GetPartBooGuid(int dwgId)
        {
            var query = "";
            // A table variable collects the ids of the parts on the drawing, which are then
            // matched to BOM rows through rowId.
            query += " DECLARE @tmp TABLE (pceId BIGINT) INSERT INTO @tmp SELECT p2d.pnpPceId FROM PriroBex_tblPartToDrawing p2d WITH(NOEXPAND) where p2d.pnpDwgId = @dwgId " + Environment.NewLine;
            query += " SELECT r.booGuid FROM PriroBex_tblBom r INNER JOIN  @tmp m ON r.rowId = m.pceId" + Environment.NewLine;
            // Only BOM rows with a non-null pieGuid are returned, and no key is set, so repeated
            // booGuid values stay in the table.
            query += "where r.pieGuid is not null";

            var cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@dwgId", dwgId);

            SP_DataTable dta = null;

            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dta);

            return dta;
        }

        /// <summary>
        /// Renvoie la ventilation par défaut
        /// </summary>
        /// <param name="cpyId">celle de la copie pour être plus précis</param>
        public static DataTable GetVentilation(int cpyId)
        {
            string query = "Select cpyBomPrtInf, cpyBomAssInf, cpyBomBolInf, cpyBomOtherInf from PriroBex_tblCopies where cpyID = @cpyId";
            SP_DataTable dta = null;

            var cmd = ConnexionManager.PlmMain.GetCommand(query);
            // CommandTimeout is in seconds, so this query may run for up to five minutes.
            cmd.CommandTimeout = 300;
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@cpyId", cpyId);

            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dta, false, false);
            // cpyBomPrtInf is marked writable so that the returned table lets this column be
            // assigned; the other three columns are left as filled.
            dta.Columns["cpyBomPrtInf"].ReadOnly = false;

            return dta;
        }
    }
}
