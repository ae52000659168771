/*
 * Reads fabrication detail rows (fabdet) from the main PLM connection, for choosing ventilation
 * types, listing cutting-plan details and spotting details with nesting problems. Each method
 * builds one SQL text, gets a command from ConnexionManager.PlmMain, binds integer or id-list
 * parameters and fills an SP_DataTable through GetSPTableEtDataAdapter. The two ventilation
 * readers return the same column set, so callers can treat their results alike. Both also store
 * the adapter in the class's dataAdapter member, so each call replaces the one before.
 * GetFabdetForPart alone can run extra queries to add more rows.
 */
using ValvoNia.Base;
using ValvoNia.Base.Support;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.ComponentModel;

namespace NormeLin.Plm.Fabdet
{
    public static partial class Fabdet_Factory
    {
        /// <summary>
        /// The first branch returns each mnParam row. Checked is 1 and Used is 0 when a fabdet row
        /// with the given mef_id and pceId and fad_ProjetFabrication 0 has a ventilation type equal
        /// to mnpName; otherwise the values are reversed. The second branch adds fabdet rows found
        /// through prdBarParDetail for the same mefId, with a non-empty type and a parent line
        /// position, and zero areas and lengths.
        /// </summary>
        public static DataTable GetPartVentilationByMefId(int mefId, int pceId)
        {
            SP_DataTable dt = null;
            DbCommand command;
            // UNION ALL keeps duplicates, so a type found in both branches appears twice. A left
            // join that matches several fabdet rows also repeats that mnParam row.
            var sql = @"SELECT
    CASE
        WHEN fabdet.mef_id IS NOT NULL THEN 1
        ELSE 0
    END AS Checked,
    CASE
        WHEN fabdet.mef_id IS NOT NULL THEN 0
        ELSE 1
    END AS Used,
    mnp.mnpId,
    mnp.mnpName,
    pceMNpArea,pceMNpLength,pceMNpReserveArea,pceMNpReserveLength
FROM  mnParam AS mnp
LEFT OUTER JOIN fabdet
    ON mnp.mnpName = fabdet.fad_mnp_ventilationType
    AND fabdet.mef_id = @Mefid
    AND fabdet.fad_pceId = @PceId 
    AND fabdet.fad_ProjetFabrication = 0
union all
SELECT 
    CASE
        WHEN fabdet.mef_id IS NOT NULL THEN 1
        ELSE 0
    END AS Checked,
    CASE
        WHEN fabdet.mef_id IS NOT NULL THEN 0
        ELSE 1
    END AS Used                 	
,mnpId,ISNULL(fad_mnp_ventilationType, 'VIDE')  as mnpName,0 AS pceMNpArea,0 AS pceMNpLength,0 AS pceMNpReserveArea,0 AS pceMNpReserveLength from fabdet
inner join dbo.prdBarParFabDet ON dbo.prdBarParFabDet.fbpFadId = dbo.fabdet.fadId
inner join dbo.prdBarParDetail ON dbo.prdBarParDetail.pbpId = dbo.prdBarParFabDet.fbpPbpId
  WHERE (prdBarParDetail.mef_id = @Mefid) AND(fad_pceId = @PceId) AND (fad_mnp_ventilationType IS NOT NULL) AND(fad_mnp_ventilationType != '') AND(fad_ProjetFabrication = 0) AND(fbpFadParentLineNumberPosition IS NOT NULL)
";
            command = ConnexionManager.PlmMain.GetCommand(sql);
            // Both ids are bound as Int32 under names without the @ prefix used in the SQL text.
            ConnexionManager.PlmMain.AddParameter(command, "Mefid", DbType.Int32, mefId);
            ConnexionManager.PlmMain.AddParameter(command, "PceId", DbType.Int32, pceId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out dt);
            return dt;
        }
        /// <summary>
        /// Same shape as the part version but filtered on fad_assId. Every area and length column
        /// is 0 in both branches, and the second branch always reports mnpId 0.
        /// </summary>
        public static DataTable GetAssemblyVentilationByMefId(int mefId, int assId)
        {
            SP_DataTable dt = null;
            DbCommand command;
            var sql = @"
SELECT
     CASE
        WHEN fabdet.mef_id IS NOT NULL THEN 1
        ELSE 0
    END AS Checked,
    CASE
        WHEN fabdet.mef_id IS NOT NULL THEN 0
        ELSE 1
    END AS Used,
	mnp.mnpId,
    mnp.mnpName,     0 AS pceMNpArea,    0 AS pceMNpLength  ,    0 AS pceMNpReserveArea,    0 AS pceMNpReserveLength
  FROM mnParam AS mnp
  LEFT OUTER JOIN fabdet
  ON mnp.mnpName = fabdet.fad_mnp_ventilationType
   AND fabdet.mef_id = @Mefid
  AND fabdet.fad_assId = @assId 
  AND fabdet.fad_ProjetFabrication = 0
union all
SELECT 
    CASE
        WHEN fabdet.mef_id IS NOT NULL THEN 1
        ELSE 0
    END AS Checked,
    CASE
        WHEN fabdet.mef_id IS NOT NULL THEN 0
        ELSE 1
    END AS Used,
	0 as mnpId,ISNULL(fad_mnp_ventilationType,'VIDE') as mnpName, 0 AS pceMNpArea,0 AS pceMNpLength,    0 AS pceMNpReserveArea,    0 AS pceMNpReserveLength
from fabdet
inner join prdBarParFabDet on prdBarParFabDet.fbpFadId = fabdet.fadId
inner join prdBarParDetail on prdBarParDetail.pbpId = prdBarParFabDet.fbpPbpId
    where (prdBarParDetail.mef_id=@Mefid) and (fad_assId=@assId) and (fad_mnp_ventilationType is not null) and (fad_mnp_ventilationType!='') 
	AND(fabdet.fad_ProjetFabrication = 0)
and (fbpFadParentLineNumberPosition is not null)
 
";
            command = ConnexionManager.PlmMain.GetCommand(sql);
            ConnexionManager.PlmMain.AddParameter(command, "Mefid", DbType.Int32, mefId);
            ConnexionManager.PlmMain.AddParameter(command, "AssId", DbType.Int32, assId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out dt);
            return dt;
        }

        /// <summary>
        /// get fabdet from dwgId OR assId + pceId.
        ///  enfin on verifie et on prend les rat lines s'il y en a bien sûr
        /// </summary>
        public static DataTable GetFabdetForPart(int? dwgId, int? assId,int pceId, bool withRatFabdet = false)
        {
            // pceId is required and must be positive. dwgId and assId may be null, but a given
            // value must be positive: pceId 0 throws, while dwgId null with assId 5 passes.
            if (pceId <= 0)
            {
                throw new ArgumentOutOfRangeException("PceId peut pas etre negatif");
            }

            if (dwgId.HasValue && dwgId.Value <= 0)
            {
                throw new ArgumentOutOfRangeException("DwgId  ne peut pas etre négatif");
            }

            if (assId.HasValue && assId.Value <= 0)
            {
                throw new ArgumentOutOfRangeException("AssId  ne peut pas etre négatif");
            }


            // The query joins fabdet to the rows that the table function fabdetGetDonneesPlanCoupe
            // returns for the three ids. ISNULL turns null text columns into empty strings, so
            // readers get strings without null checks.
            Func<bool, string> getSql = withPceId =>
            {
                return @"select fadId,fad_assId,fad_dwgId,fad_bableId,fad_bartyId,fad_barId,fabdet.mnpId,
ISNULL(fad_mdbTag,'') as fad_mdbTag,
ISNULL(fad_mdbDescription,'') as fad_mdbDescription,
ISNULL(fad_marque,'') as fad_marque,
ISNULL(fad_mnp_ventilationType,'') as fad_mnp_ventilationType,
ISNULL(fad_descriptionFinit,'') as fad_descriptionFinit,
fad_partParentLineNumberParentLineNumberPosition, fad_partLargTole, fad_partLongTole
from fabdet join dbo.fabdetGetDonneesPlanCoupe(@dwgId,@assId,@pceid) dpc on fabdet.fadId=dpc.fadId;";
            };

            SP_DataTable dt = null;
            DbCommand command = ConnexionManager.PlmMain.GetCommand(getSql(true));
            // Ids not supplied are bound as NULL; at least one of dwgId or assId is expected
            // alongside pceId.
            ConnexionManager.PlmMain.AddIntParameter(command, "@dwgId", dwgId);
            ConnexionManager.PlmMain.AddIntParameter(command, "@assId", assId);

            ConnexionManager.PlmMain.AddIntParameter(command, "@pceId", pceId);
            // The filled table comes back through the out argument. Nothing is assigned to
            // dataAdapter here, unlike the ventilation readers.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out dt);

            // Each pass gathers the distinct fad_dwgId values of the latest batch into a HashSet,
            // queries again with them as an id list, and imports the new rows into dt. For
            // example, a batch with drawings 10, 10 and 12 gives the list {10, 12}. The loop ends
            // only when a query returns no rows.
            if (withRatFabdet)
            {
                DataTable ratfabdet = dt;
                while (ratfabdet.Rows.Count > 0)
                {
                    HashSet<int> sousplan = new HashSet<int>();

                    foreach (DataRow dr in ratfabdet.Rows)
                    {
                        sousplan.Add(dr["fad_dwgId"].ToInt32());
                    }

                    SP_DataTable dtrat = null;
                    var cmd = ConnexionManager.PlmMain.GetCommand(getSql(false));
                    ConnexionManager.PlmMain.AddIdListParameter(cmd, sousplan, "@dwgIdList");
                    ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dtrat);

                    ratfabdet = dtrat;

                    foreach (DataRow dr in ratfabdet.Rows)
                    {
                        // ImportRow copies values and row state into dt, matching columns by name.
                        // The next pass reads ratfabdet, not dt, so only the latest batch drives
                        // the next query.
                        dt.ImportRow(dr);
                    }
                }
            }

            // After dt is added to this DataSet, it belongs to it and cannot be added to another
            // DataSet until it is removed.
            var lDataSet = new System.Data.DataSet();
            lDataSet.Tables.Add(dt);
            if (dt.Columns.Contains("fap_dwgId"))
            {
                // The relation links fad_dwgId as parent to fap_dwgId as child within the same
                // table. By default it also adds a unique constraint, so duplicate fad_dwgId
                // values would make Add throw.
                lDataSet.Relations.Add("fad_dwgId", dt.Columns["fad_dwgId"], dt.Columns["fap_dwgId"]);
            }

            return dt;
        }



        /// <summary>
        /// Returns details of order mefId that have fad_ProjetFabrication 0, no fad_fadIdRef and no
        /// NestDet row. Each is joined to Scutter.getFirstPceFabdet for the first part position and
        /// piece_1 size. fad_nestCount and fad_nestTotalCount are always 0 here.
        /// </summary>
        public static SP_DataTable GetFabdetWithoutNestdet(int mefId)
        {
            SP_DataTable dt = null;
            // with (nolock) lets the query read rows that are not yet committed.
            var sql =
                @"select fadId,fad_assId,fad_dwgId,fad_bableId,fad_bartyId,fad_barId,fabdet.mnpId,
ISNULL(fad_mdbTag,'') as fad_mdbTag,
ISNULL(fad_mdbDescription,'') as fad_mdbDescription,
ISNULL(fad_marque,'') as fad_marque,
ISNULL(fad_descriptionFinit,'') as fad_descriptionFinit,
ISNULL(fad_mnp_ventilationType,'') as fad_mnp_ventilationType,
fad_partParentLineNumberParentLineNumberPosition, fad_partLargTole, fad_partLongTole , fad_barDescriptif ,
0 as fad_nestCount  ,0 as fad_nestTotalCount
,
firstPartPosition, piece_1_section_developpee,
piece_1_longueur,
piece_1_largeur
 from  fabdet with (nolock)
join Scutter.getFirstPceFabdet(@MefId) on fadId = fabDetId
  where  mef_id=@MefId and fad_ProjetFabrication = 0 and fad_fadIdRef	 is null and  not exists(select * from  NestDet ns where ns.fabDetId = fabdet.fadId)
and  mef_id=@MefId and fad_ProjetFabrication = 0 and fad_fadIdRef is null
 and  not exists(select * from  NestDet ns where ns.fabDetId = fabdet.fadId)
";
            var command = ConnexionManager.PlmMain.GetCommand(sql);
            ConnexionManager.PlmMain.AddParameter(command, "MefId", DbType.Int32, mefId);
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out dt);
            return dt;
        }

        /// <summary>
        /// Keeps details with a calendar count of 1 and a nest count of 0, no reference detail, no
        /// fad_mefId and fad_TypePieceAPlat 2, which the SQL comment labels as tube. Every column
        /// of the two functions and of fabdet comes back through SELECT *.
        /// </summary>
        public static SP_DataTable GetFabdetProblemNestdet(int mefId)
        {
            SP_DataTable dt = null;
            var sql =
                @"SELECT *
FROM Gadget.FabdetCalendrierCount(@MefId) AS v_with_fabdet_calendrier_count
JOIN Gadget.FabdetNestCount(@MefId) AS v_with_fabdet_nest_count ON fabDetId = fabdet_calendrier_count 
JOIN fabdet wfa on fabDetId = fadId  where  fabdet_calendrier_count =1   and fabdet_nest_count =0 and fad_ProjetFabrication = 0
  and fad_fadIdRef	 is null 
  and fad_mefId 	 is null 
  and fad_TypePieceAPlat	 = 2 --Type_piece_Tube 
";
            var command = ConnexionManager.PlmMain.GetCommand(sql);
            ConnexionManager.PlmMain.AddParameter(command, "MefId", DbType.Int32, mefId);
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out dt);
            // Clearing ReadOnly lets callers write into fad_diagCoupeTubeCount. The column must be
            // in the result: the name indexer returns null for an unknown column, and this line
            // would then throw NullReferenceException.
            dt.Columns["fad_diagCoupeTubeCount"].ReadOnly = false;
            return dt;
        }

        /// <summary>
        /// Unlike GetFabdetProblemNestdet, this keeps details that do have nests, limited to the
        /// parts listed in bradavanPce.
        /// </summary>
        public static DataTable GetFabdetPartProblem(int mefId,List<int> bradavanPce )
        {
            SP_DataTable dt = null;
            var sql =
                @"SELECT *
FROM Gadget.FabdetCalendrierCount(@MefId) AS v_with_fabdet_calendrier_count
JOIN Gadget.FabdetNestCount(@MefId) AS v_with_fabdet_nest_count ON fabDetId = fabdet_calendrier_count 
JOIN fabdet wfa on fabDetId = fadId 
where  fabdet_calendrier_count =1   and fabdet_nest_count >0   and fad_ProjetFabrication = 0
and fad_fadIdRef	 is null 
and fad_mefId	 is null 
AND fbpPcePieceId IN (@CtdIdList)
";
            var command = ConnexionManager.PlmMain.GetCommand(sql);
            ConnexionManager.PlmMain.AddParameter(command, "MefId", DbType.Int32, mefId);
            // The list is bound under CtdIdList, which the SQL uses inside IN (...) against
            // fbpPcePieceId.
            ConnexionManager.PlmMain.AddIntListParameter(command, "CtdIdList", bradavanPce);
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, out dt);
            // Same as in GetFabdetProblemNestdet: callers can fill fad_diagCoupeTubeCount, and the
            // column must be in the result.
            dt.Columns["fad_diagCoupeTubeCount"].ReadOnly = false;
            return dt;
        }







    }
}
