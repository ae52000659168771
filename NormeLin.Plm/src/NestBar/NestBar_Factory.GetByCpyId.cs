/*
 * Each method reads rows of the NestBar table for one selection rule and returns them wrapped in a
 * NestBar_Table. Every method follows the same path: it concatenates SQL text, asks
 * ConnexionManager.PlmMain for a command, binds its parameters, then calls
 * GetSPTableEtDataAdapter. That call fills the local SP_DataTable through ref, and its returned
 * adapter is stored in the partial class's dataAdapter member, so each call overwrites the adapter
 * left by the one before. In two methods the query text depends on runtime state: the EquivProfile
 * setting picks the profile columns and joins, and the ProductionManager module check adds the
 * consumed-quantity columns.
 */
using Core = ValvoNia;
#pragma warning disable 1591

namespace NormeLin.Plm.NestBar
{
	
	
	/// <summary>
	/// Opérations de conception de la table "NestBar".<para />
	/// Requêtes aux SGBD : INSERT / UPDATE / DELETE.
	/// </summary>
	public static partial class NestBar_Factory
	{
		#region Méthodes statiques publiques

        /// <summary>
        /// Rows are matched on ca147 equal to cpyId; Machine is joined through pl001 and
        /// StockPointType through pl010, both on ca001, to supply the machine code, WBS id,
        /// designation and material name columns.
        /// </summary>
        public static NestBar_Table GetByCpyId(int cpyId)
        {
            string query = "";

            query += ", ca135 AS [MachineCode] ";
            query += ", ca130 AS [MachineWbsId] ";
            query += ", ca129 AS [MachineDesignation] ";
            query += ", pl004 AS [SyntheticDesignation] ";
            query += ", ca002 AS [NestBarStockMaterialName] ";
            // DATALENGTH yields the byte count of pl022, so callers get its size while pl022
            // itself is absent from the column list.
            query += ", DATALENGTH(pl022) as [DataSize] ";
            query += ", pl106 AS [NestingType] ";
            query += ", pl001, pl008, pl009, pl010, pl013, pl014, pl015, pl018, ";
            query += " pl021, pl023, pl024, pl026, pl027, pl028, pl029, pl035, pl036, pl037 ";
            query += "  FROM NestBar ";
            query += " LEFT OUTER JOIN Machine ON (pl001 = ca001) ";
            query += " LEFT OUTER JOIN StockPointType ON (pl010 = ca001) ";
            query += " WHERE ca147 = ?;";

            System.Data.Common.DbCommand cmd = null;
                SP_DataTable t = null;

            cmd = ConnexionManager.PlmMain.GetCommand(query);
            // The single placeholder receives cpyId as an Int32.
            ConnexionManager.PlmMain.AddParameter(cmd, "?", System.Data.DbType.Int32, cpyId);

            // t is null before this call; the NestBar_Table is built from whatever table
            // GetSPTableEtDataAdapter places in it through ref.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref t);
            return new NestBar_Table(t);
        }

        /// <summary>
        /// Same columns and Machine join as GetByCpyId, but the stock join is Materdca. An IN
        /// subquery repeats the pl008 filter and can narrow pl001 further according to objTyp.
        /// </summary>
        public static NestBar_Table GetByObjIds(int[] objIds, int objTyp)
        {
            string query = "";

            query += ", ca135 AS [MachineCode] ";
            query += ", ca130 AS [MachineWbsId] ";
            query += ", ca129 AS [MachineDesignation] ";
            query += ", pl004 AS [SyntheticDesignation] ";
            query += ", ca002 AS [NestBarStockMaterialName] ";
            query += ", DATALENGTH(pl022) as [DataSize] ";
            query += ", pl106 AS [NestingType] ";
            query += ", pl001, pl008, pl009, pl010, pl013, pl014, pl015, pl018, ";
            query += " pl021, pl023, pl024, pl026, pl027, pl028, pl029, pl035, pl036, pl037 ";
            query += "  FROM NestBar ";
            query += " LEFT OUTER JOIN Machine ON (pl001 = ca001) ";
            query += " LEFT OUTER JOIN Materdca ON (pl010 = ca001) ";
            query += " WHERE pl008 = ?";
            query += " AND pl001 IN (SELECT pl001 ";
            query += " FROM NestBar ";
            query += " LEFT OUTER JOIN Machine ON (pl001 = ca001) ";
            query += " LEFT OUTER JOIN Materdca ON (pl010 = ca001) ";
            query += " WHERE pl008 = ?";

            // When objTyp is 31, pl001 must also appear as ev007 in EvQty rows with the given
            // ev002. When it is 32, pl001 must appear as cn024 in ExtQty. Any other value adds no
            // extra condition.
            if (objTyp == 31)
            {
                query += " AND pl001 IN (SELECT ev007 FROM EvQty WHERE ev002 = ?";
                query += ")";
            }

            if (objTyp == 32)
            {
                query += " AND pl001 IN (SELECT cn024 FROM ExtQty WHERE cn002 = ?";
                query += ")";
            }

            // Each objTyp branch closes its own parenthesis, so this one closes the IN subquery
            // opened at "AND pl001 IN" and ends the statement. The nesting stays balanced
            // whichever branch ran.
            query += ");";

            System.Data.Common.DbCommand cmd = null;
                SP_DataTable t = null;

            cmd = ConnexionManager.PlmMain.GetCommand(query);
            // objTyp is bound under "?", and objIds is bound as an integer list under "@IdList".
            ConnexionManager.PlmMain.AddIntParameter(cmd, "?", objTyp);
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "@IdList", objIds);

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref t);
            return new NestBar_Table(t);
        }

        /// <summary>
        /// A nestingId of -1 means no nesting filter. The query then starts without the NestBarId,
        /// NestBarType and PointId leading columns, the pl109 condition is left out, and the "£"
        /// parameter is never bound.
        /// </summary>
        public static NestBar_Table GetPlatesWithDorrevikInfos(int cpyId, int nestingId)
        {
            System.Data.Common.DbCommand cmd = null;
                SP_DataTable t = null;

            string query;

            if (nestingId != -1)
            {
                query = "SELECT pl001 AS [NestBarId], pl004 AS [NestBarType]";
                // With EquivProfile off, PointId comes straight from pl010; with it on, PointId
                // comes from ProfileEquiv.pi005.
                if (ValvoNia.Base.Param.EquivProfile is false)
                    query += ", pl010 AS [PointId]";
                else
                {
                    query += ", ProfileEquiv.pi005 AS [PointId]";
                }
            }
            else
            {
                query = "";
            }
            // pl101 is read twice under two aliases, so both output columns always carry the same
            // value.
            query += ", pl101 as [HPPSBarOrSpot], pl101 as [HPPSLostBarDiameter], pl029, ";
            // A bar with no WtBarFreezeDetail row gets BarStatus 0 rather than NULL.
            query += " COALESCE(WtBarFreezeDetail.DetailStatus, 0) as BarStatus, ";
            query += " ca100 as [DorrevikItemId], ca128 as [Weight], ca126 as[Area], ca124 as [Thickness], ca117 as [Diameter], ca108 as [Long], ca107 as [Width], ca106 as [Length], ";
            // Inside each group, HasOrder is 1 as soon as one non-null qt003 exists, otherwise 0.
            query += " IIF(Count(qt003)>0, 1, 0) as [HasOrder],  ";
            query += " pl001 AS [NestBarId], st001 AS [StockId], st012 AS [DorrevikSqlTableNameId], st002 AS [DorrevikId], st005 AS [DorrevikManagementType],  ";
            query += " CAST(pl013 AS int) as [DefNes], pl107, pl110 ";
            // This module check is repeated for the join and for the GROUP BY. All three must give
            // the same answer, or DorrevikQte refers to a column that was never joined or grouped.
            if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
            {
                // DorrevikQte adds cm016 to the summed consumed quantity and treats a missing
                // batch row as 0. For example, cm016 = 10 with no batch row gives 10, and with a
                // batch sum of 3 gives 13.
                query += ", (cm016 + COALESCE(WTFABRICATIONBATCH.[ResolvedConsumedQuantity], 0)) as [DorrevikQte] ";
            }
            query += " FROM NestBar";
            query += " LEFT OUTER JOIN Stock ON (pl008 = st001)";
            query += " LEFT JOIN WtBarFreezeDetail ON (WtBarFreezeDetail.LeafId = pl001)";
            query += " LEFT OUTER JOIN DorrevikItem ON (pl007 = ca100)";
            if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
            {
                // This derived table sums FabricationNumber per WtAppRessource.LeafId. It is then
                // joined back to each bar on pl001, giving at most one summed row per bar.
                query += " LEFT JOIN (SELECT WtAppRessource.LeafId, SUM(WtOperationAppRessource.FabricationNumber) AS ResolvedConsumedQuantity";
                query += " FROM WtResourceDemand";
                query += " LEFT JOIN WtAppRessource ON (WtAppRessource.DemandId = WtResourceDemand.DemandId)";
                query += " LEFT JOIN WtOperationAppRessource ON (WtOperationAppRessource.ResourceId = WtAppRessource.AppId)";
                query += " LEFT OUTER JOIN Nestbar ExecutionResource ON (ExecutionResource.pl001 = WtAppRessource.LeafId)";
                query += "GROUP BY WtAppRessource.LeafId";
                query += ") WtfabricationBatch ON (WtfabricationBatch.LeafId = pl001)";
            }
            // pl008 is compared with cpyId, and pl050 with the value bound next under "#".
            query += " WHERE pl008 = ? and pl050 != ? ";

            if (nestingId != -1)
            {
                query += " AND pl109 = ?";
            }

            // The GROUP BY lists the non-aggregated columns, which lets Count(qt003) be computed
            // once per bar.
            query += " GROUP BY pl001, pl004, pl010, ca100, st001, ca128, ca126, ca117, ca124, ca108, ";
            query += "ca107, ca106,pl101,pl029, BarStatus, st002, DorrevikSqlTableNameId, st005, pl013, pl029, pl107, pl110";
            if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.ProductionManager))
            {
                // These extra grouping columns are added only with the module, matching the
                // DorrevikQte column and the batch join.
                query += ", ExecutionResource.pl005, pl009, pl013, WTFABRICATIONBATCH.[ResolvedConsumedQuantity], pl050";
                query += ", pl109";
            }

            // Bars with pl005 set sort first (rank 0). Next come bars with pl005 NULL and pl013
            // non-zero (rank 1), then pl005 NULL with pl013 = 0 (rank 2). Ties are broken by
            // pl005, then pl107. Example: pl005 NULL with pl013 = 5 ranks 1.
            query += "  ORDER BY CASE WHEN pl005 IS NULL AND pl013=0 THEN 2 WHEN pl005 IS NULL AND pl013 !=0 THEN 1 ELSE 0 END, pl005 ASC,pl107 ASC;";

            cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(cmd, "?", System.Data.DbType.Int32, cpyId);
            ConnexionManager.PlmMain.AddParameter(cmd, "#", System.Data.DbType.Int32, 2);
            if (nestingId != -1)
            {
                // nestingId is bound only when the pl109 condition was added above, so the
                // parameter count matches the query text.
                ConnexionManager.PlmMain.AddParameter(cmd, "£", System.Data.DbType.Int32, nestingId);
            }


                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref t);
            return new NestBar_Table(t);
        }

        /// <summary>
        /// nesId and the pl050 bound are written into the derived table's text as literals instead
        /// of being bound. Only the value 2 is bound, under "?".
        /// </summary>
        public static NestBar_Table GetBarPlateForStockOptionForCurrentCompany(int nesId)
        {
            string query = "";

            // On recupere les pl009 et les strucHeight pour connaître l'etat de la barre

            query += "SELECT pl001 AS [NestBarId], pl009 as [NestBarTypeForDim],pl004 AS [NestBarType], pl010 AS [PointId],pl101 as [HPPSBarOrSpot],pl101 as [HPPSLostBarDiameter], ";
            query += " NB.strucHeight as [StrucHeight], ";
            query += " COALESCE(WtBarFreezeDetail.DetailStatus, 0) as BarStatus, ";

            // On recupere les valeurs pour le calcul de la longueur precalcul et de sa position

            query += " (SELECT cp030 FROM CutProcessing WHERE pl007 = cp002) AS PC, ";
            query += " (SELECT cp063 FROM CutProcessing WHERE pl007 = cp002) AS PRETAKE, ";
            query += " ca128 as [Weight], ca126 as[Area], ca124 as [Thickness], ca117 as [Diameter], ca108 as [Long], ca107 as [Width], ";
            // HasOrder is 1 when any qt003 exists or ExecutionResource.pl005 > 0. NoCa100 is 0
            // when pl007 is set; otherwise it is 2 for pl013 = 0 and 1 for any other pl013. For
            // example, pl007 NULL with pl013 = 4 gives 1.
            query += " IIF(Count(qt003)>0 OR ExecutionResource.pl005 > 0, 1, 0) as [HasOrder], IIF(pl007 IS NULL, case when pl013 = 0 then 2 ELSE 1 END, 0) as [NoCa100],  ";
            query += " pl001 AS [NestBarId], st001 AS [StockId], st012 AS [DorrevikSqlTableNameId], st002 AS [DorrevikId], st005 AS [DorrevikManagementType],  ";
            query += " pl013 AS [DefNes], strucHeight ";
            // With EquivProfile off, ProfDes and Gno fall back to the bar's own pl004 and pl002,
            // and the formula columns come unaliased from Profile. With it on, they fall back to
            // ProfileModif's gb027 and gb028, and the formula columns are taken from gb029 to
            // gb033.
            if (ValvoNia.Base.Param.EquivProfile is false)
            {
                query += ", COALESCE(ca108, pl004) AS [ProfDes], COALESCE(ca114, pl002) AS [Gno] ";
                query += ", FormulaVariable1,FormulaVariable2, FormulaWeight, FormulaTmpMass, pl007 AS PiedId";
            }
            else
            {
                query += ", COALESCE(ca108, gb027) AS [ProfDes], COALESCE(ca114, gb028) AS [Gno] ";
                query += ", gb029 AS FormulaVariable1, gb030 AS FormulaVariable2, gb031 AS FormulaWeight, gb032 AS FormulaTmpMass,gb033 AS PiedId";
            }
            // strucHeight takes pl012 when pl009 is '2' and pl011 otherwise. For example, pl009 =
            // '1' yields pl011. The outer query reads this value through NB.
            query += " FROM (SELECT *, CASE WHEN pl009 = '2' THEN pl012 ELSE pl011 END as strucHeight FROM NestBar WHERE pl008 = " + nesId.ToString() + " AND pl050 != " + 9 + ") NB";
            query += " LEFT OUTER JOIN Stock ON (NB.pl008 = st001)";
            query += " LEFT JOIN WtBarFreezeDetail ON (WtBarFreezeDetail.LeafId = pl001)";
            query += " LEFT OUTER JOIN DorrevikItem ON (pl007 = ca100)";
            // Both branches append the same consumed-quantity derived table. They differ only in
            // the profile join (Profile or ProfileModif) and in whether ExecutionResource is
            // joined with LEFT OUTER or LEFT.
            if (ValvoNia.Base.Param.EquivProfile is false)
            {
                query += "        LEFT OUTER JOIN [Profile] ON (ca114 = pl002 ";
                query += "        AND ca108 = pl004) ";
                query += " LEFT JOIN (SELECT WtAppRessource.LeafId, SUM(WtOperationAppRessource.FabricationNumber) AS ResolvedConsumedQuantity";
                query += " FROM WtResourceDemand";
                query += " LEFT JOIN WtAppRessource ON (WtAppRessource.DemandId = WtResourceDemand.DemandId)";
                query += " LEFT JOIN WtOperationAppRessource ON (WtOperationAppRessource.ResourceId = WtAppRessource.AppId)";
                query += " LEFT OUTER JOIN NB ExecutionResource ON (ExecutionResource.pl001 = WtAppRessource.LeafId)";
                query += "GROUP BY WtAppRessource.LeafId";
                query += ") WtfabricationBatch ON (WtfabricationBatch.LeafId = pl001)";
            }
            else
            {
                query += "        LEFT OUTER JOIN ProfileModif ON (gb028 = ca114 ";
                query += "        AND gb027 = ca108) ";
                query += " LEFT JOIN (SELECT WtAppRessource.LeafId, SUM(WtOperationAppRessource.FabricationNumber) AS ResolvedConsumedQuantity";
                query += " FROM WtResourceDemand";
                query += " LEFT JOIN WtAppRessource ON (WtAppRessource.DemandId = WtResourceDemand.DemandId)";
                query += " LEFT JOIN WtOperationAppRessource ON (WtOperationAppRessource.ResourceId = WtAppRessource.AppId)";
                query += " LEFT JOIN NB ExecutionResource ON (ExecutionResource.pl001 = WtAppRessource.LeafId)";
                query += "GROUP BY WtAppRessource.LeafId";
                query += ") WtfabricationBatch ON (WtfabricationBatch.LeafId = pl001)";
            }

            System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(cmd, "?", System.Data.DbType.Int32, 2);
            SP_DataTable t = null;

                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref t);
            return new NestBar_Table(t);
        }

        /// <summary>
        /// Same column set as GetByCpyId plus pl032 as NestingTypeCode. Rows are kept where pl106
        /// equals the enum's value.
        /// </summary>
        public static NestBar_Table GetByNesTyp(Core.Base.Enums.NestingType nestingType)
        {
            string query = "";

            query += ", ca135 AS [MachineCode] ";
            query += ", ca130 AS [MachineWbsId] ";
            query += ", ca129 AS [MachineDesignation] ";
            query += ", pl032 AS [NestingTypeCode] ";
            query += ", pl004 AS [SyntheticDesignation] ";
            query += ", ca002 AS [NestBarStockMaterialName] ";
            query += ", DATALENGTH(pl022) as [DataSize] ";
            query += ", pl106 AS [NestingType] ";
            query += ", pl001, pl008, pl009, pl010, pl013, pl014, pl015, pl018, ";
            query += " pl021, pl023, pl024, pl026, pl027, pl028, pl029, pl035, pl036, pl037 ";
            query += "  FROM NestBar ";
            query += " LEFT OUTER JOIN Machine ON (pl001 = ca001) ";
            query += " LEFT OUTER JOIN Materdca ON (pl010 = ca001) ";
            query += " WHERE pl106 = ?;";

            System.Data.Common.DbCommand cmd = null;
            SP_DataTable t = null;

            cmd = ConnexionManager.PlmMain.GetCommand(query);
            // The cast sends the enum's underlying integer as an Int32.
            ConnexionManager.PlmMain.AddParameter(cmd, "?", System.Data.DbType.Int32, (int)nestingType);

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref t);
            return new NestBar_Table(t);
        }

        public static NestBar_Table GetByRowIds(System.Collections.Generic.List<Microsoft.SqlServer.Server.SqlDataRecord> partList)
        {
            try
            {
                string query = string.Empty;

                query += ", ca135 AS [MachineCode] ";
                query += ", ca130 AS [MachineWbsId] ";
                query += ", ca129 AS [MachineDesignation] ";
                query += ", pl004 AS [SyntheticDesignation] ";
                query += ", ca002 AS [NestBarStockMaterialName] ";
                query += ", DATALENGTH(pl022) as [DataSize] ";
                query += ", pl106 AS [NestingType] ";
                query += ", pl001, pl008, pl009, pl010, pl013, pl014, pl015, pl018, ";
                query += " pl021, pl023, pl024, pl026, pl027, pl028, pl029, pl035, pl036, pl037 ";
                query += " FROM NestBar ";
                query += " LEFT OUTER JOIN Machine ON (pl001 = ca001) ";
                query += " LEFT OUTER JOIN Materdca ON (pl010 = ca001) ";
                query += " WHERE pl001 IN @ParamTable";

                System.Data.Common.DbCommand cmd = null;
                NormeLin.Plm.NestBar.NestBar_Table result = null;
                SP_DataTable t = null;

                cmd = ConnexionManager.PlmMain.GetCommand(query);
                ConnexionManager.PlmMain.AddTableParameter(cmd, "@ParamTable", partList, "id_list_tbl");

                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref t);
                result = new NestBar_Table(t);

                return result;
            }
            catch
            {
                // A bare throw rethrows the same exception with its stack trace intact. Any
                // failure from building the command, binding the table or filling the table
                // reaches the caller unchanged.
                throw;
            }
        }

		
		#endregion
	}

}
#pragma warning restore 1591
