using System;
using System.Collections.Generic;
using System.Linq;

using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin.Base.Feedback.Feedback_Type;
using NormeLin.Base.Project;
using NormeLin.Plm.Analysis.BilanAnalysis;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Feedback.Feedback_Type;

namespace NormeLin.Plm.Analysis.ProjectPartAnalysis
{
    public static class ProjectPartAnalysis_Factory
    {
        #region Get

        public static ProjectPartAnalysis_Table GetConsumableByCstNamAndCstSup(int cpyId, string cstNam, string cstSup, bool emptySupAuthorized, int cntId = -1, int comId = -1)
        {
            SP_DataTable sptable = null;

            string query_sup = string.Empty;
            if (cstNam != null && cstSup != null)
            {
                query_sup = "(pce.CST_NAM = @cstNam and (pce.CST_SUP = @cstSup ";

                if (emptySupAuthorized)
                    query_sup += "or pce.CST_SUP is null ";

                query_sup += "))" + Environment.NewLine;
            }


            string query = @"
DECLARE @cpyId int = @vcpyId

select distinct pce.CST_NAM, pce.CST_SUP, pce.CST_SUP_ID 
from PCE pce with(nolock)
	inner join ASS ass on pce.ASS_ID = ass.ASS_ID
	inner join DWG dwg on ass.DWG_ID = dwg.DWG_ID
	inner join COM com on dwg.COM_ID = com.COM_ID
	inner join CNT cnt on com.CNT_ID = cnt.CNT_ID
where pce.CPY_ID = @cpyId";


            if (cntId > 0)
                query += @"
and cnt.CNT_ID = " + cntId.ToString();

            if (comId > 0)
                query += @"
and com.COM_ID = " + comId.ToString();



            if (!string.IsNullOrWhiteSpace(query_sup))
                query += @"
and " + query_sup;

            System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "vcpyId", cpyId);

            if (cstNam != null && cstSup != null)
            {
                ConnexionManager.PlmMain.AddStringParameter(cmd, "cstNam", cstNam);
                ConnexionManager.PlmMain.AddStringParameter(cmd, "cstSup", cstSup);
            }


            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref sptable, false, false);


            return new ProjectPartAnalysis_Table(sptable);
        }





        public static string GetPartAnalysisSelectQueryString()
        {
            string query = "";

            query += @"
;with pcePlm AS (
SELECT CPY_ID
      ,CNT_ID
      ,COM_ID
      ,DWG_ID
      ,ASS_ID
      ,PCE_ID
      ,MEF_ID
      ,FAS_ID
      ,NUM_PCE
      ,isnull(QTY_PCE, 0) QTY_PCE
      ,ISNULL(QTY_ASS, 1) QTY_ASS
      ,QTY_ASS_REF
      ,CST_STR_NAM
      ,CST_STR_SUP
      ,CST_SUP_PRICE
      ,CST_NAM
      ,ISNULL(CST_PCE_WEI, 0) CST_PCE_WEI
      ,CST_UNT
      ,CST_SUP_ID
  FROM PCE with(nolock)
  where PRF_CATEGORY not in ('" + string.Join("','", Project_Row.ExcludedCategoryForPartChecking.Select(s => ((char)s).ToString()).ToArray()) + @"')
		and ASS_ID > 0
)" + Environment.NewLine;

            query += @"
select
	row_number () over (order by pce.CST_NAM, pce.CST_STR_NAM asc) ORD,
	pce.PCE_ID,
	pce.MEF_ID,
	pce.FAS_ID,
	pce.CNT_ID,
	VOL.VOL_NOM,
	isnull(DWG.DWG_NAM,'') as DWG_NAM,
	COM.COM_NAM,
	COM.COM_NOM,
	pce.CST_NAM, 
	pce.CST_STR_NAM,
	pce.CST_STR_SUP as CST_SUP,
	pce.NUM_PCE,
	pce.QTY_PCE*pce.QTY_ASS as PROG_STEP_1,
	pce.CST_PCE_WEI*pce.QTY_PCE*pce.QTY_ASS as CST_PCE_WEI_TOT
from pcePlm pce
	left join COM com on pce.COM_ID = com.COM_ID
	left join DWG dwg on pce.DWG_ID = dwg.DWG_ID
	left join VOL on dwg.VOL_NUM = VOL.VOL_NUM
where pce.CPY_ID = @vCPY_ID
order by COM.COM_NAM" + Environment.NewLine;


            return query;
        }







        public static string GetPartAnalysisQueryString(AnalysisFilterObject analysisFilterObject, int forcedPceId = -1)
        {
            string query = null;


            {
                query += @"
DECLARE @vMEF_ID int = NULL" + Environment.NewLine;

                if (Param.bPreAssemblage == true && analysisFilterObject.Level != ProjectAnalysisFilter.Fabjob)
                {
                    query += @"
DECLARE @vFAS_ID int = NULL" + Environment.NewLine;
                }
                else
                {
                    query += @"
DECLARE @vJOB_ID int = NULL" + Environment.NewLine;
                }

                query += @"
DECLARE @vCPY_ID INT= @cpyId" + Environment.NewLine;
            }


            if (analysisFilterObject.Level == ProjectAnalysisFilter.Fabjob)
            {
                query += @"
declare @cntId int
declare @comId int" + Environment.NewLine;
            }
            else
            {
                string query_is_multiple = null;
                string query_cnt_com_dwg_ass_else = null;


                if (analysisFilterObject.IsMultiple())
                    query_is_multiple = BilanAnalysisFactory.BuildClause(analysisFilterObject) + Environment.NewLine;
                else
                {

                    query_cnt_com_dwg_ass_else = @"
select @cntId = @vCNT_ID, @comId = @vCOM_ID" + Environment.NewLine;


                    if (forcedPceId > 0)
                        query_cnt_com_dwg_ass_else += @"
select  @cntId=CNT_ID, @comId=COM_ID from COM where COM_ID in (select COM_ID  from dwg where COM_ID=COM_ID 
																and DWG_ID in (select DWG_ID from ASS where ASS_ID in 
																(select ASS_ID from PCE where PCE_ID=@vPCE_ID)))" + Environment.NewLine;


                    if (forcedPceId > 0 && analysisFilterObject.Level == ProjectAnalysisFilter.Phase)
                        query_cnt_com_dwg_ass_else += @"
and CNT_ID in (select CNT_ID from CNT where PJT_ID = @vCNT_ID)" + Environment.NewLine;


                    if (forcedPceId > 0 && analysisFilterObject.Level == ProjectAnalysisFilter.Job)
                        query_cnt_com_dwg_ass_else += @"
and CNT_ID in (select CNT_ID from CNT where CNT_ID = @vCNT_ID)" + Environment.NewLine;


                    if (forcedPceId > 0 && analysisFilterObject.LevelIsPhaseOrJob())
                        query_cnt_com_dwg_ass_else += @"
and COM_ID in (select COM_ID from COM where COM_ID = @vCOM_ID)" + Environment.NewLine;
                }





                string level = "PHA";

                if (analysisFilterObject.LevelIsPhaseOrJob())
                    level = "Cnt";



                query += @"
declare @cntId int
declare @comId int" + Environment.NewLine;


                if (Param.bPreAssemblage == true)
                {
                    query += @"
drop table if exists #ASSTemp" + Environment.NewLine;
                }


                query += @"
declare @level varchar(10) = '" + level + @"'
declare @cnt_query table (CNT_ID int)
insert into @cnt_query select CNT_ID from CNT where " + (analysisFilterObject.Level == ProjectAnalysisFilter.Phase ? "PJT_ID = @vCNT_ID" : "CNT_ID = @vCNT_ID") + @" and CPY_ID = @vCPY_ID" + Environment.NewLine;


                if (Param.GestionProduit == true)
                {
                    query += @"
declare @com_query table (COM_ID int)
insert into @com_query select COM_ID from COM com where com.CPY_ID = @vCPY_ID" + Environment.NewLine;
                }


                if (analysisFilterObject.LevelIsPhaseOrJob())
                {
                    query += @"
declare @jobQueryCom table(COM_ID int)
";
                    query += @"insert into @jobQueryCom select COM_ID from COM com inner join @cnt_query cq on com.CNT_ID = cq.CNT_ID" + Environment.NewLine;
                }


                query += @"
" + query_is_multiple + @"
" + query_cnt_com_dwg_ass_else + @"
select @comId = isnull(@comId, -1)" + Environment.NewLine;


                if (Param.bPreAssemblage == true)
                {
                    query += @"
select ass.* into #ASSTemp from ASS ass inner join CNT cnt on ass.CNT_ID = cnt.CNT_ID where cnt." + (analysisFilterObject.Level == ProjectAnalysisFilter.Phase ? "PJT_ID = @vCNT_ID" : "CNT_ID = @vCNT_ID") + @" and cnt.CPY_ID = @vCPY_ID" + Environment.NewLine;

                    if (analysisFilterObject.Level == ProjectAnalysisFilter.Phase || analysisFilterObject.Level == ProjectAnalysisFilter.Job)
                    {
                        query += @"
delete from @jobQueryCom" + Environment.NewLine;
                        query += @"insert into @jobQueryCom select COM_ID from COM com inner join @cnt_query cq on com.CNT_ID = cq.CNT_ID" + Environment.NewLine;
                    }

                    if (!string.IsNullOrEmpty(query_is_multiple))
                        query += query_is_multiple;
                    else
                        query += query_cnt_com_dwg_ass_else + Environment.NewLine;

                    query += @"
delete from #ASSTemp where ASS_ID not in (select ASS_ID from PCE where CPY_ID = @vCPY_ID and ASS_ID > 0)" + Environment.NewLine;

                    if (analysisFilterObject.Level == ProjectAnalysisFilter.Phase)
                        query += @"
delete from #ASSTemp where CNT_ID not in (select CNT_ID from @cnt_query)";
                }
            }


            if (Param.bPreAssemblage == true && analysisFilterObject.Level == ProjectAnalysisFilter.Fabjob)
            {
                query += @"
drop table if exists #ASSTemp" + Environment.NewLine;

                if (analysisFilterObject.Level == ProjectAnalysisFilter.Fabjob)
                    query += @"
select ass.* into #ASSTemp from ASS ass where ass.CPY_ID = @vCPY_ID" + Environment.NewLine;
            }


            query += Environment.NewLine;


            return query;
        }

        public static string GetDetailPartAnalysisQueryString(AnalysisFilterObject analysisFilterObject, int forcedDwgId, int forcedAssId, int forcedPceId, int fdbTypId)
        {
            string maxRequest = null;



            bool is_multiple = (analysisFilterObject.MultipleIds != null && analysisFilterObject.MultipleIds.Count() > 1);

            NormeLin.Base.Project.Project_Factory.ProdMonitorRegroup regroup = NormeLin.Base.Project.Project_Factory.ProdMonitorRegroup.Part;

            int maxRequestType = 4;


            string query = @"
declare @vCMD_ID int" + Environment.NewLine;


            var (regroupId, cntId, comId, dwgId, assId, pceId, mefId, jobId, fasId) = BilanAnalysisFactory.GetProductionMonitorParameters(
                CurrentCompany.ID,
                 analysisFilterObject.CntId,
                 analysisFilterObject.ComId,
                 forcedDwgId, forcedAssId, forcedPceId,

                 analysisFilterObject.MefId, analysisFilterObject.FasId, analysisFilterObject.JobId,

                 ProjectAnalysisFilter.Part,
                 regroup
                 );


            string fabRequest = NormeLin.Base.Project.Project_Factory.GetFabdetRequest(false, regroupId, cntId, comId, dwgId, assId, pceId, mefId, jobId, "", false, false, fasId);

            if (Param.bPreAssemblage == true && regroupId != 9 && regroupId != 6 && regroupId != 10 && regroupId != 11)
            {
                fabRequest = fabRequest + Environment.NewLine + ";" + Environment.NewLine;

                fabRequest += NormeLin.Base.Project.Project_Factory.GetFabdetRequest(true, regroupId, cntId, comId, dwgId, assId, pceId, mefId, jobId, "", false, false, fasId);
            }

            var (maxFieldList, maxIsMultiple, maxFasId, maxCntId, maxComId, maxDwgId, maxAssId, (maxPceId, maxMefId, maxJobId)) = NormeLin.Base.Project.Project_Factory.GetProductionMonitorMaxRequestComputedParameters(
                maxRequestType,
                is_multiple,
                fasId,
                regroup,
                cntId,
                comId,
                dwgId,
                assId,
                pceId,
                mefId,
                jobId
                );


            maxRequest = NormeLin.Base.Project.Project_Factory.GetMaxRequest(regroupId, maxCntId, maxComId, maxDwgId, maxAssId, maxPceId, maxMefId, maxJobId, "", maxFieldList, maxIsMultiple, false, maxFasId);

            maxRequest = maxRequest.Replace("$$COMPLST_REQUEST$$", "COMPLST");
            maxRequest = maxRequest.Replace("$$NEST_HIERARCHIE_FAB_TABLE$$", "#NEST_HIERARCHIE_FAB");
            maxRequest = maxRequest.Replace("$$CPY_ID$$", "@vCPY_ID");


            query += @"drop table if exists #ORDZ" + Environment.NewLine;
            query += @"drop table if exists #NEST_QTY_DETAIL" + Environment.NewLine;
            query += @"declare @vPCA_REF int = @vCNT_ID" + Environment.NewLine;
            query += @"declare @vDET_DWG_ID int = @vDWG_ID" + Environment.NewLine;
            query += @"declare @vDET_ASS_ID int = @vASS_ID" + Environment.NewLine;
            query += @"declare @vDET_PCE_ID int = @vPCE_ID" + Environment.NewLine;
            query += @"declare @vDET_COM_ID int = @vCOM_ID" + Environment.NewLine;
            query += @"if @vDET_DWG_ID = 0 select @vDET_DWG_ID = DWG_ID from PCE where PCE_ID = @vDET_PCE_ID" + Environment.NewLine;
            query += @"if @vDET_ASS_ID = 0 select @vDET_ASS_ID = ASS_ID from PCE where PCE_ID = @vDET_PCE_ID" + Environment.NewLine;

            if (Param.bPhase == true)
                query += @"if @vPCA_REF = 0 select @vPCA_REF = CNT_ID from PCE where PCE_ID = @vDET_PCE_ID" + Environment.NewLine;

            query += @"create table #ORDZ(CMD_ID int, ORD_COM_ID int, PCE_ID int, PJT_ID int, ORD_CNT_ID int, ASS_NESTBAR_ID int)" + Environment.NewLine;
            query += @"select @vCMD_ID = MAX(CMD_ID) FROM ORD INNER JOIN PCE ON ORD.PCE_ID = PCE.PCE_ID WHERE (ORD.ORD_CP_ID = @vCPY_ID) AND (ORD.ORD_DWG_ID = @vDET_DWG_ID) AND (PCE.ASS_ID = @vDET_ASS_ID)" + Environment.NewLine;
            query += @"insert into #ORDZ (CMD_ID, ORD_COM_ID, PCE_ID, PJT_ID, ORD_CNT_ID)" + Environment.NewLine;
            query += @"SELECT TOP 1000 CMD_ID, ORD_COM_ID, ORD.PCE_ID, CNT.PJT_ID, ORD_CNT_ID" + Environment.NewLine;
            query += @"FROM ORD left JOIN PCE on ORD.PCE_ID = PCE.PCE_ID left JOIN CNT ON ORD.ORD_CNT_ID = CNT.CNT_ID" + Environment.NewLine;
            query += @"WHERE (ORD_CP_ID = @vCPY_ID) AND (CMD_ID = @vCMD_ID) AND (ORD_DWG_ID = @vDET_DWG_ID)" + Environment.NewLine;

            if (Param.bPhase == true)
            {
                query += @"AND (ORD_CNT_ID = @vPCA_REF)" + Environment.NewLine;
                query += @"AND (ORD_COM_ID = @vDET_COM_ID)" + Environment.NewLine;
            }

            query += @"AND (PCE.ASS_ID = @vDET_ASS_ID)" + Environment.NewLine;


            query += @"merge #ORDZ t" + Environment.NewLine;
            query += @"using (SELECT CMD_ID, ORD_CNT_ID, ORD_COM_ID, NEST_PCE_ID, MIN(BAR_ID) AS BAR_ID" + Environment.NewLine;
            query += @"from (SELECT #ORDZ.CMD_ID, #ORDZ.ORD_CNT_ID, #ORDZ.ORD_COM_ID, ORD_1.PCE_ID AS NEST_PCE_ID, NBI.BAR_ID AS BAR_ID" + Environment.NewLine;
            query += @"FROM PCE INNER JOIN NBI ON PCE.ASS_ID = NBI.BAR_ID" + Environment.NewLine;
            query += @"INNER JOIN #ORDZ ON NBI.CMD_ID = #ORDZ.CMD_ID AND NBI.ORD_CNT_ID = #ORDZ.ORD_CNT_ID AND NBI.ORD_COM_ID = #ORDZ.ORD_COM_ID" + Environment.NewLine;
            query += @"INNER JOIN ORD AS ORD_1 ON NBI.CPY_ID = ORD_1.ORD_CP_ID AND NBI.CMD_ID = ORD_1.CMD_ID AND PCE.PCE_ID = ORD_1.PCE_ID" + Environment.NewLine;
            query += @"WHERE (NBI.ORD_CP_ID = @vCPY_ID AND NBI.NBL_ID <= 0)) AS L2" + Environment.NewLine;
            query += @"GROUP BY CMD_ID, ORD_CNT_ID, ORD_COM_ID, NEST_PCE_ID) s" + Environment.NewLine;
            query += @"on t.CMD_ID = s.CMD_ID and t.ORD_CNT_ID = s.ORD_CNT_ID and t.ORD_COM_ID = s.ORD_COM_ID and t.PCE_ID = s.NEST_PCE_ID" + Environment.NewLine;
            query += @"when matched then update set ASS_NESTBAR_ID = s.BAR_ID;" + Environment.NewLine;

            if (Param.bPhase == true)
                query += @"update #ORDZ set PJT_ID = (select PJT_ID from CNT where CNT_ID = @vPCA_REF) where PJT_ID is null" + Environment.NewLine;

            query += @"select 100 as NEST_QTY_DETAIL_PERCENTAGE, 1 as NEST_QTY_DETAIL_DENOMINATOR, '' POS_REF into #NEST_QTY_DETAIL" + Environment.NewLine;


            query += @"SELECT DISTINCT REPLACE(dbo.DWG_REVI_DITC_REFV.REVI_DITC_NEW_DESIGNATION, ' ', '') AS REVI_DITC_NEW_DESIGNATION," + Environment.NewLine;
            query += @"dbo.DWG_IPTVU_REFV.IPTVU_DESIGNATION, dbo.DWG_LEIAD_REFV.LEIAD_DESIGNATION," + Environment.NewLine;
            query += @"dbo.DWG_LEIAD_REFV.LEIAD_NEW_DESIGNATION" + Environment.NewLine;
            query += @"INTO #ACM" + Environment.NewLine;
            query += @"FROM dbo.DWG_REVI_DITC_REFV RIGHT OUTER JOIN" + Environment.NewLine;
            query += @"dbo.DWG_IPTVU_REFV ON dbo.DWG_REVI_DITC_REFV.REVI_DITC_CODE = dbo.DWG_IPTVU_REFV.IPTVU_REVI_DITC_CODE LEFT OUTER JOIN" + Environment.NewLine;
            query += @"dbo.DWG_LEIAD_REFV ON dbo.DWG_IPTVU_REFV.IPTVU_CLASS = dbo.DWG_LEIAD_REFV.LEIAD_CLASS" + Environment.NewLine;
            query += @"WHERE 1 = 0" + Environment.NewLine;
            query += @"drop table if exists #ECKFAB" + Environment.NewLine;
            query += @"drop table if exists #ECK" + Environment.NewLine;

            query += @"
" + fabRequest + @"
" + Environment.NewLine;

            query += @"insert into #ACM" + Environment.NewLine;
            query += @"SELECT DISTINCT dbo.DWG_REVI_DITC_REFV.REVI_DITC_NEW_DESIGNATION, dbo.DWG_IPTVU_REFV.IPTVU_DESIGNATION, dbo.DWG_LEIAD_REFV.LEIAD_DESIGNATION, dbo.DWG_LEIAD_REFV.LEIAD_NEW_DESIGNATION
from dbo.DWG_REVI_DITC_REFV RIGHT OUTER JOIN
	dbo.DWG_IPTVU_REFV ON dbo.DWG_REVI_DITC_REFV.REVI_DITC_CODE = dbo.DWG_IPTVU_REFV.IPTVU_REVI_DITC_CODE LEFT OUTER JOIN
	dbo.DWG_LEIAD_REFV ON dbo.DWG_IPTVU_REFV.IPTVU_CLASS = dbo.DWG_LEIAD_REFV.LEIAD_CLASS inner join 
	#ECKFAB on TRIM(#ECKFAB.ACM) = TRIM(DWG_IPTVU_REFV.IPTVU_DESIGNATION)" + Environment.NewLine;

            query += @"
" + maxRequest + @"
" + Environment.NewLine;

            query += @"SELECT #ECKFAB.DWG_ID, #ECKFAB.DWG_NAM, #ECKFAB.DWG_QTY, #ECKFAB.DWG_MATERIAL, #ECKFAB.PLATE_LINE, #ECKFAB.PLATE_COLUMN, #ECKFAB.PLATE_UNIT," + Environment.NewLine;
            query += @"#ECKFAB.PCE_NUM, #ECKFAB.ASS_ID, #ECKFAB.ASS_NUM, #ECKFAB.ASS_QTY, #ECKFAB.ASS_WEI, #ECKFAB.PCE_ID, #ECKFAB.PCE_REF, #ECKFAB.PCE_QTY," + Environment.NewLine;
            query += @"#ECKFAB.CNT_ID, #ECKFAB.COM_ID, #ECKFAB.MEF_ID, #ECKFAB.FAS_ID, #ECKFAB.PLATE_DIMENSIONS," + Environment.NewLine;
            query += @"#ACM.REVI_DITC_NEW_DESIGNATION, #ACM.IPTVU_DESIGNATION, #ACM.LEIAD_DESIGNATION, #ACM.LEIAD_NEW_DESIGNATION," + Environment.NewLine;

            if (fdbTypId == 1)
                query += @"#ECKFAB.PLG_NATUR, #ECKFAB.PLATE_REAL_WEIGHT," + Environment.NewLine;
            else
                query += @"#ECKFAB.PLG_NATUR, #ECKFAB.PLATE_WEIGHT AS PLATE_REAL_WEIGHT," + Environment.NewLine;

            query += @"NEST.NEST_QTY_DETAIL_PERCENTAGE, NEST.NEST_QTY_DETAIL_DENOMINATOR, NEST.POS_REF" + Environment.NewLine;
            query += @"FROM #ECKFAB" + Environment.NewLine;

            if (fdbTypId == 1)
                query += @"INNER JOIN #ECK ON #ECKFAB.DWG_ID = #ECK.DWG_ID AND #ECKFAB.ASS_ID = #ECK.ASS_ID" + Environment.NewLine;
            else
                query += @"LEFT OUTER JOIN #ECK ON #ECKFAB.DWG_ID = #ECK.DWG_ID AND #ECKFAB.ASS_ID = #ECK.ASS_ID" + Environment.NewLine;

            query += @"LEFT OUTER JOIN #ACM ON ISNULL(REPLACE(REPLACE(TRIM(#ACM.IPTVU_DESIGNATION) COLLATE DATABASE_DEFAULT, ' ', ''), '/', ''), '') = REPLACE(REPLACE(TRIM(#ECK.ACM), ' ', ''), '/', '') COLLATE DATABASE_DEFAULT" + Environment.NewLine;
            query += @"CROSS JOIN #NEST_QTY_DETAIL NEST" + Environment.NewLine;
            query += @"LEFT OUTER JOIN #ORDZ ON #ORDZ.PCE_ID = #ECKFAB.PCE_ID" + Environment.NewLine;
            query += @"WHERE (#ECKFAB.DWG_ID = @vDET_DWG_ID OR @vDET_DWG_ID <= 0)" + Environment.NewLine;
            query += @"AND (#ECKFAB.ASS_ID = @vDET_ASS_ID OR @vDET_ASS_ID <= 0)" + Environment.NewLine;
            query += @"AND (#ECKFAB.PCE_ID = @vDET_PCE_ID OR @vDET_PCE_ID <= 0)" + Environment.NewLine;
            query += @"AND (#ECKFAB.COM_ID = @vDET_COM_ID OR @vDET_COM_ID <= 0)" + Environment.NewLine;
            query += @"ORDER BY #ECKFAB.DWG_NAM, #ECKFAB.ASS_NUM, #ECKFAB.PCE_NUM" + Environment.NewLine;
            query += @"drop table if exists #ACM" + Environment.NewLine;
            query += @"drop table if exists #NEST_QTY_DETAIL" + Environment.NewLine;
            query += @"drop table if exists #ECKFAB" + Environment.NewLine;

            if (Param.bPhase == true)
            {
                query += @"drop table if exists #ECK" + Environment.NewLine;
                query += @"drop table if exists #ORDZ" + Environment.NewLine;
                query += @"drop table if exists #NEST_HIERARCHIE_FAB" + Environment.NewLine;
            }


            return query;
        }


        public static SP_DataTable GetDetailPartAnalysis(int cpyId, int dwgId, int assId, int pceId, int fbdTypId, AnalysisFilterObject analysisFilterObject)
        {
            SP_DataTable sptable = null;

            System.Data.Common.DbCommand command = GetDetailPartAnalysisCommand(analysisFilterObject, dwgId, assId, pceId, fbdTypId);

            try
            {
                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref sptable, false);
            }
            catch
            {
                return null;
            }


            return sptable;
        }


        public static SP_DataTable GetDetailPartAnalysisMonitor(int cpyId, int dwgId, int assId, int pceId, int fbdTypId, AnalysisFilterObject analysisFilterObject, bool subcontract, bool shipment)
        {
            SP_DataTable sptable = null;

            string query = @"
" + Environment.NewLine;

            if (analysisFilterObject.IsMultiple() || analysisFilterObject.Level == ProjectAnalysisFilter.Fabjob)
            {
                query += @"
declare @queryID table(ID int, ID2 int, panel_length int, panel_qty int, nest_qty int, ASS_INNER_HEIGHT int, ASS_OUTER_WIDTH int, PRF_DIA_SIDE_1 int)" + Environment.NewLine;
            }



            if (analysisFilterObject.Level == ProjectAnalysisFilter.Phase || analysisFilterObject.Level == ProjectAnalysisFilter.Job)
            {
                query += @"
declare @phaId int" + Environment.NewLine;
                query += @"
declare @phasQuery table(PHA_ID int)" + Environment.NewLine;
            }



            query += @"
select
PCE.CPY_ID, PCE.CNT_ID CNT_ID, PCE.COM_ID, DWG.DWG_ID, PCE.ASS_ID, ASS.FAS_ID MEF_ID, PCE_ID,
case when DWG_QTY =0 or DWG_QTY is null  then 1 else DWG_QTY end * case when PCE.QTY_ASS is null then 1 else PCE.QTY_ASS end
* case when com.COM_FUT_USE=1 then NUM_PCE else 1 end as QTY_PCE ,

case when DWG_QTY =0 or DWG_QTY is null  then 1 else DWG_QTY end
* case when PCE.QTY_ASS is null then 1 else PCE.QTY_ASS end
* case when com.COM_FUT_USE=1 then NUM_PCE else 1 end
* isnull(com.COM_SCRAP_QTY, 0) as  QTY_PCE_WITH_SCRAP
into #qty_table
from PCE
	inner join dwg on pce.DWG_ID = dwg.DWG_ID 
	inner join COM com on pce.COM_ID = com.COM_ID
	inner join CNT on com.CNT_ID = cnt.CNT_ID
	inner join ASS ass on pce.ASS_ID = ass.ASS_ID
where PCE.ASS_ID > 0 and PCE.COM_ID > 0" + Environment.NewLine;


            if (analysisFilterObject.Level == ProjectAnalysisFilter.Phase)
            {
                query += @"
insert into @phasQuery select CNT_ID from CNT where PJT_ID = @vCNT_ID" + Environment.NewLine;
            }
            else if (analysisFilterObject.Level == ProjectAnalysisFilter.Job)
            {
                query += @"
insert into @phasQuery select CNT_ID from CNT where CNT_ID = @vCNT_ID" + Environment.NewLine;
            }


            query += Environment.NewLine;

            query += @"
select
	CNT.PJT_ID,
	CNT.CNT_ID, CNT.CNT_NAM,
	PJT.PJT_REF + ' - ' + PJT.PJT_NAM as PROJECT,
	ROUND(COM.COM_PRICE, 3) as COM_PRICE,
	v.VOL_NOM,
	dwg.DWG_NAM, dwg.DWG_QTY,
	dwg.COM_ID,
	ass.ASS_NUM,
	ASS.DWG_ID,
	ASS.ASS_ID,
	ASS.ASS_STA,
	ASS.ASS_SCA,
	ass.ASS_QTY,
	ROUND(COM.COM_WEIGHT, 3) AS COM_WEIGHT,
	ROUND(isnull(qty.QTY_PCE, 0), 3) AS QTY_PCE,
	ROUND(isnull(qty.QTY_PCE_WITH_SCRAP, 0), 3) AS QTY_PCE_WITH_SCRAP" + Environment.NewLine;

            if (subcontract)
            {
                query += @",
	isnull(sub.SUB_QTY, 0) as SUB_QTY" + Environment.NewLine;
            }

            query += @"
from CNT
	inner join PJT on CNT.PJT_ID = PJT.PJT_ID
	inner join COM com on CNT.CNT_ID = com.CNT_ID
	inner join DWG dwg on com.COM_ID = dwg.COM_ID
	inner join ASS ass on dwg.DWG_ID = ass.DWG_ID
	left join VOL v on dwg.VOL_NUM = v.VOL_NUM and v.PJT_ID = PJT.PJT_ID
	left join (select ASS_ID, sum(QTY_PCE) QTY_PCE, sum(QTY_PCE_WITH_SCRAP) QTY_PCE_WITH_SCRAP from #qty_table group by ASS_ID) qty on qty.ASS_ID = ass.ASS_ID" + Environment.NewLine;

            if (subcontract)
            {
                query += @"
	left join (select PCE.ASS_ID, sum(SOJ.SOJ_QTY) SUB_QTY from SOJ inner join PCB on SOJ.PCB_ID = PCB.PCB_ID inner join PCE on PCB.PCE_ID = PCE.PCE_ID group by PCE.ASS_ID) sub on sub.ASS_ID = ass.ASS_ID
";

                if (shipment)
                {
                    query += @"	left join (select PCE.ASS_ID, sum(LOA.LOA_QTY) LOA_QTY from LOA inner join PCB on LOA.PCB_ID = PCB.PCB_ID inner join PCE on PCB.PCE_ID = PCE.PCE_ID group by PCE.ASS_ID) shp on shp.ASS_ID = ass.ASS_ID
";
                }
            }

            query += @"
where ass.ASS_ID > 0
and CNT.CPY_ID = @cpyId" + Environment.NewLine;

            if (analysisFilterObject.LevelIsPhaseOrJob())
                query += @"
and CNT.CNT_ID in (select PHA_ID from @phasQuery)" + Environment.NewLine;

            if (subcontract)
            {
                query += @"
and (isnull(sub.SUB_QTY, 0) > 0" + Environment.NewLine;

                if (shipment)
                {
                    query += @" or isnull(shp.LOA_QTY, 0) > 0";
                }

                query += @"
)" + Environment.NewLine;
            }


            System.Data.Common.DbCommand command = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddIntParameter(command, "cpyId", cpyId);

            if (analysisFilterObject.IsMultiple() || analysisFilterObject.Level == ProjectAnalysisFilter.Fabjob)
            {
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "multipleIds", analysisFilterObject.MultipleIds);
            }
            else
            {
                ConnexionManager.PlmMain.AddIntParameter(command, "vCNT_ID", analysisFilterObject.CntId);
                ConnexionManager.PlmMain.AddIntParameter(command, "vCOM_ID", analysisFilterObject.ComId);
                ConnexionManager.PlmMain.AddIntParameter(command, "vDWG_ID", analysisFilterObject.DwgId);
                ConnexionManager.PlmMain.AddIntParameter(command, "vASS_ID", analysisFilterObject.AssId);
                ConnexionManager.PlmMain.AddIntParameter(command, "vPCE_ID", analysisFilterObject.PceId);
                ConnexionManager.PlmMain.AddIntParameter(command, "mefId", analysisFilterObject.MefId);

                if (analysisFilterObject.Level == ProjectAnalysisFilter.Phase)
                    ConnexionManager.PlmMain.AddIntParameter(command, "fasId", analysisFilterObject.FasId);

                if (analysisFilterObject.Level == ProjectAnalysisFilter.Job)
                    ConnexionManager.PlmMain.AddIntParameter(command, "jobId", analysisFilterObject.JobId);
            }

            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref sptable, false, false);

            return sptable;
        }

        public static System.Data.DataTable GetNewPartAnalysis(
            int cpyId,
            AnalysisFilterObject analysisFilterObject,
            NormeLin.Plm.Feedback.Feedback_Type.Feedback_Type_Table feedbackTypeTable)
        {
            SP_DataTable sptable = null;

            System.Data.Common.DbCommand command = GetPartAnalysisCommand(analysisFilterObject);

            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref sptable);



            if (sptable != null)
            {
                Dictionary<int, string> feedbackDescComplstNumberFieldDic = new Dictionary<int, string>();



                foreach (NormeLin.Plm.Feedback.Feedback_Type.Feedback_Type_Row feedback_type in feedbackTypeTable)
                {
                    Feedback_Type_Ord feedbackTypeOrd = feedback_type.FDB_TYP_ORD.ToEnumType<Feedback_Type_Ord>();

                    bool addColumn = feedbackTypeOrd != Feedback_Type_Ord.FEEDBACK_OTHERIN;

                    if (feedbackTypeOrd >= Feedback_Type_Ord.FEEDBACK_OTHERIN)
                        addColumn = ModuleManager.Manager.HaveModule(Features.ShippingManagement);


                    if (addColumn)
                    {


                        string complstFieldName = string.Format("QTY_PER_FDB_ORD_{0}", (int)feedbackTypeOrd);

                        feedbackDescComplstNumberFieldDic.Add((int)feedbackTypeOrd, complstFieldName);

                        System.Data.DataColumn dataColumn = new System.Data.DataColumn(complstFieldName, typeof(int));

                        sptable.Columns.Add(dataColumn);

                    }



                }




                if (sptable.Rows.Count > 0)
                {
                    NormeLin.Base.Project.Project_Factory.ProdMonitorRegroup regroup = NormeLin.Base.Project.Project_Factory.ProdMonitorRegroup.Part;

                    List<int> multiple = null;

                    bool is_multiple = analysisFilterObject.IsMultiple();

                    if (is_multiple)
                    {
                        multiple = analysisFilterObject.MultipleIds.ToList();
                    }



                    if (analysisFilterObject.Level == ProjectAnalysisFilter.Phase)
                        analysisFilterObject.Level = ProjectAnalysisFilter.Job;



                    var prodMonitorCommand = BilanAnalysisFactory.GetProductionMonitor(cpyId,
                        analysisFilterObject.CntId,
                        analysisFilterObject.ComId,

                        analysisFilterObject.DwgId,
                        analysisFilterObject.AssId,
                        analysisFilterObject.PceId,

                        analysisFilterObject.MefId,
                        analysisFilterObject.FasId,

                        analysisFilterObject.JobId,

                        analysisFilterObject.Level, regroup, is_multiple, multiple, false);


                    if (prodMonitorCommand != null)
                    {
                        if (System.Diagnostics.Debugger.IsAttached)
                        {
                            sptable.DebugQuery += Environment.NewLine + Environment.NewLine + prodMonitorCommand.CommandText;
                        }


                        if (prodMonitorCommand.Connection.State == System.Data.ConnectionState.Closed)
                        {
                            prodMonitorCommand.Connection.Open();
                        }

                        SP_DataTable npdt_n = null;

                        ConnexionManager.PlmMain.GetSPTableEtDataAdapter(prodMonitorCommand, ref npdt_n, false, false);



                        if (npdt_n != null && npdt_n.Rows.Count > 0)
                        {
                            foreach (System.Data.DataRow dataRow in sptable.Rows)
                            {
                                int mef_id = -1;
                                int cnt_id = -1;
                                int pce_id = dataRow["PCE_ID"].ToInt32(0);
                                int fas_id = -1;


                                if (sptable.Columns.Contains("MEF_ID"))
                                {
                                    mef_id = dataRow["MEF_ID"].ToInt32(0);
                                }

                                if (sptable.Columns.Contains("CNT_ID"))
                                {
                                    cnt_id = dataRow["CNT_ID"].ToInt32(0);
                                }

                                if (sptable.Columns.Contains("FAS_ID"))
                                {
                                    fas_id = dataRow["FAS_ID"].ToInt32(0);
                                }


                                foreach (var valuePair in feedbackDescComplstNumberFieldDic)
                                {
                                    string query = String.Format("PCE_ID = {0} and FDB_TYP_ORD = {1}", pce_id, valuePair.Key);

                                    if (mef_id > 0)
                                        query += String.Format(" and MEF_ID = {0}", mef_id);

                                    if (cnt_id > 0)
                                        query += String.Format(" and CNT_ID = {0}", cnt_id);

                                    if (fas_id > 0)
                                        query += String.Format(" and FAS_ID = {0}", fas_id);


                                    System.Data.DataRow[] dataRows = npdt_n.Select(query);


                                    if (dataRows.Length > 0)
                                    {
                                        System.Data.DataRow npdt_row = dataRows[0];

                                        int total_qty = npdt_row["QTY_TOTAL"].ToInt32(-1);

                                        float qte_prod_detail_temps = 0;

                                        int detail_qty = 0;

                                        int cat_qty = -1;

                                        if (npdt_n.Columns.IndexOf("QTY_DONE") >= 0 && !npdt_row["QTY_DONE"].IsNullOrDbNull())
                                        {
                                            cat_qty = npdt_row["QTY_DONE"].ToInt32(0);
                                        }



                                        if (cat_qty == -1)
                                        {
                                            if (valuePair.Key == (int)Feedback_Type_Ord.FEEDBACK_NEST)
                                            {
                                                detail_qty = npdt_row["NEST_QTY_DETAIL_PERCENTAGE"].ToInt32(0);

                                                qte_prod_detail_temps = (float)detail_qty / (float)total_qty * 100f;

                                                if (cat_qty == -1)
                                                {
                                                    cat_qty = (int)Math.Floor(Math.Round((double)(qte_prod_detail_temps / 100f) * (double)total_qty, 3));
                                                }
                                            }
                                            else
                                            {
                                                qte_prod_detail_temps = (float)detail_qty / (float)total_qty *
                                                                        ((float)npdt_row["NEST_QTY_DETAIL_DENOMINATOR"].ToInt32(0) /
                                                                         (float)npdt_row["NEST_QTY_DETAIL_PERCENTAGE"].ToInt32(0)) *
                                                                        100f;

                                                if (cat_qty == -1)
                                                {
                                                    cat_qty = (int)Math.Floor(Math.Round((double)(qte_prod_detail_temps / 100f) * (double)total_qty, 3));
                                                }
                                            }
                                        }
                                        else if (cat_qty == 0 && npdt_row["NEST_QTY_DETAIL_DENOMINATOR"].ToInt32(0) > 0)
                                        {
                                            cat_qty = -99999;
                                        }


                                        dataRow[valuePair.Value] = cat_qty;
                                    }
                                }

                            }
                        }
                    }
                }
            }

            return sptable;
        }

        public static System.Data.Common.DbCommand GetPartAnalysisCommand(AnalysisFilterObject analysisFilterObject)
        {
            string query = null;

            query += GetPartAnalysisQueryString(analysisFilterObject, -1);
            query += GetPartAnalysisSelectQueryString();

            System.Data.Common.DbCommand command = ConnexionManager.PlmMain.GetCommand(query);

            if (analysisFilterObject.IsMultiple() || analysisFilterObject.Level == ProjectAnalysisFilter.Fabjob)
            {
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "multipleIds", analysisFilterObject.MultipleIds);
            }
            else
            {
                ConnexionManager.PlmMain.AddIntParameter(command, "vCNT_ID", analysisFilterObject.CntId);
                ConnexionManager.PlmMain.AddIntParameter(command, "vCOM_ID", analysisFilterObject.ComId);
                ConnexionManager.PlmMain.AddIntParameter(command, "vDWG_ID", analysisFilterObject.DwgId);
                ConnexionManager.PlmMain.AddIntParameter(command, "vASS_ID", analysisFilterObject.AssId);
                ConnexionManager.PlmMain.AddIntParameter(command, "vPCE_ID", analysisFilterObject.PceId);
                ConnexionManager.PlmMain.AddIntParameter(command, "mefId", analysisFilterObject.MefId);

                if (analysisFilterObject.Level == ProjectAnalysisFilter.Phase)
                    ConnexionManager.PlmMain.AddIntParameter(command, "fasId", analysisFilterObject.FasId);

                if (analysisFilterObject.Level == ProjectAnalysisFilter.Job)
                    ConnexionManager.PlmMain.AddIntParameter(command, "jobId", analysisFilterObject.JobId);
            }

            return command;
        }

        public static System.Data.Common.DbCommand GetDetailPartAnalysisCommand(AnalysisFilterObject analysisFilterObject, int dwgId, int assId, int pceId, int fdbTypId)
        {
            string query = null;

            query += GetPartAnalysisQueryString(analysisFilterObject, pceId);
            query += GetDetailPartAnalysisQueryString(analysisFilterObject, dwgId, assId, pceId, fdbTypId);

            System.Data.Common.DbCommand command = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddIntParameter(command, "fdbTypId", fdbTypId);

            if (analysisFilterObject.IsMultiple() || analysisFilterObject.Level == ProjectAnalysisFilter.Fabjob)
            {
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(command, "multipleIds", analysisFilterObject.MultipleIds);
            }
            else
            {
                ConnexionManager.PlmMain.AddIntParameter(command, "vCNT_ID", analysisFilterObject.CntId);
                ConnexionManager.PlmMain.AddIntParameter(command, "vCOM_ID", analysisFilterObject.ComId);
                ConnexionManager.PlmMain.AddIntParameter(command, "vDWG_ID", dwgId);
                ConnexionManager.PlmMain.AddIntParameter(command, "vASS_ID", assId);
                ConnexionManager.PlmMain.AddIntParameter(command, "vPCE_ID", pceId);
                ConnexionManager.PlmMain.AddIntParameter(command, "mefId", analysisFilterObject.MefId);

                if (analysisFilterObject.Level == ProjectAnalysisFilter.Phase)
                    ConnexionManager.PlmMain.AddIntParameter(command, "fasId", analysisFilterObject.FasId);

                if (analysisFilterObject.Level == ProjectAnalysisFilter.Job)
                    ConnexionManager.PlmMain.AddIntParameter(command, "jobId", analysisFilterObject.JobId);
            }

            return command;
        }

        #endregion

    }
}
