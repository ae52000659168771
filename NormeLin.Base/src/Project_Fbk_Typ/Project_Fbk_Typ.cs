/*
 * Loads, wraps and saves PROJECT.PFB_TYP rows, which are keyed by PST_ID and FDB_TYP_ID. Each
 * factory loader builds a SQL command, binds one integer parameter and fills an SP_DataTable. It
 * stores the returned data adapter in one static field, adjusts keys and read-only flags, then
 * wraps the result in the table type. Saving goes the other way: the table's GoFactorySave hands
 * itself to the factory's Save, which writes through that same static adapter. A save therefore
 * uses the adapter of whichever load ran last. The row type maps column names to object-typed
 * properties, including the ID, DAT and TIM members matching the table's date and time flags.
 */
using ValvoNia.Base;
using ValvoNia.Base.Data;
using NormeLin.Base.Project;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Base.Project_Fbk_Typ
{
    /// <summary>
    /// Table wrapper over PFB_TYP rows. Its column layout comes from SetDescription, its
    /// persistence from GoFactorySave, and its date/time behaviour from ManageDate and ManageTime.
    /// Those two flags line up with the row type: DAT throws on any access and TIM maps PFB_TIME.
    /// </summary>
    public class Project_Fbk_Typ_Table : Table<Project_Fbk_Typ_Row>, ITableForFeedbackType, SOLVEVAN_Table, GridTable
    {
        /// <summary>
        /// Wraps a table that a factory loader has already filled; every factory method returns its
        /// result through this constructor.
        /// </summary>
        public Project_Fbk_Typ_Table(SP_DataTable dt)
            : base(dt)
        {
        }
        public Project_Fbk_Typ_Table()
        {
        }

        /// <summary>
        /// Declares the column layout. The key is composite (PST_ID, FDB_TYP_ID), the same pair
        /// GetByComId and GetByCpyIdWithStat set as DataTable.PrimaryKey. GetByComIdWithDwg keys
        /// its result on PST_ID alone.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "PFB_TYP";
            sChampId = "";
            // CPY_ID is the column GetByComId filters on through its @CPY_ID parameter.
            CreateColumn("CPY_ID");

            CreateKey("PST_ID", "FDB_TYP_ID");
            // PFB_TIME and PFB_DUR are among these standard columns; the row type reads them
            // through TIM and PFB_DUR.
            CreateStandardColumn("PFB_DATE", "PFB_TIME", "PFB_DUR", "PFB_NAME");
        }

        /// <summary>
        /// Persistence is delegated to the factory, so this table is written through the static
        /// adapter of the most recent load, not through anything stored on the instance.
        /// </summary>
        protected override void GoFactorySave()
        {
            Project_Fbk_Typ_Factory.Save(this);
        }



        /// <summary>
        /// False here matches the row's DAT property, which throws on both get and set; this table
        /// carries no date value of its own.
        /// </summary>
        public bool ManageDate => false;

        /// <summary>
        /// True here matches the row's TIM property, which reads and writes the PFB_TIME column.
        /// </summary>
        public bool ManageTime => true;
    }



    /// <summary>
    /// Loaders and the saver for the table type. Every loader replaces the single shared
    /// dataAdapter, and Save depends on that field. Load and save calls therefore have to be
    /// ordered so that the last load is the one whose table is being saved.
    /// </summary>
    public static class Project_Fbk_Typ_Factory
    {

        /// <summary>
        /// Shared by all loaders and by Save. GetAll fills it through a ref argument, and the other
        /// loaders assign the adapter returned by GetSPTableEtDataAdapter. Only one adapter is held
        /// at a time, whichever call ran last.
        /// </summary>
        private static DbDataAdapter dataAdapter;
        /// <summary>
        /// Reads the whole PROJECT.PFB_TYP source through GetSPAll on ConnexionManager.PlmMain,
        /// which also sets the shared adapter via the ref argument. Unlike the other loaders, this
        /// method sets no primary key and no read-only flags itself.
        /// </summary>
        public static Project_Fbk_Typ_Table GetAll()
        {
            SP_DataTable dataTable = ConnexionManager.PlmMain.GetSPAll("PROJECT.PFB_TYP", ref dataAdapter);
            return new Project_Fbk_Typ_Table(dataTable);
        }

        /// <summary>
        /// Returns the rows for one company. With no connection given, it falls back to
        /// ConnexionManager.Default, while GetByCpyIdWithStat falls back to PlmMain.
        /// </summary>
        public static Project_Fbk_Typ_Table GetByComId(int comId, ConnectionFlavorBase cnxObject = null)
        {
            if(cnxObject is null) {  cnxObject = ConnexionManager.Default; }

            string query;
            DbCommand cmd = null;


            SP_DataTable dataTable = null;

            // Only the rows of the company bound to the @CPY_ID parameter added below are returned.
            query = @"select * from PROJECT.PFB_TYP where CPY_ID =@CPY_ID";

            cmd = cnxObject.GetCommand(query);
            // The parameter is added through ConnexionManager.PlmMain's helper even when the
            // command came from another connection object.
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@CPY_ID", comId);

            // The table is filled through the ref argument, and the adapter returned here
            // overwrites the shared field that Save will use.
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dataTable);

            // When no table comes back, nothing is reported here; the null is passed on unchanged
            // to the table constructor.
            if (dataTable is null)
            {

            }
            else
            {
                // Sets the same composite key that SetDescription declares, so rows in the loaded
                // table are identified by the pair (PST_ID, FDB_TYP_ID).
                dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["PST_ID"], dataTable.Columns["FDB_TYP_ID"] };
            }


            return new Project_Fbk_Typ_Table(dataTable);
        }

        /// <summary>
        /// Loads feedback types with their status deadline for one status id, filtered by the
        /// exclude-day window and the drawing level chosen by ValvoNia.Base.Param.DrawingStatus.
        /// </summary>
        public static Project_Fbk_Typ_Table GetByCpyIdWithStat(int cpyId, ConnectionFlavorBase cnxObject = null)
        {
            // Defaults to ConnexionManager.PlmMain, not Default as in the two company loaders.
            if (cnxObject is null) { cnxObject = ConnexionManager.PlmMain; }

            string query;
            DbCommand cmd = null;

            List<int> bradavanStatus = new List<int>();



            SP_DataTable dataTable = null;
            // The query is a union all of two halves over the same join and filters. The first
            // half keeps rows with PFB_SHOW_MAND=1 and a null PFB_IF_EVENT. The second keeps rows
            // with PFB_SHOW_MAND=0 or a non-null PFB_IF_EVENT. The halves are disjoint, so no row
            // appears in both. A row whose PFB_SHOW_MAND is neither 0 nor 1, or is null, matches
            // neither half when its PFB_IF_EVENT is null.
            query = @"SELECT pfb_typ.*,pst_typ.PST_DEADLINE
--,PST_DEADLINE_COLOR
from PROJECT.Pfb_typ
join project.PST_typ 
on pfb_typ.pst_id = pst_typ.pst_id ";
            // After formatting, the filter reads "PST_EXCLUDE_LEFT_DAY < 1 and
            // PST_EXCLUDE_RIGHT_DAY > 2 or (...)". Because AND binds tighter than OR, this acts as
            // (left < 1 and right > 2) or (left >= 1 and right <= 7). For example, left 0 and
            // right 5 passes the first branch, left 3 and right 6 passes the second, and left 0
            // and right 1 fails both.
            query += string.Format(@"Where PFB_TYP.PST_ID = @PST_ID
and (PST_EXCLUDE_LEFT_DAY < {0} and PST_EXCLUDE_RIGHT_DAY > {1} or (PST_EXCLUDE_LEFT_DAY >=1 and PST_EXCLUDE_RIGHT_DAY <=7))
and PFB_SHOW_MAND=1
and PFB_IF_EVENT is null", 1, 2);
            // The flag picks the level filter: PST_LEVEL 40 or 50 when it is true, only 60 when it
            // is false. The same choice is repeated for the second half below.
            if (ValvoNia.Base.Param.DrawingStatus)
            {
                query += string.Format(@" and (PST_LEVEL ={0} or PST_LEVEL={1})", 40, 50);
            }
            else
            {
                query += string.Format(@" and (PST_LEVEL ={0})", 60);
            }
            // The second half repeats the select, join and exclude-day window of the first; only
            // the trailing PFB_SHOW_MAND / PFB_IF_EVENT condition differs.
            query += @" union all
SELECT pfb_typ.*,pst_typ.PST_DEADLINE
--,PST_DEADLINE_COLOR
from PROJECT.Pfb_typ
join project.PST_typ 
on pfb_typ.pst_id = pst_typ.pst_id ";
            query += string.Format(@"Where PFB_TYP.PST_ID = @PST_ID
and (PST_EXCLUDE_LEFT_DAY < {0} and PST_EXCLUDE_RIGHT_DAY > {1} or (PST_EXCLUDE_LEFT_DAY >=1 and PST_EXCLUDE_RIGHT_DAY <=7))", 1, 2);
            // This must stay in step with the branch above, or the two halves would filter on
            // different levels.
            if (ValvoNia.Base.Param.DrawingStatus)
            {
                query += string.Format(@" and (PST_LEVEL ={0} or PST_LEVEL={1})", 40, 50);
            }
            else
            {
                query += string.Format(@" and (PST_LEVEL ={0})", 60);
            }
            // This closes the second half with the condition that rules out every row the first
            // half accepted.
            query+=@" and (PFB_SHOW_MAND=0
or PFB_IF_EVENT is not null)";
            // Placed after the union, this ORDER BY sorts the combined result of both halves by
            // PST_ORDER.
            query += " order by PST_ORDER";

            cmd = cnxObject.GetCommand(query);
            // The cpyId argument is bound to @PST_ID, the only parameter in this query, so its
            // value is compared with PFB_TYP.PST_ID in both halves.
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@PST_ID", cpyId);
            // The shared adapter is replaced here as well, so a later Save uses the adapter of
            // this joined query.
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dataTable);

            if (dataTable is null)
            { 
            }
            else
            {
                // ReadOnly is cleared on the two key columns and on PST_DEADLINE, which comes from
                // the joined PST_TYP, so values can be assigned to them in the wrapped table.
                dataTable.Columns["PST_ID"].ReadOnly = false;
                dataTable.Columns["FDB_TYP_ID"].ReadOnly = false;
                dataTable.Columns["PST_DEADLINE"].ReadOnly = false;
                // Uses the same composite key as SetDescription.
                dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["PST_ID"],
                dataTable.Columns["FDB_TYP_ID"] };
            }


            return new Project_Fbk_Typ_Table(dataTable);
        }

        /// <summary>
        /// Builds one large statement from several common table expressions followed by union all
        /// branches. Every branch selects CHA_ID, PCU_PT_DAT, PCU_ST_TIM and PST_ID. With no
        /// connection given, it falls back to ConnexionManager.Default.
        /// </summary>
        public static Project_Fbk_Typ_Table GetByComIdWithDwg(int comId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null) { cnxObject = ConnexionManager.Default; }

            string query;
            DbCommand cmd = null;


            SP_DataTable dataTable = null;
            // ValidePointage gathers distinct CHA_ID records with the constant 45 as PST_ID,
            // limited to the current USER_NAME(), avc_typ 'DWG' and PCU_LC_FBK_STAT 'CLST'. Later
            // branches left join it and keep only rows where ValidePointage.CHA_ID is null, which
            // drops any CHA_ID already listed there. subGoodDate applies the same exclude-day
            // window as GetByCpyIdWithStat, with @D1 and @D2 in place of the literals 1 and 2.
            query = @"with ValidePointage as (select distinct CHA.CHA_ID as CHA_ID,PCU_PT_DAT as PCU_PT_DAT,PCU_ST_TIM as PCU_ST_TIM,45 as PST_ID, pcu_typ
from project.PCU_Feedback
join hr.cha on 
PCU_Feedback.SCT_ID=cha.SCT_ID and cha.cha_plm_log=USER_NAME()
 join project.pcu_typ on 
pcu_feedback.IFB_TYP_ID = PCU_Feedback.IFB_TYP_ID
and avc_typ='DWG'
and PCU_LC_FBK_STAT='CLST'),
reference as (


select hrc.DOS_ID,hrc.CHA_NAM,hrc.CHA_NININT,hrs.LAB_NAM as SCT_LAB_NAM,hrs.LAB_UNI_INT as SCT_LAB_UNI,hrs.SCT_PLM_LOG
from project.PRO_But
join project.syn_cyc on
syn_cyc.CYC_ID = pro_but.CYC_ID
and PUT_LC_ST='TP'
join project.LNK_PRR_SCT
on PRO_But.PPR_ID = LNK_PRR_SCT.PPR_ID
join hr.dos_hra_ENS hrs
on LNK_PRR_SCT.SCT_ID = hrs.SCT_ID
join HR.CHA_HRA_ENS hrc
on LNK_PRR_SCT.DOS_ID = hrc.DOS_ID
where 1=1
/*and cyc_id in
(
select
distinct																								
CYC_ID
from PROJECT.PRO_BUT
where PPR_ID in
(
select * from PROJECT.LNK_PRR_SCT where SCT_ID in
(
SELECT
distinct SCT_ID
FROM HR.CHA_VIW
where 1=1
AND CHA_LOG=(USER_NAME())

)
)
)*/
and
(
LNK_PRR_SCT.SCT_ID in
(select c.SCT_ID from  hr.cha c join project.LNK_PRR_SCT l on c.sct_id = l.sct_id where l.cpy_id = @CPY_ID)

and pro_but.cpy_id = @CPY_ID
        ),
		subGoodDate as (SELECT PST_ID,PTD_GAP from project.PFB_Typ join project.Pst_Typ on PFB_typ.pst_id = pst_typ.pst_id
		Where + (PST_EXCLUDE_LEFT_DAY < @D1 and PST_EXCLUDE_RIGHT_DAY > @D2 or (PST_EXCLUDE_LEFT_DAY >=1 and PST_EXCLUDE_RIGHT_DAY <=7))
and PFB_SHOW_MAND=1
and PFB_IF_EVENT is null)
";

            // DetailWihTimeIn and DetailWihTimeOut share one body and differ only in the last
            // line: HRA_PPR_DPT='ARM' versus HRA_PPR_DPT<>'ARM'. A row therefore lands in at most
            // one of them, and a null HRA_PPR_DPT lands in neither. In both, the cross join with r
            // and the join on subGoodDate "on (1=1)" pair each row with every row of those sets.
            query += @"
,DetailWihTimeIn as (
SELECT DISTINCT  CONCAT(HR.DOS_ID,LNK_PRR_SCT.PPR_ID) as CHA_ID_PSR_ID,r.DOS_ID as CHAT_TRI_ID,CHA_ST_TIM as tim_wit_tri,r.CHA_NAM as CHA_NAM_TRI
,PPR_CODE,PPR_FULL_DOS,
case when (DEMAND_PPR.PPR_ID = LNK_PRR_SCT.PPR_ID) then 'DOS' else DOS_ID end  AS PTD_LOG
 ,case when (DEMAND_PPR.PPR_ID = LNK_PRR_SCT.PPR_ID) then null else (CHA_NAM+' '+CHA_NININT)*/ end AS PTD_NAM
,CYC_NAM
,sct_plm_log
,pro_but.ppr_id demand_ppr_id
,PUT_DAT_LCH
,case when (DEMAND_PPR.PPR_ID = LNK_PRR_SCT.PPR_ID) then null else SCT_LAB_NAM end AS SCT_LAB_NAM
,case when (DEMAND_PPR.PPR_ID = LNK_PRR_SCT.PPR_ID) then null else SCT_LAB_UNI end AS SCT_LAB_UNI
,AVA_NAM
,AVC_READ_ONLY
,AVA_WRITE
,SCA_WRITE
,SCT_WRITE
,LNK_PRR_SCT.PPR_ID as LNK_PRR_SCT_PPR_ID
from project.PRO_But 
join project.PRJ_Prj_ENS p on (pro_but.cyc_id = p.cyc_id and ppr_full_dos=1
and p.CPY_ID = @CPY_ID
AND PRJ_LSTV=1) join project.syn_cyc on pro_but.CYC_ID = syn_cyc.CYC_ID
join project.LNK_PRR_SCT on 
LNK_PRR_SCT.PPR_ID = PRO_But.PPR_ID
join HR.CHA_HRA_ENS HRC on LNK_PRR_SCT.DOS_ID = HRC.DOS_ID
left join project.PFB_Cha_ACT on 
LNK_PRR_SCT.SCT_ID = PFB_Cha_ACT.SCT_ID
left join project.RSL_AVC_AVA on PFB_Cha_ACT.AVA_CODE = RSL_AVC_AVA.AVA_CODE
left join project.RSL_SCA_RAD on PFB_Cha_ACT.SCA_CODE = RSL_SCA_RAD.SCA_CODE
LEFT JOIN PROJECT.RSL_SCT_RST ON PFB_Cha_ACT.SCT_CODE = RSL_SCT_RST.SCT_CODE
LEFT JOIN PROJECT.RSL_TRI_TRT ON PFB_Cha_ACT.TRI_CODE = RSL_TRI_TRT.TRI_CODE
cross join 
(select CHA_ST_TIM,DOS_ID,CHA_NAM,CHA_NININT from HR.Cha_HRA_ENS where DOS_LOG in (ORIGINAL_LOGIN(),SUSER_SNAME()) and SCT_ID=1004 )r
 join subGoodDate 
on (1=1)
left join project.LNK_PRR_SCT
 DEMAND_PPR on DEMAND_PPR.ppr_id = HRC.ppr_id
WHERE SCA_BRADAVAN=1 AND SCT_BRADAVAN=1 AND LNK_BRADAVAN=1 
and (PST_ID = 2 --cahier des charges entreprise
	or PST_ID = 3--cahier des charges labo
	)
and pro_but.cpy_id = @CPY_ID
and PUT_BRADAVAN=1
and RSL_SCT_RST.SCT_CODE=8
and RSL_TRI_TRT.TRI_CODE in (select distinct TRI_CODE from HR.CHA_VIW where CHA_LOG=(USER_NAME()) or HRA_PPR_DPT='ARM')
and HRA_PPR_DPT='ARM'
),
DetailWihTimeOut as (
SELECT DISTINCT  CONCAT(HR.DOS_ID,LNK_PRR_SCT.PPR_ID) as CHA_ID_PSR_ID,r.DOS_ID as CHAT_TRI_ID,CHA_ST_TIM as tim_wit_tri,r.CHA_NAM as CHA_NAM_TRI
,PPR_CODE,PPR_FULL_DOS,
case when (DEMAND_PPR.PPR_ID = LNK_PRR_SCT.PPR_ID) then 'DOS' else DOS_ID end  AS PTD_LOG
 ,case when (DEMAND_PPR.PPR_ID = LNK_PRR_SCT.PPR_ID) then null else (CHA_NAM+' '+CHA_NININT)*/ end AS PTD_NAM
,CYC_NAM
,sct_plm_log
,pro_but.ppr_id demand_ppr_id
,PUT_DAT_LCH
,case when (DEMAND_PPR.PPR_ID = LNK_PRR_SCT.PPR_ID) then null else SCT_LAB_NAM end AS SCT_LAB_NAM
,case when (DEMAND_PPR.PPR_ID = LNK_PRR_SCT.PPR_ID) then null else SCT_LAB_UNI end AS SCT_LAB_UNI
,AVA_NAM
,AVC_READ_ONLY
,AVA_WRITE
,SCA_WRITE
,SCT_WRITE
,LNK_PRR_SCT.PPR_ID as LNK_PRR_SCT_PPR_ID
from project.PRO_But 
join project.PRJ_Prj_ENS p on (pro_but.cyc_id = p.cyc_id and ppr_full_dos=1
and p.CPY_ID = @CPY_ID
AND PRJ_LSTV=1) join project.syn_cyc on pro_but.CYC_ID = syn_cyc.CYC_ID
join project.LNK_PRR_SCT on 
LNK_PRR_SCT.PPR_ID = PRO_But.PPR_ID
join HR.CHA_HRA_ENS HRC on LNK_PRR_SCT.DOS_ID = HRC.DOS_ID
left join project.PFB_Cha_ACT on 
LNK_PRR_SCT.SCT_ID = PFB_Cha_ACT.SCT_ID
left join project.RSL_AVC_AVA on PFB_Cha_ACT.AVA_CODE = RSL_AVC_AVA.AVA_CODE
left join project.RSL_SCA_RAD on PFB_Cha_ACT.SCA_CODE = RSL_SCA_RAD.SCA_CODE
LEFT JOIN PROJECT.RSL_SCT_RST ON PFB_Cha_ACT.SCT_CODE = RSL_SCT_RST.SCT_CODE
LEFT JOIN PROJECT.RSL_TRI_TRT ON PFB_Cha_ACT.TRI_CODE = RSL_TRI_TRT.TRI_CODE
cross join 
(select CHA_ST_TIM,DOS_ID,CHA_NAM,CHA_NININT from HR.Cha_HRA_ENS where DOS_LOG in (ORIGINAL_LOGIN(),SUSER_SNAME()) and SCT_ID=1004 )r
 join subGoodDate 
on (1=1)
left join project.LNK_PRR_SCT
 DEMAND_PPR on DEMAND_PPR.ppr_id = HRC.ppr_id
WHERE SCA_BRADAVAN=1 AND SCT_BRADAVAN=1 AND LNK_BRADAVAN=1 
and (PST_ID = 2 --cahier des charges entreprise
	or PST_ID = 3--cahier des charges labo
	)
and pro_but.cpy_id = @CPY_ID
and PUT_BRADAVAN=1
and RSL_SCT_RST.SCT_CODE=8
and RSL_TRI_TRT.TRI_CODE in (select distinct TRI_CODE from HR.CHA_VIW where CHA_LOG=(USER_NAME()) or HRA_PPR_DPT='ARM')
and HRA_PPR_DPT<>'ARM'
)";

            // The first four branches emit the constant 45 as PST_ID and keep only CHA_ID values
            // absent from ValidePointage. The later branches take min() over a partition for the
            // In set and max() over one for the Out set. The partition includes cyc_nam and
            // Ppr_full_dos only when avc_typ is 'CHA', and sct_plm_log only when it is 'DWG'. For
            // example, two 'DWG' rows with the same CHAT_TRI_ID and sct_plm_log but different
            // cyc_nam share one partition and one minimum time.
            query += @"  select distinct CHA.CHA_ID as CHA_ID,ON_DATE.PCU_PT_DAT as PCU_PT_DAT,ON_TIME.PCU_PT_TIM as PCU_ST_TIM,45 as PST_ID from project.pcu_typ 
join hr.cha cha on pcu_typ.sct_id = cha.sct_id
join hr.VIW_CHA_DAT_WIT ON_DATE on cha.sct_id = -1*LAG_SERVICE_WINTER and pcu_typ.pcu_typ='TA'
join hr.VIW_CHA_TIM_WIT ON_TIME on cha.sct_id = -1*LAG_SERVICE_WINTER and cha.SCT_ID= 999
and cha_log =original_login()
and pcu_avc_typ ='MSG'
and pcu_typ.avc_typ='DWG'
and pcu_typ.not_done_date is not null
Left join ValidePointage ValidePointage on ValidePointage.CHA_ID=cha.CHA_ID
where ValidePointage.CHA_ID is null

union all
select distinct CHA.CHA_ID as CHA_ID,ON_DWG.PCU_PT_DAT as PCU_PT_DAT,ON_TIME.PCU_PT_TIM as PCU_ST_TIM,45 as PST_ID from project.pcu_typ 
join hr.cha cha on pcu_typ.sct_id = cha.sct_id 
join hr.VIW_CHA_DAT_WIT ON_DWG on cha.sct_id = -1*LAG_SERVICE_WINTER and pcu_typ.pcu_typ='TA' and cha.sct_id = LAG_SERVICE_DWG
and pcu_avc_typ ='MSG'
and pcu_typ.avc_typ='DWG'
and pcu_typ.not_done_date is not null
join hr.VIW_CHA_TIM_WIT ON_TIME on cha.sct_id = -1*LAG_SERVICE_WINTER and cha.SCT_ID= 999
and cha_log =original_login()
Left join ValidePointage ValidePointage on ValidePointage.CHA_ID=cha.CHA_ID
where ValidePointage.CHA_ID is null

union all 
select distinct CHA.CHA_ID as CHA_ID,ON_DWG.PCU_PT_DAT as PCU_PT_DAT,ON_TIME.PCU_PT_TIM as PCU_ST_TIM,45 as PST_ID from project.pcu_typ 
join hr.cha cha on pcu_typ.sct_id = cha.sct_id 
join hr.VIW_CHA_DAT_WIT ON_DWG on cha.sct_id = -1*LAG_SERVICE_WINTER and pcu_typ.pcu_typ='TA' and cha.sct_id = LAG_SERVICE_DWG
and pcu_avc_typ ='MSG'
and pcu_typ.avc_typ='DWG'
and pcu_typ.not_done_date is not null
join hr.VIW_CHA_TIM_WIT ON_TIME on cha.sct_id = -1*LAG_SERVICE_WINTER and cha.SCT_ID= 999
and cha_log =original_login()
Left join ValidePointage ValidePointage on ValidePointage.CHA_ID=cha.CHA_ID
where ValidePointage.CHA_ID is null

union all
select distinct CHA.CHA_ID as CHA_ID,ON_DWG.PCU_PT_DAT as PCU_PT_DAT,ON_TIME.PCU_PT_TIM as PCU_ST_TIM,45 as PST_ID from project.pcu_typ 
join hr.cha cha on pcu_typ.sct_id = cha.sct_id 
join hr.VIW_CHA_DAT_WIT ON_DWG on pcu_typ.pcu_typ='TA' and cha.sct_id = LAG_SERVICE_DWG
and pcu_avc_typ ='MSG'
and pcu_typ.avc_typ='DWG'
and pcu_typ.not_done_date is not null
join hr.VIW_CHA_TIM_WIT ON_TIME on cha.sct_id = LAG_SERVICE_DWG and cha.SCT_ID= 999
and cha_log =original_login()
Left join ValidePointage ValidePointage on ValidePointage.CHA_ID=cha.CHA_ID
where ValidePointage.CHA_ID is null

select 
DetailWihTimeIn.CHAT_TRI_ID as CHA_ID,
cha_log.PCU_PT_DAT as PCU_PT_DAT,
PCU_PT_TIM as PCU_ST_TIM,
DetailWihTimeIn.PST_ID as PST_ID
from (
select distinct DetailWihTimeIn.*,min(convert(datetime,CHA_ST_TIM,108)) over (
													   partition by CHAT_TRI_ID,
															case when (pcu_typ.avc_typ='CHA') then cyc_nam else '' end,
															pcu_typ.avc_typ,
															case when (pcu_typ.avc_typ='CHA') then Ppr_full_dos else 0 end,
															case when (pcu_typ.avc_typ='DWG') then sct_plm_log else '' end 

) as pcu_pt_tim,
PCU_PT_DAT,from_time,
from_date,_TIM

from DetailWihTimeIn
 join (
			select PTD_LOG,ACTIVITY_TYPE,min(PTD_DAT_BEGIN)as from_date
			from project.V_PST_DET_DELAY_CALC 
			where  PTD_LOG in (ORIGINAL_LOGIN(),SUSER_SNAME()) 
			and (convert(datetime,PTD_DAT_BEGIN,108) <= CAST(GetDate() AS TIME) 
			AND CAST(GetDate() AS TIME) < convert(datetime,V_PST_DET_DELAY_CALC.PTD_DAT_END,108))
			and PTD_DAT_BEGIN<=getdate() and (PTD_DAT_END>=getdate() or PTD_DAT_END is null)
			group by PTD_LOG,ACTIVITY_TYPE
			union all
			select PTD_LOG,ACTIVITY_TYPE,min(PTD_DAT_BEGIN)as from_date -- Carnet d'adresse
			from project.V_PST_DET_DELAY_CALC 
			where  PTD_LOG in (select top 1 dos_log from hr.cha_hra_ens where cpy_id = @CPY_ID and SCT_ID = 1004 and CHA_BRADAVAN = 1 and dos_id = @DOS_ID)
			and (convert(datetime,PTD_DAT_BEGIN,108) <= CAST(GetDate() AS TIME) 
			AND CAST(GetDate() AS TIME) < convert(datetime,V_PST_DET_DELAY_CALC.PTD_DAT_END,108))
			and PTD_DAT_BEGIN<=getdate() and (PTD_DAT_END>=getdate() or PTD_DAT_END is null)
			group by PTD_LOG,ACTIVITY_TYPE

) V_PST_DET_DELAY_CALC on V_PST_DET_DELAY_CALC.ptd_log = DetailWihTimeIn.ptd_log
and V_PST_DET_DELAY_CALC.ACTIVITY_TYPE = DetailWihTimeIn.pcu_typ
where 
					  case when (convert(datetime,CHA_ST_TIM,108) > V_PST_DET_DELAY_CALC.from_date and  V_PST_DET_DELAY_CALC.from_date < V_PST_DET_DELAY_CALC.to_date) then  	-- Pour vendredi le 6 décembre 2024
							V_PST_DET_DELAY_CALC.from_date else CHA_ST_TIM 													--  8:00     <   verif horaire 15:22 < c'est faux alors on pointera cela à 8:00 si c'est vrai on pointera à 15:22  j'ai fais c'est exemple juste avant votre nuit.
					  end<=V_PST_DET_DELAY_CALC.from_date
					  and convert(datetime,from_date_to_time,108) < convert(datetime,V_PST_DET_DELAY_CALC.to_time,108)

	) cha_log
	join DetailWihTimeIn on cha_log.pcu_pt_dat=getdate() and CHAT_TRI_ID in (select DOS_ID from HR.CHA_VIW where CHA_LOG=ORIGINAL_LOGIN() or CHA_LOG=suser_sname()
		union all 
		select DOS_ID from HR.CHA_HRA_ENS where SCT_ID=1004 and CHA_BRADAVAN=1 and DOS_ID = @DOS_ID )
left join project.lnk_prr_sct on cha_log.PPR_ID = LNK_PRR_SCT.PPR_ID and lnk_bradavan=1
left join project.PFB_PTD on (PTD_DAT = cha_log.PCU_PT_DAT and PFB_PTD.DOS_ID = lnk_prr_sct.DOS_ID)
left join project.PCU_Typ on (pcu_typ.pcu_typ ='TA' and PCU_STO_PT = 1)
where cha_log.PCU_PT_DAT is not null

and convert(datetime,from_date_to_time,108) < convert(datetime,cha_log.to_time,108)
and (cha_log.PCU_PT_DAT >= DetailWihTimeIn.PBL_DAT)

and case when (CHAT_TRI_ID=cha_log.CHA_ID
				and (case when (pcu_typ.avc_typ='CHA') then DetailWihTimeIn.CYC_NAM else '' end)
												= (case when (pcu_typ.avc_typ='CHA') then cha_log.CYC_NAM else '' end) 
				and pcu_typ.avc_typ=cha_log.avc_typ
				and (case when (pcu_typ.avc_typ='CHA') then DetailWihTimeIn.Ppr_full_dos else 1 end)
				 		   	= (case when (pcu_typ.avc_typ='CHA') then cha_log.Ppr_full_dos else 1 end) 

				and (case when (pcu_typ.avc_typ='DWG') then DetailWihTimeIn.sct_plm_log else '' end)
						    =(case when (pcu_typ.avc_typ='DWG') then cha_log.sct_plm_log  else '' end) 
				and Ppr_full_dos = 1
				and DetailWihTimeIn.SCT_PLM_LOG<>cha_log.SCT_PLM_LOG
				and DetailWihTimeOut.PCU_ST_TIM>cha_log.PCU_ST_TIM)	then '0'
				else '1'
	end = '1'
	and pcu_typ.pcu_typ is null

	and PPR_WRITE = 0 and DetailWihTimeIn.sct_plm_log<>cha_log.SCT_PLM_LOG
			and convert(datetime,(case when ((convert(datetime,DetailWihTimeIn.tim_wit_tri,108) <= cha_log.pcu_pt_tim1
			and convert(datetime,DetailWihTimeIn.tim_wit_tri,108) < convert(datetime,cha_log.PCU_PT_TIM,108)) 
			or(convert(datetime,DetailWihTimeIn.tim_wit_tri,108) > cha_log.pcu_pt_tim3
			and  @D2< convert(datetime,cha_log.pcu_pt_tim3,108)
			and convert(datetime,DetailWihTimeIn.tim_wit_tri,108) < convert(datetime,cha_log.PCU_PT_TIM,108))
			or(convert(datetime,DetailWihTimeIn.tim_wit_tri,108) <= cha_log.pcu_pt_tim1
			and convert(datetime,DetailWihTimeIn.tim_wit_tri,108) < convert(datetime,cha_log.PCU_PT_TIM,108)
			and  @D2 >= convert(datetime,cha_log.pcu_pt_tim1,108)
			and DetailWihTimeIn.tim_wit_tri < convert(datetime,cha_log.pcu_pt_tim1,108))
			or  (convert(datetime,DetailWihTimeIn.tim_wit_tri,108) > cha_log.pcu_pt_tim2
			and  @D1 < convert(datetime,cha_log.pcu_pt_Tim2,108)
			and  @D2 > convert(datetime,cha_log.pcu_pt_tim2,108)
			and convert(datetime,DetailWihTimeIn.tim_wit_tri,108) < convert(datetime,cha_log.PCU_PT_TIM,108))
			or (convert(datetime,DetailWihTimeIn.tim_wit_tri,108) >convert(datetime,cha_log.PCU_PT_TIM,108)
			and convert(datetime,cha_log.pcu_pt_tim3,108) > @D2
			and convert(datetime,DetailWihTimeIn.tim_wit_tri,108) < convert(datetime,cha_log.pcu_pt_tim3,108)
			and @D2 < convert(datetime,cha_log.pcu_pt_tim3,108))
			
			
			then DetailWihTimeIn.tim_wit_tri else cha_log.PCU_PT_TIM end),108) between @D1 and convert(datetime,cha_log.to_time,108)
			then '1' else '0'
			end = '1'
UNION ALL

		select 
DetailWihTimeIn.CHAT_TRI_ID as CHA_ID,
pcu_typ.PCU_PT_DAT as PCU_PT_DAT,
pcu_typ.PCU_ST_TIM as PCU_ST_TIM,
DetailWihTimeIn.PST_ID as PST_ID
from (
select DetailWihTimeIn.*,min(convert(datetime,CHA_ST_TIM,108))  OVER (
													   PARTITION BY CHAT_TRI_ID,
															case when (avc_typ='CHA') then cyc_nam else '' end,
															avc_typ,
															case when (avc_typ='CHA') then Ppr_full_dos else 0 end,
															case when (avc_typ='DWG') then sct_plm_log else '' end 
) AS pcu_pt_tim,
PCU_PT_DAT,from_time,
from_date,_TIM

from DetailWihTimeIn
 join (
			select PTD_LOG,ACTIVITY_TYPE,min(PTD_DAT_BEGIN)as from_date
			from project.V_PST_DET_DELAY_CALC 
			where  PTD_LOG in (ORIGINAL_LOGIN(),SUSER_SNAME()) 
			and (convert(datetime,PTD_DAT_BEGIN,108) <= CAST(GetDate() AS TIME) 
			AND CAST(GetDate() AS TIME) < convert(datetime,V_PST_DET_DELAY_CALC.PTD_DAT_END,108))
			and PTD_DAT_BEGIN<=getdate() and (PTD_DAT_END>=getdate() or PTD_DAT_END is null)
			group by PTD_LOG,ACTIVITY_TYPE
			union all
			select PTD_LOG,ACTIVITY_TYPE,min(PTD_DAT_BEGIN)as from_date -- Carnet d'adresse
			from project.V_PST_DET_DELAY_CALC 
			where  PTD_LOG in (select top 1 dos_log from hr.cha_hra_ens where CPY_ID = @CPY_ID and SCT_ID = 1004 and CHA_BRADAVAN = 1 and dos_id = @DOS_ID)
			and (convert(datetime,PTD_DAT_BEGIN,108) <= CAST(GetDate() AS TIME) 
			AND CAST(GetDate() AS TIME) < convert(datetime,V_PST_DET_DELAY_CALC.PTD_DAT_END,108))
			and PTD_DAT_BEGIN<=getdate() and (PTD_DAT_END>=getdate() or PTD_DAT_END is null)
			group by PTD_LOG,ACTIVITY_TYPE
			

) V_PST_DET_DELAY_CALC on V_PST_DET_DELAY_CALC.ptd_log = DetailWihTimeIn.ptd_log
and V_PST_DET_DELAY_CALC.ACTIVITY_TYPE = DetailWihTimeIn.pcu_typ
--join project.PFB_PTD on (PTD_DAT = getdate() and PFB_PTD.DOS_ID = DetailWihTimeIn.DOS_ID)
join project.pcu_typ on pcu_typ.pcu_typ ='TA' and PCU_STO_PT = 1
where case when (convert(datetime,CHA_ST_TIM,108) > V_PST_DET_DELAY_CALC.from_date and  V_PST_DET_DELAY_CALC.from_date < V_PST_DET_DELAY_CALC.to_date) then  	-- Pour vendredi le 6 décembre 2024
							V_PST_DET_DELAY_CALC.from_date else CHA_ST_TIM 													--  8:00     <   verif horaire 15:22 < c'est faux alors on pointera cela à 8:00 si c'est vrai on pointera à 15:22  j'ai fais c'est exemple juste avant votre nuit.
					  end<=V_PST_DET_DELAY_CALC.from_date

and convert(datetime,from_date_to_time,108) < convert(datetime,pcu_typ.to_time,108)
and (pcu_typ.PCU_PT_DAT >= DetailWihTimeIn.PBL_DAT)



and case when (CHAT_TRI_ID=pcu_typ.CHA_ID
				and (case when (pcu_typ.avc_typ='CHA') then DetailWihTimeIn.CYC_NAM else '' end)
												= (case when (pcu_typ.avc_typ='CHA') then pcu_typ.CYC_NAM else '' end) 
				and pcu_typ.avc_typ=pcu_typ.avc_typ
				and (case when (pcu_typ.avc_typ='CHA') then DetailWihTimeIn.Ppr_full_dos else 1 end)
				 		   	= (case when (pcu_typ.avc_typ='CHA') then pcu_typ.Ppr_full_dos else 1 end) 

				and (case when (pcu_typ.avc_typ='DWG') then DetailWihTimeIn.sct_plm_log else '' end)
						    = (case when (pcu_typ.avc_typ='DWG') then pcu_typ.sct_plm_log  else '' end) 
				and Ppr_full_dos = 1
				and DetailWihTimeIn.SCT_PLM_LOG<>pcu_typ.SCT_PLM_LOG
				and DetailWihTimeOut.PCU_ST_TIM>pcu_typ.PCU_ST_TIM)	then '0'
				else '1'
	end = '1'
	and pcu_typ.pcu_typ is null
	and PPR_WRITE = 0 and DetailWihTimeIn.sct_plm_log<>pcu_typ.SCT_PLM_LOG
			and convert(datetime,(case when ((convert(datetime,DetailWihTimeIn.tim_wit_tri,108) <= pcu_typ.pcu_pt_tim1
			and convert(datetime,DetailWihTimeIn.tim_wit_tri,108) < convert(datetime,pcu_typ.PCU_PT_TIM,108)) 
			or(convert(datetime,DetailWihTimeIn.tim_wit_tri,108) > pcu_typ.pcu_pt_tim3
			and  @D2< convert(datetime,pcu_typ.pcu_pt_tim3,108)
			and convert(datetime,DetailWihTimeIn.tim_wit_tri,108) < convert(datetime,pcu_typ.PCU_PT_TIM,108))
			or(convert(datetime,DetailWihTimeIn.tim_wit_tri,108) <= pcu_typ.pcu_pt_tim1
			and convert(datetime,DetailWihTimeIn.tim_wit_tri,108) < convert(datetime,pcu_typ.PCU_PT_TIM,108)
			and  @D2 >= convert(datetime,pcu_typ.pcu_pt_tim1,108)
			and DetailWihTimeIn.tim_wit_tri < convert(datetime,pcu_typ.pcu_pt_tim1,108))
			or  (convert(datetime,DetailWihTimeIn.tim_wit_tri,108) > pcu_typ.pcu_pt_tim2
			and  @D1 < convert(datetime,pcu_typ.pcu_pt_Tim2,108)
			and  @D2 > convert(datetime,pcu_typ.pcu_pt_tim2,108)
			and convert(datetime,DetailWihTimeIn.tim_wit_tri,108) < convert(datetime,pcu_typ.PCU_PT_TIM,108))
			or (convert(datetime,DetailWihTimeIn.tim_wit_tri,108) >convert(datetime,pcu_typ.PCU_PT_TIM,108)
			and convert(datetime,pcu_typ.pcu_pt_tim3,108) > @D2
			and convert(datetime,DetailWihTimeIn.tim_wit_tri,108) < convert(datetime,pcu_typ.pcu_pt_tim3,108)
			and @D2 < convert(datetime,pcu_typ.pcu_pt_tim3,108))
			
			
			then DetailWihTimeIn.tim_wit_tri else pcu_typ.PCU_PT_TIM end),108) between @D1 and convert(datetime,pcu_typ.to_time,108)
			then '1' else '0'
			end = '1'




UNION                                    ALL /*Out*/
select  
DetailWihTimeOut.CHAT_TRI_ID as CHA_ID,
pcu_typ.PCU_PT_DAT as PCU_PT_DAT,
pcu_typ.PCU_ST_TIM as PCU_ST_TIM,
DetailWihTimeOut.PST_ID as PST_ID
from (
select DetailWihTimeOut.*,max(convert(datetime,CHA_ST_TIM,108))  OVER (
																 PARTITION BY CHAT_TRI_ID,
															case when (avc_typ='CHA') then cyc_nam else '' end,
															avc_typ,
															case when (avc_typ='CHA') then Ppr_full_dos else 0 end,
															case when (avc_typ='DWG') then sct_plm_log else '' end 
) AS pcu_pt_tim,
PCU_PT_DAT,
from_time
,from_date,_TIM

from DetailWihTimeOut
join (					select PTD_LOG,ACTIVITY_TYPE,min(PTD_DAT_BEGIN)as from_date
			from project.V_PST_DET_DELAY_CALC 
			where  PTD_LOG in (ORIGINAL_LOGIN(),SUSER_SNAME()) 
			and (convert(datetime,PTD_DAT_BEGIN,108) <= CAST(GetDate() AS TIME) 
			AND CAST(GetDate() AS TIME) < convert(datetime,V_PST_DET_DELAY_CALC.PTD_DAT_END,108))
			and PTD_DAT_BEGIN<=getdate() and (PTD_DAT_END>=getdate() or PTD_DAT_END is null)
			group by PTD_LOG,ACTIVITY_TYPE
			union all
			select PTD_LOG,ACTIVITY_TYPE,min(PTD_DAT_BEGIN)as from_date -- Carnet d'adresse
			from project.V_PST_DET_DELAY_CALC 
			where  PTD_LOG in (select top 1 dos_log from hr.cha_hra_ens where CPY_ID = @CPY_ID and SCT_ID = 1004 and CHA_BRADAVAN = 1 and dos_id = @DOS_ID)
			and (convert(datetime,PTD_DAT_BEGIN,108) <= CAST(GetDate() AS TIME) 
			AND CAST(GetDate() AS TIME) < convert(datetime,V_PST_DET_DELAY_CALC.PTD_DAT_END,108))
			and PTD_DAT_BEGIN<=getdate() and (PTD_DAT_END>=getdate() or PTD_DAT_END is null)
			group by PTD_LOG,ACTIVITY_TYPE
			) V_PST_DET_DELAY_CALC on V_PST_DET_DELAY_CALC.ptd_log = DetailWihTimeOut.ptd_log
						and V_PST_DET_DELAY_CALC.ACTIVITY_TYPE = DetailWihTimeOut.pcu_typ
--join project.PFB_PTD on (PTD_DAT = getdate() and PFB_PTD.DOS_ID = DetailWihTimeIn.DOS_ID)
join project.pcu_typ on pcu_typ.pcu_typ ='TA' and PCU_STO_PT = 1
where case when (convert(datetime,CHA_ST_TIM,108) > V_PST_DET_DELAY_CALC.from_date and  V_PST_DET_DELAY_CALC.from_date < V_PST_DET_DELAY_CALC.to_date) then  	-- Pour vendredi le 6 décembre 2024
							V_PST_DET_DELAY_CALC.from_date else CHA_ST_TIM 													--  8:00     <   verif horaire 15:22 < c'est faux alors on pointera cela à 8:00 si c'est vrai on pointera à 15:22  j'ai fais c'est exemple juste avant votre nuit.
					  end<=V_PST_DET_DELAY_CALC.from_date

and (DetailWihTimeIn.PBL_DAT < getdate())
and convert(datetime,from_time,108) >= convert(datetime,pcu_typ.from_time,108)
and (DetailWihTimeIn.PBL_DAT >= pcu_typ.PCU_PT_DAT)


and case when (CHAT_TRI_ID=pcu_typ.CHA_ID
				and (case when (pcu_typ.avc_typ='CHA') then DetailWihTimeIn.CYC_NAM else '' end)
												= (case when (pcu_typ.avc_typ='CHA') then pcu_typ.CYC_NAM else '' end) 
				and DetailWihTimeIn.avc_typ=pcu_typ.avc_typ
				and (case when (pcu_typ.avc_typ='CHA') then DetailWihTimeIn.Ppr_full_dos else 1 end)
				 		   	= (case when (pcu_typ.avc_typ='CHA') then pcu_typ.Ppr_full_dos else 1 end) 

				and (case when (pcu_typ.avc_typ='DWG') then DetailWihTimeIn.sct_plm_log else '' end)
						    =(case when (pcu_typ.avc_typ='DWG') then pcu_typ.sct_plm_log  else '' end) 
				and Ppr_full_dos = 1
				and DetailWihTimeIn.SCT_PLM_LOG<>pcu_typ.SCT_PLM_LOG
				and DetailWihTimeOut.PCU_ST_TIM<pcu_typ.PCU_ST_TIM)	then '0'
				else '1'
	end = '1'
	and pcu_typ.pcu_typ is null

	and (case when (getdate()=pcu_typ.PCU_PT_DAT and convert(datetime,PCU_PT_TIM,108)>=@D1) 
			or (pcu_typ.PCU_PT_DAT<>getdate() and @D2<>'19:00' and @D2<>'19:00') 
			  then '1' else '0'
			  end)='1'

and CHAT_TRI_ID <> (select distinct CHA_ID from HR.CHA where (CHA_LOG=(USER_NAME())
or CHA_LOG=(ORIGINAL_LOGIN())
or CHA_LOG=SUSER_SNAME()))


and (pcu_typ.PCU_ST_TIM>=convert(datetime,@D1,108) 
and(	convert(datetime,DetailWihTimeIn.tim_wit_tri,108) <= 
			
			(convert(datetime,(case  /*Ryo*/
			 when(convert(datetime,DetailWihTimeOut.tim_wit_tri,108) > pcu_typ.pcu_pt_tim3				
			and convert(datetime,pcu_typ.pcu_pt_tim3,108) > @D2
			and convert(datetime,DetailWihTimeOut.tim_wit_tri,108) < convert(datetime,pcu_typ.pcu_pt_tim3,108)
			and @D2 < convert(datetime,pcu_typ.pcu_pt_tim3,108)) 
		
			then DetailWihTimeOut.tim_wit_tri else pcu_typ.PCU_PT_TIM end),108))
			or convert(datetime,DetailWihTimeIn.tim_wit_tri,108) > convert(datetime,cha_log.from_time,108))

or convert(datetime,DetailWihTimeIn.tim_wit_tri,108) <> convert(datetime,DetailWihTimeOut.tim_wit_tri,108)))";

            cmd = cnxObject.GetCommand(query);
            // Binds the company id to @CPY_ID, which appears in the reference, DetailWihTimeIn/Out
            // and V_PST_DET_DELAY_CALC parts of the statement, through PlmMain's helper.
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@CPY_ID", comId);

            // Replaces the shared adapter, so a following Save writes through the adapter built
            // for this statement.
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dataTable);

            if (dataTable is null)
            {

            }
            else
            {
                // ReadOnly is cleared on the three columns the result is expected to let callers
                // edit, including the aliased PCU_ST_TIM.
                dataTable.Columns["CHA_ID"].ReadOnly = false;
                dataTable.Columns["PST_ID"].ReadOnly = false;
                dataTable.Columns["PCU_ST_TIM"].ReadOnly = false;
                // The key is PST_ID alone, not the composite key from SetDescription. ADO.NET
                // refuses to set a primary key when the column already holds duplicate values, so
                // this step depends on PST_ID being unique across the returned rows.
                dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["PST_ID"] };
            }


            return new Project_Fbk_Typ_Table(dataTable);
        }

        /// <summary>
        /// Writes the table's changes through the shared adapter. Nothing here checks that the
        /// adapter came from the load that produced this table; it is simply whichever adapter the
        /// most recent load stored.
        /// </summary>
        public static void Save(Project_Fbk_Typ_Table tblProjectFbkTyp)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblProjectFbkTyp);
        }
    }
    /// <summary>
    /// Row view over PFB_TYP. The key and duration columns are exposed as object-typed properties,
    /// and ID, DAT and TIM give the generic feedback-type view matching the table's ManageDate and
    /// ManageTime flags.
    /// </summary>
    public class Project_Fbk_Typ_Row : NormeLin.Base.Project.Project_Base_Row, IRowForFeedbackType
    {
        /// <summary>
        /// Second half of the composite key declared in SetDescription; ID supplies the first half
        /// through PST_ID.
        /// </summary>
        public object FDB_TYP_ID
        {
            get { return this["FDB_TYP_ID"]; }
            set { this["FDB_TYP_ID"] = value; }
        }

        /// <summary>
        /// Starts at a double zero through SetDefaultValue rather than being left unset.
        /// </summary>
        public object PFB_DUR
        {
            get { return this["PFB_DUR"]; }
            set { this["PFB_DUR"] = value; }
        }

        public Project_Fbk_Typ_Row(DataRow dtRow)
            : base(dtRow)
        {

        }
        public Project_Fbk_Typ_Row(DataTable dt)
            : base(dt)
        {

        }
        public Project_Fbk_Typ_Row(DataTable dt, Project_Row projectrow)
            : base(dt, projectrow)
        {

        }

        /// <summary>
        /// The base defaults are applied first and PFB_DUR is assigned afterwards, so any value the
        /// base gives that column is replaced by zero.
        /// </summary>
        public override void SetDefaultValue()
        {
            base.SetDefaultValue();
            // 0d is a double literal, so the stored default is a double rather than an int.
            this["PFB_DUR"] = 0d;
        }
        /// <summary>
        /// The getter and the setter both use PST_ID, so a value set here is the value read back.
        /// </summary>
        public object ID
        {
            // Only PST_ID is reached through ID, so code that identifies rows through this member
            // sees just the first of the two key columns.
            get { return this["PST_ID"]; }
            set { this["PST_ID"] = value; }
        }
        public object DAT
        {
            // Every access throws, matching the table's ManageDate of false; this row has no date
            // column behind the interface member.
            get { throw new InvalidOperationException(); }
            set { throw new InvalidOperationException(); }
        }

        public object TIM
        {
            // Backed by PFB_TIME, one of the standard columns in SetDescription, matching the
            // table's ManageTime of true.
            get { return this["PFB_TIME"]; }
            set { this["PFB_TIME"] = value; }
        }

    }
}
