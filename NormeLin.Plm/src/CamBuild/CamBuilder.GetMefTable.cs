/*
 * Builds SQL Server query text by string concatenation, runs it on ConnexionManager.PlmMain with a
 * 300-second timeout, and returns the filled SP_DataTable. The rows join configuration lines (CNF)
 * to workstations, workgroups, tooling and nesting bar tables. GetMefTable, GetWsTooling and
 * GetWsToolingWithMef return null when their switch (Param.bPreAssemblage or cnc) is off.
 * GetWsToolingWithMefNesting and GetWsToolingNesting always query, and the cnc and Sousbar fields
 * only change the text they build. GetNestdetFabdetQuantity clears Sousbar while
 * RequestNestdetFabdet builds its request, then restores it. GetConditionNestingSteelness runs
 * nothing and returns a fragment that must be spliced into an existing WHERE clause.
 */
using System;
using System.Data;
using System.Data.Common;

using static ValvoNia.Base.Variables;

 

 

using ValvoNia.Base;

 

using NormeLin;
using NormeLin.Plm;
 
using NormeLin.Plm.Fabdet;

namespace NormeLin.Plm.CamBuild
{
    public partial class CamBuilder
    {
        // SQL keywords the tooling queries below are built with: "SELECT " + DbDistinct gives SELECT DISTINCT, and
        // "(" + DbTop + " 999999999" a TOP subquery.
        private const string DbDistinct = " DISTINCT ";

        /// <summary>
        /// Unlike DbDistinct, this constant already holds the SELECT keyword, so a fragment that
        /// uses it supplies only the row count and the column list. The TOP matters: SQL Server
        /// rejects ORDER BY inside a derived table unless TOP, OFFSET or FOR XML is present, and
        /// the inner ORDER BY clauses below depend on it.
        /// </summary>
        private const string DbTop = "SELECT TOP";

        /// <summary>
        /// Loads a table keyed on the DataPlm.MMF2AsoID column. It returns null when pre-assembly
        /// is off, when GetMefIdTable yields no text, or when any step of the load throws. The try
        /// block covers every step, so a failed query or key assignment shows up only as a log
        /// entry and a null result.
        /// </summary>
        private DataTable GetMefTable()
        {
            string mefTableId = null;
            // table stays null until the primary key has been set, so an exception before the
            // final assignment leaves the result null.
            DataTable table = null;
            SP_DataTable spTable;
            DbCommand sqlCommand;
            try
            {
                // With Param.bPreAssemblage false nothing is queried, and the caller gets null,
                // the same result as a failed load.
                if (!Param.bPreAssemblage)
                    return null;
                // A null text from GetMefIdTable means there is nothing to query, so no command is
                // built.
                mefTableId = GetMefIdTable();
                if (mefTableId == null)
                    return null;

                spTable = new SP_DataTable();
                // The command text is the text from GetMefIdTable with DataPlm.AffaireCutMef
                // appended directly, with no separator, so the two parts must join into one valid
                // statement. From here on mefTableId holds SQL text rather than an id.
                mefTableId += DataPlm.AffaireCutMef;
                sqlCommand = ConnexionManager.PlmMain.GetCommand(mefTableId);
                // CommandTimeout is in seconds: 300 allows five minutes, ten times the ADO.NET
                // default of 30.
                sqlCommand.CommandTimeout = 300;
                // spTable is passed by ref, so the call may replace the instance. The key
                // assignment and the returned value both use whatever instance it leaves behind.
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlCommand, ref spTable);
                // Setting PrimaryKey lets callers use Rows.Find on MMF2AsoID. DataTable throws
                // when that column already holds duplicate or null values, and the catch then
                // makes the whole result null.
                spTable.PrimaryKey = new DataColumn[] { spTable.Columns[DataPlm.MMF2AsoID] };
                // The table is assigned only after its key is in place, so a table without the key
                // is never returned.
                table = spTable;
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so callers cannot tell a failed load
                // from a disabled feature.
                Log.WriteLog(ex);
                table = null;
            }
 
            return table;
        }
        /// <summary>
        /// When cnc is set, returns tooling rows per configuration line; otherwise returns null.
        /// The query wraps three UNION ALL branches in a derived table Z and projects them into one
        /// fixed column set, largely shared with GetWsToolingWithMef.
        /// </summary>
        private DataTable GetWsTooling()
        {
            string wstoolingSql;
            DbCommand sqlCommand;
            // With cnc false no SQL is built or run, and the method falls through to return null.
            if (cnc)
            {
                SP_DataTable spTable = new SP_DataTable();
                #region wstooling

                wstoolingSql = "";
                // The outer SELECT reads from Z, whose column names come from its first branch.
                // UNION ALL matches the later branches by position, not by name.
                wstoolingSql = wstoolingSql + "Select" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "          CNF_CODE_CNF,numero_plan,designation,ws_on,wg_ws" + Environment.NewLine;
                // nsub takes libelle for active workstations (ws_on = 1) and numero_outillage
                // otherwise. The conversion gives the libelle branch a plain string type capped at
                // 4000 characters. Example: ws_on 0 with numero_outillage 'T12' gives nsub 'T12'.
                wstoolingSql = wstoolingSql + " ,CASE WHEN       ws_on = 1 THEN Convert(varchar(4000),libelle)  ELSE   numero_outillage  END as nsub" + Environment.NewLine;
                // sub_wspos holds the workstation position as text when ws_on is 1 and the marker
                // '-1-' otherwise. Converting the position lets it share one CASE result with the
                // text marker.
                wstoolingSql = wstoolingSql + " ,CASE WHEN       ws_on = 1 THEN Convert(varchar(4000),wst_position)  ELSE '-1-'     END as sub_wspos" + Environment.NewLine;
                // isnull turns missing machining numbers and notes into empty strings and a
                // missing piece count into 1. A row with nb_pieces_usinage NULL therefore reads as
                // one piece.
                wstoolingSql = wstoolingSql + " ,isnull(numero_usinage,'') as numero_usinage , ordre_usinage ,sens_usinage ,isnull(note_usinage,'') as note_usinage ,noposte_usinage  ,emplacement  ,ref_externe,remplacement  ,isnull(nb_pieces_usinage,1) as nb_pieces_usinage  ,sousbar " + Environment.NewLine;
                // In this query srcnc is the constant 0 and isdst the constant 1 for each row.
                // Both are typed bit, matching the bit columns the other tooling queries produce.
                wstoolingSql = wstoolingSql + " ,Convert(bit,0) as srcnc  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + " ,Convert(bit,1) as isdst  " + Environment.NewLine;
                // inner_part inverts typeend: typeend 1 gives 0, and any other value gives 1. The
                // first branch fixes typeend at 1 and the other two at 0, so only rows from the
                // second and third branches come out as 1.
                wstoolingSql = wstoolingSql + " ,Convert(bit,case when typeend = 1 Then 0 Else 1 End) as inner_part  " + Environment.NewLine;
                // Typed NULL columns keep the same layout as the queries that fill these fields,
                // with an int type instead of an untyped NULL.
                wstoolingSql = wstoolingSql + " ,convert(int,NULL) as cnc_typeusin"+ Environment.NewLine;
                wstoolingSql = wstoolingSql + " ,convert(int,NULL) as cnc_otid"+ Environment.NewLine;
                wstoolingSql = wstoolingSql + " ,Convert(int,plm_wg_ws) as usin_wgwsid"+ Environment.NewLine;
                wstoolingSql = wstoolingSql + " ,convert(int,NULL) as cnc_srcnc_devnums"+ Environment.NewLine;
                wstoolingSql = wstoolingSql + " From " + Environment.NewLine;
                // Z unions three sources: rows from the line's workstation with its linked
                // operation data, WWS rows whose workgroup carries the operation, and rows from
                // the ORT row of the workstation. Each branch must keep the same thirty columns in
                // the same order, because UNION ALL pairs them by position.
                wstoolingSql = wstoolingSql + "(" + Environment.NewLine;
                wstoolingSql = wstoolingSql + " SELECT " +  DbDistinct + Environment.NewLine;
                // ws_on is read through isnull, so a workstation with no flag counts as 0 and
                // takes the numero_outillage path of nsub.
                wstoolingSql = wstoolingSql + "           dbo.CNF.CNF_CODE_CNF CNF_CODE_CNF,dbo.wst_workstation.wg_ws,dbo.wst_workstation.numero_plan,dbo.wst_workstation.designation,isnull(dbo.wst_workstation.ws_on,0) ws_on" + Environment.NewLine;
                wstoolingSql = wstoolingSql + " ,numero_outillage,libelle,wst_workstation.note_etude,wst_workstation.bon_a_1ph,wst_workstation.bon_a_poste,wst_workstation.bon_a_metier,wst_workstation.bon_a_couleur,WST_WORKSTATION.wst_position, WST_WORKSTATION.orinum_code orinum_code" + Environment.NewLine;
                // This branch marks its rows with ref_externe 2, sousbar 0 and typeend 1. The
                // other two branches use ref_externe 0 and typeend 0.
                wstoolingSql = wstoolingSql + " ,OTCNC.numero_usinage,OTCNC.ordre_usinage,OTCNC.sens_usinage,OTCNC.note_usinage,OTCNC.noposte_usinage, O3.libelle emplacement ,2 ref_externe,O1.OrT_NumOTreplace remplacement ,OTCNC.nb_pieces_usinage ,OTST.plm_type as type_plm, 0 sousbar,1 typeend" + Environment.NewLine;
                // plm_type folds 1 and 1000 into 10 and keeps other values, so 1000 becomes 10 and
                // 5 stays 5. type_plm keeps the raw value for the outer filter.
                wstoolingSql = wstoolingSql + "        ,Case When  OTST.plm_type in(1,1000) Then 10 Else OTST.plm_type End plm_type ,NULL plm_subtype_code ,WST_WORKSTATION.WG_CODE , OTCNC.plm_mat_id " + Environment.NewLine;
                // This fragment ends without a newline, but its trailing space keeps dbo.ORI apart
                // from the JOIN that follows.
                wstoolingSql = wstoolingSql + "     FROM dbo.ORI ";
                wstoolingSql = wstoolingSql + "     JOIN dbo.CNF ON dbo.CNF.ORI_CODE_ORI=dbo.ORI.ORI_CODE_ORI " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		left  join dbo.WWS WWS  on CNF.ORI_CODE_ORI=WWS.ORI_CODE_ORI " + Environment.NewLine;
                // The workstation comes from the WWS row when it has a WST_CODE. When there is no
                // WWS row, or its WST_CODE is NULL, the join falls back to CNF.WST_CODE.
                wstoolingSql = wstoolingSql + "		Left join dbo.WST_WORKSTATION wst_workstation on isnull(WWS.WST_CODE,CNF.WST_CODE)=wst_workstation.WST_CODE  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		Left  join dbo.WG_WORKGROUP WG_WORKGROUP  on dbo.wst_workstation.WG_CODE=WG_WORKGROUP.WG_CODE  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		Left   join dbo.ORT ORT on dbo.wst_workstation.OT_CODE=dbo.ORT.OT_CODE  " + Environment.NewLine;
                // The link row must match both the workstation and its workgroup on their
                // OBJ_DEVSOFTWARE_ID values. OTCNC is reached only through this row.
                wstoolingSql = wstoolingSql + "		left  join dbo.WGb_workgroup_wstation WGb_workgroup_wstation on wst_workstation.OBJ_DEVSOFTWARE_ID=WGb_workgroup_wstation.WSTOBJ_DEVSOFTWARE_ID and WG_WORKGROUP.OBJ_DEVSOFTWARE_ID=WGb_workgroup_wstation.WGOBJ_DEVSOFTWARE_ID   " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		Left  join  Ope_Optype OpeOpen  on WGb_workgroup_wstation.Ope_OpenCode =  OpeOpen.Ope_Opecode and OpeOpen.Ope_Optype =-100 " + Environment.NewLine;
                // Keeping the op type test in ON keeps rows without a matching OTST, with NULL
                // values. The outer type_plm filter removes them later, because NULL IN (1,1000)
                // is not true.
                wstoolingSql = wstoolingSql + "		Left  join Ope_Optype as OTST on  wst_workstation.Ope_OpenCode=OTST.Ope_Opecode  and OTST.Ope_OpType=2001  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		Left  join Ope_Optype as OTCNC on  WGb_workgroup_wstation.Ope_OpenCode=OTCNC.Ope_Opecode " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		Left   join Ope_Optype as O2 on  WG_WORKGROUP.Ope_OpenCode=O2.Ope_Opecode " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		Left join E_Outillage O1 on OTST.OrT_NumOT=O1.OrT_NumOT " + Environment.NewLine;
                // A WHERE test on a left-joined column drops rows with no workstation match. This
                // branch therefore yields only lines whose workstation exists with WST_ON 1.
                wstoolingSql = wstoolingSql + "		Left join E_Outillage O3 on O1.OT_EMP_OrT_NumOT=O3.OrT_NumOT   where WST_WORKSTATION.WST_ON=1  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + " union all" + Environment.NewLine;
                // ws_on is fixed at 0 here, so the outer CASEs give sub_wspos '-1-' and nsub =
                // numero_outillage, which this branch fills with OTCNC.numero_usinage.
                wstoolingSql = wstoolingSql + " SELECT DISTINCT   CNF.CNF_CODE_CNF ,WWS.WGXO_WG_CODE wg_ws,WWS.numero_plan,WWS.designation,Convert(bit,0) as ws_on" + Environment.NewLine;
                // Position, approval flags and orinum_code are constants in this branch; only the
                // first branch reads them from the workstation.
                wstoolingSql = wstoolingSql + " ,OTCNC.numero_usinage numero_outillage,OTCNC.numero_usinage libelle,'' note_etude ,1 bon_a_1ph,1 bon_a_poste, 1 bon_a_metier , 1 bon_a_couleur ,0 WST_POSITION ,  1 orinum_code" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "      ,OTCNC.numero_usinage, OTCNC.ordre_usinage,OTCNC.sens_usinage,OTCNC.note_usinage,OTCNC.noposte_usinage, '' emplacement,0 ref_externe,NULL remplacement,OTCNC.nb_pieces_usinage,OTST.plm_type as type_plm,0 sousbar,0 typeend" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "        ,10 plm_type ,NULL plm_subtype_code, WSTATION.WG_CODE ,OTCNC.plm_mat_id" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "     FROM   dbo.ORI  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "				JOIN dbo.CNF ON dbo.CNF.ORI_CODE_ORI=dbo.ORI.ORI_CODE_ORI  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "				Left  join WWS on ORI.ORI_CODE_ORI=WWS.ORI_CODE_ORI  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "				Left join WG_WORKGROUP WSTATION  on WWS.WGXO_WG_CODE=WSTATION.WG_CODE " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "				left join  Ope_Optype as OTCNC on  WSTATION.Ope_OpenCode=OTCNC.Ope_Opecode " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "				Left  join Ope_Optype as OTST on  WWS.Ope_OpenCode=OTST.Ope_Opecode " + Environment.NewLine;
                // CNF_NUMPOSE is compared with the text '10'. The OTST join here carries no op
                // type condition, unlike the first branch.
                wstoolingSql = wstoolingSql + " where  CNF.CNF_NUMPOSE ='10' and OTST.plm_type in(1,1000)" + Environment.NewLine;
                wstoolingSql = wstoolingSql + " union all" + Environment.NewLine;
                // The third branch takes plan, designation, tooling number and position from the
                // ORT row joined to the line's workstation.
                wstoolingSql = wstoolingSql + " SELECT DISTINCT  CNF.CNF_CODE_CNF , ORT.WG_CODE ,ORT.numero_plan,ORT.designation,Convert(bit,0) as ws_on" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "     ,ORT.numero_outillage numero_outillage,ORT.libelle libelle,ORT.note_etude ,1 bon_a_1ph,1 bon_a_poste, 1 bon_a_metier , 1 bon_a_couleur , ORT.ORT_POSITION WST_POSITION, 1  orinum_code" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "     ,ORT.numero_outillage numero_usinage, NULL ordre_usinage,NULL sens_usinage,NULL note_usinage,NULL noposte_usinage, '' emplacement,0 ref_externe,NULL remplacement,Null nb_pieces_usinage,OTST.plm_type as type_plm,0 sousbar ,0 typeend" + Environment.NewLine;
                // ORT_OBJ_DEVSOFTWARE_ID sits in the position of WG_CODE, so in Z its values
                // appear under the name WG_CODE taken from the first branch.
                wstoolingSql = wstoolingSql + "        ,10 plm_type ,NULL plm_subtype_code, ORT.ORT_OBJ_DEVSOFTWARE_ID ,NULL plm_mat_id" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "     FROM dbo.ORI  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		JOIN dbo.CNF ON dbo.CNF.ORI_CODE_ORI=dbo.ORI.ORI_CODE_ORI" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		left  join WWS  on ORI.ORI_CODE_ORI=WWS.ORI_CODE_ORI" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		Left join WST_WORKSTATION wst_workstation on isnull(WWS.WST_CODE,CNF.WST_CODE)=wst_workstation.WST_CODE" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		Left join WG_WORKGROUP WG_WORKGROUP on  dbo.wst_workstation.WG_CODE=WG_WORKGROUP.WG_CODE " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		Left join ORT ORT on dbo.wst_workstation.OT_CODE=dbo.ORT.OT_CODE " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		Left  join Ope_Optype as OTST on  wst_workstation.Ope_OpenCode=OTST.Ope_Opecode" + Environment.NewLine;
                // The double dash starts a SQL line comment, so the ws_on test after it is
                // inactive. The NewLine ends that comment, so any fragment holding a double dash
                // must keep its newline, or the rest of the query would be commented out.
                wstoolingSql = wstoolingSql + " where OTST.plm_type in(1,1000) --and ws_on=0 " + Environment.NewLine;
                // ORDER BY 2,1 sorts by select-list position: numero_plan first, then
                // CNF_CODE_CNF. Reordering the outer column list changes the sort.
                wstoolingSql = wstoolingSql + " )  as Z  where type_plm in(1,1000) Order by 2,1" + Environment.NewLine;
                #endregion
                // The text carries no parameters. GetCommand wraps it for the PlmMain connection,
                // with the same timeout as the other queries here.
                sqlCommand = ConnexionManager.PlmMain.GetCommand(wstoolingSql);
                sqlCommand.CommandTimeout = 300;
                // spTable is passed by ref, and the instance the call leaves is the one returned.
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlCommand, ref spTable);
                return spTable;
            }
            return null;
        }
        /// <summary>
        /// When cnc is set, returns tooling rows that carry a material id (asmid) per configuration
        /// line; otherwise returns null. Active workstation rows come from the WS derived table.
        /// Inactive ones come from three branches in W, built from the line's material, its WWS
        /// workgroup, or its workstation's ORT row. The whole union is sorted by line and asmid.
        /// </summary>
        private DataTable GetWsToolingWithMef()
        {

            string wstoolingSql;
            DbCommand sqlCommand;
            // With cnc false nothing is queried, and null is returned.
            if (cnc)
            {
                SP_DataTable spTable = new SP_DataTable();
                #region wstoolingwithmef

                wstoolingSql = "";
                // SELECT plus DbDistinct yields SELECT DISTINCT; the extra spaces do not matter to
                // SQL.
                wstoolingSql = wstoolingSql + "   SELECT " +DbDistinct+ " " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "          CNF.CNF_CODE_CNF,wst_workstation.numero_plan,wst_workstation.designation,wst_workstation.ws_on,wg_ws,MTCNF.gskid asmid  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + " ,CASE WHEN       wst_workstation.ws_on = 1 THEN Convert(varchar(4000),libelle)  ELSE   numero_outillage  END as nsub" + Environment.NewLine;
                wstoolingSql = wstoolingSql + " ,CASE WHEN       wst_workstation.ws_on = 1 THEN Convert(varchar(4000),wst_position)  ELSE '-1-'     END as sub_wspos" + Environment.NewLine;
                // Unlike GetWsTooling, sousbar is the constant 1 for each row of this first part.
                wstoolingSql = wstoolingSql + " ,isnull(numero_usinage,'') as numero_usinage , ordre_usinage ,sens_usinage ,isnull(note_usinage,'') as note_usinage ,noposte_usinage  ,emplacement  ,ref_externe,remplacement  ,isnull(nb_pieces_usinage,1) as nb_pieces_usinage,Convert(int,1) sousbar  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + " ,Convert(bit,0) as srcnc  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + " ,Convert(bit,1) as isdst  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + " ,Convert(bit,case when typeend = 1 Then 0 Else 1 End) as inner_part  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + " ,convert(int,NULL) as cnc_typeusin"+ Environment.NewLine;
                wstoolingSql = wstoolingSql + " ,convert(int,NULL) as cnc_otid"+ Environment.NewLine;
                wstoolingSql = wstoolingSql + " ,plm_wg_ws as usin_wgwsid"+ Environment.NewLine;
                wstoolingSql = wstoolingSql + " ,convert(int,NULL) as cnc_srcnc_devnums"+ Environment.NewLine;
                #endregion
                // WS keeps only active workstations (ws_on 1) whose OTST type is 1 or 1000, as
                // filtered at its end.
                wstoolingSql = wstoolingSql + " From " + Environment.NewLine;
                wstoolingSql = wstoolingSql + " ( " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "  SELECT DISTINCT " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		dbo.CNF.CNF_CODE_CNF CNF_CODE_CNF,dbo.wst_workstation.wg_ws,dbo.wst_workstation.numero_plan,dbo.wst_workstation.designation,isnull(dbo.wst_workstation.ws_on,0) ws_on" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		,numero_outillage,libelle,wst_workstation.note_etude,wst_workstation.bon_a_1ph,wst_workstation.bon_a_poste,wst_workstation.bon_a_metier,wst_workstation.bon_a_couleur,WST_WORKSTATION.wst_position, WST_WORKSTATION.orinum_code orinum_code" + Environment.NewLine;
                // remplacement prefers the ORT designation and falls back to the replacement
                // number of the E_Outillage row when that designation is NULL.
                wstoolingSql = wstoolingSql + "		,OT.numero_usinage,OT.ordre_usinage,OT.sens_usinage,OT.note_usinage,OT.noposte_usinage, O3.libelle emplacement ,2 ref_externe,isnull(dbo.ORT.ORT_DESIGNATION, O1.OrT_NumOTreplace) remplacement ,OT.nb_pieces_usinage ,OTST.plm_type as type_plm, 0 sousbar ,1 typeend" + Environment.NewLine;
                // plm_type is the constant 10 here, and plm_subtype_code comes from STOOL, the op
                // type row of the matching transaction.
                wstoolingSql = wstoolingSql + "	        ,10 plm_type , STOOL.ORT_PLM_SUBTYPE plm_subtype_code , WST_WORKSTATION.WG_CODE , OT.plm_mat_id" + Environment.NewLine;
                wstoolingSql = wstoolingSql + " FROM dbo.ORI  JOIN dbo.CNF ON dbo.CNF.ORI_CODE_ORI=dbo.ORI.ORI_CODE_ORI " + Environment.NewLine;
                // This is an inner join, so a line without a final material row in
                // Mts_Materielplat yields nothing in this part.
                wstoolingSql = wstoolingSql + " JOIN Mts_Materielplat MTCNF ON CNF.PlmMat_Id_Final=MTCNF.PlmMat_Id" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		left  join dbo.WWS WWS  on CNF.ORI_CODE_ORI=WWS.ORI_CODE_ORI " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		Left join dbo.WST_WORKSTATION wst_workstation on isnull(WWS.WST_CODE,CNF.WST_CODE)=wst_workstation.WST_CODE  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		Left  join dbo.WG_WORKGROUP WG_WORKGROUP  on dbo.wst_workstation.WG_CODE=WG_WORKGROUP.WG_CODE  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		Left   join dbo.ORT ORT on dbo.wst_workstation.OT_CODE=dbo.ORT.OT_CODE  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		left  join dbo.WGb_workgroup_wstation WGb_workgroup_wstation on wst_workstation.OBJ_DEVSOFTWARE_ID=WGb_workgroup_wstation.WSTOBJ_DEVSOFTWARE_ID and WG_WORKGROUP.OBJ_DEVSOFTWARE_ID=WGb_workgroup_wstation.WGOBJ_DEVSOFTWARE_ID   " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		Left  join  Ope_Optype OpeOpen  on WGb_workgroup_wstation.Ope_OpenCode =  OpeOpen.Ope_Opecode and OpeOpen.Ope_Optype =-100 " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		Left  join Ope_Optype as OTST on  wst_workstation.Ope_OpenCode=OTST.Ope_Opecode  and OTST.Ope_OpType=2001  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		Left  join Ts_Outils TSout on  OTST.Ts_Ouid=TSout.Ts_OuCode  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + " 	left join  Ope_Optype as OTCNC on  WGb_workgroup_wstation.Ope_OpenCode=OTCNC.Ope_Opecode  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + " 	Left join E_Outillage O1 on OTST.OrT_NumOT=O1.OrT_NumOT " + Environment.NewLine;
                wstoolingSql = wstoolingSql + " 	Left join E_Outillage O3 on O1.OT_EMP_OrT_NumOT=O3.OrT_NumOT " + Environment.NewLine;
                // A transaction matches only when both its tooling number and its operation number
                // (the ORI code) agree. One tooling used under several ORI codes therefore does
                // not mix their machining data.
                wstoolingSql = wstoolingSql + " Left Join Mts_OrigineTransaction As OT  on  OT.OrT_NumOT=dbo.ORT.OrT_NumOT and  OT.Ope_OpNum=dbo.ORI.ORI_CODE_ORI  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + " Left Join Ope_Optype as STOOL on  OT.Ope_OpenCode=STOOL.Ope_Opecode and STOOL.Ope_OpType =2001" + Environment.NewLine;
                // Both tests sit in WHERE, so rows without an OTST match are dropped even though
                // OTST is left-joined.
                wstoolingSql = wstoolingSql + "	where ws_on=1 and OTST.plm_type in(1,1000) " + Environment.NewLine;
                #region wstooling
                wstoolingSql = wstoolingSql + "	 ) WS" + Environment.NewLine;
                // The select after UNION ALL must supply as many columns as the first part, in the
                // same order. The result names come from the first part.
                wstoolingSql = wstoolingSql + " union all" + Environment.NewLine;
                wstoolingSql = wstoolingSql + " select  " + Environment.NewLine;
                // The W columns are listed explicitly to line up with the first part. usintype,
                // otid and rwgws fill the positions named cnc_typeusin, cnc_otid and usin_wgwsid.
                wstoolingSql = wstoolingSql + "	 W.CNF_CODE_CNF, W.numero_plan,W.designation,W.ws_on, W.wg_ws,asmid,W.nsub, W.sub_wspos,W.numero_usinage,W.ordre_usinage,W.sens_usinage,W.note_usinage,W.noposte_usinage,W.emplacement,W.ref_externe,W.remplacement,W.nb_pieces_usinage,W.sousbar ,W.srcnc,W.isdst  , W.inner_part, W.usintype, W.otid, W.rwgws, W.working_devnums " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "	 FROM  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + " ( " + Environment.NewLine;
                wstoolingSql = wstoolingSql + " SELECT DISTINCT  " + Environment.NewLine;
                // First W branch: rows per material whose workgroup comes from MTCNF.wg_code, with
                // the workgroup label as nsub and its position as sub_wspos.
                wstoolingSql = wstoolingSql + "		CNF.CNF_CODE_CNF,WG_WORKGROUP.numero_plan,WG_WORKGROUP.designation,WG_WORKGROUP.ws_on, WG_WORKGROUP.WG_CODE wg_ws,MTCNF.gskid asmid ,WG_WORKGROUP.libelle nsub ,wg_position sub_wspos	 " + Environment.NewLine;
                // sens_usinage is 'Left' when Mts_Nestsubbar is 1 and 'Right' for any other value,
                // NULL included. srcnc and isdst are 1 in all three W branches.
                wstoolingSql = wstoolingSql + "		,MTCNF.Mts_Nestid_FromFabdetRef as numero_usinage,MTCNF.priority ordre_usinage,Case when MTCNF.Mts_Nestsubbar=1 Then 'Left' Else 'Right' End as  sens_usinage,OT.note_usinage,MTCNF.noposte_usinage, '' emplacement,MTCNF.ref_externe ref_externe,NULL remplacement,0 nb_pieces_usinage, MTCNF.sousbar,Convert(bit,1) srcnc , Convert(bit,1) isdst     " + Environment.NewLine;
                // inner_part uses the same inversion as elsewhere, applied to the material's
                // typeend: 1 gives 0, and anything else gives 1.
                wstoolingSql = wstoolingSql + "     ,Convert(bit,case when MTCNF.typeend = 1 Then 0 Else 1 End) as inner_part  ,otcnc.plm_type usintype , OT.OrT_NumOT otid , WG_WORKGROUP.wg_obj_devsoftware_id rwgws" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "	        ,10 plm_type , NULL plm_subtype_code , CNF.WST_CODE , OT.plm_mat_id" + Environment.NewLine;
                // This branch starts from the material table and left-joins CNF, so CNF columns
                // are NULL for a material with no line. The WHERE on OTCNC, siptype and ws_on then
                // decides which rows remain.
                wstoolingSql = wstoolingSql + "     FROM Mts_Materielplat MTCNF   " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "	  	  left join  dbo.CNF CNF ON CNF.PlmMat_Id_Final=MTCNF.PlmMat_Id   " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		  left join  dbo.ORI ON  CNF.ORI_CODE_ORI=ORI.ORI_CODE_ORI  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + " 	left   join WG_WORKGROUP WG_WORKGROUP  on  MTCNF.wg_code=WG_WORKGROUP.WG_CODE " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "  	left join  Ope_Optype as OTCNC on  WG_WORKGROUP.Ope_OpenCode=OTCNC.Ope_Opecode  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + " Left Join Mts_OrigineTransaction As OT " + Environment.NewLine;
                // A material with a parent takes its transactions from the parent.
                // PlmMat_Parent_Id 57 matches OT.plm_mat_id 57, while PlmMat_Parent_Id -1 matches
                // on the material's own PlmMat_Id. In both cases the ORI code must also agree.
                wstoolingSql = wstoolingSql + "      on (MTCNF.PlmMat_Parent_Id<>-1 and OT.plm_mat_id=MTCNF.PlmMat_Parent_Id or  MTCNF.PlmMat_Parent_Id=-1 and OT.plm_mat_id=MTCNF.PlmMat_Id ) and  OT.Ope_OpNum=dbo.ORI.ORI_CODE_ORI " + Environment.NewLine;
                wstoolingSql = wstoolingSql + " Left Join Ope_Optype as STOOL on  OT.Ope_OpenCode=STOOL.Ope_Opecode and STOOL.Ope_OpType =2001  " + Environment.NewLine;
                // Only materials with siptype -2 whose OTCNC type is 1 or 1000 pass, and ws_on
                // must be 0.
                wstoolingSql = wstoolingSql + " WHERE OTCNC.plm_type in(1,1000) and MTCNF.siptype=-2 and  ws_on=0" + Environment.NewLine;
                wstoolingSql = wstoolingSql + " Union All" + Environment.NewLine;
                wstoolingSql = wstoolingSql + " SELECT DISTINCT  " + Environment.NewLine;
                // Second W branch: WWS rows with asmid fixed at -1 and the workgroup operation
                // label in both nsub and sub_wspos.
                wstoolingSql = wstoolingSql + "		CNF.CNF_CODE_CNF,WWS.numero_plan,WWS.designation,0 ws_on,WWS.WGXO_WG_CODE wg_ws ,-1 asmid ,OTCNC.libelle nsub ,OTCNC.libelle sub_wspos	 " + Environment.NewLine;
                // The direction comes from OT.instockubication: 1 gives 'Left', and anything else
                // gives 'Right'.
                wstoolingSql = wstoolingSql + "		,OT.numero_usinage numero_usinage,OT.ordre_usinage ordre_usinage,Case when OT.instockubication=1 Then 'Left' Else 'Right' End as  sens_usinage,OT.note_usinage,OT.noposte_usinage, '' emplacement,2 ref_externe,NULL remplacement,OT.nb_pieces_usinage, OT.sousbar,Convert(bit,1) srcnc , Convert(bit,1) isdst    " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "     ,Convert(bit,0) as inner_part , otcnc.plm_type usintype , OT.OrT_NumOT otid , WG_WORKGROUP.wg_obj_devsoftware_id rwgws" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "	    ,10 plm_type , NULL  plm_subtype_code , NULL WST_CODE ,OT.plm_mat_id" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "     FROM dbo.ORI  JOIN dbo.CNF ON dbo.CNF.ORI_CODE_ORI=dbo.ORI.ORI_CODE_ORI " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "	     Left  join WWS" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "	         on ORI.ORI_CODE_ORI=WWS.ORI_CODE_ORI" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "	    left join WG_WORKGROUP  on   WWS.WGXO_WG_CODE=WG_WORKGROUP.WG_CODE    " + Environment.NewLine;
                wstoolingSql = wstoolingSql + " 	left join  Ope_Optype as OTCNC on  WG_WORKGROUP.Ope_OpenCode=OTCNC.Ope_Opecode  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		Left  join Ope_Optype as OTST on  WWS.Ope_OpenCode=OTST.Ope_Opecode" + Environment.NewLine;
                wstoolingSql = wstoolingSql + " Left Join Mts_OrigineTransaction As OT " + Environment.NewLine;
                // OT is matched by operation number alone, so an ORI with several transactions
                // yields one row per transaction before DISTINCT.
                wstoolingSql = wstoolingSql + "     on   OT.Ope_OpNum=dbo.ORI.ORI_CODE_ORI " + Environment.NewLine;
                wstoolingSql = wstoolingSql + " Left Join Ope_Optype as STOOL on  OT.Ope_OpenCode=STOOL.Ope_Opecode and STOOL.Ope_OpType =2001  " + Environment.NewLine;
                // The last test keeps transactions whose plm_wg_ws equals the workgroup's
                // wg_obj_devsoftware_id, tying each kept transaction to this workgroup.
                wstoolingSql = wstoolingSql + " where OTST.plm_type in(1,1000) and ws_on=0 and plm_wg_ws=wg_obj_devsoftware_id  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + " Union All" + Environment.NewLine;
                wstoolingSql = wstoolingSql + " SELECT DISTINCT  " + Environment.NewLine;
                // Third W branch: rows from the ORT tooling of the line's workstation, again with
                // asmid -1.
                wstoolingSql = wstoolingSql + "		CNF.CNF_CODE_CNF,ORT.numero_plan,ORT.designation,ORT.ws_on, ORT.WG_CODE wg_ws ,-1 asmid,OTCNC.libelle nsub,OTCNC.libelle sub_wspos" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "		,OT.numero_usinage numero_usinage,OT.ordre_usinage ordre_usinage,Case when OT.instockubication=1 Then 'Left' Else 'Right' End as  sens_usinage,OT.note_usinage,OT.noposte_usinage, '' emplacement,2 ref_externe,'' remplacement,0 nb_pieces_usinage, OT.sousbar,Convert(bit,1) srcnc , Convert(bit,1) isdst    " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "     ,Convert(bit,0) as inner_part , otcnc.plm_type usintype , OT.OrT_NumOT otid , WG_WORKGROUP.wg_obj_devsoftware_id  rwgws" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "     ,10 plm_type , NULL plm_subtype_code ,  dbo.wst_workstation.WST_CODE   , OT.plm_mat_id" + Environment.NewLine;
                wstoolingSql = wstoolingSql + " FROM  dbo.ORI Left  join WWS  on ORI.ORI_CODE_ORI=WWS.ORI_CODE_ORI" + Environment.NewLine;
                // This branch inner-joins CNF, ORT and WG_WORKGROUP, so a workstation without an
                // ORT row or a workgroup produces no row.
                wstoolingSql = wstoolingSql + "	JOIN dbo.CNF ON dbo.CNF.ORI_CODE_ORI=dbo.ORI.ORI_CODE_ORI" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "	Left join WST_WORKSTATION wst_workstation on isnull(WWS.WST_CODE,CNF.WST_CODE)=wst_workstation.WST_CODE    " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "	JOIN dbo.ORT ORT on dbo.wst_workstation.OT_CODE=dbo.ORT.OT_CODE" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "	JOIN WG_WORKGROUP WG_WORKGROUP on dbo.wst_workstation.WG_CODE=WG_WORKGROUP.WG_CODE  " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "	Left  join WGb_workgroup_wstation WGb_workgroup_wstation on wst_workstation.OBJ_DEVSOFTWARE_ID=WGb_workgroup_wstation.WSTOBJ_DEVSOFTWARE_ID and WG_WORKGROUP.OBJ_DEVSOFTWARE_ID=WGb_workgroup_wstation.WGOBJ_DEVSOFTWARE_ID" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "	Left  join Ope_Optype OpeOpen  on WGb_workgroup_wstation.Ope_OpenCode =  OpeOpen.Ope_Opecode and OpeOpen.Ope_Optype =-100 " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "	Left  join Ope_Optype as OTST on  wst_workstation.Ope_OpenCode=OTST.Ope_Opecode  and OTST.Ope_OpType=2001" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "	left  join Ope_Optype as OTCNC on  WGb_workgroup_wstation.Ope_OpenCode=OTCNC.Ope_Opecode" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "	Left   join Ope_Optype as O2 on  WG_WORKGROUP.Ope_OpenCode=O2.Ope_Opecode" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "    Left join E_Outillage O1 on OTST.OrT_NumOT=O1.OrT_NumOT" + Environment.NewLine;
                wstoolingSql = wstoolingSql + "	  Left join E_Outillage O3 on O1.OT_EMP_OrT_NumOT=O3.OrT_NumOT" + Environment.NewLine;
                wstoolingSql = wstoolingSql + " Left Join Mts_OrigineTransaction As OT " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "     on  OT.OrT_NumOT=dbo.ORT.OrT_NumOT and  OT.Ope_OpNum=dbo.ORI.ORI_CODE_ORI" + Environment.NewLine;
                wstoolingSql = wstoolingSql + " Left Join Ope_Optype as STOOL on  OT.Ope_OpenCode=STOOL.Ope_Opecode and STOOL.Ope_OpType =2001 " + Environment.NewLine;
                // Rows must have ws_on 0 while their workstation has WST_ON 1, with the same OTST
                // type and workgroup checks as the branch before.
                wstoolingSql = wstoolingSql + "    where ws_on=0 and WST_WORKSTATION.WST_ON=1  and OTST.plm_type in(1,1000) and plm_wg_ws=wg_obj_devsoftware_id " + Environment.NewLine;
                wstoolingSql = wstoolingSql + "     )  as W" + Environment.NewLine;
                // The left join repeats a W row for each MTS_DEVIS row with the same line and
                // asm_code, and keeps the row when none matches.
                wstoolingSql = wstoolingSql + "    left join dbo.MTS_DEVIS MTS_DEVIS ON  MTS_DEVIS.CNF_CODE_CNF=W.CNF_CODE_CNF and  MTS_DEVIS.asm_code=W.asmid" + Environment.NewLine;
                // usintype is the OTCNC type from each W branch. This test applies only to the W
                // part, not to WS.
                wstoolingSql = wstoolingSql + "    Where W.usintype in(1,1000) " + Environment.NewLine;
                // An ORDER BY after the last select of a UNION ALL sorts the combined result, so
                // WS and W rows are interleaved by CNF_CODE_CNF and asmid.
                wstoolingSql = wstoolingSql + "    Order  by W.CNF_CODE_CNF,asmid" + Environment.NewLine;

                
                // Runs like the other queries with a 300-second timeout, and returns the table
                // filled by ref.
                sqlCommand = ConnexionManager.PlmMain.GetCommand(wstoolingSql);
                sqlCommand.CommandTimeout = 300;
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlCommand, ref spTable);
                return spTable;
                #endregion
            }
            return null;
        }

        /// <summary>
        /// Returns nesting bar rows whether or not cnc is set. The inner STL table lists the bars
        /// tied to the line's workgroup, with their sub-bar flag and material id. The outer select
        /// resolves each bar against the nesting result tables and fills the tooling columns shared
        /// with the other queries.
        /// </summary>
        private SP_DataTable GetWsToolingWithMefNesting()
        {
            string wstoolingSql;
            DbCommand sqlCommand;
            // There is no cnc guard: this query runs in both modes, and cnc changes only the MTCNF
            // join and the WCNF join key.
            SP_DataTable spTable = new SP_DataTable();
            #region wstoolingwithmef

            // The first statement is one chained expression holding the whole outer SELECT. Most
            // of its columns switch on whether STL.Nestid_Origin equals the workgroup code, taking
            // the workstation's values when it does and bar values when it does not. CONVERT to
            // VARCHAR without a length yields at most 30 characters.
            wstoolingSql = "";
            // Worked values: NestType 2 gives numero_plan and designation 'CNF'. Otherwise, a bar
            // away from its origin gives 'BAR' and 'SousBar (6000)' for bar_longueur 6000, ws_on
            // 1, and Start_Qty*usinage_qty pieces, 3*2 = 6. srcnc is 1 and cnc_srcnc_devnums -1
            // only when both quantities are 1. CR and LF are stripped from WG_DESIGNATION, and
            // NestType 4 gives 'BarMep'. The steelness subquery must return at most one name per
            // bar, or SQL Server raises an error.
            wstoolingSql = wstoolingSql + "   SELECT  DISTINCT " + Environment.NewLine +
                " STL.SofIdMAt MATOBJ_DEVSOFTWARE_ID " + Environment.NewLine +  
                " ,STL.BarId barid  " + Environment.NewLine +
                " ,so.NestType  nesttype  " + Environment.NewLine +
                " ,CASE WHEN so.NestType =2 Then 'CNF' Else CASE WHEN STL.Nestid_Origin=WG.WG_CODE THEN CONVERT(VARCHAR,numero_plan) ELSE 'BAR' END End as numero_plan  " + Environment.NewLine +
                " ,CASE WHEN so.NestType =2 Then 'CNF' Else CASE WHEN STL.Nestid_Origin=WG.WG_CODE THEN designation ELSE CONCAT('SousBar (',CONVERT(VARCHAR,bar_longueur), ')') END End designation   " + Environment.NewLine +
                " ,Cast(CASE WHEN STL.Nestid_Origin=WG.WG_CODE THEN 0 ELSE 1 END as bit) as ws_on  " + Environment.NewLine +
                " ,CASE WHEN  STL.Nestid_Origin=WG.WG_CODE THEN libelle  ELSE WG.WG_DESIGNATION END as nsub   " + Environment.NewLine +
                " ,CASE WHEN STL.Nestid_Origin=WG.WG_CODE THEN wst_position  ELSE CASE WHEN so.NestType=1 Then libelle Else 'CNF' End END as sub_wspos  " + Environment.NewLine +
                " ,CASE WHEN STL.Nestid_Origin=WG.WG_CODE THEN isnull(numero_usinage,'') ELSE CASE WHEN so.NestType =4 Then 'BarMep' Else REPLACE(REPLACE(WG.WG_DESIGNATION,CHAR(13),''),CHAR(10),'') End END as numero_usinage    " + Environment.NewLine +
                " ,CASE WHEN STL.Nestid_Origin=WG.WG_CODE THEN ordre_usinage ELSE wg_ordering End as ordre_usinage  " + Environment.NewLine +
                " ,WLcnc.depart as sens_usinage  " + Environment.NewLine +
                " ,isnull(WCNF.note_usinage,'') as note_usinage  " + Environment.NewLine +
                " ,NULL noposte_usinage   ,emplacement  ,ref_externe  ,remplacement  " + Environment.NewLine +
                " ,CASE WHEN STL.Nestid_Origin=WG.WG_CODE THEN isnull(nb_pieces_usinage,1) ELSE Start_Qty*usinage_qty  End nb_pieces_usinage ,Convert(int,sousbar) sousbar  " + Environment.NewLine +
                " ,CASE WHEN  usinage_qty=1 and Start_Qty =1 THEN Convert(bit,1) ELSE Convert(bit,0)   END as srcnc  " + Environment.NewLine +
                " ,Convert(bit,1) as isdst  " + Environment.NewLine +
                " ,CASE WHEN STL.Nestid_Origin=WG.WG_CODE THEN NULL ELSE WLcnc.CTP_Partie END as inner_part   " + Environment.NewLine +
                " ,convert(int,NULL) as cnc_typeusin  " + Environment.NewLine +
                " ,CASE WHEN STL.Nestsubbar=0 THEN WCNF.WG_CODE ELSE -1 END as cnc_otid  " + Environment.NewLine +
                " ,WG.wg_obj_devsoftware_id as usin_wgwsid  " + Environment.NewLine +
                " ,CASE WHEN  usinage_qty=1 and Start_Qty =1 THEN Convert(int,-1) ELSE STL.SofIdMAt END as cnc_srcnc_devnums  " + Environment.NewLine +
                " ,STL.NestFabid barfabetid  " + Environment.NewLine +
                " ,Convert(varchar,CASE WHEN  STL.Nestid_Origin=WG.WG_CODE THEN STL.steelness ELSE (    Select CTMIN.Name from NomenclatureTags CTMIN where CTMIN.NestBarId=STL.NestFabid and CTMIN.NestType=1 )    END ) steelness  " + Environment.NewLine +
                " ,WCNF.gskid as asmid  " + Environment.NewLine +
                " From   " + Environment.NewLine +
                " ( " + Environment.NewLine;

            #endregion

            // STL is built from the line's ORI (alias MIMEF), its CNF lines, and the nesting bar
            // CS found through MIMEF.UsinBarId, narrowed by the inner CS table.
            wstoolingSql = wstoolingSql + " SELECT " +DbDistinct+ "" + Environment.NewLine;
            // The material id is renamed SofIdMAt here and read under that name by the outer
            // select.
            wstoolingSql = wstoolingSql + " STL.MATOBJ_DEVSOFTWARE_ID as SofIdMAt" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "     ,CS.BarId " + Environment.NewLine;
            wstoolingSql = wstoolingSql + "     ,WST_WORKSTATION.wg_ws" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "     ,WST_WORKSTATION.numero_plan,WST_WORKSTATION.designation,WST_WORKSTATION.ws_on" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "     ,numero_outillage,libelle,wst_workstation.note_etude,wst_workstation.bon_a_1ph,wst_workstation.bon_a_poste,wst_workstation.bon_a_metier,wst_workstation.bon_a_couleur,WST_WORKSTATION.wst_position, WST_WORKSTATION.orinum_code" + Environment.NewLine;
            // srcnc and isdst are 1 for each STL row; the outer select recomputes srcnc from the
            // quantities.
            wstoolingSql = wstoolingSql + "     ,OT.numero_usinage,OT.ordre_usinage,OT.sens_usinage,OT.note_usinage,OT.noposte_usinage, O3.libelle emplacement ,2 ref_externe,isnull(dbo.ORT.ORT_DESIGNATION, O1.OrT_NumOTreplace) remplacement ,OT.nb_pieces_usinage ,OT.instockubication,OTST.plm_type as type_plm, OT.sousbar ,Convert(bit,1) srcnc , Convert(bit,1) isdst    " + Environment.NewLine;
            wstoolingSql = wstoolingSql + "     ,10 plm_type , OTCNC.plm_mat_id " + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		FROM  " + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		dbo.ORI MIMEF" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		JOIN dbo.CNF ON MIMEF.ORI_CODE_ORI=CNF.ORI_CODE_ORI " + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		left  join WWS on MIMEF.ORI_CODE_ORI=WWS.ORI_CODE_ORI" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		join dbo.NomenclatureSofnestBar CS on CS.Nestid=MIMEF.UsinBarId" + Environment.NewLine;
            // The inner CS pairs nesting bar rows with origin and FabdetRef values from ValuesCnf.
            // It keeps a bar when its origin or its STarWsTool matches the workgroup.
            wstoolingSql = wstoolingSql + "		join ( select DISTINCT CS.ufid,CS.Nestid,Cs.Nestsubbar  " + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		,CS.STarWsTool,SERVICE.Nestid_Origin,CS.Nestid_FromFabdetRef " + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		,CS.MATOBJ_DEVSOFTWARE_ID" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		,CS.steelness" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		,CS.NestFabid" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "  from" + Environment.NewLine;
            // The TOP row limit is what lets this derived table end with an ORDER BY. The outer
            // query does not inherit that order.
            wstoolingSql = wstoolingSql + "		(" + DbTop + " 999999999" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		ValuesCnf.Nestid_Origin,ValuesCnf.Nestid_FromFabdetRef,ValuesCnf.MATOBJ_DEVSOFTWARE_ID From  " + Environment.NewLine;
            wstoolingSql = wstoolingSql + "  (" + Environment.NewLine;
            // First ValuesCnf source: bars reached from lines that have a final material, with the
            // workstation's wg_ws as Nestid_FromFabdetRef and the tool number from Ts_Outils.
            wstoolingSql = wstoolingSql + "		select DISTINCT CS.nestid,CS.nestfabid,TSout.NumTool NumTool" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		,0 ordering,wst_workstation.wg_ws Nestid_FromFabdetRef,MATOBJ_DEVSOFTWARE_ID  " + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		from dbo.ORI " + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		JOIN dbo.CNF ON dbo.CNF.ORI_CODE_ORI=dbo.ORI.ORI_CODE_ORI JOIN Mts_Materielplat MTCNF ON CNF.PlmMat_Id_Final=MTCNF.PlmMat_Id " + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		left  join dbo.WWS WWS on CNF.ORI_CODE_ORI=WWS.ORI_CODE_ORI  " + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		Left join dbo.WST_WORKSTATION wst_workstation on isnull(WWS.WST_CODE,CNF.WST_CODE)=wst_workstation.WST_CODE" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		Left  join dbo.WG_WORKGROUP WG_WORKGROUP on dbo.wst_workstation.WG_CODE=WG_WORKGROUP.WG_CODE" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		Left   join dbo.ORT ORT on dbo.wst_workstation.OT_CODE=dbo.ORT.OT_CODE" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		left  join dbo.WGb_workgroup_wstation WGb_workgroup_wstation on wst_workstation.OBJ_DEVSOFTWARE_ID=WGb_workgroup_wstation.WSTOBJ_DEVSOFTWARE_ID and WG_WORKGROUP.OBJ_DEVSOFTWARE_ID=WGb_workgroup_wstation.WGOBJ_DEVSOFTWARE_ID" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		Left  join  Ope_Optype OpeOpen  on WGb_workgroup_wstation.Ope_OpenCode =  OpeOpen.Ope_Opecode and OpeOpen.Ope_Optype =-100" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		Left  join Ope_Optype as OTST on  wst_workstation.Ope_OpenCode=OTST.Ope_Opecode  and OTST.Ope_OpType=2001" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		Left  join Ts_Outils TSout on OTST.Ts_Ouid=TSout.Ts_OuCode" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		left  join Ope_Optype as OTCNC on  WGb_workgroup_wstation.Ope_OpenCode=OTCNC.Ope_Opecode" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		Left join E_Outillage O1 on OTST.OrT_NumOT=O1.OrT_NumOT" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		Left join E_Outillage O3 on O1.OT_EMP_OrT_NumOT=O3.OrT_NumOT" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "   Left Join Mts_OrigineTransaction As OT  on  OT.OrT_NumOT=dbo.ORT.OrT_NumOT and OT.Ope_OpNum=dbo.ORI.ORI_CODE_ORI" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "   Left Join Ope_Optype as STOOL on  OT.Ope_OpenCode=STOOL.Ope_Opecode and STOOL.Ope_OpType =2001" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		Join NomenclatureSofnestBar CS ON CS.Nestid=MIMEF.UsinBarId" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		JOIN NomenclatureSofnestBarCS SERVICE ON SERVICE.Nestid=WWS.UsinBarId" + Environment.NewLine;
            // The ON clause already restricts OpeOpen to op type -100. Repeating the test in WHERE
            // drops rows where no such OpeOpen row exists.
            wstoolingSql = wstoolingSql + "		WHERE OpeOpen.Ope_OpType=-100" + Environment.NewLine;
            wstoolingSql = wstoolingSql + " ) ValuesCnf" + Environment.NewLine;

            wstoolingSql = wstoolingSql + "		Union all" + Environment.NewLine;
            // The later ValuesCnf sources set Nestsubbar to 1 and NumTool to 0 for their rows.
            wstoolingSql = wstoolingSql + "		select 1 Nestsubbar,CS.MATOBJ_DEVSOFTWARE_ID,CS.nestid,CS.nestfabid,WWS.numero_plan,0 NumTool" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "     ,0 ordering,WWS.WGXO_WG_CODE,WG_WORKGROUP.wg_obj_devsoftware_id " + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		from dbo.ORI JOIN dbo.CNF ON dbo.CNF.ORI_CODE_ORI=dbo.ORI.ORI_CODE_ORI " + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		left  join WWS" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		using(ORI_CODE_ORI)" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		left join WG_WORKGROUP  on   WWS.WGXO_WG_CODE=WG_WORKGROUP.WG_CODE" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		inner join NomenclatureSofnestBar CS ON CS.Nestid=ORI.UsinBarId" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		inner JOIN NomenclatureSofnestBarCS SERVICE ON SERVICE.Nestid=WWS.UsinBarId" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		Left  join Ope_Optype as OTST on  WWS.Ope_OpenCode=OTST.Ope_Opecode" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		 WHERE OpeOpen.Ope_OpType=-100" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		Union all " + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		select 1 Nestsubbar,CS.MATOBJ_DEVSOFTWARE_ID,CS.nestid,CS.nestfabid,ORT.numero_plan usin,0 NumTool,0 ordering,ORT.WG_CODE,WG_WORKGROUP.wg_obj_devsoftware_id " + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		from dbo.ORI JOIN dbo.CNF ON dbo.CNF.ORI_CODE_ORI=dbo.ORI.ORI_CODE_ORI" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		left  join WWS using(ORI_CODE_ORI)" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		Left join WST_WORKSTATION wst_workstation on isnull(WWS.WST_CODE,CNF.WST_CODE)=wst_workstation.WST_CODE" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		JOIN WG_WORKGROUP WG_WORKGROUP on dbo.wst_workstation.WG_CODE=WG_WORKGROUP.WG_CODE" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		Left  join WGb_workgroup_wstation WGb_workgroup_wstation on wst_workstation.OBJ_DEVSOFTWARE_ID=WGb_workgroup_wstation.WSTOBJ_DEVSOFTWARE_ID and WG_WORKGROUP.OBJ_DEVSOFTWARE_ID=WGb_workgroup_wstation.WGOBJ_DEVSOFTWARE_ID" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "  		JOIN dbo.ORT ORT using(OT_CODE)" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		Left  join  Ope_Optype OpeOpen  on WGb_workgroup_wstation.Ope_OpenCode =  OpeOpen.Ope_Opecode and OpeOpen.Ope_Optype =-100" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		Left  join Ope_Optype as OTST on  wst_workstation.Ope_OpenCode=OTST.Ope_Opecode  and OTST.Ope_OpType=2001" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		Left   join Ope_Optype as O2 on  WG_WORKGROUP.Ope_OpenCode=O2.Ope_Opecode" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		left  join Ope_Optype as OTCNC on  WGb_workgroup_wstation.Ope_OpenCode=OTCNC.Ope_Opecode" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		inner JOIN NomenclatureSofnestBar CS ON CS.Nestid=WST_WORKSTATION.UsinBarId" + Environment.NewLine;
            // WWS.WST_CODE NULL keeps only lines whose workstation came from the CNF fallback of
            // the isnull join.
            wstoolingSql = wstoolingSql + "		WHERE OpeOpen.Ope_OpType=-100 and WWS.WST_CODE is NULL " + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		) ValuesCnf" + Environment.NewLine;
            // The right join keeps each NomenclatureSofnestBar row; rows with no ValuesCnf match
            // carry NULL origin and FabdetRef values.
            wstoolingSql = wstoolingSql + "		right join" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		NomenclatureSofnestBar CS" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		ON CS.Nestid=ValuesCnf.Nestid_FromBar" + Environment.NewLine;
            // COALESCE sorts rows without a tool number as 10000, after the numbered ones: NumTool
            // 3, 7 and NULL sort as 3, 7, then the NULL row.
            wstoolingSql = wstoolingSql + " 	 Order by STarWsTool,Nestsubbar,COALESCE(NumTool,10000),ordering" + Environment.NewLine;
            // A bar is kept when its origin is the workgroup code or its STarWsTool is the
            // workgroup's wg_ws.
            wstoolingSql = wstoolingSql + " 	 ) cs  WHERE  Cs.Nestid_Origin=WG_WORKGROUP.WG_CODE or  Cs.STarWsTool=WG_WORKGROUP.wg_ws) CS" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		LEFT JOIN NomenclatureSofnestBarMEP  MEP  on  MEP.Nestid=cs.Nestid and  MEP.Nestsubbar=cs.Nestsubbar" + Environment.NewLine;
            wstoolingSql = wstoolingSql + "		LEFT JOIN NomenclatureGroupmodelSoftnestCAO WLcnc on WLcnc.GSKid=MEP.GSKID " + Environment.NewLine;
            // WLcnc is left-joined, so a bar with no CAO row passes only when its Nestsubbar is 0.
            wstoolingSql = wstoolingSql + " 	 WHERE WLcnc.CTP_Plat=1 or cs.Nestsubbar=0 " + Environment.NewLine;
            wstoolingSql = wstoolingSql + " 	) STL" + Environment.NewLine;
            // This text has no trailing newline. The next fragment starts with a space, which
            // keeps the SQL tokens apart. When cnc is set, MTCNF is used later in the WCNF join
            // condition.
            wstoolingSql = wstoolingSql + (cnc ? "LEFT JOIN Mts_Materielplat MTCNF ON MTCNF.PlmMat_Id_Final=STL.ufid " : "");
            // Here the alias CNF names NomenclatureGonest rows with Nestsubbar 0, not dbo.CNF, and
            // later references to CNF read this table.
            wstoolingSql = wstoolingSql + " LEFT JOIN (SELECT * from dbo.NomenclatureGonest WHERE Nestsubbar =0)  CNF  ON CNF.NestBarid=STL.Nestid  " + Environment.NewLine;
            // This is an inner join, so STL rows whose STarWsTool has no workgroup are dropped.
            wstoolingSql = wstoolingSql + "		JOIN WG_WORKGROUP WG_WORKGROUP ON WG_WORKGROUP.WG_CODE=cs.STarWsTool" + Environment.NewLine;
            wstoolingSql = wstoolingSql + " 	Left  join WST_WORKSTATION WST_WORKSTATION  on  CNF.Nestid_Origin=WST_WORKSTATION.WG_CODE" + Environment.NewLine;
            // In cnc mode, lines whose material has siptype -2 join WCNF through CNF.Nestsubbarkl,
            // and all others through cs.BarId. Without cnc the key is cs.BarId. This is an inner
            // join, so a bar with no matching Nestsubbar 0 row drops out.
            wstoolingSql = wstoolingSql + " 	JOIN  (SELECT *  FROM  dbo.NomenclatureGonest WHERE Nestsubbar =0)  WCNF ON WCNF.NestBarid=" + (cnc ? "CASE WHEN MTCNF.siptype=-2 THEN CNF.Nestsubbarkl Else cs.BarId End" : "cs.BarId") + Environment.NewLine;
            wstoolingSql = wstoolingSql + " 	Left join NomenclatureSofnestBarCS SERVICE ON SERVICE.Nestid=CNF.BarId " + Environment.NewLine;
            wstoolingSql = wstoolingSql + " 	left join NomenclatureSofnestBarMEP  MEP  on  MEP.Nestid=STL.Nestid and  MEP.Nestsubbar=STL.Nestsubbar" + Environment.NewLine;
            wstoolingSql = wstoolingSql + " 	Left Join NomenclatureSofnestBar so ON  sO.Nestid =STL.Nestfabid " + Environment.NewLine;
            wstoolingSql = wstoolingSql + " 	Left Join NomenclatureGroupmodelSofnestCAO WLcnc ON  WLcnc.GSKID =MEP.GSKID " + Environment.NewLine;
            // AND binds before OR. A row passes when it has no TransacFromManufimplose, has a
            // steelness and has CTP_Plat 1, or when STL.Nestsubbar is 0 regardless of the rest.
            // The result is sorted by steelness, then by the sub-bar flag.
            wstoolingSql = wstoolingSql + 
                            "     Where   TransacFromManufimplose is null  and STL.steelness is not null and  WLcnc.CTP_Plat=1 or STL.Nestsubbar=0 Order  by steelness,STL.Nestsubbar" + Environment.NewLine;

            // Runs with the same 300-second timeout, and returns the table filled by ref.
            sqlCommand = ConnexionManager.PlmMain.GetCommand(wstoolingSql);
            sqlCommand.CommandTimeout = 300;
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlCommand, ref spTable);

            return spTable;
        }
        /// <summary>
        /// Returns a WHERE fragment, not a query. It opens with " and", so it must follow an
        /// existing condition. It uses the aliases STL, wg, WCNF and HSOMAX, which the receiving
        /// query must define. It ends with "Group By NestBarId)", closing a parenthesis that query
        /// must have opened.
        /// </summary>
        private string GetConditionNestingSteelness()
        {
            string wstoolingSql = "";
            // Each piece ends in a newline, so text appended after the fragment starts on a fresh
            // line.
            wstoolingSql = wstoolingSql + " and  STL.Nestid_Origin=wg.wg_code" + Environment.NewLine;
            wstoolingSql += " and  STL.Nestsubbar=0 and  WCNF.gskid =  STL.steelness " + Environment.NewLine;
            wstoolingSql += " and  HSOMAX.Nestsubbar =0" + Environment.NewLine;
            wstoolingSql += " and  HSOMAX.gskid =  STL.steelness Group By NestBarId) " + Environment.NewLine;
            return wstoolingSql;
        }

        /// <summary>
        /// Builds the nestdet/fabdet request with Sousbar cleared, then fetches its quantities
        /// through Fabdet_Factory rather than PlmMain.
        /// </summary>
        private DataTable GetNestdetFabdetQuantity()
        {
            // The caller's Sousbar value is saved so it can be restored once the request text
            // exists. The factory call then runs with that value back in place.
            bool sousbar = Sousbar;
            Sousbar = false;
            // There is no try/finally, so an exception from RequestNestdetFabdet leaves Sousbar
            // false.
            string request = RequestNestdetFabdet();
            Sousbar = sousbar;
            return Fabdet_Factory.GetDataTableNestdetFabdetQuantity(request);
        }

        /// <summary>
        /// Returns nesting rows, choosing one of two query bodies by Sousbar and with no cnc guard.
        /// Both bodies end in the same closing text, which sorts by steelness, sub-bar flag
        /// descending, NustId and WT_FROM_WG_CODE.
        /// </summary>
        private DataTable GetWsToolingNesting()
        {
            string wstoolingSql;
            DbCommand sqlCommand;
            SP_DataTable spTable = new SP_DataTable();
            #region wstoolingwithmef
            wstoolingSql = "";

 // With Sousbar true, bars are taken from the line's ORI and from each workstation's own tooling
 // list, with sub-bars admitted.
 if(Sousbar){

// Both branches begin with the workgroup code as wgid and the workstation code, so either body
// feeds the same closing text.
wstoolingSql = wstoolingSql + " WG_WORKGROUP.WG_CODE wgid , wst_workstation.WST_CODE as WST_CODE " +"" + Environment.NewLine;
wstoolingSql = wstoolingSql + "   FROM ( SELECT" +DbDistinct+ "" + Environment.NewLine;
// The derived-table column list is the same in both branches, in the same order.
wstoolingSql = wstoolingSql + "       Nestsubbar,SofIdMAt,NatCode,Nestid_Origin,STarWsTool,OTST.Plm_Type AS Plm_TypeTroolNest,CS.Nestid Nestid,Nestid_FromFabdetRef,bar_numero , CS.instock instock,CS.ornum_idsilo ornum_idsilo,CS.ornum_code ornum_code  ,WT_FROM_WG_CODE,WT_TO_WG_CODE,CS.Longant Longant,CS.LongTot LongTot,CS.LoNav LoNav,CS.LoAbr LoAbr,steelness,CS.Decapp Decapp,CS.Decarr Decarr,NDK_STARTPIECENUMBER,NDK_ENDPIECENUMBER,NucIdfrom,Nestqty,CS.NestFabid NestFabid,typeend,Nestkl_FromFabdetRef,NestdetAbid FROM" + Environment.NewLine;
wstoolingSql = wstoolingSql + "		( select ufid,Nestid,Nestsubbar,STarWsTool,Nestid_Origin,Nestid_FromFabdetRef,UsinBarId,sousbar,MATOBJ_DEVSOFTWARE_ID SofIdMAt ,WG_CODE,BarId,numero_plan,designation,ws_on,numero_outillage,libelle,note_etude,bon_a_1ph,bon_a_poste,bon_a_metier,bon_a_couleur,wst_position,orinum_code,numero_usinage,ordre_usinage,sens_usinage,note_usinage,noposte_usinage,emplacement,ref_externe,remplacement,nb_pieces_usinage,instockubication  ,srcnc , isdst    ,inner_part,cnc_typeusin,cnc_otid,usin_wgwsid,cnc_srcnc_devnums,nesttype " + Environment.NewLine;
// The first ValuesCnf source takes bars from the line's ORI through UsinBarId, with NestFabid
// serving as BarId.
wstoolingSql = wstoolingSql + "	FROM(" + DbTop + " 999999999 ValuesCnf.Nestid_Origin,ValuesCnf.Nestid_FromFabdetRef,wg_obj_devsoftware_id,ValuesCnf.NucIdfrom FROM ( select DISTINCT  CS.ornum_code,CS.ornum_idsilo,CS.instock,CS.ufid,CS.nestfabid BarId" + Environment.NewLine;
wstoolingSql = wstoolingSql + " ,CS.nestid,CS.nestfabid,TSout.NumTool NumTool,wst_workstation.wg_ws,Cs.Nestsubbar,STarWsTool,Cs.ordering as inout ,0 ordering,0 WgcodeCnf,wst_workstation.wg_ws Nestid_FromFabdetRef  from dbo.ORI  " + Environment.NewLine;
wstoolingSql = wstoolingSql + "	JOIN dbo.CNF ON dbo.CNF.ORI_CODE_ORI=dbo.ORI.ORI_CODE_ORI LEFT JOIN dbo.Mts_Materielplat MTCNF ON CNF.PlmMat_Id_Final=MTCNF.PlmMat_Id  left  join dbo.WWS WWS  on CNF.ORI_CODE_ORI=WWS.ORI_CODE_ORI  " + Environment.NewLine;
// WWS is joined twice. WWS drives WG_WORKGROUP2, the workgroup later compared with STarWsTool,
// while WWS2 drives the workstation lookup and the SERVICE join.
wstoolingSql = wstoolingSql + "	 Left  join dbo.WWS WWS2  on CNF.ORI_CODE_ORI=WWS2.ORI_CODE_ORI  " + Environment.NewLine;
wstoolingSql = wstoolingSql + "	Left  join dbo.WG_WORKGROUP WG_WORKGROUP2  on WWS.WGXO_WG_CODE=WG_WORKGROUP2.WG_CODE  " + Environment.NewLine;
wstoolingSql = wstoolingSql + "	Left join dbo.WST_WORKSTATION wst_workstation on isnull(WWS2.WST_CODE,CNF.WST_CODE)=wst_workstation.WST_CODE  " + Environment.NewLine;
wstoolingSql = wstoolingSql + "	Left  join dbo.WG_WORKGROUP WG_WORKGROUP  on dbo.wst_workstation.WG_CODE=WG_WORKGROUP.WG_CODE  " + Environment.NewLine;
wstoolingSql = wstoolingSql + "	Left   join dbo.ORT ORT on dbo.wst_workstation.OT_CODE=dbo.ORT.OT_CODE " + Environment.NewLine;
wstoolingSql = wstoolingSql + "	left  join dbo.WGb_workgroup_wstation WGb_workgroup_wstation on wst_workstation.OBJ_DEVSOFTWARE_ID=WGb_workgroup_wstation.WSTOBJ_DEVSOFTWARE_ID and WG_WORKGROUP.OBJ_DEVSOFTWARE_ID=WGb_workgroup_wstation.WGOBJ_DEVSOFTWARE_ID " + Environment.NewLine;
wstoolingSql = wstoolingSql + "	Left  join  Ope_Optype OpeOpen  on WGb_workgroup_wstation.Ope_OpenCode =  OpeOpen.Ope_Opecode and OpeOpen.Ope_Optype =-100  " + Environment.NewLine;
wstoolingSql = wstoolingSql + "	Left  join Ope_Optype as OTST on  wst_workstation.Ope_OpenCode=OTST.Ope_Opecode  and OTST.Ope_OpType=2001  " + Environment.NewLine;
wstoolingSql = wstoolingSql + "      Left  join Ts_Outils TSout on  OTST.Ts_Ouid=TSout.Ts_OuCode  " + Environment.NewLine;
wstoolingSql = wstoolingSql + "	left  join Ope_Optype as OTCNC on  WGb_workgroup_wstation.Ope_OpenCode=OTCNC.Ope_Opecode  " + Environment.NewLine;
wstoolingSql = wstoolingSql + "	Left   join Ope_Optype as O2 on  WG_WORKGROUP.Ope_OpenCode=O2.Ope_Opecode " + Environment.NewLine;
wstoolingSql = wstoolingSql + "	Left join E_Outillage O1 on OTST.OrT_NumOT=O1.OrT_NumOT  " + Environment.NewLine;
wstoolingSql = wstoolingSql + "   Left join E_Outillage O3 on O1.OT_EMP_OrT_NumOT=O3.OrT_NumOT   " + Environment.NewLine;
wstoolingSql = wstoolingSql + "   Left Join Mts_OrigineTransaction As OT  on OT.OrT_NumOT=dbo.ORT.OrT_NumOT and  OT.Ope_OpNum=dbo.ORI.ORI_CODE_ORI " + Environment.NewLine;
wstoolingSql = wstoolingSql + "   Left Join Ope_Optype as STOOL on  OT.Ope_OpenCode=STOOL.Ope_Opecode and STOOL.Ope_OpType =2001  " + Environment.NewLine;
// LIKE with a pattern that holds no wildcard matches only that exact NatCode. The DISTINCT
// subquery gives at most one row per NestBarid, so this join cannot multiply rows.
wstoolingSql = wstoolingSql + "	Left join (select distinct NestBarid from NomenclatureGonest where NatCode like 'MEPABANQ') NomenclatureGonestEpBanq ON Cs.Nestid  =  NomenclatureGonestEpBanq.NestBarId " + Environment.NewLine;
wstoolingSql = wstoolingSql + "	JOIN dbo.NomenclatureSofnestBar CS ON CS.Nestid=ORI.UsinBarId " + Environment.NewLine;
wstoolingSql = wstoolingSql + "	JOIN dbo.NomenclatureSofnestBarCS SERVICE ON SERVICE.Nestid=WWS2.UsinBarId " + Environment.NewLine;
// Only bars with Nestsubbar 0 and an OpeOpen row of op type -100 come from this source.
wstoolingSql = wstoolingSql + "	WHERE OpeOpen.Ope_OpType=-100   and Cs.Nestsubbar=0) ValuesCnf " + Environment.NewLine;
// Second source: rows from each workstation's own tooling list. -1 and NULL fill the origin,
// workgroup id and NucIdfrom, so the column count matches the first source.
wstoolingSql = wstoolingSql + "	Union all select  -1 Nestid_Origin,wst_workstation.wg_ws Nestid_FromFabdetRef,-1 wg_obj_devsoftware_id,NULL NucIdfrom " + Environment.NewLine;
wstoolingSql = wstoolingSql + "  FROM  dbo.WST_WORKSTATION wst_workstation  " + Environment.NewLine;
wstoolingSql = wstoolingSql + "  JOIN ( select DISTINCT CS.instock,CS.ornum_idsilo,CS.ornum_code,CS.ufid,CS.nestid BarId ,NucIdfrom,CS.nestid,CS.nestfabid,TSout.NumTool NumTool,wst_workstation.wg_ws,Cs.Nestsubbar,STarWsTool,Cs.ordering as inout ,0 ordering,0 WgcodeCnf,wst_workstation.wg_ws Nestid_FromFabdetRef   " + Environment.NewLine;
wstoolingSql = wstoolingSql + " From dbo.WST_WORKSTATION wst_workstation " + Environment.NewLine;
// The left join keeps workstations without a supply item, with NucIdfrom NULL.
wstoolingSql = wstoolingSql + "			LEFT JOIN dbo.NucleoSupplyItem ON NucleoSupplyItem.BarId=wst_workstation.UsinBarId " + Environment.NewLine;
// A tooling row must match both the workstation's UsinBarId and its wg_ws.
wstoolingSql = wstoolingSql + "			JOIN dbo.Nomenclatureworkstation_tooling CS ON CS.Nestid=wst_workstation.UsinBarId   and  Cs.STarWsTool=wst_workstation.wg_ws  " + Environment.NewLine;
wstoolingSql = wstoolingSql + " Left join Ope_Optype as OTST on  wst_workstation.Ope_OpenCode=OTST.Ope_Opecode and OTST.Ope_OpType=2001  " + Environment.NewLine;
wstoolingSql = wstoolingSql + " Left  join Ts_Outils TSout on  OTST.Ts_Ouid=TSout.Ts_OuCode " + Environment.NewLine;
// Sub-bar rows (Nestsubbar 1) pass freely. Nestsubbar 0 rows also need NucIdfrom other than -1 and
// a Nestid other than the listed one. A NULL NucIdfrom fails the != test, so such rows are
// dropped.
wstoolingSql = wstoolingSql + " WHERE ((CS.Nestsubbar =0 and NucIdfrom !=-1 and CS.Nestid !=36187) or CS.Nestsubbar =1) ) ValuesCnf  " + Environment.NewLine;
// The right join keeps each bar. Because AND binds before OR, a bar is admitted when it is a
// non-obsolete sub-bar or when ValuesCnf matched it. The outer test then keeps bars tied to the
// workgroup by origin or by STarWsTool.
wstoolingSql = wstoolingSql + "	right join dbo.NomenclatureSofnestBar CS ON CS.Nestid=ValuesCnf.Nestid_FromBar  Where Convert(int,CS.sousbar)=1 and CS.nestobsolete=0 or  ValuesCnf.Nestsubbar is not NULL  ) CS  WHERE  Cs.Nestid_Origin=WG_WORKGROUP.WG_CODE or  Cs.STarWsTool=WG_WORKGROUP.wg_ws    " + Environment.NewLine;
wstoolingSql = wstoolingSql + "	Left Join dbo.NomenclatureSofnestBar so ON  sO.Nestid =CS.NestFabid  " + Environment.NewLine;
// The WCNF key depends on the bar. Nestsubbar 0 uses BarId. A sub-bar uses its own Nestid when
// STarWsTool equals WG_WORKGROUP2's code, and -1 otherwise. For example, sub-bar 812 with a
// matching STarWsTool joins WCNF.NestBarId 812.
wstoolingSql = wstoolingSql + "	Left join dbo.NomenclatureGonest WCNF ON  WCNF.Nestsubbar =0 and  Case when CS.Nestsubbar =0 Then  CS.BarId Else case When STarWsTool=WG_WORKGROUP2.WG_CODE Then  CS.Nestid  Else  -1 End End=WCNF.NestBarId  " + Environment.NewLine;
wstoolingSql = wstoolingSql + "	Left join NomenclatureGonest  CTST ON  CTST.Nestid=WCNF.NestBarId  and CTST.Nestsubbar=WCNF.Nestsubbar  " + Environment.NewLine;
// WLcnc is reached through the gskid of the WCNF row.
wstoolingSql = wstoolingSql + "	Left join NomenclatureGroupmodelSoftnestCAO WLcnc    ON  WLcnc.NestBarId=WCNF.gskid " + Environment.NewLine;
wstoolingSql = wstoolingSql + " 	left join dbo.WWT WST_WWT  on wst_workstation.wg_ws=WST_WWT.WT_FROM_WG_CODE  " + Environment.NewLine;
// WCNF.typeend 1 in WHERE drops bars with no WCNF match. This text has no trailing newline; the
// closing fragment appended after the if/else begins with spaces, which keeps the tokens apart.
wstoolingSql = wstoolingSql + "	WHERE   CS.Nestid != 36002 and CS.NestdetAbid != 50397 and WCNF.typeend=1  ";

}else{
// With Sousbar false, bars come from NomenclatureSofnestBar paired with their fabrication parent,
// and the workstation is reached through STarWsTool.
wstoolingSql = wstoolingSql + " WG_WORKGROUP.WG_CODE wgid , wst_workstation.WST_CODE as WST_CODE  " + Environment.NewLine;
wstoolingSql = wstoolingSql + "	  FROM (SELECT " +DbDistinct+ " " + Environment.NewLine;
wstoolingSql = wstoolingSql + "   Nestsubbar,SofIdMAt,NatCode,Nestid_Origin,STarWsTool,OTST.Plm_Type AS Plm_TypeTroolNest,CS.Nestid Nestid ,Nestid_FromFabdetRef,bar_numero , CS.instock instock,CS.ornum_idsilo ornum_idsilo,CS.ornum_code ornum_code ,WT_FROM_WG_CODE,WT_TO_WG_CODE,CS.Longant Longant,CS.LongTot LongTot,CS.LoNav LoNav,CS.LoAbr LoAbr,steelness,CS.Decapp Decapp,CS.Decarr Decarr,NDK_STARTPIECENUMBER,NDK_ENDPIECENUMBER,NucIdfrom,Nestqty,CS.NestFabid NestFabid,typeend,Nestkl_FromFabdetRef,NestdetAbid" + Environment.NewLine;
wstoolingSql = wstoolingSql + "	FROM(" + DbTop + " 999999999" + Environment.NewLine;
wstoolingSql = wstoolingSql + "	ValuesCnf.Nestid_Origin,ValuesCnf.Nestid_FromFabdetRef  FROM (" + DbDistinct + " ";
wstoolingSql = wstoolingSql + " CS.ornum_code,CS.ornum_idsilo,CS.instock,CS.ufid,CS.nestfabid BarId,CS.nestid,CS.nestfabid,TSout.NumTool NumTool,isnull(wt_from_wg_code,WgcodeCnf) wg_ws,Cs.Nestsubbar,STarWsTool,Cs.ordering as inout  ,0 ordering,0 WgcodeCnf,CNF.WST_CODE Nestid_FromFabdetRef   " + Environment.NewLine;
wstoolingSql = wstoolingSql + "		from NomenclatureSofnestBar ban " + Environment.NewLine;
// The right join keeps each CS bar. ban is the bar whose Nestid equals CS.NestFabid, and it is
// NULL when there is none.
wstoolingSql = wstoolingSql + "	right join dbo.NomenclatureSofnestBar CS ON CS.NestFabid=ban.Nestid    " + Environment.NewLine;
// WCNF must match BarId, origin workgroup and Nestsubbar 0 together, while WCNF2 matches the bar's
// own Nestid.
wstoolingSql = wstoolingSql + "	 	 left join NomenclatureGonest WCNF ON  CS.BarId =WCNF.NestBarId and CS.STarWsTool=WCNF.Nestid_Origin and  WCNF.Nestsubbar =0   " + Environment.NewLine;
wstoolingSql = wstoolingSql + "	 	 left join NomenclatureGonest WCNF2 ON   CS.Nestid =WCNF2.NestBarId and WCNF2.Nestsubbar =0   " + Environment.NewLine;
// The piece number compared with Nestsubbar depends on the parent: NDK_ENDPIECENUMBER with no ban
// row, NDK_STARTPIECENUMBER with one.
wstoolingSql = wstoolingSql + "	 	left  join CaPartie CTPST on  WCNF2.CTP_Numero=CTPST.CTP_Numero  and  WCNF2.CTPPA_Revision=CTPST.CTPPA_Revision and Cs.Nestsubbar= case  when ban.Nestid is null Then  NDK_ENDPIECENUMBER Else NDK_STARTPIECENUMBER End " + Environment.NewLine;
// NULLIF turns a -1 target into NULL, so isnull falls back to WgcodeCnf. wt_to_wg_code -1 with
// WgcodeCnf 12 joins WG_CODE 12, while a target of 7 joins 7.
wstoolingSql = wstoolingSql + "		left  join WST_WORKSTATION WGxoOccurs ON isnull(NULLIF(wt_to_wg_code,-1),WgcodeCnf)=WGxoOccurs.WG_CODE  " + Environment.NewLine;
wstoolingSql = wstoolingSql + " 	left  join " + Environment.NewLine;
// affacf1 keeps the latest qfr_date per AffCodePerform, AffIdPerform and ope_idPerform, counting
// only rows where both operation ids are set. It is joined on the line's AFF_CODE.
wstoolingSql = wstoolingSql + "		(select AffCodePerform,AffIdPerform,affacf2.ope_idPerform, Max(qfr_date) as qfr_date  from ProgressionAffaireOperationavanc Left pr join AFFAIREOPERATION_REALISEE affacf2 on pr.Par_Id2=affacf2.par_id    where affacf2.ope_idPerform is not null and  pr.ope_idPerform is not null and  AffAcf2 = AffAc2 Group By  AffCodePerform,AffIdPerform,ope_idPerform)  affacf1  on  affacf1.AffCodePerform=CNF.AFF_CODE    " + Environment.NewLine;
// OpeOpen must also be the operation found in affacf1, so only operations with such a performance
// row match.
wstoolingSql = wstoolingSql + "		Left  join Ope_Optype OpeOpen  on WGxoOccurs.Ope_OpenCode =  OpeOpen.Ope_Opecode and OpeOpen.Ope_Optype =-100 and affacf1.ope_idPerform=OpeOpen.Ope_ID  " + Environment.NewLine;
wstoolingSql = wstoolingSql + "		left join dbo.MTS_DEVIS MTS_DEVIS on MTS_DEVIS.CNF_CODE_CNF=WCNF2.CNF_CODE_CNF    where WCNF.CNF_CODE_CNF is null  and CS.Nestsubbar So or CS.CNF_CODE_CNF is not NULL " + Environment.NewLine;
wstoolingSql = wstoolingSql + "	) ValuesCnf)  CS     left Join  dbo.NomenclatureSofnestBar so ON  sO.Nestid =CS.nestfabid  " + Environment.NewLine;
// This inner join follows a left join, so bars whose workgroup has no workstation are dropped.
wstoolingSql = wstoolingSql + "	 Left join WG_WORKGROUP WG_WORKGROUP on CS.STarWsTool=WG_WORKGROUP.WG_CODE JOIN WST_WORKSTATION wst_workstation on wst_workstation.WG_CODE=WG_WORKGROUP.WG_CODE " + Environment.NewLine;
wstoolingSql = wstoolingSql + "	 Left join Ope_Optype as OTST on  wst_workstation.Ope_OpenCode=OTST.Ope_Opecode and OTST.Ope_OpType=2001 " + Environment.NewLine;
wstoolingSql = wstoolingSql + "      Left  join Ts_Outils TSout on  OTST.Ts_Ouid=TSout.Ts_OuCode  " + Environment.NewLine;
// Like the other branch, this text ends without a newline and relies on the leading spaces of the
// closing fragment.
wstoolingSql = wstoolingSql + "	WHERE  wST_WWT.Nodegre =0  and CS.typeend=37  ";
}
            // Sorting Nestsubbar descending puts sub-bar rows (1) ahead of whole-bar rows (0)
            // within each steelness. NustId and WT_FROM_WG_CODE break the remaining ties.
            wstoolingSql = wstoolingSql + "     )  as Z  Order by steelness,Nestsubbar Desc,CS.NustId ,WT_FROM_WG_CODE" + Environment.NewLine;
            // Executes the same way as the other queries: a 300-second timeout, with the table
            // filled by ref and returned.
            sqlCommand = ConnexionManager.PlmMain.GetCommand(wstoolingSql);
            sqlCommand.CommandTimeout = 300;
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlCommand, ref spTable);
            return spTable;
            #endregion
        }
    }
}
