/*
 * Builds and runs three SQL queries over nesting, sheet, activity and machine tables, and returns
 * each result as a filled table. GetMefPriorities lists the machine and group combinations that
 * still have work for one plan copy, with its priority column chosen by Param.ProdPriorityMode.
 * GetAllForServiceCleaning returns nesting and sheet details narrowed by a clause the caller
 * supplies. GetForStandardMefExport builds one export row per nesting and machine, with document,
 * gas and tool-group fields derived in SQL. Each method builds its SQL as a string, turns it into
 * a DbCommand through ConnexionManager.Default and binds any parameters; GetSPTableEtDataAdapter
 * then returns the table and stores its adapter in the class-level dbDataAdapter field, so each
 * call replaces the adapter left by the previous one. Exceptions are logged and not rethrown, so
 * callers must check for a null table.
 */
using Core = ValvoNia;
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;

namespace NormeLin.Plm.Fabjob
{
    public static partial class Fabjob_Factory
    {
        /// <summary>
        /// Returns the machine, ende and group combinations that still have work for plan copy
        /// cpyId, or null if the query throws. Two SELECTs are joined by UNION. The first reads the
        /// group from Nestbar.gruId and the second from ST_NestGroupingActivity.grZon_Id, which the
        /// join makes equal to Nestbar.zgcId. UNION keeps the first SELECT's column names, so both
        /// kinds of group land under gruId.
        /// </summary>
        public static DataTable GetMefPriorities(int cpyId)
        {
            // Filled through the out argument of GetSPTableEtDataAdapter further down.
            SP_DataTable dataTable = null;

            try
            {
                string strSql = "";
                // Each fragment ends with Environment.NewLine. The '--' SQL line comments appended
                // further down rely on it, since without it they would swallow the text that
                // follows them.
                strSql += "SELECT" + Environment.NewLine;
                strSql += "Machine.macId," + Environment.NewLine;
                strSql += "machine.Plm_Mac_MachCode," + Environment.NewLine;
                strSql += "machine.Plm_Mac_MachLib," + Environment.NewLine;
                strSql += "Activity.ende," + Environment.NewLine;
                strSql += "Nestbar.gruId" + Environment.NewLine;
                // Adds the priority column under the name grugeneral: Plm_Mac_ScsOrder for
                // Optimization, Plm_Fab_OfMefScsOrder for GroupPriority. Any other mode adds no
                // grugeneral column.
                switch (Param.ProdPriorityMode)
                {
                    case ValvoNia.Base.Enums.ProdPriorityMode.Optimization:
                        strSql += "                      ,Machine.Plm_Mac_ScsOrder as grugeneral" + Environment.NewLine;
                        break;
                    case ValvoNia.Base.Enums.ProdPriorityMode.GroupPriority:
                        strSql += "                       ,machine.Plm_Fab_OfMefScsOrder as grugeneral" + Environment.NewLine;
                        break;
                    default:
                        break;
                }
                strSql += "           ,activity.Plm_wsa_GazFalse " + Environment.NewLine;

                strSql += "           FROM nestbar " + Environment.NewLine;

                strSql += "           INNER JOIN Sheet" + Environment.NewLine;
                strSql += "           ON nestbar.sheId=Sheet.sheId" + Environment.NewLine;

                // The first SELECT reads no column from this table, so the join only filters:
                // nestbar rows whose zgcId has no grouping row are dropped.
                strSql += "           INNER JOIN ST_NestGroupingActivity" + Environment.NewLine;
                strSql += "           ON Nestbar.zgcId = ST_NestGroupingActivity.grZon_Id " + Environment.NewLine;

                strSql += "           INNER JOIN Activity" + Environment.NewLine;
                strSql += "           ON Nestbar.acvidR = Activity.acvid" + Environment.NewLine;

                strSql += "           INNER JOIN nestings" + Environment.NewLine;
                strSql += "           ON nestbar.nesidR = nestings.nesid" + Environment.NewLine;

                strSql += "           INNER JOIN abcdocs" + Environment.NewLine;
                strSql += "           ON abcdocs.nesidR = nesid" + Environment.NewLine;

                strSql += "           INNER JOIN PlanProd" + Environment.NewLine;
                strSql += "           ON PlanProd.ppIdus = abcdocs.ppIdus" + Environment.NewLine;

                // RIGHT JOIN keeps Machine rows that have no activity. Such rows carry NULL
                // Activity, PlanProd, Nestbar and Sheet columns, so the WHERE conditions below
                // still exclude them.
                strSql += "           RIGHT JOIN Machine" + Environment.NewLine;
                strSql += "           ON activity.macid =Machine.macid" + Environment.NewLine;

                // Optimization keeps every machine coded FAB. GroupPriority also requires
                // Plm_Fab_OfMefScsOrder = 1. The AND conditions appended next extend the clause
                // opened here.
                switch (Param.ProdPriorityMode)
                {
                    case ValvoNia.Base.Enums.ProdPriorityMode.Optimization:
                        strSql += "       WHERE machine.Plm_Mac_MachCode = 'FAB'" + Environment.NewLine;
                        break;
                    case ValvoNia.Base.Enums.ProdPriorityMode.GroupPriority:
                        strSql += "       WHERE Machine.Plm_Mac_MachCode = 'FAB' and Machine.Plm_Fab_OfMefScsOrder = 1" + Environment.NewLine;
                        break;
                    default:
                        break;
                }

                // A row counts only if its nestbar has a positive ncint, its sheet has a positive
                // sheResidual and its activity has no ce value. @CpyId takes its value from cpyId
                // when the parameter is bound below.
                strSql += "       AND PlanProd.plpcopyid = @CpyId" + Environment.NewLine;
                strSql += "       AND Activity.ce IS NULL" + Environment.NewLine;
                strSql += "       AND Nestbar.ncint > 0" + Environment.NewLine;
                strSql += "       AND sheet.sheResidual > 0" + Environment.NewLine;
                // Collapses rows to one per machine, ende and gruId combination. Plm_Mac_ScsOrder
                // is in this list whatever column the mode chose for grugeneral.
                strSql += "  GROUP BY machine.macId,machine.Plm_Mac_MachCode,machine.Plm_Mac_MachLib,activity.ende,nestbar.gruId,machine.Plm_Mac_ScsOrder" + Environment.NewLine;

                // Appends only a SQL line comment, which the database ignores. The trailing
                // NewLine ends the comment before UNION, so the second SELECT still runs.
                switch (Param.ProdPriorityMode)
                {
                    case ValvoNia.Base.Enums.ProdPriorityMode.Optimization:
                        strSql += "                      --,machine.Plm_Mac_ScsOrder orderby desc ,activity.ende desc" + Environment.NewLine;
                        break;
                    case ValvoNia.Base.Enums.ProdPriorityMode.GroupPriority:
                        strSql += "                       --,machine.Plm_Fab_OfMefScsOrder orderby desc ,activity.ende desc" + Environment.NewLine;
                        break;
                    default:
                        break;
                }
                // UNION rather than UNION ALL, so rows repeated within or between the two halves
                // appear once.
                strSql += "   UNION" + Environment.NewLine;
                strSql += "SELECT" + Environment.NewLine;
                strSql += "Machine.macId," + Environment.NewLine;
                strSql += "machine.Plm_Mac_MachCode," + Environment.NewLine;
                strSql += "machine.Plm_Mac_MachLib," + Environment.NewLine;
                strSql += "Activity.ende," + Environment.NewLine;
                // Because of the join on Nestbar.zgcId, this column yields the nestbar's zgcId,
                // where the first half yields gruId.
                strSql += "ST_NestGroupingActivity.grZon_Id," + Environment.NewLine;
                // Makes the same column choice as the first half, so both halves have matching
                // column counts for the UNION in these two modes.
                switch (Param.ProdPriorityMode)
                {
                    case ValvoNia.Base.Enums.ProdPriorityMode.Optimization:
                        strSql += "machine.Plm_Mac_ScsOrder as grugeneral" + Environment.NewLine;
                        break;
                    case ValvoNia.Base.Enums.ProdPriorityMode.GroupPriority:
                        strSql += "machine.Plm_Fab_OfMefScsOrder as grugeneral" + Environment.NewLine;
                        break;
                    default:
                        break;
                }
                strSql += "           ,activity.Plm_wsa_GazFalse " + Environment.NewLine;
                // A line comment only, as in the first half; its NewLine keeps FROM outside the
                // comment.
                switch (Param.ProdPriorityMode)
                {
                    case ValvoNia.Base.Enums.ProdPriorityMode.Optimization:
                        strSql += "                      --,machine.Plm_Mac_ScsOrder orderby desc ,activity.ende desc" + Environment.NewLine;
                        break;
                    case ValvoNia.Base.Enums.ProdPriorityMode.GroupPriority:
                        strSql += "                       --,machine.Plm_Fab_OfMefScsOrder orderby desc ,activity.ende desc" + Environment.NewLine;
                        break;
                    default:
                        break;
                }
                strSql += "           FROM nestbar " + Environment.NewLine;

                strSql += "           INNER JOIN Sheet" + Environment.NewLine;
                strSql += "           ON nestbar.sheId=Sheet.sheId" + Environment.NewLine;

                strSql += "           INNER JOIN ST_NestGroupingActivity" + Environment.NewLine;
                strSql += "           ON Nestbar.zgcId = ST_NestGroupingActivity.grZon_Id " + Environment.NewLine;

                strSql += "           INNER JOIN Activity" + Environment.NewLine;
                strSql += "           ON Nestbar.acvidR = Activity.acvid" + Environment.NewLine;

                strSql += "           INNER JOIN nestings" + Environment.NewLine;
                strSql += "           ON nestbar.nesidR = nestings.nesid" + Environment.NewLine;

                strSql += "           INNER JOIN abcdocs" + Environment.NewLine;
                strSql += "           ON abcdocs.nesidR = nesid" + Environment.NewLine;

                strSql += "           INNER JOIN PlanProd" + Environment.NewLine;
                strSql += "           ON PlanProd.ppIdus = abcdocs.ppIdus" + Environment.NewLine;

                strSql += "           RIGHT JOIN Machine" + Environment.NewLine;
                strSql += "           ON activity.macid = Machine.macid" + Environment.NewLine;

                // Filters only on the FAB code, so in GroupPriority mode this half is not limited
                // to Plm_Fab_OfMefScsOrder = 1 as the first half is.
                strSql += "           WHERE machine.Plm_Mac_MachCode = 'FAB'   AND PlanProd.plpcopyid = @CpyId" + Environment.NewLine;

                strSql += "           AND Activity.ce is null" + Environment.NewLine;
                strSql += "           AND Nestbar.ncint > 0" + Environment.NewLine;
                strSql += "           AND sheet.sheResidual > 0" + Environment.NewLine;
                // Unlike the first half, this grouping includes Plm_wsa_GazFalse, so rows that
                // differ only in that flag stay separate.
                strSql += "  GROUP BY machine.macId,machine.Plm_Mac_MachCode,machine.Plm_Mac_MachLib,activity.ende,st_nestgroupingactivity.grZon_id,machine.Plm_Mac_ScsOrder,activity.Plm_wsa_GazFalse" + Environment.NewLine;



                // Both halves refer to @CpyId, and both take their value from cpyId.
                DbCommand cmd = ConnexionManager.Default.GetCommand(strSql);
                ConnexionManager.Default.AddParameter(cmd, "CpyId", DbType.Int32, cpyId);
                // GetSPTableEtDataAdapter fills dataTable through the out argument and returns the
                // adapter, which goes into the shared dbDataAdapter field.
                dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, out dataTable);
                return dataTable;
            }
            catch (Exception ex)
            {
                // Logged and not rethrown, so the caller receives null.
                Log.WriteLog(ex, "GetAllFrom", "", false);
                return null;
            }
        }


        /// <summary>
        /// Returns nesting, document alias and sheet details for the Sheet, nestbar, nestings and
        /// abcdocs join. whereClause is appended verbatim, so it must carry its own WHERE keyword
        /// and use the table names of this query. A null or empty clause returns every joined row,
        /// and no parameters are bound, so all values must already be inside the clause.
        /// </summary>
        public static DataTable GetAllForServiceCleaning(string whereClause)
        {
            // Starts as null. C# treats null as empty in string +=, so the first append yields
            // plain "SELECT" followed by a newline.
            string strSql = default(string);
            DbCommand cmd = default(DbCommand);
            SP_DataTable dtResult = null;
            try
            {
                strSql += "SELECT" + Environment.NewLine;
                // abcdocs.nesidR is returned as nesid. The sheet revision is renamed revnuSheet so
                // it does not share a name with nestings.revnu in the result.
                strSql += "abcdocs.nesidR as nesid," + Environment.NewLine;
                strSql += "nestings.nesection," + Environment.NewLine;
                strSql += "nestings.nepos," + Environment.NewLine;
                strSql += "nestings.nesens," + Environment.NewLine;
                strSql += "nestings.nerotate," + Environment.NewLine;
                strSql += "nestings.zelbin," + Environment.NewLine;
                strSql += "abcdocs.adocaliasrefidrA as aliasidR," + Environment.NewLine;
                strSql += "nestings.revnu," + Environment.NewLine;
                strSql += "sheet.mqid," + Environment.NewLine;
                strSql += "sheet.couleurint," + Environment.NewLine;
                strSql += "sheet.couleurext," + Environment.NewLine;
                // Exposes maxqty as TotalAvailable, selObjBuffer as Buffer and selObjSpot as Spot.
                strSql += "sheet.maxqty  AS TotalAvailable," + Environment.NewLine;
                strSql += "sheet.selObjBuffer as Buffer," + Environment.NewLine;
                strSql += "sheet.selObjSpot as Spot," + Environment.NewLine;
                strSql += "sheet.revnu as revnuSheet" + Environment.NewLine;
                strSql += "FROM Sheet" + Environment.NewLine;
                strSql += "INNER JOIN nestbar" + Environment.NewLine;
                strSql += "  ON Sheet.sheid = nestbar.sheid" + Environment.NewLine;
                strSql += "INNER JOIN nestings" + Environment.NewLine;
                strSql += "  ON nestings.nesid = nestbar.nesidr" + Environment.NewLine;
                strSql += "INNER JOIN abcdocs" + Environment.NewLine;
                strSql += "  ON abcdocs.nesidR = nestings.nesid" + Environment.NewLine;

                
                // Two leading spaces keep the clause apart from the last join condition.
                if (!string.IsNullOrEmpty(whereClause))
                    strSql += "  "+ whereClause + Environment.NewLine;

                cmd = ConnexionManager.Default.GetCommand(strSql);
                dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, out dtResult);
            }
            catch (Exception ex)
            {
                // Logged and not rethrown. dtResult is returned as it stands, which is null unless
                // it was already filled.
                Log.WriteLog(ex, "GetAllFrom", "", false);
            }

            return dtResult;
        }



        /// <summary>
        /// Builds export rows for nesting activities. Sheet, document, gas, nozzle and tool-group
        /// columns are derived in the inner query sstr, then reduced to one row per nesid and
        /// macid. Rows are ordered by act_sy_cpt, then selOpDaMin descending, then acvid. A
        /// non-empty nestingIdList limits rows to those nestings; null or empty exports every row
        /// the joins produce. Returns null if building the command throws.
        /// </summary>
        public static SP_DataTable GetForStandardMefExport(int mefId, List<int> nestingIdList)
        {

            DbCommand cmd = null;
            SP_DataTable dtResult = null;
            try
            {
                // The fragments are joined without newlines, so each needs a space at its edge or
                // two words fuse. The outer list picks columns from sstr by the aliases defined
                // inside it.
                string strSql = "SELECT" +
                        "    macid, " +
                        "    macCode, " +
                        "    macLibelle, " +
                        "    selOpDaMin, " +
                        " sheCode, " +
                        " sheName, " +
                        " sheDorrevikSize, " +
                        " sheWidth, " +
                        " sheLong, " +
                        " sheQty, " +
                        " shePrice, " +
                        "sheSel, " +
                        "nesection, " +
                        " nepos, " +
                        " nesens, " +
                        " nerotate, " +
                        "acvid, " +
                        "ende, " +
                        " nctype, " +
                        " zelbin, " +
                        " catCode, " +
                        " catLabel, " +
                        " adocQty, " +
                        " docCode, " +
                        " subName, dosidR," +
                        " docCode3D, " +
                        " zonname, " +
                        " ppidus, " +
                        " adocRevnu, " +
                        " toleDecoupe, " +
                        "syop " ;

                // selOpDaMin is Plm_wsa_Mul times Plm_Op_DaParams, divided by 100 and truncated to
                // an integer: 150 and 7 give 1050 / 100 = 10.5, returned as 10. sheDorrevikSize is
                // truncated to one decimal, so 2.37 becomes 2.3.
                strSql += "FROM" +
                        "    (SELECT" +
                        "        activity.macid, " +
                        "        machine.Plm_Mac_MachCode AS macCode, " +
                        "        machine.Plm_Mac_MachLib AS macLibelle, " +
                        "        TRUNCATE((activity.Plm_wsa_Mul*machine.Plm_Op_DaParams)/100,0) AS selOpDaMin, " +
                        "        Sheet.sheCode, " +
                        "        Sheet.sheName, " +
                        "        TRUNCATE(Sheet.sheDorrevikSheetSize,1) AS sheDorrevikSize, " +
                        "        TRUNCATE(Sheet.sheDorrevikSheetWidth,nd) AS sheWidth, " +
                        "        TRUNCATE(Sheet.sheDorrevikSheetLong,nd) AS sheLong, " +
                        "        Sheet.sheResidual AS sheQty, " +
                        "        Sheet.shePrice, " +
                        "        GetSheetQuality.sheSel, " +
                        "        nestings.nesection, " +
                        "        nestings.nepos, " +
                        "        nestings.nesens, " +
                        "        nestings.nerotate, " +
                        "        activity.acvid, " +
                        "        activity.ende, " +
                        "        nestbar.nctype, " +
                        "        nestings.zelbin, " +
                        "        ComponentCategory.catCode, " +
                        "        ComponentCategory.catLabel, " +
                        "        nestbar.ncint AS adocQty, " +
                        "        1 AS adocRevnu, " +
                        " ST_NestGroupingActivity.grZon_id,"+
                        " activity.act_sy_cpt ,";
               // When Core.Base.Param.strSyop is not blank it is pasted into the SQL after
               // "activity.sy_op +". A value of 5 yields "activity.sy_op + 5 as syop". A blank or
               // null value leaves sy_op unchanged.
               if(string.IsNullOrWhiteSpace(Core.Base.Param.strSyop))
                strSql += " activity.sy_op as syop ,"; 
                else
                strSql += " activity.sy_op + "+ Core.Base.Param.strSyop + " as syop ,";
                
                // mate comes from the stock-type row joined below; density comes from the
                // activity.
                strSql += " StockType.Stocktype_Inst_ParamVal as mate,"+
                          " activity.Plm_Inst_Density as density," 
                
                        ;

                 // When ende is 0 the document columns come from the sheet: sheCode, sheName,
                 // nesidR and an empty 3D name. Otherwise they come from cmpCode, cmpLabel, dosidR
                 // and dosname3D. service_name uses actAc.withName only when activity.with is 1
                 // and the name is non-empty, else zelbin. A null or empty Gaz1 gives service_gas
                 // '' and service_nozzle '100'; otherwise Gaz1 and cu_Pu_pu. itgId takes the
                 // activity's TopGroup when it is above 0; otherwise it takes the machine's
                 // TopGroup.
                 strSql += "           CASE" +
                        "               WHEN activity.ende = 0" +
                        "                               THEN" +
                        "                                   Sheet.sheCode" +
                        "                               ELSE" +
                        "                                   activity.cmpCode" +
                        "               END docCode, " +

                        "        CASE" +
                        "               WHEN activity.ende = 0" +
                        "                               THEN" +
                        "                                   Sheet.sheName" +
                        "                               ELSE" +
                        "                                   activity.cmpLabel" +
                        "               END subName, " +
                        " nestings.nesid,"+
                        " nestbar.ncintva, "+

                       " CASE" +
                        "  WHEN activity.ende = 0" +
                        "                THEN" +
                        "                     abcdocs.nesidR" +
                        "                ELSE" +
                        "                    abcdocs.dosidR" +
                        "  END dosidR, " +

                        "        CASE" +
                        "             WHEN activity.ende = 0" +
                        "                THEN" +
                        "                    ''" +
                        "                ELSE " +
                        "                    abcdocs.dosname3D" +
                        "        END docCode3D, " +
                        " CASE  " +
                        " WHEN (activity.with = 1 and actAc.withName != '') " +
                        " THEN (SELECT code FROM (SELECT code,1.* FROM(SELECT actAc.withName as code)x )  x )  " +
                        " ELSE nestings.zelbin "+
    
                        " END  " +

                        " as service_name,  " +

                        " CASE " +
                        " WHEN (activity.Plm_Wsa_Gaz1 IS NULL OR activity.Plm_Wsa_Gaz1 like '') THEN ''" +
                        " ELSE" +
                        " activity.Plm_Wsa_Gaz1 " +
                        " END as service_gas," +
                       

                        " CASE " +
                        " WHEN (activity.Plm_Wsa_Gaz1 IS NULL OR activity.Plm_Wsa_Gaz1 like '') THEN '100'" +
                        " ELSE" +
                        " activity.cu_Pu_pu " +
                        " END as service_nozzle," +



                        " CASE " +
                        " WHEN (activity.Plm_Inst_TopGroup > 0) " +
                        " THEN " +
                        " activity.Plm_Inst_TopGroup " +
                        " ELSE" +
                        " (SELECT Machine.Plm_Inst_TopGroup FROM Machine WHERE macid= activity.macid)" +
                        " END as itgId,  " +
                        " Machine.Plm_Plan_NestBar_LimitType as plan_nestBar_limitType,  " +
                        " ST_Gaz.gazLabel as gas," +
                        " STGASTECH.gzmlabel as gastech, activity.cu_Pu_pu as pu_pu," +
                        " activity.Plm_Wsa_Gaz_thickness, " +
                        " activity.Plm_Wsa_Gaz_gastech," +
                        " activity.Plm_Wsa_Gaz_addon," +
                        " activity.Plm_wsa_GazFalse" +
                        " FROM Sheet" +
                        "    INNER JOIN nestbar" +
                        "       ON Sheet.sheid = nestbar.sheid" +
                        "    INNER JOIN nestings" +
                        "      ON nestings.nesid = nestbar.nesidr" +
                        "    INNER JOIN Activity" +
                        "       ON Activity.acvid = nestbar.acvidR" +
                        "   INNER JOIN Machine" +
                        "       ON Machine.macid = activity.macid" +
                        "   INNER JOIN abcdocs" +
                        "      ON abcdocs.nesidR = nestings.nesid" +
                        "    INNER JOIN PlanProd" +
                        "      ON PlanProd.ppIdus = abcdocs.ppIdus" +
                        "   LEFT JOIN GetSheetQuality" +
                        "       ON GetSheetQuality.sheaQLIDr = Sheet.sheaQLIDr" +
                        "   LEFT JOIN ComponentCategory" +
                        "       ON ComponentCategory.catid = nestbar.catidR";
                // Inner joins drop activities that have no stock-type row or no grouping zone.
                // actAc matches on the sheet code and on the document code stored under the named
                // Plm_Multiple_Params entry; that subquery must return at most one row. IFNULL
                // picks the gas from the DataDimKey colour mapping, or else from the machine's
                // default gas. DorrevikMateGasTech matches only for that default gas, the sheet's
                // material, and a size within epLBorn..epUBorn inclusive (size 3 with bounds 2 and
                // 5 matches). It supplies gastech.
                strSql += " INNER JOIN case_instances_task_stocktype StockType on StockType.Stocktype_Inst_ActivityId = Activity.acvid" +
                            " INNER JOIN ST_NestGroupingActivity ON Nestbar.zgcId = ST_NestGroupingActivity.grZon_Id " +
                            " LEFT JOIN Plm_Actions_CmpAssociations actAc ON actAc.cmpCode = Sheet.sheCode AND actAc.docCode = ( select Plm_Multiple_Param_Value from Plm_Multiple_Params where Plm_Multiple_Param_name = 'FMEF.ASSOCIATION.ACTION.PLM.LOADING.DEFAULT.VALUE.NAME')" +
                            " LEFT JOIN DataDimKey ON DataDimKey.cpyid = Sheet.couleurint AND DataDimKey.cpypath = 'BACKUP CONTAINER>3> COULEURS 3D>1- ACIER' " +
                            " LEFT JOIN machine m ON m.macId = activity.macid" +
                            " LEFT JOIN ST_Gaz ON ST_Gaz.gaz_ID = IFNULL(DataDimKey.cpykeyid,m.Plm_Fab_Gaz_Default_Fondeur) " +
                            " LEFT JOIN DorrevikMateGasTech ON DorrevikMateGasTech.gazid = ST_Gaz.gaz_ID AND DataDimKey.cpykeyid is null AND m.Plm_Fab_Gaz_Default_Fondeur = ST_Gaz.gaz_ID AND Sheet.mqid = DorrevikMateGasTech.mqid AND (Sheet.sheDorrevikSheetSize >= DorrevikMateGasTech.epLBorn AND Sheet.sheDorrevikSheetSize <= DorrevikMateGasTech.epUBorn)" +
                            " LEFT JOIN STGASTECH ON STGASTECH.gzcId = DorrevikMateGasTech.gzcId";
               

                // The id filter is added only for a non-empty list. The same test guards the
                // binding of nestingIdList below, so the clause and its parameter appear together.
                if (nestingIdList != null && nestingIdList.Count > 0)
                    strSql += "    WHERE nestbar.nesidR in ({0})";

                // Closes sstr and groups it into one row per nesid and macid pair. act_sy_cpt can
                // order the result even though the outer list does not return it.
                strSql += ")sstr GROUP BY nesid, macid ORDER BY act_sy_cpt, selOpDaMin desc, acvid ASC";


                cmd = ConnexionManager.Default.GetCommand(strSql);

                // Binds the list through ConnexionManager.PlmMain cast to ConnectionMsSqlBase
                // rather than through Default. If PlmMain is of another type the cast throws, and
                // the catch below logs it.
                if (nestingIdList != null && nestingIdList.Count > 0)
                    ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(cmd, "nestingIdList", nestingIdList);

                ConnexionManager.Default.AddParameter(cmd, "mefId", DbType.Int32, mefId);
                // The table comes back through dtResult, and the returned adapter replaces
                // whatever dbDataAdapter held.
                dbDataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, out dtResult, false, true);

                
            }
            catch (Exception ex)
            {
                // Logged and not rethrown. The caller gets dtResult, which is null unless it was
                // already filled.
                Log.WriteLog(ex, "GetAllFrom", "", false);
            }

            return dtResult;
        }



    }
}
