/*
 * Builds SQL text for the production-transaction table Proct_ProductionTransaction and its related
 * tables by string concatenation. It runs that text through ConnexionManager connections and
 * returns Processing_Table wrappers, raw DataTables, readers or single values. Most fetch methods
 * store the adapter that filled their table in the shared static dataAdapter field. Save writes a
 * table back through whatever adapter the latest such fetch left there, so a Save must follow the
 * fetch that produced the table. Global settings such as Param.SubContracting, CncMode and
 * Param.bPhase add or drop clauses at build time. Some methods insert rows with INSERT … SELECT
 * and return the last identity, and the scheduling helpers build FROM, JOIN and WHERE fragments
 * that are joined in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using static ValvoNia.Base.Variables;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Ws;
using static ValvoNia.Base.CurrentCompany;
using static NormeLin.ConnectionMsSql;

namespace NormeLin.Plm.Production
{
    public static partial class Processing_Factory
    {
        #region Methods


        /// <summary>
        /// One adapter is shared by every caller of this class. Each fetch that assigns it replaces
        /// the previous one, and Save uses whatever is stored here. Methods that discard their
        /// adapter leave the previous one in place, so calling Save after them writes through an
        /// adapter built for a different query.
        /// </summary>
        static System.Data.Common.DbDataAdapter dataAdapter;

        /// <summary>
        /// Runs the Proct_Sel stored procedure. GetSPAll stores its adapter through the ref
        /// argument, so a following Save targets this full-table result.
        /// </summary>
        public static Processing_Table GetAll()
        {
            return new Processing_Table(ConnexionManager.PlmMain.GetSPAll("Proct_Sel", ref dataAdapter));
        }


        /// <summary>
        /// Returns undeleted entity-type-3 transactions joined to their workstation entry, ordered
        /// by Proct_Ranking. Both arguments are optional filters. A workstation id of zero or
        /// below, or a null or minimum date, leaves out the matching clause. The adapter is used
        /// only to fill the table and is then dropped, so dataAdapter keeps whatever the previous
        /// fetch stored.
        /// </summary>
        public static Processing_Table GetProcessingTableForGapComputationByWsId(DateTime? wsGapDate = null, int workstationId = -1)
        {
            var query = string.Empty;

            query += "SELECT *" + Environment.NewLine;
            query += "FROM " + Proct_Table.TableName + " WITH (NOLOCK)" + Environment.NewLine;
            query += "INNER JOIN MpmWrkstEntm WITH (NOLOCK) ON Proct_Mec_Id = MecWrkEnt_Id" + Environment.NewLine;

            // Entity kind 0 passes only when the supplier and owner companies are the same. Any
            // kind above 0 passes whatever the companies are.
            query += "WHERE (Proct_EntmTyp_Id = 3) AND ((Proct_EntmKind_Id=0 AND Proct_ComSup_Id=Proct_Com_Id) OR Proct_EntmKind_Id>0)" + Environment.NewLine;
            query += "AND Proct_Deleted=0" + Environment.NewLine;
            query += "AND MecWrkEnt_Deleted=0" + Environment.NewLine;

            // A row passes when the current company is the supplier, or when the supplier is
            // company 28 and the current company is the owner.
            query += "AND (Proct_ComSup_Id = @COMPANY_ID or ((Proct_ComSup_Id = 28) AND (Proct_Com_Id = @COMPANY_ID)))" + Environment.NewLine;

            // Any id of zero or below, including the default -1, means no workstation filter and
            // no @WSID parameter.
            var useWsId = workstationId > 0;

            if (useWsId)
                query += "AND MecWrkEnt_Wrkst_Id = @WSID" + Environment.NewLine;

            // The pattern match rejects null, and DateTime.MinValue is treated as no date, so both
            // leave out the Proct_End filter.
            var useWsGapDate = wsGapDate is DateTime gapDate && gapDate > DateTime.MinValue;

            if (useWsGapDate)
                query += "AND Proct_End > @WSGAPDATE" + Environment.NewLine;

            // The ranking order is applied after every optional filter, so it always comes last in
            // the text.
            query += "ORDER BY  Proct_Ranking" + Environment.NewLine;

            // Parameters are added only for the clauses appended above. The useWsId and
            // useWsGapDate flags must therefore drive both the text and the binding.
            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            if (useWsId)
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@WSID", workstationId);

            if (useWsGapDate)
                ConnexionManager.PlmMain.AddDateParameter(cmd, "@WSGAPDATE", wsGapDate.ToDateTime());

            // The returned adapter fills the table directly and is not kept.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out var table).Fill(table);

            return new Processing_Table(table);
        }


        /// <summary>
        /// Récupérer la liste des items sélectionnés pour la fonction "Retour charge manuel"
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="cncMode"></param>
        /// <param name="productionSchedulingEnabled"></param>
        /// <returns></returns>
        public static HashSet<Tuple<int, int>> GetFuncFeedbackManProcessings(int cpyId, bool cncMode, bool productionSchedulingEnabled)
        {
            // The set holds (processing id, workstation id) pairs. Tuple equality compares values,
            // so repeated rows from the procedure collapse into one entry.
            var processingIds = new HashSet<Tuple<int, int>>();

            SP_DataTable dataTable = null;

            // The CNC flag is written into the call text as 1 or 0. The company id and the
            // scheduling flag are passed as parameters.
            var query = string.Format(@"EXEC Get_MPR_PROCT_WSFDMAN {0}, @COMPANY_ID, @PRODUCTION_SCHEDULING_ENABLED", cncMode ? 1 : 0);

            var cmd = ConnexionManager.Default.GetCommand(query);

            ConnexionManager.PlmMain.AddIntParameter(cmd, "@COMPANY_ID", cpyId);
            ConnexionManager.PlmMain.AddBooleanParameter(cmd, "@PRODUCTION_SCHEDULING_ENABLED", productionSchedulingEnabled);

            // The adapter replaces the shared one even though only the pair set is returned, so a
            // later Save goes through this procedure's adapter.
            dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, out dataTable, false, false);

            // Each row adds one tuple. Both columns are converted with ToInt32 before the pair is
            // built.
            foreach (System.Data.DataRow row in dataTable.Rows)
                processingIds.Add(Tuple.Create(row["PCS_ID"].ToInt32(), row["PCS_WSID"].ToInt32()));

            return processingIds;
        }

        /// <summary>
        /// Returns transactions that are still open, either for one MEF when mefId is above 0, or
        /// for the MEFs linked to a nesting detail through PNDtPenst when it is not. Three UNION
        /// ALL branches share one column list and one set of filters. The branches cover direct
        /// workstation entries, bar-linked rows through NomBarPbl/NomBar, and bundle-linked rows
        /// through BdlPbl/Bundle. The last two branches return NULL for MecWrkEnt_Wrkst_Id.
        /// </summary>
        public static Processing_Table GetByMefIdWithQtyPart(int mefId ,bool subContract = false ,bool withSupplier = false, HashSet<Tuple<int,int>> processingIds = null )
        {
            // mefId picks the filter (one MEF or a nesting detail) and also decides whether the
            // stored Proct_QPack is read or replaced by 1.
            bool useId = mefId > 0;

            // This flag always equals useId here. It controls the fallback @PROCT_ID_LIST clause
            // and, after the fill, the editable columns and the primary key.
            bool useIdsParam = useId;

            SP_DataTable dataTable = null;

            var query = "";

            query += $"SELECT Proct_Id" + Environment.NewLine;
            query += $",Proct_Mec_Id" + Environment.NewLine;
            query += $",Proct_Cp" + Environment.NewLine;
            query += $",Proct_Coat" + Environment.NewLine;

            // On the nesting path each row reports a pack quantity of 1 instead of the stored
            // value.
            if (useId)
            {
                query += $",Proct_QPack" + Environment.NewLine;
            }
            else
            {
                query += $",1 as Proct_QPack" + Environment.NewLine;
            }

            query += $",Proct_Wrkst" + Environment.NewLine;
            query += $",Proct_SubcTyp_Id" + Environment.NewLine;
            query += $",Proct_SubcReq" + Environment.NewLine;
            // Proct_QtyP comes back as NULL in every branch. On the MEF path it is made writable
            // after the fill so callers can set it in memory.
            query += $",NULL as Proct_QtyP" + Environment.NewLine;
            query += $",Proct_Com_Id" + Environment.NewLine;


            
            if (withSupplier)
            {
                query += $",Proct_ComSup_Id" + Environment.NewLine;
            }

            query += $",Proct_Price" + Environment.NewLine;
            query += $",MecWrkEnt_Wrkst_Id" + Environment.NewLine;

            query += $"FROM {Proct_Table.TableName} WITH(NOLOCK) " + Environment.NewLine;
            query += $"INNER JOIN MpmWrkstEntm WITH(NOLOCK) ON Proct_Mec_Id = MecWrkEnt_Id" + Environment.NewLine;

            query += $"WHERE Proct_Deleted = 0" + Environment.NewLine;

            // The rule is entity type 3 with the usual kind test: kind 0 needs the same supplier
            // and owner, and any kind above 0 passes.
            query += $"AND(Proct_EntmTyp_Id = 3) AND((Proct_EntmKind_Id = 0 AND Proct_ComSup_Id = Proct_Com_Id)  OR Proct_EntmKind_Id > 0)" + Environment.NewLine;

            if (useId)
            {
                query += $"   AND Proct_Mec_Id = @MEC_ID" + Environment.NewLine;
            }
            else
            {
                // With no MEF id, the branch covers every MEF that the nesting detail @NESTID
                // references.
                query += $"   AND Proct_Mec_Id IN(SELECT PeNestDt_Peentm_Id FROM PNDtPenst WITH(NOLOCK) WHERE PeNestDt_NestDet_Id = @NESTID)" + Environment.NewLine;
            }

            // Only rows short of their planned quantity remain. For example, Qty1 10 with QtyOk 6
            // and QtyIp 3 stays (9 < 10), but QtyIp 4 drops it (10 is not below 10).
            query += $"   AND(Proct_QtyOk + Proct_QtyIp) < Proct_Qty1" + Environment.NewLine;
            // Proct_Typ must be below 3.
            query += $"   AND Proct_Typ < 3" + Environment.NewLine;

            // subContract keeps only rows with a positive Proct_Wrkst.
            if(subContract)
            {
                query += $"   AND Proct_Wrkst > 0 " + Environment.NewLine;
            }

            // The owner must be the current company, or the current company must be the supplier
            // with company 28 as owner. This is the reverse of the company rule in
            // GetProcessingTableForGapComputationByWsId.
            query += $"   AND(Proct_Com_Id = @COMPANY_ID OR((Proct_ComSup_Id = @COMPANY_ID) AND(Proct_Com_Id = 28)))" + Environment.NewLine;
            // A non-empty pair set restricts rows to exact (Proct_Id, Proct_Mec_Id) matches, which
            // TUPLEINT_xVal expands from @PROCTIDLIST. Otherwise, on the MEF path, the optional
            // @PROCT_ID_LIST clause passes every row when that parameter is NULL.
            if (processingIds != null && processingIds.Count > 0)
            {
                query += $"   AND( Proct_Id,Proct_Mec_Id) IN (SELECT   TPL_INT_1  , TPL_INT_2 FROM  TUPLEINT_xVal( @PROCTIDLIST ))" + Environment.NewLine;
            }
            else if (useIdsParam)
            {
                query += $"   AND(@PROCT_ID_LIST IS NULL OR((Proct_Id IN(SELECT *  FROM TUPLEINT_xTbl1IDNottable(@PROCT_ID_LIST)))))" + Environment.NewLine;
            }

            // When subcontracting is on, a row with a workstation needs a supplier different from
            // its owner. Rows with workstation 0 always pass.
            if (Param.SubContracting)
            {
                query += "AND((Proct_Wrkst>0 AND Proct_ComSup_Id <> Proct_Com_Id) OR Proct_Wrkst=0) " + Environment.NewLine;
            }

            // In CNC mode, rows whose feedback type is 1 are left out. A NULL type counts as 0 and
            // stays.
            if (Variables.LocalSettings.ProductionFeedbackOptions.CncMode)
                query += "\tAND coalesce(Proct_FdbTyp, 0) <> 1" + Environment.NewLine;

            // UNION ALL keeps duplicates across branches. A transaction reached by more than one
            // branch appears once per branch.
            query += $"UNION ALL" + Environment.NewLine;

            // DISTINCT removes repeats within this branch only, where one transaction can match
            // several NomBarPbl rows.
            query += $"SELECT DISTINCT Proct_Id " + Environment.NewLine;
            query += $",Proct_Mec_Id" + Environment.NewLine;
            query += $",Proct_Cp" + Environment.NewLine;
            query += $",Proct_Coat" + Environment.NewLine;

            if (useId)
            {
                query += $",Proct_QPack" + Environment.NewLine;
            }
            else
            {
                query += $",1 as Proct_QPack" + Environment.NewLine;
            }

            query += $",Proct_Wrkst" + Environment.NewLine;
            query += $",Proct_SubcTyp_Id" + Environment.NewLine;
            query += $",Proct_SubcReq" + Environment.NewLine;
            query += $",NULL as Proct_QtyP" + Environment.NewLine;
            query += $",Proct_Com_Id" + Environment.NewLine;

            query += $",Proct_Price" + Environment.NewLine;
            // NULL keeps the column count and positions in line with the first branch, which reads
            // the workstation from MpmWrkstEntm.
            query += $",NULL as MecWrkEnt_Wrkst_Id" + Environment.NewLine;

            query += $"FROM {Proct_Table.TableName}  WITH (NOLOCK)" + Environment.NewLine;
            query += $"INNER JOIN NomBarPbl ON NomBarPbl.NomBarPbl_PcsId = {Proct_Table.TableName}.Proct_Id" + Environment.NewLine;
            query += $"INNER JOIN NomBar ON NomBar.NomBar_Id = NomBarPbl.NomBarPbl_BarId" + Environment.NewLine;

            query += $"WHERE  (Proct_EntmTyp_Id = 3) AND Proct_Deleted = 0 AND((Proct_EntmKind_Id = 0 AND Proct_ComSup_Id = Proct_Com_Id) OR Proct_EntmKind_Id > 0)" + Environment.NewLine;

            if (useId)
            {
                query += $"   AND Proct_Mec_Id = @MEC_ID" + Environment.NewLine;
            }
            else
            {
                query += $"   AND Proct_Mec_Id IN(SELECT PeNestDt_Peentm_Id FROM PNDtPenst WITH(NOLOCK) WHERE PeNestDt_NestDet_Id = @NESTID)" + Environment.NewLine;
            }

            query += $"   AND(Proct_QtyOk + Proct_QtyIp) < Proct_Qty1" + Environment.NewLine;
            query += $"   AND Proct_Typ < 3" + Environment.NewLine;
            

            if (subContract)
            {
                query += $"   AND Proct_Wrkst > 0" + Environment.NewLine;
            }

            query += $"   AND(Proct_Com_Id = @COMPANY_ID OR((Proct_ComSup_Id = @COMPANY_ID) AND(Proct_Com_Id = 28)))" + Environment.NewLine;

            if (processingIds != null && processingIds.Count > 0)
            {
                query += $"   AND(Proct_Id,Proct_Mec_Id) IN (SELECT   TPL_INT_1  , TPL_INT_2 FROM  TUPLEINT_xVal( @PROCTIDLIST ))" + Environment.NewLine;
            }
            else if (useIdsParam)
            {
                query += $"   AND(@PROCT_ID_LIST IS NULL OR((Proct_Id IN(SELECT *  FROM TUPLEINT_xTbl1IDNottable(@PROCT_ID_LIST)))))" + Environment.NewLine;
            }

            if (Param.SubContracting)
            {
                query += "AND((Proct_Wrkst>0 AND Proct_ComSup_Id <> Proct_Com_Id) OR Proct_Wrkst=0) " + Environment.NewLine;
            }

            if (Variables.LocalSettings.ProductionFeedbackOptions.CncMode)
                query += "\tAND coalesce(Proct_FdbTyp, 0) <> 1" + Environment.NewLine;

            // The third branch covers transactions linked to bundles through BdlPbl. It has no
            // DISTINCT, so a transaction with several bundle-line links appears once per link.
            query += $" UNION ALL" + Environment.NewLine;

            query += $"SELECT Proct_Id" + Environment.NewLine;
            query += $",Proct_Mec_Id" + Environment.NewLine;
            query += $",Proct_Cp" + Environment.NewLine;
            query += $",Proct_Coat" + Environment.NewLine;

            if (useId)
            {
                query += $",Proct_QPack" + Environment.NewLine;
            }
            else
            {
                query += $",1 as Proct_QPack" + Environment.NewLine;
            }

            query += $",Proct_Wrkst" + Environment.NewLine;
            query += $",Proct_SubcTyp_Id" + Environment.NewLine;
            query += $",Proct_SubcReq" + Environment.NewLine;
            query += $",NULL as Proct_QtyP" + Environment.NewLine;
            query += $",Proct_Com_Id" + Environment.NewLine;

            query += $",Proct_Price" + Environment.NewLine;
            query += $",NULL as MecWrkEnt_Wrkst_Id" + Environment.NewLine;

            query += $"FROM {Proct_Table.TableName}  WITH (NOLOCK)" + Environment.NewLine;
            query += $"INNER JOIN BdlPbl ON BdlPbl.BdlPbl_PcsId = {Proct_Table.TableName}.Proct_Id" + Environment.NewLine;
            query += $"INNER JOIN Bundle ON Bundle.Bdl_Id = BdlPbl.BdlPbl_BdlId" + Environment.NewLine;

            query += "WHERE (Proct_EntmTyp_Id = 3) AND Proct_Deleted = 0 AND((Proct_EntmKind_Id = 0 AND Proct_ComSup_Id = Proct_Com_Id) OR Proct_EntmKind_Id > 0)" + Environment.NewLine;

            if (useId)
            {
                query += $"   AND Proct_Mec_Id = @MEC_ID" + Environment.NewLine;
            }
            else
            {
                query += $"   AND Proct_Mec_Id IN(SELECT PeNestDt_Peentm_Id FROM PNDtPenst WITH(NOLOCK) WHERE PeNestDt_NestDet_Id = @NESTID)" + Environment.NewLine;
            }

            query += $"   AND(Proct_QtyOk + Proct_QtyIp) < Proct_Qty1" + Environment.NewLine;
            query += $"   AND Proct_Typ < 3" + Environment.NewLine;

            if (subContract)
            {
                query += $"   AND Proct_Wrkst > 0" + Environment.NewLine;
            }

            query += $"   AND(Proct_Com_Id = @COMPANY_ID OR((Proct_ComSup_Id = @COMPANY_ID) AND(Proct_Com_Id = 28)))" + Environment.NewLine;

            if (processingIds != null && processingIds.Count > 0 )
            {
                query += $"   AND(Proct_Id,Proct_Mec_Id) IN (SELECT   TPL_INT_1  , TPL_INT_2 FROM  TUPLEINT_xVal( @PROCTIDLIST )) " + Environment.NewLine;
            }
            else if (useIdsParam)
            {
                query += $"   AND(@PROCT_ID_LIST IS NULL OR((Proct_Id IN(SELECT *    FROM TUPLEINT_xTbl1IDNottable( @PROCT_ID_LIST )))))" + Environment.NewLine;
            }

            if (Param.SubContracting)
            {
                query += "AND((Proct_Wrkst>0 AND Proct_ComSup_Id <> Proct_Com_Id) OR Proct_Wrkst=0) " + Environment.NewLine;
            }

            if (Variables.LocalSettings.ProductionFeedbackOptions.CncMode)
                query += "\tAND coalesce(Proct_FdbTyp, 0) <> 1" + Environment.NewLine;

            // The ORDER BY applies to the whole union and is left out when withSupplier is set.
            if (!withSupplier)
            {
                query += $"ORDER BY Proct_Id" + Environment.NewLine;
            }

            // This is a separate statement placed after the SELECT in the same batch.
            query += $"SET NOCOUNT OFF" + Environment.NewLine;

            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            //Query will use of mefId
            if (useId)
            {
                // The MEF path binds the MEF id as Int32.
                ConnexionManager.PlmMain.AddParameter(cmd, "@MEC_ID", DbType.Int32, mefId);
            }
            else //Query will use of nestId
            {
                // On the nesting path the scheduling-module flag, the current company id and, when
                // given, the pair list are bound.
                ConnexionManager.PlmMain.AddBooleanParameter(cmd,"@PRODUCTION_SCHEDULING_ENABLED", ModuleManager.Manager.HaveModule(Features.ProductionScheduling));
                

                ConnexionManager.PlmMain.AddParameter(cmd, "@COMPANY_ID", DbType.Int32, ValvoNia.Base.CurrentCompany.ID);

                if (processingIds != null && processingIds.Count > 0)
                {
                    ConnexionManager.PlmMain.AddIntIntListParameter(cmd, "@PROCTIDLIST", processingIds);
                }

            }

            // useId is passed for both adapter options. The adapter replaces the shared one, so
            // Save after this call targets this union.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dataTable, useId, useId);

            var table = new Processing_Table(dataTable);


            // On the MEF path the pack and QtyP columns become writable and nullable. Proct_Id
            // becomes the key so rows can be found by id, which requires each Proct_Id to appear
            // only once in the filled rows.
            if (useIdsParam)
            {
                dataTable.Columns["Proct_QPack"].ReadOnly = false;
                dataTable.Columns["Proct_QPack"].AllowDBNull = true;

                dataTable.Columns["Proct_QtyP"].ReadOnly = false;
                dataTable.Columns["Proct_QtyP"].AllowDBNull = true;

                table.SetPrimaryKey(new string[] { "Proct_Id" });
            }




            return table;
        }

        /// <summary>
        /// Returns current-company transactions that are still short of their target (Qty1 above
        /// QtyOk), have no Proct_BilCRi_Id and have Proct_Typ below 3. Each row carries the
        /// supplier and owner company names and the MEF code. The first branch also requires a
        /// positive pack quantity. The second branch adds rows reached through nest bars and their
        /// details. Proct_QtyRemaining starts as 0 and, like Proct_QtyOk, is made writable so the
        /// caller can compute it before saving through the stored adapter.
        /// </summary>
        public static Processing_Table GetWithRemainingQty()
        {
            var query = "";


            query += "SELECT \t" + Environment.NewLine;
            query += "  Proct_Id" + Environment.NewLine;
            query += " ,Proct_Qty1" + Environment.NewLine;
            query += " ,Proct_Code" + Environment.NewLine;
            query += " ,Proct_Typ" + Environment.NewLine;
            query += " ,Proct_QtyOk" + Environment.NewLine;
            query += " ,Proct_Price" + Environment.NewLine;
            query += " ,Proct_Mec_Id" + Environment.NewLine;
            query += " ,Proct_Unit_Id" + Environment.NewLine;
            query += " ,Proct_QPack" + Environment.NewLine;
            query += " ,0 as Proct_QtyRemaining" + Environment.NewLine;
            query += " ,c1.Com_Name as ComSup_Name" + Environment.NewLine;
            query += " ,c2.Com_Name as Com_Name" + Environment.NewLine;
            query += " ,Mef_Code" + Environment.NewLine;
            query += " FROM  \tProct_ProductionTransaction \t" + Environment.NewLine;
            // The LEFT JOIN keeps transactions with no MEF row, whose Mef_Code is then NULL.
            query += "\tLEFT OUTER JOIN Mef_ManufacturingExchangedFile WITH (NOLOCK) ON Mef_Id = Proct_Mec_Id \t" + Environment.NewLine;
            // Both company joins are INNER, so a transaction whose supplier or owner is missing
            // from Company is dropped.
            query += "\tINNER JOIN Company AS C1 WITH (NOLOCK) ON C1.Com_Id = Proct_ComSup_Id \t" + Environment.NewLine;
            query += "\tINNER JOIN Company AS C2 WITH (NOLOCK) ON C2.Com_Id = Proct_Com_Id " + Environment.NewLine;
            query += "WHERE (Proct_EntmTyp_Id = 3) AND ((Proct_EntmKind_Id = 0 AND Proct_ComSup_Id = Proct_Com_Id) OR Proct_EntmKind_Id > 0) \t" + Environment.NewLine;
            query += "\tAND Proct_Com_Id = @COMPANY_ID \t" + Environment.NewLine;
            query += "\tAND Proct_Qty1 > Proct_QtyOk \t" + Environment.NewLine;
            // Only this branch tests Proct_QPack > 0. Nest-bar rows come back whatever their pack
            // quantity.
            query += "\tAND Proct_QPack > 0 \t" + Environment.NewLine;
            query += "\tAND [Proct_BilCRi_Id] IS NULL AND Proct_Typ<3  \t" + Environment.NewLine;

            if (Param.SubContracting)
            {
                query += "AND((Proct_Wrkst>0 AND Proct_ComSup_Id <> Proct_Com_Id) OR Proct_Wrkst=0) " + Environment.NewLine;
            }

            if (Variables.LocalSettings.ProductionFeedbackOptions.CncMode)
                query += "\tAND coalesce(Proct_FdbTyp, 0) <> 1" + Environment.NewLine;

            query += "UNION ALL  \t" + Environment.NewLine;
            query += "SELECT DISTINCT \tProct_Id" + Environment.NewLine;
            query += " ,Proct_Qty1 " + Environment.NewLine;
            query += " ,Proct_Code" + Environment.NewLine;
            query += " ,Proct_Typ" + Environment.NewLine;
            query += " ,Proct_QtyOk" + Environment.NewLine;
            query += " ,Proct_Price" + Environment.NewLine;
            query += " ,Proct_Mec_Id" + Environment.NewLine;
            query += " ,Proct_Unit_Id" + Environment.NewLine;
            query += " ,Proct_QPack" + Environment.NewLine;
            query += " ,0 as Proct_QtyRemaining" + Environment.NewLine;
            query += " ,c1.Com_Name as ComSup_Name" + Environment.NewLine;
            query += " ,c2.Com_Name as Com_Name" + Environment.NewLine;
            query += " ,Mef_Code" + Environment.NewLine;
            query += "FROM \tProct_ProductionTransaction  \t" + Environment.NewLine;
            query += "\tLEFT OUTER JOIN Mef_ManufacturingExchangedFile WITH (NOLOCK) ON Mef_Id = Proct_Mec_Id  \t" + Environment.NewLine;
            query += "\tINNER JOIN Company AS C1 WITH (NOLOCK) ON C1.Com_Id = Proct_ComSup_Id  \t" + Environment.NewLine;
            query += "    INNER JOIN Company AS C2 WITH (NOLOCK) ON C2.Com_Id = Proct_Com_Id \t" + Environment.NewLine;
            // Transactions are matched to nest bars by MEF id.
            query += "    INNER JOIN Nsr_NestBar  WITH (NOLOCK) ON Proct_Mec_Id = Nsr_Mec_Id \t" + Environment.NewLine;
            // The bar detail must belong to that bar and point at this very transaction. DISTINCT
            // above folds rows where several details match.
            query += "    INNER JOIN Nsb_NestBarDetail ON Nsr_Id = Nsb_Nsr_Id AND Nsb_Proct_Id = Proct_Id \t" + Environment.NewLine;
            query += "WHERE (Proct_EntmTyp_Id = 3) AND ( (Proct_EntmKind_Id = 0 AND Proct_ComSup_Id = Proct_Com_Id) OR Proct_EntmKind_Id > 0) \t" + Environment.NewLine;
            query += "\tAND Proct_Com_Id = @COMPANY_ID \t" + Environment.NewLine;
            query += "\tAND Proct_Qty1 > Proct_QtyOk  \t" + Environment.NewLine;
            query += "\tAND [Proct_BilCRi_Id] IS NULL AND Proct_Typ<3 \t" + Environment.NewLine;

            if (Param.SubContracting)
            {
                query += "AND((Proct_Wrkst>0 AND Proct_ComSup_Id <> Proct_Com_Id) OR Proct_Wrkst=0) " + Environment.NewLine;
            }

            if (Variables.LocalSettings.ProductionFeedbackOptions.CncMode)
                query += "\tAND coalesce(Proct_FdbTyp, 0) <> 1" + Environment.NewLine;

            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            // Binds the production-scheduling module flag from ModuleManager.
            ConnexionManager.PlmMain.AddBooleanParameter(cmd, "@PRODUCTION_SCHEDULING_ENABLED", ModuleManager.Manager.HaveModule(Features.ProductionScheduling));

            // The company filter in both branches uses the current company id.
            ConnexionManager.PlmMain.AddParameter(cmd, "@COMPANY_ID", DbType.Int32, ValvoNia.Base.CurrentCompany.ID);

            // The adapter is kept for a following Save.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out var dataTable);


            // Made writable and nullable so the caller can change quantities in memory.
            dataTable.Columns["Proct_QtyOk"].ReadOnly = false;
            dataTable.Columns["Proct_QtyOk"].AllowDBNull = true;

            dataTable.Columns["Proct_QtyRemaining"].ReadOnly = false;
            dataTable.Columns["Proct_QtyRemaining"].AllowDBNull = true;


            var table = new Processing_Table(dataTable);

            // The Proct_Id key lets callers find rows by id. It requires each id to appear only
            // once across both branches.
            table.SetPrimaryKey(new string[] { "Proct_Id" });


            return table;
        }


        /// <summary>
        /// Has the same shape as GetWithRemainingQty but with no quantity or pack condition, so
        /// finished transactions come back too. A third branch adds bundle-linked rows through
        /// BdlPbl and Bundle. Columns, writable columns and the Proct_Id key match
        /// GetWithRemainingQty, so callers can handle both results the same way.
        /// </summary>
        public static Processing_Table GetByMefIdWithQtyPartEmpty()
        {
            var query = "";


            query += "SELECT \t" + Environment.NewLine;
            query += "  Proct_Id" + Environment.NewLine;
            query += " ,Proct_Qty1" + Environment.NewLine;
            query += " ,Proct_Code" + Environment.NewLine;
            query += " ,Proct_Typ" + Environment.NewLine;
            query += " ,Proct_QtyOk" + Environment.NewLine;
            query += " ,Proct_Price" + Environment.NewLine;
            query += " ,Proct_Mec_Id" + Environment.NewLine;
            query += " ,Proct_Unit_Id" + Environment.NewLine;
            query += " ,Proct_QPack" + Environment.NewLine;
            query += " ,0 as Proct_QtyRemaining" + Environment.NewLine;
            query += " ,c1.Com_Name as ComSup_Name" + Environment.NewLine;
            query += " ,c2.Com_Name as Com_Name" + Environment.NewLine;
            query += " ,Mef_Code" + Environment.NewLine;
            query += " FROM  \tProct_ProductionTransaction \t" + Environment.NewLine;
            query += "\tLEFT OUTER JOIN Mef_ManufacturingExchangedFile WITH (NOLOCK) ON Mef_Id = Proct_Mec_Id \t" + Environment.NewLine;
            query += "\tINNER JOIN Company AS C1 WITH (NOLOCK) ON C1.Com_Id = Proct_ComSup_Id \t" + Environment.NewLine;
            query += "\tINNER JOIN Company AS C2 WITH (NOLOCK) ON C2.Com_Id = Proct_Com_Id " + Environment.NewLine;
            query += "WHERE (Proct_EntmTyp_Id = 3) AND ((Proct_EntmKind_Id = 0 AND Proct_ComSup_Id = Proct_Com_Id) OR Proct_EntmKind_Id > 0) \t" + Environment.NewLine;
            query += "\tAND Proct_Com_Id = @COMPANY_ID \t" + Environment.NewLine;
            // Only rows with no Proct_BilCRi_Id and type below 3 are taken, and no quantity test
            // is applied.
            query += "\tAND [Proct_BilCRi_Id] IS NULL AND Proct_Typ<3  \t" + Environment.NewLine;

            if(Param.SubContracting)
            {
                query += "AND((Proct_Wrkst>0 AND Proct_ComSup_Id <> Proct_Com_Id) OR Proct_Wrkst=0) " + Environment.NewLine;
            }

            if (Variables.LocalSettings.ProductionFeedbackOptions.CncMode)
                query += "\tAND coalesce(Proct_FdbTyp, 0) <> 1" + Environment.NewLine;

            query += "UNION ALL  \t" + Environment.NewLine;
            query += "SELECT DISTINCT \tProct_Id" + Environment.NewLine;
            query += " ,Proct_Qty1 " + Environment.NewLine;
            query += " ,Proct_Code" + Environment.NewLine;
            query += " ,Proct_Typ" + Environment.NewLine;
            query += " ,Proct_QtyOk" + Environment.NewLine;
            query += " ,Proct_Price" + Environment.NewLine;
            query += " ,Proct_Mec_Id" + Environment.NewLine;
            query += " ,Proct_Unit_Id" + Environment.NewLine;
            query += " ,Proct_QPack" + Environment.NewLine;
            query += " ,0 as Proct_QtyRemaining" + Environment.NewLine;
            query += " ,c1.Com_Name as ComSup_Name" + Environment.NewLine;
            query += " ,c2.Com_Name as Com_Name" + Environment.NewLine;
            query += " ,Mef_Code" + Environment.NewLine;
            query += "FROM \tProct_ProductionTransaction  \t" + Environment.NewLine;
            query += "\tLEFT OUTER JOIN Mef_ManufacturingExchangedFile WITH (NOLOCK) ON Mef_Id = Proct_Mec_Id  \t" + Environment.NewLine;
            query += "\tINNER JOIN Company AS C1 WITH (NOLOCK) ON C1.Com_Id = Proct_ComSup_Id  \t" + Environment.NewLine;
            query += "    INNER JOIN Company AS C2 WITH (NOLOCK) ON C2.Com_Id = Proct_Com_Id \t" + Environment.NewLine;
            query += "    INNER JOIN Nsr_NestBar  WITH (NOLOCK) ON Proct_Mec_Id = Nsr_Mec_Id \t" + Environment.NewLine;
            query += "    INNER JOIN Nsb_NestBarDetail ON Nsr_Id = Nsb_Nsr_Id AND Nsb_Proct_Id = Proct_Id \t" + Environment.NewLine;
            query += "WHERE (Proct_EntmTyp_Id = 3) AND ( (Proct_EntmKind_Id = 0 AND Proct_ComSup_Id = Proct_Com_Id) OR Proct_EntmKind_Id > 0) \t" + Environment.NewLine;
            query += "\tAND Proct_Com_Id = @COMPANY_ID \t" + Environment.NewLine;
            query += "\tAND [Proct_BilCRi_Id] IS NULL AND Proct_Typ<3 \t" + Environment.NewLine;

            if (Param.SubContracting)
            {
                query += "AND((Proct_Wrkst>0 AND Proct_ComSup_Id <> Proct_Com_Id) OR Proct_Wrkst=0) " + Environment.NewLine;
            }

            if (Variables.LocalSettings.ProductionFeedbackOptions.CncMode)
                query += "\tAND coalesce(Proct_FdbTyp, 0) <> 1" + Environment.NewLine;

            // The bundle branch has no DISTINCT, so a transaction linked to several BdlPbl rows
            // repeats. Setting the key below needs each Proct_Id to be unique in the result.
            query += "UNION ALL  \t" + Environment.NewLine;
            query += "SELECT \tProct_Id" + Environment.NewLine;
            query += "  ,Proct_Qty1" + Environment.NewLine;
            query += " ,Proct_Code" + Environment.NewLine;
            query += " ,Proct_Typ" + Environment.NewLine;
            query += " ,Proct_QtyOk" + Environment.NewLine;
            query += " ,Proct_Price" + Environment.NewLine;
            query += " ,Proct_Mec_Id" + Environment.NewLine;
            query += " ,Proct_Unit_Id" + Environment.NewLine;
            query += " ,Proct_QPack" + Environment.NewLine;
            query += " ,0 as Proct_QtyRemaining" + Environment.NewLine;
            query += " ,c1.Com_Name as ComSup_Name" + Environment.NewLine;
            query += " ,c2.Com_Name as Com_Name" + Environment.NewLine;
            query += " ,Mef_Code" + Environment.NewLine;
            query += "FROM \tProct_ProductionTransaction  \t" + Environment.NewLine;
            query += "\tLEFT OUTER JOIN Mef_ManufacturingExchangedFile WITH (NOLOCK) ON Mef_Id = Proct_Mec_Id  \t" + Environment.NewLine;
            query += "\tINNER JOIN Company AS C1 WITH (NOLOCK) ON C1.Com_Id = Proct_ComSup_Id  \t" + Environment.NewLine;
            query += "    INNER JOIN Company AS C2 WITH (NOLOCK) ON C2.Com_Id = Proct_Com_Id \t" + Environment.NewLine;
            // Bundle lines are matched to transactions by BdlPbl_PcsId.
            query += "    INNER JOIN BdlPbl WITH (NOLOCK) ON BdlPbl.BdlPbl_PcsId = Proct_Id  \t" + Environment.NewLine;
            query += "\tINNER JOIN Bundle WITH (NOLOCK) ON Bundle.Bdl_Id = BdlPbl.BdlPbl_BdlId " + Environment.NewLine;
            query += "WHERE (Proct_EntmTyp_Id = 3) AND ((Proct_EntmKind_Id = 0 AND Proct_ComSup_Id = Proct_Com_Id) OR Proct_EntmKind_Id > 0) \t" + Environment.NewLine;
            query += "\tAND Proct_Com_Id = @COMPANY_ID \t" + Environment.NewLine;
            query += "\tAND [Proct_BilCRi_Id] IS NULL AND Proct_Typ<3   \t" + Environment.NewLine;
            if (Param.SubContracting)
            {
                query += "AND((Proct_Wrkst>0 AND Proct_ComSup_Id <> Proct_Com_Id) OR Proct_Wrkst=0) " + Environment.NewLine;
            }

            if (Variables.LocalSettings.ProductionFeedbackOptions.CncMode)
                query += "\tAND coalesce(Proct_FdbTyp, 0) <> 1" + Environment.NewLine;

            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddBooleanParameter(cmd, "@PRODUCTION_SCHEDULING_ENABLED", ModuleManager.Manager.HaveModule(Features.ProductionScheduling));

            ConnexionManager.PlmMain.AddParameter(cmd, "@COMPANY_ID", DbType.Int32, ValvoNia.Base.CurrentCompany.ID);

            // The adapter replaces the shared one for a later Save.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out var dataTable);


            dataTable.Columns["Proct_QtyOk"].ReadOnly = false;
            dataTable.Columns["Proct_QtyOk"].AllowDBNull = true;

            dataTable.Columns["Proct_QtyRemaining"].ReadOnly = false;
            dataTable.Columns["Proct_QtyRemaining"].AllowDBNull = true;


            var table = new Processing_Table(dataTable);

            // Proct_Id becomes the key, as in GetWithRemainingQty.
            table.SetPrimaryKey(new string[] { "Proct_Id" });


            return table;
        }

        /// <summary>
        /// Returns transactions whose Proct_Code is in objIds and whose Proct_Typ equals objTyp,
        /// ordered by id. The pack and QtyP columns are made writable and Proct_Id is set as key.
        /// For example, objIds {12, 15} with objTyp 1 return the type-1 rows coded 12 or 15.
        /// </summary>
        public static Processing_Table GetByObjIds(int[] objIds, int objTyp)
        {

            var query = "";
            query += $" SELECT  Proct_Id" + Environment.NewLine;
            query += $" ,Proct_Mec_Id" + Environment.NewLine;
            query += $" ,Proct_Cp" + Environment.NewLine;
            query += $" ,Proct_Coat" + Environment.NewLine;
            query += $" ,Proct_QPack" + Environment.NewLine;
            query += $" ,Proct_Wrkst" + Environment.NewLine;
            query += $" ,NULL as Proct_QtyP" + Environment.NewLine;
            query += $" ,Proct_Com_Id" + Environment.NewLine;

            query += $" ,Proct_Price" + Environment.NewLine;

            query += $" FROM {Proct_Table.TableName} WITH(NOLOCK) " + Environment.NewLine;

            // The id array is sent as one list parameter, which TUPLEINT_xTbl1IDNottable expands
            // on the server.
            query += $" WHERE Proct_Code IN(SELECT* FROM TUPLEINT_xTbl1IDNottable(@OBJECT_ID_LIST)) AND Proct_Typ = @OBJECT_TYPE" + Environment.NewLine;

            query += $" ORDER BY Proct_Id" + Environment.NewLine;

            query += $"SET NOCOUNT OFF" + Environment.NewLine;
            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            // Binds the object id list that the IN clause expands.
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "@OBJECT_ID_LIST", objIds);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@OBJECT_TYPE", objTyp);


            // The adapter replaces the shared one for a later Save.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out var dataTable);


            dataTable.Columns["Proct_QPack"].ReadOnly = false;
            dataTable.Columns["Proct_QPack"].AllowDBNull = true;

            dataTable.Columns["Proct_QtyP"].ReadOnly = false;
            dataTable.Columns["Proct_QtyP"].AllowDBNull = true;

            var table = new Processing_Table(dataTable);

            table.SetPrimaryKey(new string[] { "Proct_Id" });


            return table;
        }


        /// <summary>
        /// Returns one row per grouped transaction of nest bar nesId in state 5 or 10. Details must
        /// have a positive quantity and neither bar nor detail may be deleted. Rows are grouped by
        /// the listed transaction, MEF and workstation columns, and a pack count is derived from
        /// the nest-bar details.
        /// </summary>
        public static Processing_Table GetProcessingForBarNesting(int nesId)
        {
            var query = "";
            query += $"SELECT " + Environment.NewLine;
            query += $"Proct_Cp" + Environment.NewLine;
            query += $",Proct_Coat" + Environment.NewLine;
            query += $",NULL as Proct_QPack" + Environment.NewLine;
            // MecWrkEnt_QPCalc and NomBarPbc_CostPrdTm come back as the constant 1, and
            // Proct_QPack as NULL.
            query += $",1 as MecWrkEnt_QPCalc" + Environment.NewLine;
            // Within each group, the summed Nsb_QPack is divided by the summed component amount
            // and rounded up with ceiling. The inner nullif turns a zero amount into NULL, so
            // nothing is divided by zero. isnull then turns NULL into 0. For example, pack sum 8
            // with amount sum 2 gives 4, and amount sum 0 gives 0.
            query += $",isnull(nullif(ceiling((sum(coalesce(Nsb_QPack,0)) / nullif(sum(coalesce(NomBarPbc_NomBarPble_Amount,0)),0))), 0), 0)  Nsb_QPack" + Environment.NewLine;

            // The transaction id is taken from the bar part line, which the join ties to the
            // detail's transaction.
            query += $",NomBarPbl_PcsId as Proct_Id" + Environment.NewLine;
            query += $",NULL as Proct_QtyP" + Environment.NewLine;
            query += $",Proct_Com_Id" + Environment.NewLine;
            query += $",1 as NomBarPbc_CostPrdTm" + Environment.NewLine;

            query += $",Proct_Price" + Environment.NewLine;

            query += $",Proct_Mec_Id" + Environment.NewLine;
            query += $",MecWrkEnt_Wrkst_Id" + Environment.NewLine;

            query += $"FROM {Nsr_Table.TableName} WITH(NOLOCK) " + Environment.NewLine;
            query += $"INNER JOIN {Nsb_Table.TableName} WITH(NOLOCK) ON Nsb_Nsr_Id = Nsr_Id" + Environment.NewLine;
            query += $"INNER JOIN {Proct_Table.TableName} WITH(NOLOCK) ON Nsb_Proct_Id = Proct_Id" + Environment.NewLine;
            query += $"INNER JOIN {MecWrkEnt_Table.TableName} WITH(NOLOCK) ON Proct_Mec_Id = MecWrkEnt_Id" + Environment.NewLine;
            query += $"INNER JOIN NomBarPbl WITH(NOLOCK) ON NomBarPbl.NomBarPbl_PcsId = Nsb_Proct_Id" + Environment.NewLine;
            // The component must belong to this part line and also to the bar of this nest, so
            // amounts from other bars are not added into the group.
            query += $"INNER JOIN NomBarPbc WITH (NOLOCK) ON NomBarPbc.NomBarPbc_NomBarPbl_Id = NomBarPbl.NomBarPbl_Id AND NomBarPbc.NomBarPbc_NomBar_Id = Nsr.Nsr_NomBar_Id" + Environment.NewLine;
            query += $"WHERE Nsr_Id = @NSRID AND Nsr_Deleted=0 AND Nsr_State IN (5,10) AND Nsb_Qty > 0 AND Nsb_Deleted = 0 " + Environment.NewLine ;
            query += $"GROUP BY    Proct_Cp, Proct_Coat,NomBarPbl.NomBarPbl_PcsId,  Proct_Com_Id, Proct_Price, Proct_Mec_Id, MecWrkEnt_Wrkst_Id" + Environment.NewLine;
            query += $"ORDER BY Nsr.Nsr_Id" + Environment.NewLine;


            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddParameter(cmd, "@NSRID", DbType.Int32, nesId);



            // The adapter replaces the shared one for a later Save.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out var dataTable, false);

            return new Processing_Table(dataTable);
        }


        /// <summary>
        /// Returns the transaction pcsId with its workstation entry. The join is INNER, so a
        /// transaction with no entry gives an empty table.
        /// </summary>
        public static Processing_Table GetByPcsId(int pcsId)
        {
            var query = "";
            query += $"SELECT" + Environment.NewLine;
            query += $"  Proct_Cp" + Environment.NewLine;
            query += $" ,Proct_Coat" + Environment.NewLine;

            query += $" ,Proct_QPack" + Environment.NewLine;

            query += $" ,Proct_Id" + Environment.NewLine;
            query += $" ,NULL as Proct_QtyP" + Environment.NewLine;
            query += $" ,Proct_Com_Id" + Environment.NewLine;

            query += $" ,Proct_Price" + Environment.NewLine;

            query += $" ,Proct_Mec_Id" + Environment.NewLine;
            query += $" ,MecWrkEnt_Wrkst_Id" + Environment.NewLine;
            query += $"FROM {Proct_Table.TableName} WITH(NOLOCK)" + Environment.NewLine;
            query += $"INNER JOIN {MecWrkEnt_Table.TableName} WITH(NOLOCK) ON Proct_Mec_Id = MecWrkEnt_Id" + Environment.NewLine;
            query += $"WHERE Proct_Id = @PCSID" + Environment.NewLine;

            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            // The id is bound as an Int32 parameter.
            ConnexionManager.PlmMain.AddParameter(cmd, "@PCSID", DbType.Int32, pcsId);



            // The adapter replaces the shared one for a later Save.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out var dataTable);

            return new Processing_Table(dataTable);
        }


        /// <summary>
        /// Loads rows for the time-edit form, either by transaction id when pcsId is above 0 or by
        /// MEF plus workstation. When pcsId is zero or below, mefId and wsId must both be positive,
        /// or ArgumentOutOfRangeException is thrown before any query runs. For example, (0, 5)
        /// throws for mefId, while (0, 0, 42) runs by id and ignores both.
        /// </summary>
        public static Processing_Table GetForFormEditTime(int mefId, int wsId, int pcsId = -1)
        {
            string query = null;

            // Checks run only for the MEF path. With a positive pcsId, mefId and wsId are never
            // looked at.
            if (pcsId <= 0)
            {
                if (mefId <= 0)
                {
                    throw new ArgumentOutOfRangeException("mefId cant be empty on GetForFormEditTime function");
                }

                if (wsId <= 0)
                {
                    throw new ArgumentOutOfRangeException("wsId cant be empty on GetForFormEditTime function");
                }
            }

            SP_DataTable dataTable = null;
            query = "";
            query += "SELECT " + Environment.NewLine;
            query += "Proct_Orgn_Id," + Environment.NewLine;
            query += "Proct_Des,"+ Environment.NewLine;
            query += "Proct_Cp,"+ Environment.NewLine;
            query += "Proct_Coat,"+ Environment.NewLine;
            query += "Proct_Pack,"+ Environment.NewLine;
            query += "Proct_QPack,"+ Environment.NewLine;
            query += "Proct_MEntPrtnrSrc,"+ Environment.NewLine;
            query += "Proct_Qty1,"+ Environment.NewLine;
            query += "Proct_QtyOk," + Environment.NewLine;
            // fdbsrc_Prod_Id starts at 0 and is made writable after the fill. OWH_tmpQteX copies
            // Proct_Qty1 into a second column.
            query += "0 as fdbsrc_Prod_Id," + Environment.NewLine;
            query += "Proct_Typ," + Environment.NewLine;
            query += "Proct_Qty1 as OWH_tmpQteX" + Environment.NewLine;
            query += "FROM Proct_ProductionTransaction" + Environment.NewLine;
            // The LEFT JOIN on entity type keeps transactions with no feedback source. A
            // transaction repeats once for each matching source row.
            query += "LEFT JOIN[Fdbsrc_FeedbackSource] ON Proct_EntmTyp_Id = Fdbsrc_EntmTyp_Id" + Environment.NewLine;

            // The same condition picks both the WHERE text here and the parameters bound below.
            if (pcsId > 0)
            {
                query += $"WHERE Proct_Id = @PCSID {Environment.NewLine}";

            }
            else
            {
                query += $"WHERE Proct_Mec_Id = @MECID {Environment.NewLine}";
                query += $"AND Proct_Wrkst = @WSID {Environment.NewLine}";

            }

            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            if (pcsId <= 0)
                {
                ConnexionManager.PlmMain.AddParameter(cmd, "@MECID", System.Data.DbType.Int32, mefId);
                ConnexionManager.PlmMain.AddParameter(cmd, "@WSID", System.Data.DbType.Int32, wsId);

            }
                else
                {
                    ConnexionManager.PlmMain.AddParameter(cmd, "@PCSID", System.Data.DbType.Int32, pcsId);
                }
            

            // The returned adapter is dropped, so dataAdapter keeps the previous fetch's adapter.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dataTable);
            // The column is made writable only when the fill created it.
            if (dataTable.Columns.Contains("fdbsrc_Prod_Id"))
                dataTable.Columns["fdbsrc_Prod_Id"].ReadOnly = false;

            return new Processing_Table(dataTable);
        }

        public static Processing_Table GetProcessingExport(List<int> bradavanWs, List<int> bradavanNesting, int mefId)
        {
            var query = "";

            if (mefId > 0)
            {
                // The MEF path reads bradavanWs[0], so bradavanWs must hold at least one id. A null
                // bradavanNesting means nesting 0 in the join and a filter on @MECID.
                var ws = bradavanWs[0];
                // Reading index 0 means an empty non-null list throws here.
                var nestingId = bradavanNesting != null ? bradavanNesting[0] : 0;
                // TABLOCKX holds an exclusive lock on the whole table during the insert.
                query += "INSERT INTO Proct_ProductionTransaction WITH(TABLOCKX)"+ Environment.NewLine;
                query += "("+ Environment.NewLine;
                query += " Proct_Mec_Id" + Environment.NewLine;
                query += ",Proct_Cp" + Environment.NewLine;
                query += ",Proct_Coat" + Environment.NewLine;
                query += ",Proct_Wrkst" + Environment.NewLine;
                query += ",Proct_EntmTyp_Id" + Environment.NewLine;
                query += ",Proct_EntmKind_Id" + Environment.NewLine;
                query += ",Proct_Typ" + Environment.NewLine;
                query += ",Proct_Deleted" + Environment.NewLine;
                query += ",Proct_Com_Id" + Environment.NewLine;
                query += ",Proct_Date" + Environment.NewLine;
                query += ",Proct_Obs" + Environment.NewLine;
                query += ",Proct_In" + Environment.NewLine;
                query += ",Proct_Out" + Environment.NewLine;
                query += ",Proct_Price" + Environment.NewLine;
                query += ",Proct_Orgn_Id" + Environment.NewLine;
                query += ",Proct_Des" + Environment.NewLine;
                query += ",Proct_Pack" + Environment.NewLine;
                query += ",Proct_Qty1" + Environment.NewLine;
                query += ",Proct_QtyOk" + Environment.NewLine;
                query += ",Proct_QPack" + Environment.NewLine;
                query += ",Proct_IsProduced" + Environment.NewLine;
                query += ",Proct_Unit_Id" + Environment.NewLine;
                query += ",Proct_Status" + Environment.NewLine;
                query += ",Proct_DtDev" + Environment.NewLine;
                query += ",Proct_DtDevMin" + Environment.NewLine;
                query += ",Proct_DtDevMax" + Environment.NewLine;
                query += ",Proct_CmplNumDocIn" + Environment.NewLine;
                query += ",Proct_CmplNumDocOut" + Environment.NewLine;
                query += ",Proct_ComSup_Id" + Environment.NewLine;
                query += ",Proct_ContactSup_Id" + Environment.NewLine;
                query += ",Proct_MEntPrtnrSrc" + Environment.NewLine;
                query += ",Proct_BilCRi_Id" + Environment.NewLine;
                query += ",Proct_DT5" + Environment.NewLine;

                query += ")"+ Environment.NewLine;

                // Values follow the column list above position by position. A column added to one
                // list must be added at the same position in the other.
                query += "SELECT DISTINCT" + Environment.NewLine;
                query += $"  {Mef_ManufacturingExchangedFile.TableName}.{Mef_ManufacturingExchangedFile.UIntMecColumn_Id}" + Environment.NewLine;
                query += $",{Mef_ManufacturingExchangedFile.TableName}.{Mef_ManufacturingExchangedFile.UIntMecColumn_MeftTyp}" + Environment.NewLine;
                query += $",{Mef_ManufacturingExchangedFile.TableName}.{Mef_ManufacturingExchangedFile.UIntMecColumn_MeftPrecision}" + Environment.NewLine;
                // The first workstation id becomes a literal Proct_Wrkst value.
                query += $"," + ws + Environment.NewLine;

                // The literals fill, in order, entity type 4, kind 0, Proct_Typ 3 and deleted flag
                // 0 for every inserted row.
                query += $",4" + Environment.NewLine;
                query += $",0" + Environment.NewLine;
                query += $",3" + Environment.NewLine;
                query += $",0" + Environment.NewLine;
                query += $",@IN_COMPANY_ID" + Environment.NewLine;
                query += $",CURRENT_TIMESTAMP" + Environment.NewLine;
                query += $",'Formule générée par export ERP'" + Environment.NewLine;
                // Proct_In receives the MEF's UIntMecColumn_lastUpdatePointers value plus one.
                // That column is repeated in the GROUP BY so the expression is valid under
                // grouping.
                query += $",{Mef_ManufacturingExchangedFile.TableName}.{Mef_ManufacturingExchangedFile.UIntMecColumn_lastUpdatePointers} + 1" + Environment.NewLine;
                query += $",CURRENT_TIMESTAMP" + Environment.NewLine;
                query += $",{Mef_ManufacturingExchangedFile.TableName}.{Mef_ManufacturingExchangedFile.UIntMecColumn_Pss}" + Environment.NewLine;
                query += $",{Mef_ManufacturingExchangedFile.TableName}.{Mef_ManufacturingExchangedFile.UIntMecColumn_Pss}" + Environment.NewLine;
                query += $",{Mef_ManufacturingExchangedFile.TableName}.{Mef_ManufacturingExchangedFile.UIntMecColumn_Description}" + Environment.NewLine;
                query += $",{Mef_ManufacturingExchangedFile.TableName}.{Mef_ManufacturingExchangedFile.UIntMecColumn_Length}" + Environment.NewLine;
                query += $",{Mef_ManufacturingExchangedFile.TableName}.{Mef_ManufacturingExchangedFile.UIntMecColumn_BillingAmount1}" + Environment.NewLine;
                query += $",0" + Environment.NewLine;
                query += $",{Mef_ManufacturingExchangedFile.TableName}.{Mef_ManufacturingExchangedFile.UIntMecColumn_QtyPerBundle}" + Environment.NewLine;


                query += $",0" + Environment.NewLine;
                // The unit constant is written into the text and repeated at the end of the GROUP
                // BY.
                query += "," + ProductUnit_Table.UIntUntCol_Id + Environment.NewLine;
                query += $",0" + Environment.NewLine;
                // The three Proct_DtDev columns receive one fixed base datetime.
                query += $",CONVERT(DATETIME,'1899-12-30 00:00:00.000')" + Environment.NewLine;
                query += $",CONVERT(DATETIME,'1899-12-30 00:00:00.000')" + Environment.NewLine;
                query += $",CONVERT(DATETIME,'1899-12-30 00:00:00.000')" + Environment.NewLine;
                query += $",'0'" + Environment.NewLine;
                query += $",'<<0>>'" + Environment.NewLine;
                query += $",0" + Environment.NewLine;
                query += $",0" + Environment.NewLine;
                query += $",0" + Environment.NewLine;
                // This is the only aggregate. Every other selected column is a literal or a GROUP
                // BY term.
                query += $",MAX(CAST(NestDt_pp AS INT))" + Environment.NewLine;

                query += $"FROM {Mef_ManufacturingExchangedFile.TableName}" + Environment.NewLine;
                // The INNER JOIN keeps only MEFs that have NomBar rows.
                query += "INNER JOIN NomBar WITH (NOLOCK) ON NomBar_Mec_Id = Mef_Id" + Environment.NewLine;
                // This LEFT JOIN uses nestingId, which is 0 when bradavanNesting is null. Rows
                // without a match have NULL NsDet columns and then fail the NsDet_Wrkst_Id test
                // that is always added below.
                query += "LEFT JOIN NsDet WITH (NOLOCK) ON(NsDet_NomBar_Id = NomBar_Id AND NsDet_Nesting_Id =" + nestingId + ") " + Environment.NewLine;



                // There are three WHERE forms. A null list filters on @MECID, one id uses
                // equality, and several ids open an IN list that the loop completes. For example,
                // [7] gives "NsDet_Nesting_Id = 7", and [7, 9, 11] gives "IN (7", then ",9,11" and
                // ")".
                query += (bradavanNesting == null ?

                        "WHERE NomBar_Mec_Id = @MECID" + Environment.NewLine
                    : (bradavanNesting.Count == 1 ? $"WHERE NsDet_Nesting_Id = {bradavanNesting[0]}" : $"WHERE NsDet_Nesting_Id IN ({bradavanNesting[0]}") + Environment.NewLine);

                // Closes the IN list only for the several-id form. The one-id form needs no
                // parenthesis.
                if (bradavanNesting != null && bradavanNesting.Count > 1)
                {
                    for (int i = 1; i < bradavanNesting.Count; i++)
                        query += $",{bradavanNesting[i]}";
                    query += ")" + Environment.NewLine;
                }



                // Workstations use the same one-or-IN pattern, and this filter is always applied.
                // For example, [3, 4] gives "NsDet_Wrkst_Id IN (3,4)".
                query += (bradavanWs.Count == 1 ? $" AND NsDet_Wrkst_Id = {bradavanWs[0]}" : $" AND NsDet_Wrkst_Id IN ({bradavanWs[0]}") + Environment.NewLine;

                if (bradavanWs.Count > 1)
                {
                    for (int i = 1; i < bradavanWs.Count; i++)
                        query += $",{bradavanWs[i]}";
                    query += ")" + Environment.NewLine;
                }

                


                // Only bars that are launched or complete, have a MEF and a positive quantity, and
                // are archived below the Tmp level feed the insert.
                query += $"AND NomBar_State IN ({(int)NomBarState.BarLaunched}, {(int)NomBarState.BarComplete} ) "+ Environment.NewLine;
                query += $"AND NomBar_Mec_Id IS NOT NULL AND NomBar_Qty > 0 "+ Environment.NewLine;
                query += $"AND NomBar_Archived < {(int)DatabaseNomBar_Archived.Tmp}" + Environment.NewLine;

                // Grouping by every non-aggregated MEF column, together with DISTINCT and MAX,
                // gives one insert row per MEF and unit.
                query += "\nGROUP BY\n" +
                    $"  {Mef_ManufacturingExchangedFile.TableName}.{Mef_ManufacturingExchangedFile.UIntMecColumn_Id}" + Environment.NewLine;
                query += $",{Mef_ManufacturingExchangedFile.TableName}.{Mef_ManufacturingExchangedFile.UIntMecColumn_MeftTyp}" + Environment.NewLine;
                query += $",{Mef_ManufacturingExchangedFile.TableName}.{Mef_ManufacturingExchangedFile.UIntMecColumn_MeftPrecision}" + Environment.NewLine;

                query += $",{Mef_ManufacturingExchangedFile.TableName}.{Mef_ManufacturingExchangedFile.UIntMecColumn_Pss}" + Environment.NewLine;

                query += $",{Mef_ManufacturingExchangedFile.TableName}.{Mef_ManufacturingExchangedFile.UIntMecColumn_Description}" + Environment.NewLine;
                query += $",{Mef_ManufacturingExchangedFile.TableName}.{Mef_ManufacturingExchangedFile.UIntMecColumn_Length}" + Environment.NewLine;
                query += $",{Mef_ManufacturingExchangedFile.TableName}.{Mef_ManufacturingExchangedFile.UIntMecColumn_BillingAmount1}" + Environment.NewLine;

                query += $",{Mef_ManufacturingExchangedFile.TableName}.{Mef_ManufacturingExchangedFile.UIntMecColumn_QtyPerBundle}" + Environment.NewLine;

                query += $",{Mef_ManufacturingExchangedFile.TableName}.{Mef_ManufacturingExchangedFile.UIntMecColumn_lastUpdatePointers}" + Environment.NewLine;

                query += $",{ProductUnit_Table.UIntUntCol_Id}" + Environment.NewLine;

                // Runs in the same batch right after the INSERT. On other connection kinds FROM
                // DUAL is appended, because Oracle needs a FROM clause.
                query += $"SELECT CAST(@@IDENTITY AS INT) [Proct_Id]"  +
                    (World.CurrentDbContext.Connection.IsMsSql() ? "" : " FROM DUAL")
                    ;

                // GetSPTableFromString runs the whole batch and stores its adapter through the out
                // argument.
                return new Processing_Table(ConnexionManager.PlmMain.GetSPTableFromString(query, out dataAdapter));
            }
            
            
            // Reached only when mefId is zero or below. bradavanWs is not used on this path.
            query += $"INSERT INTO Proct_ProductionTransaction WITH (TABLOCKX)" + Environment.NewLine;
            query += $"(" + Environment.NewLine;
            query += $" Promt_Mec_Id" + Environment.NewLine;
            query += $",Promt_Typ" + Environment.NewLine;
            query += $",Promt_Cp" + Environment.NewLine;
            query += $",Promt_Coat" + Environment.NewLine;
            query += $",Promt_Orgn_Id" + Environment.NewLine;
            query += $",Promt_Unit_Id" + Environment.NewLine;
            query += $",Promt_Qty1" + Environment.NewLine;
            query += $",Promt_Price" + Environment.NewLine;
            query += $",Promt_QtyOk" + Environment.NewLine;
            query += $",Promt_QPack" +Environment.NewLine;
            query += $",Promt_EntmTyp_Id" + Environment.NewLine;
            query += $",Promt_EntmKind_Id" + Environment.NewLine;
            query += $",Promt_Com_Id" + Environment.NewLine;
            query += $",Promt_ComSup_Id" + Environment.NewLine;
            query += $",Promt_Wrkst" + Environment.NewLine;
            query += $",Promt_Pack" + Environment.NewLine;
            query += $",Promt_MEntPrtnrSrc" + Environment.NewLine;
            query += $",Promt_Des" +Environment.NewLine;
            query += $",Promt_Dtime" + Environment.NewLine;
            query += $")" + Environment.NewLine;
            query += $"SELECT DISTINCT" + Environment.NewLine;
            query += $"NomBarPbl.NomBarPbl_PcsId" + Environment.NewLine;
            // Following the column list, the literals fill Promt_Typ 3, origin 0, QtyOk 0, QPack
            // 0, entity type 6, kind 0, both companies from @IN_COMPANY_ID, workstation 0 and pack
            // -1.
            query += $",3" + Environment.NewLine;
            query += $",NomBarPbl.NomBarPbl_McpId" + Environment.NewLine;
            query += $",NomBarPbl.NomBarPbl_Coat" + Environment.NewLine;
            query += $",0" + Environment.NewLine;
            query += $",ProductUnit.Unt_Id" + Environment.NewLine;
            // Quantity is the component amount times the bar quantity from the Nomdt row. For
            // example, amount 2 and quantity 5 give 10.
            query += $",NomBarPbc.NomBarPbc_NomBarPble_Amount*Nomdt.NomBar_Qty" + Environment.NewLine;
            query += $",NomBarPbl.NomBarPbl_Price" + Environment.NewLine;
            query += $",0" + Environment.NewLine;
            query += $",0"+ Environment.NewLine;
            query += $",6" + Environment.NewLine;
            query += $",0" + Environment.NewLine;
            query += $",@IN_COMPANY_ID" + Environment.NewLine;
            query += $",@IN_COMPANY_ID" + Environment.NewLine;
            query += $",0" + Environment.NewLine;
            query += $",-1" + Environment.NewLine;
            query += $",'Formule générée par export ERP'" + Environment.NewLine;
            query += $",NomBarPbl.NomBarPbl_Des" + Environment.NewLine;
            query += $",CURRENT_TIMESTAMP" + Environment.NewLine;
            query += $"FROM NomBar" + Environment.NewLine;
            query += $"INNER JOIN NomBarPbl WITH (NOLOCK) ON NomBarPbl_BarId  = NomBar_Id" + Environment.NewLine;
            query += $"INNER JOIN NomBarPbc WITH (NOLOCK) ON NomBarPbc_NomBarPbl_Id=NomBarPbl_Id" + Environment.NewLine;
            // NestDt is matched by bar number, and the WHERE below limits it to the requested
            // nestings.
            query += $"INNER JOIN NestDt ON NestDt_BarNum = NomBar_Number" + Environment.NewLine;
            // This is a LEFT JOIN, but the WHERE requires NomDt_Qty > 0, so bars with no live
            // detail row are dropped.
            query += $"LEFT JOIN Nomdt ON NomBar_Id = NomDt_NomBar_Id AND NomDt_Deleted = 0" + Environment.NewLine;
            // Unit codes are matched by text, and a component whose unit is not in ProductUnit
            // gets a NULL unit id.
            query += $"LEFT JOIN [ProductUnit] ON  ProductUnit.Unt_Code = NomBarPbc.NomBarPbc_NomBarPble_Unit" + Environment.NewLine;

            // The ids are joined with a trailing comma, which is then removed: [4, 7] becomes
            // "4,7,", then "4,7". bradavanNesting must be non-null and non-empty, or the Remove call
            // gets a negative index.
            var nestIndexs = bradavanNesting.Aggregate(new System.Text.StringBuilder(), (s, i) =>
            {
                s.Append($"{i},");
                return s;
            });
            nestIndexs.Remove(nestIndexs.Length - 1, 1);

            // The nesting ids built above go straight into the IN list. Only launched or complete
            // bars with a positive detail quantity are taken.
            query += $"WHERE Nestdt.NestDt_NestingId IN ({nestIndexs}) AND Nomdt.NomDt_Qty > 0 AND NomBar_State IN({(int)NomBarState.BarLaunched}, {(int)NomBarState.BarComplete})" + Environment.NewLine;

            // A component matches when NestDt_pp equals the first character of its code or its
            // line type. The substring function name differs between MsSql and other connection
            // kinds.
            query += $"AND (NestDt_pp={(World.CurrentDbContext.Connection.IsMsSql() ? "SUBSTRING" : "SUBSTR")}(NomBarPbc_NomBarPble_Code, 1, 1) OR NestDt_pp=NomBarPbc_NomBarPble_LineType)" + Environment.NewLine;
            query += $"AND NomBar_Qty > 0" + Environment.NewLine;
            query += $"AND NomBar_Archived < {(int)DatabaseNomBar_Archived.Tmp}" + Environment.NewLine;
            // isnull turns a NULL NestDt_pp into an empty string, so the NOT IN test is true for
            // it instead of unknown. Rows with 'U' or 'T' are skipped.
            query += $"AND isnull(NestDt_pp,'') NOT IN ('U','T')" + Environment.NewLine;
            // Only manufacturing links (NomBarPbcLinkTyp.Mfg) create rows.
            query += $"AND NomBarPbc.NomBarPbc_LinkTyp = {(int)NomBarPbcLinkTyp.Mfg}" + Environment.NewLine;

            // Returns the identity of the last row the INSERT created.
            query += $"SELECT CAST(@@IDENTITY AS INT) [Proct_Id]"  +
                (World.CurrentDbContext.Connection.IsMsSql() ? "" : " FROM DUAL")
                ;
            // The adapter from the batch replaces the shared one.
            return new Processing_Table(ConnexionManager.PlmMain.GetSPTableFromString(query, out dataAdapter));
        }

        #region Controles de parcourt

        public static Processing_Table GetProcessingBdlId(int bdlId)
        {
            var query = "";

            const string updatePointerColumName = "Proct_Qty0";

            query += $"IF OBJECT_ID('tempdb..#TMP{updatePointerColumName}') IS NOT NULL" + Environment.NewLine;
            query += $"DROP TABLE #TMP{updatePointerColumName}" + Environment.NewLine;

            query += $"INSERT INTO Proct_ProductionTransaction(" + Environment.NewLine;
            query += $" Promt_Mec_Id" +Environment.NewLine;
            query += $",Promt_Typ" + Environment.NewLine;
            query += $",Promt_Cp" + Environment.NewLine;
            query += $",Promt_Coat" + Environment.NewLine;
            query += $",Promt_Orgn_Id" + Environment.NewLine;
            query += $",Promt_Unit_Id" + Environment.NewLine;
            query += $",Promt_Qty1" + Environment.NewLine;
            query += $",Promt_Price" + Environment.NewLine;
            query += $",Promt_QtyOk" + Environment.NewLine;
            query += $",Promt_QPack" + Environment.NewLine;
            query += $",Promt_EntmTyp_Id" + Environment.NewLine;
            query += $",Promt_EntmKind_Id" + Environment.NewLine;
            query += $",Promt_Com_Id" + Environment.NewLine;
            query += $",Promt_ComSup_Id" + Environment.NewLine;
            query += $",Promt_Wrkst" + Environment.NewLine;
            query += $",Promt_Pack" + Environment.NewLine;
            query += $",Promt_MEntPrtnrSrc" + Environment.NewLine;
            query += $",Promt_Des" + Environment.NewLine;
            query += $",Promt_Dtime" + Environment.NewLine;
            query += $")" + Environment.NewLine;
            // Values follow the column list position by position, as in GetProcessingExport.
            query += $"SELECT DISTINCT" + Environment.NewLine;
            query += $"BdlPbl.BdlPbl_PcsId" + Environment.NewLine;
            query += $",BdlPbl.BdlPbl_PcsTyp" + Environment.NewLine;
            query += $",BdlPbl.BdlPbl_McpId" + Environment.NewLine;
            query += $",BdlPbl.BdlPbl_Coat" + Environment.NewLine;
            query += $",0" + Environment.NewLine;
            query += $",ProductUnit.Unt_Id" + Environment.NewLine;
            query += $",NomBarPbc.NomBarPbc_NomBarPble_Amount*Nomdt.NomBarDt_Qty" + Environment.NewLine;
            query += $",BdlPbl.BdlPbl_Price" + Environment.NewLine;
            query += $",0" + Environment.NewLine;
            query += $",0" + Environment.NewLine;
            query += $",6" + Environment.NewLine;
            query += $",0" + Environment.NewLine;
            query += $",@IN_COMPANY_ID" + Environment.NewLine;
            query += $",Bundle.Bdl_Com_Id_CutBy" + Environment.NewLine;
            query += $",0" + Environment.NewLine;
            query += $",-1" + Environment.NewLine;
            query += $",'Formule générée par export ERP'" + Environment.NewLine;
            query += $",BdlPbl.BdlPbl_Des" + Environment.NewLine;
            query += $",CURRENT_TIMESTAMP" + Environment.NewLine;
            query += $"FROM NomBar" + Environment.NewLine;
            query += $"INNER JOIN [Nomdt] ON [Nomdt].[NomBarDt_NomBar_Id] = NomBar_Id" + Environment.NewLine;
            // A bundle line must match both the detail's bundle and its specific bundle-line id.
            query += $"INNER JOIN BdlPbl WITH (NOLOCK) ON Nomdt.NomBarDt_Bdl_Id = BdlPbl.BdlPbl_BdlId AND BdlPbl.BdlPbl_Id = Nomdt.NomBarDt_BdlPbl_Id" +Environment.NewLine;
            query += $"INNER JOIN Bundle WITH (NOLOCK) ON Nomdt.NomBarDt_Bdl_Id = Bundle.Bdl_Id" + Environment.NewLine;
            // Bar part lines are matched on part id, on coat with NULL treated as an empty string
            // on both sides, and on the same bar, skipping dead lines.
            query += $"INNER JOIN NomBarPbl WITH (NOLOCK) ON NomBarPbl.NomBarPbl_McpId = BdlPbl.BdlPbl_McpId AND Coalesce(NomBarPbl.NomBarPbl_Coat,'')= Coalesce(BdlPbl.BdlPbl_Coat,'') AND NomBarPbl.NomBarPbl_Death = 0 AND NomBarPbl.NomBarPbl_BarId = NomBar_Id" + Environment.NewLine;
            query += $"INNER JOIN NomBarPbc WITH (NOLOCK) ON NomBarPbc.NomBarPbc_NomBarPbl_Id=NomBarPbl_Id" + Environment.NewLine;
            query += $"LEFT JOIN [ProductUnit] ON  ProductUnit.Unt_Code = NomBarPbc.NomBarPbc_NomBarPble_Unit" + Environment.NewLine;
            query += $"WHERE Bundle.Bdl_Id =@BDLID" + Environment.NewLine;
            query += $"AND NomBar_State IN ({(int)NomBarState.BarLaunched}, {(int)NomBarState.BarComplete})" + Environment.NewLine;
            query += $"AND (BdlPbl_Death = 0 OR ((BdlPbl_Death = 1) AND (BdlPbl_OrdinalNum NOT IN (SELECT BdlPbl_OrdinalNum FROM BdlPbl WHERE BdlPbl_BdlId = @BDLID AND BdlPbl_Death = 0))))" + Environment.NewLine;
            query += $"AND NomBarPbc.NomBarPbc_LinkTyp = {(int)NomBarPbcLinkTyp.Mfg}" + Environment.NewLine;
            // Every joined record must be undeleted.
            query += $"AND Nomdt.NomBarDt_Deleted = 0 AND NomBar_Deleted = 0 AND BdlPbl_Deleted = 0 and Bundle_Deleted = 0" + Environment.NewLine;
            query += $"AND NomBar_Qty > 0" + Environment.NewLine;
            query += $"AND NomBar_Archived < {(int)DatabaseNomBar_Archived.Tmp}" + Environment.NewLine;

            query += $"SELECT CAST(@@IDENTITY AS INT) [Proct_Id]"  +
                (World.CurrentDbContext.Connection.IsMsSql() ? "" : " FROM DUAL")
                ;
            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            // The bundle id is bound once and used in both the main filter and the ordinal
            // subquery.
            ConnexionManager.PlmMain.AddParameter(cmd,"@BDLID", System.Data.DbType.Int32, bdlId);

            // GetSPTableFromCmd runs the batch and replaces the shared adapter.
            return new Processing_Table(ConnexionManager.PlmMain.GetSPTableFromCmd(cmd, out dataAdapter));
        }

        /// <summary>
        /// Returns the transactions owned by cpyId, ordered by type, with no deleted filter.
        /// Derived columns are a unit of '1' for type 0 and '2' otherwise, a fixed
        /// '&lt;&lt;0&gt;&gt;' partner source, a NULL QtyP and a constant subcontracting type of 5.
        /// The adapter replaces the shared one.
        /// </summary>
        public static Processing_Table GetByCpyId(int cpyId)
        {
            var query = "";
            query += $"SELECT Proct_Id, Proct_Mec_Id, Proct_Cp, Proct_Coat, Proct_QPack, Proct_Wrkst, Proct_DtDev, " + Environment.NewLine;
            query += $"CASE Proct_Typ WHEN 0 THEN '1' ELSE '2' END AS Proct_Unit_Id, '<<0>>' AS Proct_MEntPrtnrSrc, " + Environment.NewLine;
            query += $"NULL as Proct_QtyP, Proct_Com_Id, Proct_Price, 5 as Proct_SubcTyp_Id " + Environment.NewLine;

            query += $"FROM {Proct_Table.TableName} WITH(NOLOCK) " + Environment.NewLine;
            query += $"WHERE Proct_Com_Id = @CPYID" + Environment.NewLine;
            query += $"ORDER BY Proct_Typ" + Environment.NewLine;

            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddIntParameter(cmd, "@CPYID", cpyId);

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out var dataTable);

            return new Processing_Table(dataTable);
        }

        /// <summary>
        /// Returns transactions supplied by cpyId that have a negative workstation and whose MEF
        /// points at a TF_Tool row. The column shape matches GetByCpyId except for a subcontracting
        /// type of 1. The INNER joins drop transactions with no MEF or no tool.
        /// </summary>
        public static Processing_Table GetBySupplierTool(int cpyId)
        {
            var query = "";
            query += $"SELECT   Pr.Proct_Id, Pr.Proct_Mec_Id, Pr.Proct_Cp, Pr.Proct_Coat, Pr.Proct_QPack, Pr.Proct_Wrkst, Pr.Proct_DtDev, " + Environment.NewLine;
            query += $"CASE Pr.Proct_Typ WHEN 0 THEN '1' ELSE '2' END AS Proct_Unit_Id, '<<0>>' AS Proct_MEntPrtnrSrc, " + Environment.NewLine;
            query += $"\tNULL as Proct_QtyP, Pr.Proct_Com_Id, Pr.Proct_Price, 1 as Proct_SubcTyp_Id " + Environment.NewLine;

            query += $"FROM Proct_ProductionTransaction AS Pr WITH(NOLOCK) " + Environment.NewLine;
            query += $"INNER JOIN MEF_ManufacturingExchangedFile AS Mef WITH(NOLOCK) ON Pr.Proct_Mec_Id = Mef.Mef_Id" + Environment.NewLine;
            query += $"INNER JOIN TF_Tool AS Tl WITH(NOLOCK) ON  Tl.Tl_Id = Mef.Mef_Tl_Id " + Environment.NewLine;
            query += $"WHERE Proct_WrkSt < 0" + Environment.NewLine;
            query += $"AND Pr.Proct_ComSup_Id = @CPYID" + Environment.NewLine;
            query += $"ORDER BY Pr.Proct_Typ" + Environment.NewLine;

            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddIntParameter(cmd, "@CPYID", cpyId);

            // The adapter replaces the shared one for a later Save.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out var dataTable);

            return new Processing_Table(dataTable);
        }

        #endregion
      


        /// <summary>
        /// <para>Récupération de la liste des lignes de parcours.</para>
        /// </summary>
        /// <returns></returns>
        public static DbDataReader GetWsWithExportOrFeedBack(int mefId, List<int> bradavanNesting, bool withWsSubcontractor = true)
        {
            String query = "SELECT DISTINCT wrkst.Wrkst_Id, wrkst.Wrkst_Num + ' - ' + wrkst.Wrkst_Name FmtWsName, ";
            query += "(SELECT COUNT(*) FROM Proct_ProductionTransaction WITH(NOLOCK) ";
            query += "WHERE Proct_Wrkst = wrkst.Wrkst_Id ";
            // mefId is written into the count subquery, which is evaluated once per workstation.
            query += "AND Proct_Mec_Id = " + mefId + Environment.NewLine;
            query += ") AS ExportOrFeedBack ";
            query += "FROM Wrkst AS wrkst WITH(NOLOCK) ";

            query += NormeLin.Plm.Ws.Ws_Factory.QueryGetSiteForWs() + Environment.NewLine;

            // The WHERE is added only when subcontractor workstations are excluded, keeping the
            // current company's own workstations.
            if (!withWsSubcontractor)
                query += "WHERE wrkst.Wrkst_CpyId = @COMPANY_ID"+ Environment.NewLine  ;

            // A null or empty list adds no nesting filter. One id uses equality and more ids give
            // an IN list, so [4, 8] yields "NsDet_Nesting_Id IN (4,8)".
            if (bradavanNesting != null && bradavanNesting.Count != 0)
            {
                const int indice = 0;
                var nestingsListCounts = bradavanNesting.Count;

                if (nestingsListCounts == 1)
                {
                    query += "AND (NsDet_Nesting_Id = " + bradavanNesting[indice] + ") " + Environment.NewLine;
                }
                else
                {
                    query += "AND (NsDet_Nesting_Id IN (" + bradavanNesting[indice];
                    for (int i = 1; i < bradavanNesting.Count; i++)
                        query += "," + bradavanNesting[i];
                    query += ")) " + Environment.NewLine;
                }
            }

            query += "ORDER BY ExportOrFeedBack DESC ";


            return ConnexionManager.PlmMain.GetReader(query);
        }

        /// <summary>
        /// Like GetWsWithExportOrFeedBack, but it counts transactions whose Proct_Orgn_Id is nesId,
        /// across all workstations, with no filter or ordering. The caller must close the reader.
        /// </summary>
        public static DbDataReader GetExportAfterUpdate(int nesId)
        {
            String query = "SELECT DISTINCT wrkst.Wrkst_Id, wrkst.Wrkst_Num + ' - ' + wrkst.Wrkst_Name FmtWsName, ";
            query += "(SELECT COUNT(*) FROM Proct_ProductionTransaction WITH(NOLOCK) ";
            query += "WHERE Proct_Wrkst = wrkst.Wrkst_Id ";

            query += $"AND Proct_Orgn_Id = {nesId}";  


            query += ") AS ExportOrFeedBack ";
            query += "FROM Wrkst AS wrkst WITH(NOLOCK) ";

            return ConnexionManager.PlmMain.GetReader(query);
        }

        #region Production scheduling

        /// <summary>
        /// Joins level queries from GetProcessingTimeForProductionSchedulingQuery with UNION ALL.
        /// The project level is always included, the drawing level when Param.bPhase is set, and
        /// the job and phase levels when fasIds and jobIds are also both non-null. Each branch gets
        /// its list parameter under the same conditions. The four-column key (id, MEF, workstation,
        /// origin) is set on the result and requires each combination to be unique across branches.
        /// </summary>
        public static SP_DataTable GetProcessingTimeForProductionScheduling(HashSet<int> comIds, HashSet<int> dwgIds, HashSet<int> fasIds, HashSet<int> jobIds)
        {
            var query = "";

            query += GetProcessingTimeForProductionSchedulingQuery(PlanProjectType.Project) + Environment.NewLine;


            if (ValvoNia.Base.Param.bPhase)
            {
                query += "UNION ALL" + Environment.NewLine;
                query += GetProcessingTimeForProductionSchedulingQuery(PlanProjectType.Drawing) + Environment.NewLine;


                if (fasIds != null && jobIds != null)
                {
                    query += "UNION ALL" + Environment.NewLine;
                    query += GetProcessingTimeForProductionSchedulingQuery(PlanProjectType.Job) + Environment.NewLine;
                    query += "UNION ALL" + Environment.NewLine;
                    query += GetProcessingTimeForProductionSchedulingQuery(PlanProjectType.Phase) + Environment.NewLine;
                }

            }

            // The ORDER BY applies to the whole union.
            query += "ORDER BY PlanCmpnt_OrderPlan ASC" + Environment.NewLine;

            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            // The company list is always bound because the project branch is always present.
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "@COMIDLIST", comIds);

            if (ValvoNia.Base.Param.bPhase)
            {
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@DWGIDLIST", dwgIds);
                // Must use the same null checks as the text above, so each added branch finds its
                // parameter.
                if (fasIds != null && jobIds != null)
                {
                    ConnexionManager.PlmMain.AddIntListParameter(cmd, "@FASIDLIST", fasIds);
                    ConnexionManager.PlmMain.AddIntListParameter(cmd, "@JOBIDLIST", jobIds);
                }
            }


            // The adapter replaces the shared one.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out var dataTable, false);

            // DocKind and OrderPlan are new empty columns that start as DBNull in every row, for
            // the caller to fill.
            dataTable.Columns.Add("DocKind", typeof(string));

            dataTable.Columns.Add("OrderPlan", typeof(double));

            //Force da valeurs des colonnes pour filtrer car la data table est un a résultat d'une union
            dataTable.PrimaryKey = new[] {
                                            dataTable.Columns["Proct_Id"],
                                            dataTable.Columns["Proct_Mec_Id"],
                                            dataTable.Columns["Proct_Wrkst"],
                                            dataTable.Columns["Proct_Orgn_Id"]
                                         };

            return dataTable;
        }

        public static string GetProcessingTimeForProductionSchedulingQuery(PlanProjectType planProjectType)
        {
            var query = "";

            if (planProjectType == PlanProjectType.Project)
            {
                query = "SELECT Proct_Id, Proct_Mec_Id, Proct_Wrkst, Proct_Orgn_Id, Proct_Qty1, Proct_QtyOk, PlanCmpnt_OrderPlan" + Environment.NewLine;
                query += "FROM Proct_ProductionTransaction WITH (NOLOCK)" + Environment.NewLine;
                query += "INNER JOIN PlanCmpnt WITH (NOLOCK) ON PlanCmpnt_Orgn_Id = Proct_Orgn_Id" + Environment.NewLine;
                query += "WHERE Proct_Deleted = 0 AND PlanCmpnt_Com_Id IN (SELECT * FROM TUPLEINT_xTbl1IDNottable(@COMIDLIST))";
            }
            else if (planProjectType == PlanProjectType.Drawing)
            {
                query = "SELECT Proct_Id, Proct_Mec_Id, Proct_Wrkst, Proct_Orgn_Id, Proct_Qty1, Proct_QtyOk, PlanCmpnt_OrderPlan" + Environment.NewLine;
                query += "FROM Proct_ProductionTransaction WITH (NOLOCK)" + Environment.NewLine;
                query += "INNER JOIN PlanCmpnt WITH (NOLOCK) ON PlanCmpnt_Orgn_Id = Proct_Orgn_Id" + Environment.NewLine;
                query += "WHERE Proct_Deleted = 0 AND PlanCmpnt_Dwg_Id IN (SELECT * FROM TUPLEINT_xTbl1IDNottable(@DWGIDLIST))";
            }
            else if (planProjectType == PlanProjectType.Job)
            {
                query = "SELECT Proct_Id, Proct_Mec_Id, Proct_Wrkst, Proct_Orgn_Id, Proct_Qty1, Proct_QtyOk, PlanCmpnt_OrderPlan" + Environment.NewLine;
                query += "FROM Proct_ProductionTransaction WITH (NOLOCK)" + Environment.NewLine;
                query += "INNER JOIN PlanCmpnt WITH (NOLOCK) ON PlanCmpnt_Orgn_Id = Proct_Orgn_Id" + Environment.NewLine;
                query += "WHERE Proct_Deleted = 0 AND PlanCmpnt_Job_Id IN (SELECT * FROM TUPLEINT_xTbl1IDNottable(@JOBIDLIST))";
            }
            else if (planProjectType == PlanProjectType.Phase)
            {
                query = "SELECT Proct_Id, Proct_Mec_Id, Proct_Wrkst, Proct_Orgn_Id, Proct_Qty1, Proct_QtyOk, PlanCmpnt_OrderPlan" + Environment.NewLine;
                query += "FROM Proct_ProductionTransaction WITH (NOLOCK)" + Environment.NewLine;
                query += "INNER JOIN PlanCmpnt WITH (NOLOCK) ON PlanCmpnt_Orgn_Id = Proct_Orgn_Id" + Environment.NewLine;
                query += "WHERE Proct_Deleted = 0 AND PlanCmpnt_Fas_Id IN (SELECT * FROM TUPLEINT_xTbl1IDNottable(@FASIDLIST))";
            }

            return query;
        }

        /// <summary>
        /// Returns monitoring rows for the Orgn ids in pcsIdList, or null for an empty array. A
        /// null array throws on Length. Two UNION ALL branches share the column list. The first
        /// follows Nst, Enm, bar detail and bundle links to fill the bundle id, name and ordinal.
        /// The second takes bundle data from NestDt, matched by part prefix and index. The adapter
        /// is not stored.
        /// </summary>
        public static DataTable GetNestDetByPcsIdListForMonitoring(int[] pcsIdList)
        {
            SP_DataTable dataTable = null;
            // The text starts as null. In C#, += on a null string treats it as empty, so the first
            // append holds just the appended text.
            string query = null;

                if (pcsIdList.Length != 0)
            {
                query += "SELECT " + Environment.NewLine;
                query += "Orgn_src" + Environment.NewLine;
                query += ",Orgn_PrdQte" + Environment.NewLine;
                query += ",Orgn_Nom" + Environment.NewLine;
                query += ",Orgn_NPrt" + Environment.NewLine;
                query += ",Orgn_Des" + Environment.NewLine;
                query += ",Orgn_Wrkst_Id" + Environment.NewLine;
                query += ",Orgn_Wrkst_Num" + Environment.NewLine;
                query += ",Orgn_Wrkst_Name" + Environment.NewLine;
                query += ",WrkSt_Com_Id_Resource" + Environment.NewLine;
                query += ",Orgn_PrcsTm" + Environment.NewLine;
                query += ",Orgn_PrcsTmDone" + Environment.NewLine;
                query += ",CreaFab_ID" + Environment.NewLine;
                query += ",Orgn_Com_Id" + Environment.NewLine;
                query += ",Orgn_ComSup_Id" + Environment.NewLine;
                query += ",Orgn_PrcsTmUnit" + Environment.NewLine;
                query += ",Orgn_Qty" + Environment.NewLine;
                query += ",Orgn_QPack" + Environment.NewLine;
                query += ",Orgn_QtyOk";
                query += ",Orgn_State" + Environment.NewLine;
                query += ",Site_Id" + Environment.NewLine;
                query += ",Site_Name" + Environment.NewLine;
                query += ",Orgn_Wrkst_FmtName" + Environment.NewLine;
                query += ",Orgn_Price" + Environment.NewLine;
                query += ",OrgnId" + Environment.NewLine;
                query += ",Nom_CompanyId" + Environment.NewLine;
                query += ",Orgn_MecId" + Environment.NewLine;
                // Gives the subcontracting workstation: the workstation itself when its
                // subcontracting type is not 1, NULL when the type is 1 with no supplier order,
                // and otherwise the workstation of the first live supplier-order detail linked to
                // this Orgn.
                query += ",(CASE WHEN WrkSt_SubcTyp_Id  <> 1 THEN Orgn_Wrkst_Id" + Environment.NewLine;
                query += "WHEN (WrkSt_SubcTyp_Id  = 1 AND OrderSup_Id is NULL) THEN NULL" + Environment.NewLine;
                query += "ELSE (Select top 1 SupOrderDet_Wrkst_Id" + Environment.NewLine;
                query += "from SupOrderDet" + Environment.NewLine;
                query += "inner join SupOrdDetNst WITH(NOLOCK) on SupOrdDetNst_SupOrdrDet_id = SupOrderDet_Id and SupOrdDetNst_Nst_Id = Orgn_Id" + Environment.NewLine;
                query += "where SupOrderDet_SupOrdr_id = OrderSup_Id" + Environment.NewLine;
                query += "and SupOrderDet_Deleted=0" + Environment.NewLine;
                query += "and SupOrdDetNst_Deleted=0" + Environment.NewLine;
                query += ") END) as Orgn_Wrkst_SubCompanyId" + Environment.NewLine;
                query += ",Orgn_Wrkst_SubCompanyName" + Environment.NewLine;
                query += ",Orgn_PrdQte" + Environment.NewLine;
                query += ",Wrkst.Wrkst_SubcTyp_Id" + Environment.NewLine;

                // The bundle id comes first from the bar detail, then from the bar-level bundle.
                // The ordinal is the bundle line's ordinal in the first case and 1 in the second.
                query += ", CASE  WHEN Nomdt.NomBarDt_Bdl_Id IS NOT NULL THEN Nomdt.NomBarDt_Bdl_Id" + Environment.NewLine;
                query += " WHEN Bundle_NomBar.Bdl_Id IS NOT NULL THEN Bundle_NomBar.Bdl_Id  " + Environment.NewLine;
                query += "ELSE NULL" + Environment.NewLine;
                query += "END AS BdlId" + Environment.NewLine;
                query += ", CASE  WHEN Nomdt.NomBarDt_Bdl_Id IS NOT NULL THEN bundle.Bdl_Name" + Environment.NewLine;
                query += " WHEN Bundle_NomBar.Bdl_Id IS NOT NULL THEN Bundle_NomBar.Bdl_Name  " + Environment.NewLine;
                query += "ELSE NULL" + Environment.NewLine;
                query += "END AS BdlName" + Environment.NewLine;
                query += ", CASE  WHEN Nomdt.NomBarDt_Bdl_Id IS NOT NULL THEN BdlPbl_OrdinalNum" + Environment.NewLine; 
                query += " WHEN Bundle_NomBar.Bdl_Id IS NOT NULL THEN 1" + Environment.NewLine;  
                query += "ELSE NULL" + Environment.NewLine;
                query += "END AS OrdinalNum" + Environment.NewLine;
                query += "FROM" + Environment.NewLine;
                query += "Orgn  WITH (NOLOCK) INNER JOIN Nst WITH (NOLOCK) ON Orgn_src = Nst_Id" + Environment.NewLine;
                query += "INNER JOIN Enm WITH (NOLOCK) ON Nst_Enm_id = Enm_Id" + Environment.NewLine;
                query += "INNER JOIN CreaFab WITH (NOLOCK) ON Orgn_CreaFab_Id = CreaFab_ID" + Environment.NewLine;
                query += "INNER JOIN Site WITH (NOLOCK) ON CreaFab_Site_ID  = Site_ID" + Environment.NewLine;
                query += "INNER JOIN company AS Nom_Company WITH (NOLOCK) ON CreaFab_Company_ID = Nom_Company.Com_Id" + Environment.NewLine;
                query += "LEFT OUTER JOIN  company AS SupOrder_Company WITH (NOLOCK) ON SupOrder_Company.Com_Id = Nom_Company.Com_Id ";
                query += "LEFT OUTER JOIN WrkSt WITH (NOLOCK) ON WrkSt.WrkSt_Id = Orgn_Wrkst_Id" + Environment.NewLine;
                query += "LEFT OUTER JOIN OrderSup WITH (NOLOCK) ON OrderSup_Number = Orgn_SubCompanyOrder AND OrderSup_Deleted=0" + Environment.NewLine;

                query += "LEFT OUTER JOIN NomDt WITH (NOLOCK) on  " + Environment.NewLine;
                // NomDt matches when its NstNumNl, split at the first '/' and rebuilt as "left -
                // right", equals Nst_NumNl. For example, "A12/3" becomes "A12 - 3".
                query += "   SUBSTRING(NomDt.NomBarDt_NstNumNl, 0, CHARINDEX('/',NomDt.NomBarDt_NstNumNl)) + ' - ' + SUBSTRING(NomDt.NomBarDt_NstNumNl, CHARINDEX('/',NomDt.NomBarDt_NstNumNl) + 1,  Len(NomDt.NomBarDt_NstNumNl))  = Nst_NumNl" + Environment.NewLine;

                query += "LEFT JOIN BdlPbl WITH (NOLOCK) ON Nomdt.NomBarDt_Bdl_Id = BdlPbl.BdlPbl_BdlId AND BdlPbl.BdlPbl_Id = Nomdt.NomBarDt_BdlPbl_Id" + Environment.NewLine;

                query += "LEFT JOIN NomBarPbl WITH (NOLOCK) ON Nom_Id = NomBarPbl.NomBarPbl_McpId AND Coalesce(NomBarPbl.NomBarPbl_Coat,'')= Coalesce(Nomdt.NomBarDt_Coat,'') AND NomBarPbl.NomBarPbl_Death = 0" + Environment.NewLine;
                query += "LEFT JOIN NomBarPbc WITH (NOLOCK) ON NomBarPbc.NomBarPbc_NomBarPbl_Id=NomBarPbl.NomBarPbl_Id" + Environment.NewLine; 
                query += "LEFT JOIN [ProductUnit] ON  ProductUnit.Unt_Code=NomBarPbc.NomBarPbc_NomBarPble_Unit" + Environment.NewLine;

                query += "LEFT JOIN [Bundle] ON NestDt_BundleId = [Bundle].[Bdl_Id] " + Environment.NewLine;
                query += "LEFT JOIN BdlPbl X WITH (NOLOCK) ON [Bundle].[Bdl_Id] = X.BdlPbl_BdlId AND X.BdlPbl_Id = NestDt_BundlePartId  " + Environment.NewLine;
                query += "LEFT JOIN [Nomdt] nDt ON [nDt].[NomBarDt_NomBar_Id] = nomBar.NomBar_Id " + Environment.NewLine;
                query += "LEFT JOIN [Bundle] bundle_NomBar ON NomdtBar.NomBarDt_Bdl_Id = bundle_NomBar.Bdl_Id 	" + Environment.NewLine;
                query += "LEFT JOIN [ProProbl] ON PaProbl_Id = bundle_NomBar.Bdl_ProPbl_Id" + Environment.NewLine;
                query += "LEFT JOIN BdlPbl XX WITH (NOLOCK) ON [Nomdt].NomBarDt_BdlId = XX.BdlPbl_BdlId AND XX.BdlPbl_Id = Nomdt.NomBarDt_BdlPbl_Id " + Environment.NewLine;


                query += "WHERE" + Environment.NewLine;
                query += "Orgn_Deleted = 0" + Environment.NewLine;
                // The id array is bound as one list parameter and expanded by
                // TUPLEINT_xTbl0I3dNottable on the server.
                query += "AND Orgn_Id in (Select * from TUPLEINT_xTbl0I3dNottable( @PCSID ))" + Environment.NewLine;


                query += "UNION ALL  " + Environment.NewLine;


                query += "SELECT" + Environment.NewLine;
                // Rows from this branch carry -1 in Orgn_src, which tells them apart from rows of
                // the first branch.
                query += "-1 AS Orgn_src" + Environment.NewLine;
                query += ",Orgn_PrdQte" + Environment.NewLine;
                query += ",Orgn_Nom" + Environment.NewLine;
                query += ",Orgn_NPrt" + Environment.NewLine;
                query += ",Orgn_Des" + Environment.NewLine;
                query += ",Orgn_Wrkst_Id" + Environment.NewLine;
                query += ",Orgn_Wrkst_Num" + Environment.NewLine;
                query += ",Orgn_Wrkst_Name" + Environment.NewLine;
                query += ",WrkSt_Com_Id_Resource" + Environment.NewLine;
                query += ",Orgn_PrcsTm" + Environment.NewLine;
                query += ",Orgn_PrcsTmDone" + Environment.NewLine;
                query += ",CreaFab_ID" + Environment.NewLine;
                query += ",Orgn_Com_Id" + Environment.NewLine;
                query += ",Orgn_ComSup_Id" + Environment.NewLine;
                query += ",Orgn_PrcsTmUnit" + Environment.NewLine;
                query += ",Orgn_Qty" + Environment.NewLine;
                query += ",Orgn_QPack" + Environment.NewLine;
                query += ",Orgn_QtyOk";
                query += ",Orgn_State" + Environment.NewLine;
                query += ",Site_Id" + Environment.NewLine;
                query += ",Site_Name" + Environment.NewLine;
                query += ",Orgn_Wrkst_FmtName" + Environment.NewLine;
                query += ",Orgn_Price" + Environment.NewLine;
                query += ",OrgnId" + Environment.NewLine;
                query += ",Nom_CompanyId" + Environment.NewLine;
                query += ",Orgn_MecId" + Environment.NewLine;
                query += ",(CASE WHEN WrkSt_SubcTyp_Id  <> 1 THEN Orgn_Wrkst_Id" + Environment.NewLine;
                query += "WHEN (WrkSt_SubcTyp_Id  = 1 AND OrderSup_Id is NULL) THEN NULL" + Environment.NewLine;
                query += "ELSE (Select top 1 SupOrderDet_Wrkst_Id" + Environment.NewLine;
                query += "from SupOrderDet" + Environment.NewLine;
                query += "inner join SupOrdDetNst WITH(NOLOCK) on SupOrdDetNst_SupOrdrDet_id = SupOrderDet_Id and SupOrdDetNst_Nst_Id = Orgn_Id" + Environment.NewLine;
                query += "where SupOrderDet_SupOrdr_id = OrderSup_Id" + Environment.NewLine;
                query += "and SupOrderDet_Deleted=0" + Environment.NewLine;
                query += "and SupOrdDetNst_Deleted=0" + Environment.NewLine;
                query += ") END) as Orgn_Wrkst_SubCompanyId" + Environment.NewLine;
                query += ",Orgn_Wrkst_SubCompanyName" + Environment.NewLine;
                query += ",Orgn_PrdQte" + Environment.NewLine;

                query += ", Wrkst_Subctyp_id" + Environment.NewLine;

                query += ", NestDt_Bundleid AS BdlId" + Environment.NewLine;
                query += " , Bdl_Name AS BdlName" + Environment.NewLine;
                query += " , BdlPbl_Ordinalnum AS OrdinalNum" + Environment.NewLine;
                query += "FROM" + Environment.NewLine;
                query += "Orgn WITH (NOLOCK) INNER JOIN Nst WITH (NOLOCK) on Orgn_src = Nst_Id" + Environment.NewLine;
                query += "INNER JOIN CreaFab WITH (NOLOCK) ON Orgn_CreaFab_Id = CreaFab_ID" + Environment.NewLine;
                query += "INNER JOIN Site WITH (NOLOCK) ON CreaFab_Site_ID  = Site_ID" + Environment.NewLine;
                query += "INNER JOIN company AS Nom_Company WITH (NOLOCK) ON CreaFab_Company_ID = Nom_Company.Com_Id ";
                query += "LEFT OUTER JOIN  company AS SupOrder_Company WITH (NOLOCK) ON SupOrder_Company.Com_Id = Nom_Company.Com_Id ";
                query += "LEFT OUTER JOIN WrkSt WITH (NOLOCK) ON WrkSt.WrkSt_Id = Orgn_Wrkst_Id" + Environment.NewLine;
                query += "LEFT OUTER JOIN OrderSup WITH (NOLOCK) ON OrderSup_Number = Orgn_SubCompanyOrder AND OrderSup_Deleted=0" + Environment.NewLine;

                query += "Left JOIN NestDt WITH (NOLOCK) on  " + Environment.NewLine;
                // NestDt matches when Orgn_NPrt equals "prefix - index", the same shape the first
                // branch builds from NomDt.
                query += " Orgn.Orgn_NPrt  = NestDt.NestDt_PartPREFIX  + ' - ' +  NestDt.NestDt_PartIndex   " + Environment.NewLine;

                query += "LEFT JOIN [Bundle] ON NestDt_BundleId = [Bundle].[Bdl_Id] " + Environment.NewLine;
                query += "LEFT JOIN BdlPbl WITH (NOLOCK) ON [Bundle].[Bdl_Id] = BdlPbl_BdlId AND BdlPbl_Id = NestDt_BundlePartId  " + Environment.NewLine;


                query += "WHERE" + Environment.NewLine;
                query += "Orgn_Deleted = 0" + Environment.NewLine;
                // Both branches use the same id list, so an Orgn can appear once from each.
                query += "AND Orgn_Id in (Select * from TUPLEINT_xTbl0I3dNottable( @PCSID ))" + Environment.NewLine;

            }
            else
            {
                return null;
            }

            var cmd = ConnexionManager.PlmMain.GetCommand(query);
            if (pcsIdList.Length != 0)
            {
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@PCSID", pcsIdList);
            }

            // The adapter is not stored, so Save does not apply to this result.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dataTable, false, false);

            return dataTable;
        }

        /// <summary>
        /// Returns MEFChkProd rows joined on Proct_Mec_Id for the given transaction ids, one row
        /// per transaction and matching check row. The ids are bound as one list parameter. The
        /// adapter is not stored.
        /// </summary>
        public static DataTable GetProcessingMefChkProd( IEnumerable<int> pcsIds)
        {
            var query = "";
            query += $"SELECT  Proct_Mec_Id" + Environment.NewLine;
            query += $",MecChkProd_Id" + Environment.NewLine;
            query += $",MecChkProd_DtTimePP" + Environment.NewLine;
            query += $",MecChkProd_KndMec" + Environment.NewLine;
            query += $",MECHKProd_TrfRate" + Environment.NewLine;
            query += $",MecChkProd_WrkSt_Id" + Environment.NewLine;
            query += $",MecChkprod_Prstl_Id" + Environment.NewLine;
            query += $",MecChkProd_Qty1" + Environment.NewLine;

            query += $"FROM {Proct_Table.TableName}" + Environment.NewLine;
            query += $"INNER JOIN MEFChkProd ON Proct_Mec_Id = MecChkProd_Id" + Environment.NewLine;

            query += $"WHERE Proct_Id IN (SELECT * FROM TUPLEINT_xTbl1IDNottable(@PCSIDS ))" + Environment.NewLine;

            var cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddIntListParameter(cmd, "@PCSIDS", pcsIds);

            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out var dataTable, false, false);

            return dataTable;
        }
        #endregion
        #region Feedback inapp ressource man

        /// <summary>
        /// Returns feedback rows for every live transaction of one MEF, with workstation, service
        /// leader, site and nesting details, ordered by id. ProdQty is QtyOk plus QtyIp with NULL
        /// counted as 0. Done is a bit set for type 3. The adapter is not stored.
        /// </summary>
        public static DataTable GetFeedbackProcessingInfoForPeBar(int mefId)
        {
             SP_DataTable dataTable = null;
            // Starts as null, and the first += treats it as empty.
            String query = null;

                query += $"SELECT " + Environment.NewLine;
                query += $"CreaFab_ID as CreaFabId" + Environment.NewLine;
                query += $",Site_Id" + Environment.NewLine;
                query += $",Site_Name" + Environment.NewLine;
                query += $",CreaFab_Name" + Environment.NewLine;
                query += $",Creafab_Num" + Environment.NewLine;
                query += $",0 as UpdateBarState" + Environment.NewLine;
                query += $",Proct_Id as PcsId" + Environment.NewLine;
                query += $",Proct_In as PankId" + Environment.NewLine;
                query += $",CONCAT(Nest.FilBin_Num,'.',Nest.FilBin_Name) as FmtNesting" + Environment.NewLine;
                query += $",Nest.FilBin_Num as NestNumber" + Environment.NewLine;
                query += $",Nest.FilBin_Name as NestName" + Environment.NewLine;
                query += $",Proct_Orgn_Id as NsrId" + Environment.NewLine;
                query += $",Proct_Date as CreaDate" + Environment.NewLine;
                query += $",Proct_Des as Nom" + Environment.NewLine;
                query += $",Proct_Cp as Cote" + Environment.NewLine;
                query += $",Proct_Note as Note" + Environment.NewLine;
                query += $",Coalesce(Proct_QtyOk,0) + Coalesce(Proct_QtyIp,0) as ProdQty" + Environment.NewLine;
                query += $",Proct_Qty1 as ProgQty" + Environment.NewLine;

                // Type 3 maps to a bit of 1, and every other type maps to 0.
                query += $",CASE WHEN Proct_Typ = 3 THEN CONVERT(BIT,1) ELSE CONVERT(BIT,0) END AS Done" + Environment.NewLine;

                query += $",Trim(ProductUnit.Unt_Code) As Unit" + Environment.NewLine;
                query += $",Wrkst_Id as WorkstId" + Environment.NewLine;
                query += $",Wrkst_Num as Num_Wst" + Environment.NewLine;
                query += $",Wrkst_Name as Name_Wst" + Environment.NewLine;
                query += $",Leader_Service_Dpt AS Dpt" + Environment.NewLine;
                // Capitalises the leader name's first letter, so "shift lead" becomes "Shift
                // lead". On SQL Server, CAST to VARCHAR without a length keeps at most 30
                // characters.
                query += $",CAST(UPPER(LEFT(Leader_Service_Name, 1)) +SUBSTRING(Leader_Service_Name,2 ,LEN(Leader_Service_Name)) AS VARCHAR) Leader_Servise_Name" + Environment.NewLine;
                query += $",Services_Id AS Leader_Servise_Id" + Environment.NewLine;
                query += $",'' AS TimeStatus" + Environment.NewLine;

                query += $"FROM MEF_ManufacturingExchangedFile WITH(NOLOCK)" + Environment.NewLine;
                query += $"INNER JOIN Proct_ProductionTransaction WITH(NOLOCK) ON Proct_Mec_Id = Mef_Id" + Environment.NewLine;
                query += $"INNER JOIN Product AS Nom WITH(NOLOCK) ON Mef_Nom_Id = Nom_Id " + Environment.NewLine;
                query += $"INNER JOIN WrkSt WITH(NOLOCK) ON WrkSt_Id = Proct_Wrkst " + Environment.NewLine;

                query += $"INNER JOIN  [Services]  WITH(NOLOCK)  On (Services_Id=WrkSt_Service_Id) " + Environment.NewLine;
                query += $"INNER JOIN  [Department]  WITH(NOLOCK) On  (Department_Id= Services_Department_Id)" + Environment.NewLine;
                query += $"INNER JOIN  [user]  WITH(NOLOCK) On  (Services_Leader_Id= User_Id)" + Environment.NewLine;
                // The factory is picked by CreaFab rows whose active range contains Proct_Date,
                // with a NULL end replaced by a fixed far date. Several overlapping CreaFab rows
                // give one output row each.
                query += $"INNER JOIN CreaFab AS CF ON[Proct_Date] BETWEEN CF.CreaFab_Active AND COALESCE(CF.CreaFab_Inactive,CONVERT(DATETIME, '31/12/2222', 103)) " + Environment.NewLine;

                query += $"INNER JOIN Site WITH(NOLOCK) ON Site_ID = CreaFab_Site_ID" + Environment.NewLine;

                query += $"LEFT JOIN ProductUnit WITH(NOLOCK) ON Unt_Id = Proct_Unit_Id " + Environment.NewLine;
                // Rows with no nesting FilBin keep NULL nesting fields. CONCAT treats NULL as
                // empty, so FmtNesting is then ".".
                query += $"LEFT OUTER JOIN FilBin AS Nest WITH(NOLOCK) ON Nest.FilBin_Nst_Id = Proct_Orgn_Id" + Environment.NewLine;

                query += $"WHERE CF.CreaFab_Deleted = 0 AND Site_Deleted = 0" + Environment.NewLine;


                query += $"AND Mef_Id = @MEFID  " + Environment.NewLine;
                query += $"AND Proct_Deleted = 0" + Environment.NewLine;

                // A type-3 row is kept only when a quantity is planned and nothing is produced
                // yet. For example, Qty1 5 with QtyOk 0 and QtyIp NULL stays, while QtyOk 1 drops
                // it. Other types always stay.
                query += $"AND ((Proct_Typ = 3 AND Proct_Qty1 > 0  AND coalesce(Proct_QtyOk, 0) + coalesce(Proct_QtyIp, 0) = 0 )" + Environment.NewLine;
                query += $"OR  Proct_Typ <> 3)" + Environment.NewLine;

                query += $"ORDER BY Proct_Id" + Environment.NewLine;

            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddIntParameter(cmd, "@MEFID", mefId);

            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dataTable, false, false);

            return dataTable;
        }
        #endregion

        #region WSActivity

        /// <summary>
        /// Returns child transactions of type 5 or 9 for one MEF. Each column comes from the child
        /// when there is one and from its parent otherwise, plus quote, site, factory and company
        /// numbers. FORMNAME and PERSIST_ID pick a form name and id by whether a child exists. The
        /// outer SELECT DISTINCT removes duplicates produced by the outer joins, and rows are
        /// sorted by MAIN_Proct_Id descending.
        /// </summary>
        public static DataTable GetProcessingWithChild(int mefId)
        {
            var query = "";

            query += "SELECT DISTINCT * FROM (" + Environment.NewLine;

                query += "SELECT CASE WHEN PrctChild.Proct_Id IS NULL THEN Proct.Proct_Id ELSE PrctChild.Proct_Id END AS MAIN_Proct_Id" + Environment.NewLine;
                query += ",CASE WHEN PrctChild.Proct_Id IS NULL THEN Proct.Proct_Mec_Id       ELSE PrctChild.Proct_Mec_Id END       AS MAIN_Proct_Mec_Id" + Environment.NewLine;
                query += ",CASE WHEN PrctChild.Proct_Id IS NULL THEN Proct.Proct_Cp           ELSE PrctChild.Proct_Cp END           AS MAIN_Proct_Cp" + Environment.NewLine;
                query += ",CASE WHEN PrctChild.Proct_Id IS NULL THEN Proct.Proct_Coat         ELSE PrctChild.Proct_Coat END         AS MAIN_Proct_Coat" + Environment.NewLine;
                query += ",CASE WHEN PrctChild.Proct_Id IS NULL THEN Proct.Proct_QPack         ELSE PrctChild.Proct_QPack END        AS MAIN_Proct_QPack" + Environment.NewLine;
                query += ",CASE WHEN PrctChild.Proct_Id IS NULL THEN NULL                     ELSE Proct.Proct_Id END               AS MAIN_Proct_Id_Src" + Environment.NewLine;
                query += ",CASE WHEN PrctChild.Proct_Id IS NULL THEN Proct.[Proct_Mec_Id]     ELSE PrctChild.[Proct_Mec_Id] END     AS MAIN_Proct_Mec_Id" + Environment.NewLine;
                query += ",CASE WHEN PrctChild.Proct_Id IS NULL THEN Proct.[Proct_Cp]         ELSE PrctChild.Proct_Cp END           AS MAIN_Proct_Cp" + Environment.NewLine;
                query += ",CASE WHEN PrctChild.Proct_Id IS NULL THEN Proct.[Proct_Coat]       ELSE PrctChild.Proct_Coat END         AS MAIN_Proct_Coat" + Environment.NewLine;
                query += ",CASE WHEN PrctChild.Proct_Id IS NULL THEN Proct.[Proct_QPack]       ELSE PrctChild.Proct_QPack END        AS MAIN_Proct_QPack" + Environment.NewLine;
                query += ",CASE WHEN PrctChild.Proct_Id IS NULL THEN NULL                     ELSE Proct.Proct_Id END               AS MAIN_Proct_Id_Src" + Environment.NewLine;
                query += ",CASE WHEN PrctChild.Proct_Id IS NULL THEN Proct.Proct_Price        ELSE PrctChild.Proct_Price END        AS MAIN_Proct_Price" + Environment.NewLine;
                query += ",CASE WHEN PrctChild.Proct_Id IS NULL THEN Proct.Proct_Wrkst        ELSE PrctChild.Proct_Wrkst END        AS MAIN_Proct_Wrkst_Id" + Environment.NewLine;
                query += ",CASE WHEN PrctChild.Proct_Id IS NULL THEN NULL                     ELSE Proct.Proct_Mec_Id END           AS MAIN_Proct_Mec_Id" + Environment.NewLine;
                query += ",CASE WHEN PrctChild.Proct_Id IS NULL THEN NULL                     ELSE Proct.Proct_ComSup_Id END        AS MAIN_Proct_ComSup_Id" + Environment.NewLine;
                query += ",CASE WHEN PrctChild.Proct_Id IS NULL THEN Proct.[Proct_Wrkst]      ELSE PrctChild.[Proct_Wrkst] END      AS MAIN_Proct_Wrkst" + Environment.NewLine;
                query += ",CASE WHEN PrctChild.Proct_Id IS NULL THEN Proct.[Proct_Com_Id]     ELSE PrctChild.[Proct_Com_Id] END      AS MAIN_Proct_Com_Id" + Environment.NewLine;
                query += ",CASE WHEN PrctChild.Proct_Id IS NULL THEN Proct.[Proct_QtyOk]       ELSE PrctChild.[Proct_QtyOk] END      AS MAIN_Proct_QtyOk" + Environment.NewLine;
                query += ",CASE WHEN PrctChild.Proct_Id IS NULL THEN Proct.Proct_Des          ELSE PrctChild.Proct_Des END          AS MAIN_Proct_Des" + Environment.NewLine;
                query += ",CASE WHEN PrctChild.Proct_Id IS NULL THEN Proct.Proct_Des          ELSE Proct.Proct_Des END              AS Main_Proct_Nom" + Environment.NewLine;

                query += ", CASE WHEN PrctChild.Proct_Id IS NULL THEN  'FP_DRAWING_MEF'   ELSE 'FP_FK_MEC_ID_UPTD'  END AS FORMNAME " + Environment.NewLine;
                query += ", CASE WHEN PrctChild.Proct_Id IS NULL THEN Proct.Proct_Mef_Id ELSE PrctChild.Proct_Mef_Id END  AS PERSIST_ID         " + Environment.NewLine;

                query += ",Quote_Num,Site_Num,CreaFab_Num,Com_Num,Quote_Id" + Environment.NewLine;

                query += "FROM Proct_ProductionTransaction PrctChild" + Environment.NewLine;
                // The parent is the transaction whose id equals the child's Proct_Orgn_Id.
                query += "FULL OUTER JOIN Proct_ProductionTransaction Proct WITH(NOLOCK) ON PrctChild.Proct_Orgn_Id = Proct.Proct_Id " + Environment.NewLine;
                query += "FULL OUTER JOIN QuoteItem WITH(NOLOCK) ON PrctChild.Proct_Orgn_Id = QuoteItem_MainParent_Id" + Environment.NewLine;
                query += "LEFT JOIN Quote WITH(NOLOCK) ON Quote_Id = QuoteItem_Quote_Id" + Environment.NewLine;
                query += "LEFT JOIN CreaFab WITH(NOLOCK) ON Quote_CreaFab_Id = CreaFab_ID" + Environment.NewLine;
                query += "LEFT JOIN Site WITH(NOLOCK) ON Site_ID = CreaFab_Site_ID" + Environment.NewLine;
                query += "LEFT JOIN Company WITH(NOLOCK) ON Com_Id = Quote_Company_Id" + Environment.NewLine;

                query += "WHERE (PrctChild.Proct_Typ IN (5,9) AND PrctChild.Proct_Deleted = 0 AND PrctChild.Proct_Mec_Id " + Environment.NewLine;
                query += "   IN (SELECT Mef_Id FROM MEF_ManufacturingExchangedFile WITH(NOLOCK) ";

                // mefId is written into the text, and the subquery matches that one MEF id.
                query += "WHERE MEF_ID= " + mefId + ")" + Environment.NewLine;
                query += "AND Proct.Proct_Deleted = 0)" + Environment.NewLine;

            query += ") AS TAB ORDER BY MAIN_Proct_Id Desc" + Environment.NewLine;

            var cmd = ConnexionManager.PlmMain.GetCommand(query);
            // Allows up to 300 seconds, longer than the connection default, for this multi-join
            // query.
            cmd.CommandTimeout = 300;

            // The adapter is not stored, so Save does not apply to this result.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out var dataTable, false, false);

            return dataTable;
        }

        /// <summary>
        /// Builds barcode rows for one MEF and every MEF that shares its Mef_Numasa. Each output
        /// column comes from a SQL expression chosen by database kind. The initial values serve
        /// kinds not named in the switch, the MsSql case adds text prefixes such as "OF", "MPR" or
        /// "BONF", and the Oracle case uses nested CONCAT and dual. With a filter list, each
        /// barcode type not named in it adds an AND NOT on its presence test.
        /// </summary>
        public static DataTable GetByIdForReportBarcode(int mefId, List<string> barcodeTypeFilters = null)
        {
            string queryTagOF                       = "Proct_ProductionTransaction.Proct_Id",
                   queryTagOP                       = "null",
                   queryTagPO                       = "null",
                   queryTagMncs                     = "null",
                   queryTagMncl                     = "null",
                   queryTagOrangeScanCode           = "Proct_ProductionTransaction.Proct_Id",
                   queryTagMPR                      = "MEF_ManufacturingExchangedFile.MEF_Id",
                   queryTagMPRP                     = "COALESCE(MEF_ManufacturingExchangedFile.MEF_Id, Proct_ProductionTransaction.Proct_Mec_Id)",
                   queryTagBonFection               = "null",
                   queryTagRapportFection           = "null",
                   queryTagPostItDocSuiv            = "null",
                   queryTagPostItDocPrec            = "null",
                   queryTagCodeAR                   = "MEF_ManufacturingExchangedFile.MEF_Numasa + '-A--' + cast(MEF_ManufacturingExchangedFile.MEF_FileVers as varchar)",
                   queryTagImage                    = "null",
                   queryTagSpec                     = "null",
                   queryTagPssCtm                   = "null",
                   queryTagPartRef                  = "null",
                   queryTagMatrice                  = "null",
                   queryTagPssDossierClass          = "null",
                   queryTagQtePerBundle             = "null",
                   queryTagNomName                  = "null",
                   queryTagNestingPartByTime        = "null",
                   queryTagNestingDateByPart        = "null",
                   queryTagNesting                  = "null",
                   queryTagNestingPart              = "null",
                   queryTagNestingDate              = "null",
                   queryTagNestingMatiereOrder      = "null",
                   queryTagDetailNESTINGARTICLE     = "null",
                   queryTagDetailNESTING            = "null",
                   queryTagDetailNESTINGDATE        = "null",
                   queryTagMaterielRef              = "null",
                   queryTagNestdt_Nsr_Id            = "null",
                   queryTagFilTra                   = "null",
                   queryTagIssueItem                = "Proct_ProductionTransaction.Proct_Id";


            // The connection kind name picks the expression set. Kinds that match no case keep the
            // defaults, where most tags are the literal null.
            switch (World.CurrentDbContext.Connection.GetConnectionKindName())
            {
                case nameof(ConnectionMsSql):
                    queryTagOF = "CONCAT('OF', Proct_ProductionTransaction.Proct_Id)";
                    // Builds "OPO" + origin + "P" + id, so origin 12 and id 40 give "OPO12P40".
                    queryTagOP = "CONCAT('OP','O', cast(Proct_ProductionTransaction.Proct_Orgn_Id as varchar), 'P', cast( Proct_ProductionTransaction.Proct_Id as varchar))"; 
                    queryTagPO = "CONCAT('PO', MEF_ManufacturingExchangedFile.MEF_Com_Id, '-', MEF_ManufacturingExchangedFile.MEF_Nom_Id, '-', MEF_ManufacturingExchangedFile.MEF_AddInfo)";
                    queryTagMncs = "'MCS' + CAST(Shipping_Details.Shd_Id AS VARCHAR)";
                    queryTagMncl = "CONCAT('CL', Proct_ProductionTransaction.Proct_Id)";
                    // The scan code depends on entity type. Types 14 and 8 put "32i" and "28i"
                    // before the supplier id, 2 gives the transaction id, 30 gives Proct_In, and
                    // any other type gives NULL.
                    queryTagOrangeScanCode = "Case Proct_ProductionTransaction.Proct_EntmTyp_Id When 14 then '32i'+CAST(Proct_ProductionTransaction.Proct_ComSup_Id AS nvarchar(50)) when 8 then '28i'+CAST(Proct_ProductionTransaction.Proct_ComSup_Id AS nvarchar(50))  WHEN 2 THEN Proct_ProductionTransaction.Proct_Id WHEN 30 THEN Proct_In END";
                    queryTagMPR = "'MPR' + CAST(MEF_ManufacturingExchangedFile.MEF_Id AS varchar)";
                    queryTagMPRP = "CONCAT('MPRP', COALESCE( MEF_ManufacturingExchangedFile.MEF_Id, Proct_ProductionTransaction.Proct_Mec_Id))";
                    queryTagBonFection = "CONCAT('BONF', Com_Num, '-', SiteCF.Site_Num, '.', CF.CreaFab_Num, '.', FilBin.FilBin_Num)";
                    queryTagRapportFection = "CONCAT('RAPF', Com_Num, '-', SiteCF.Site_Num, '.', CF.CreaFab_Num, '.', FilBin.FilBin_Num)";
                    queryTagPostItDocSuiv = "'ASZ' + CAST(Shipping.Shp_Id AS VARCHAR)";
                    queryTagPostItDocPrec = "'BSZ' + CAST(Reception.Rcpt_Id AS VARCHAR)";
                    queryTagCodeAR = "CONCAT(MEF_ManufacturingExchangedFile.MEF_Numasa, '-A--', MEF_ManufacturingExchangedFile.MEF_FileVers)";
                    queryTagImage = "R.SampleN_Name";
                    queryTagSpec = "R.SampleN_Obs";
                    queryTagPssCtm = "NomPrt_Nom";
                    queryTagPartRef = "Coalesce(PaProbl_Code, Orgn_NPrt)";
                    queryTagMatrice = "Coalesce(PaProbl_Code, Orgn_NPrt)";
                    queryTagPssDossierClass = "MEF_ManufacturingExchangedFile.MEF_ArppCst";
                    queryTagQtePerBundle = "MEF_ManufacturingExchangedFile.MEF_Pack";
                    queryTagNomName = "Nst_Nom";
                    queryTagNestingPartByTime = "Orgn_NPrt";
                    queryTagNestingDateByPart = "Nst_Date1";
                    queryTagNesting = "Nst_Num";
                    queryTagNestingPart = "Nst_NumNl";
                    queryTagNestingDate = "Nst_Date1";
                    queryTagNestingMatiereOrder = "Orgn_NPrt";
                    // When NestDt prefix or index is missing, Orgn_NPrt is split at '/'. For
                    // example, "P7/2" with nesting number 40 gives "P7-2 40".
                    queryTagDetailNESTINGARTICLE = "CONCAT(coalesce(NestDt_PartPrefix, SUBSTRING(Orgn_NPrt, 0, CHARINDEX('/', Orgn_NPrt))), '-', coalesce(NestDt_PartIndex, SUBSTRING(Orgn_NPrt, CHARINDEX('/', Orgn_NPrt) + 1, LEN (Orgn_NPrt))), ' ', Nst_Num)";
                    queryTagDetailNESTING = "CONCAT(Nst_Num, '/', coalesce(NestDt_PartPrefix, SUBSTRING(Orgn_NPrt, 0, CHARINDEX('/', Orgn_NPrt))), '-', coalesce(NestDt_PartIndex, SUBSTRING(Orgn_NPrt, CHARINDEX('/', Orgn_NPrt) + 1, LEN (Orgn_NPrt))))";
                    queryTagDetailNESTINGDATE = "CONCAT(CONVERT(nvarchar(10), Nst_Date1, 101), '-', Nst_Num, '/', coalesce(NestDt_PartPrefix, SUBSTRING(Orgn_NPrt, 0, CHARINDEX('/', Orgn_NPrt))), '-', coalesce(NestDt_PartIndex, SUBSTRING(Orgn_NPrt, CHARINDEX('/', Orgn_NPrt) + 1, LEN (Orgn_NPrt))))";
                    queryTagMaterielRef = "Orgn_NPrt";
                    queryTagNestdt_Nsr_Id = "NestDt_NsrId";
                    queryTagFilTra = "Fil_Name";
                    queryTagIssueItem = "Proct_ProductionTransaction.Proct_Id";
                    break;
                // In the Oracle case FilTra and IssueItem keep their default expressions.
                case "ConnectionOracle":
                    queryTagOF = "Proct_ProductionTransaction.Proct_Id";
                    queryTagOP = "CONCAT('OP','O',Proct_ProductionTransaction.Proct_Orgn_Id," + "'P'," + "Proct_ProductionTransaction.Proct_Id)";
                    queryTagPO = "CONCAT(CONCAT(MEF_ManufacturingExchangedFile.MEF_Com_Id, '-') MEF_ManufacturingExchangedFile.MEF_Nom_Id,'-'," + "MEF_ManufacturingExchangedFile.MEF_AddInfo)";
                    queryTagMncs = "'MCS' + CAST(Shipping_Details.Shd_Id AS VARCHAR(100))";
                    queryTagMncl = "CONCAT('CL', Proct_ProductionTransaction.Proct_Id)";
                    // The CASE is wrapped in a scalar subquery over dual. Entity type 30 has no
                    // branch here and gives NULL.
                    queryTagOrangeScanCode = "(SELECT CASE Proct_ProductionTransaction.Proct_EntmTyp_Id " +
                                                "WHEN 14 THEN CONCAT('32i'," + "Proct_ProductionTransaction.Proct_ComSup_Id)" +
                                                "WHEN 8 THEN CONCAT('28i'," + "Proct_ProductionTransaction.Proct_ComSup_Id) " +
                                                "WHEN 2 THEN Proct_ProductionTransaction.Proct_Id " +
                                                "END qq FROM dual)";
                    queryTagMPR = "CONCAT('MPR', MEF_ManufacturingExchangedFile.MEF_Id)";
                    queryTagMPRP = "CONCAT('MPRP', COALESCE( MEF_ManufacturingExchangedFile.MEF_Id, Proct_ProductionTransaction.Proct_Mec_Id))";
                    queryTagBonFection = "CONCAT('BONF', Company.Com_Num,'-',SiteCF.Site_Num,'.',CF.CreaFab_Num,'.',FilBin.FilBin_Num)";
                    queryTagRapportFection = "CONCAT('RAPF', Company.Com_Num,'-',SiteCF.Site_Num,'.',CF.CreaFab_Num,'.',FilBin.FilBin_Num)";
                    queryTagPostItDocSuiv = "CONCAT('ASZ' ,Shipping.Shp_Id)";
                    queryTagPostItDocPrec = "CONCAT('BSZ' ,Reception.Rcpt_Id)";
                    queryTagCodeAR = "CONCAT(CONCAT(MEF_ManufacturingExchangedFile.MEF_Numasa, '-A--'), MEF_ManufacturingExchangedFile.MEF_FileVers)";
                    queryTagImage = "R.SampleN_Name";
                    queryTagSpec = "R.SampleN_Obs";
                    queryTagPssCtm = "NomPrt_Nom";
                    queryTagPartRef = "Coalesce(PaProbl_Code, Orgn_NPrt)";
                    queryTagMatrice = "Coalesce(PaProbl_Code, Orgn_NPrt)";
                    queryTagPssDossierClass = "MEF_ManufacturingExchangedFile.MEF_ArppCst";
                    queryTagQtePerBundle = "MEF_ManufacturingExchangedFile.MEF_Pack";
                    queryTagNomName = "Nst_Nom";
                    queryTagNestingPartByTime = "Orgn_NPrt";
                    queryTagNestingDateByPart = "Nst_Date1";
                    queryTagNesting = "Nst_Num";
                    queryTagNestingPart = "Nst_NumNl";
                    queryTagNestingDate = "Nst_Date1";
                    queryTagNestingMatiereOrder = "Orgn_NPrt";
                    queryTagDetailNESTINGARTICLE = "CONCAT(coalesce(NestDt_PartPrefix, SUBSTR(Orgn_NPrt, 0, instr(Orgn_NPrt, '/'))), CONCAT( '-' ," + "coalesce(NestDt_PartIndex, SUBSTR(Orgn_NPrt, instr(Orgn_NPrt, '/') + 1))))";
                    queryTagDetailNESTING = "CONCAT(CONCAT(Nst_Num, '/'), coalesce(NestDt_PartPrefix, SUBSTR(Orgn_NPrt, 0, instr(Orgn_NPrt, '/'))), CONCAT( '-', coalesce(NestDt_PartIndex, SUBSTR(Orgn_NPrt, instr(Orgn_NPrt, '/') + 1))))";
                    queryTagDetailNESTINGDATE = "CONCAT(CONCAT(TO_CHAR(Nst_Date1, 'MM/DD/YYYY'), CONCAT('-', Nst_Num)), coalesce(NestDt_PartPrefix, SUBSTR(Orgn_NPrt, 0, instr(Orgn_NPrt, '/'))), CONCAT('-', coalesce(NestDt_PartIndex, SUBSTR(Orgn_NPrt, instr(Orgn_NPrt, '/') + 1))))";
                    queryTagMaterielRef = "Orgn_NPrt";
                    queryTagNestdt_Nsr_Id = "NestDt_NsrId";
                    break;
                default:
                    break;
            }



            // Each tag is inserted as it stands under a fixed alias. The filter tests below reuse
            // the same tag text, so changing a tag changes both the column and its filters.
            var query = $" SELECT " +
                $" {queryTagOF} AS OF," +
                $" {queryTagOP} AS OP,"+
                $" {queryTagPO} AS PO,"+
                $" {queryTagMncs} AS MNCS,"+
                $" {queryTagMncl} AS MNCL,"+
                $" {queryTagOrangeScanCode} AS OrangeScanCode,"+
                $" {queryTagMPR} AS MPR,"+
                $" {queryTagMPRP} AS MPRP,"+
                $" {queryTagBonFection} AS BONFECTION,"+
                $" {queryTagRapportFection} AS RAPPORTFECTION,"+
                $" {queryTagPostItDocSuiv} AS POSTITDOCSUIV,"+
                $" {queryTagPostItDocPrec} AS POSTITDOCPREC,"+
                $" {queryTagCodeAR} AS CODEAR,"+
                $" {queryTagImage} AS IMAGE,"+
                $" {queryTagSpec} AS SPEC,"+
                $" {queryTagPssCtm} AS PSSCTM,"+
                $" {queryTagPartRef} AS PARTREF,"+
                $" {queryTagMatrice} AS MATRICEDECOUPE,"+
                $" {queryTagPssDossierClass} AS PSSDOSSIERCLASSEMENT,"+
                $" {queryTagQtePerBundle} AS QTEPARBUNDLE,"+
                $" {queryTagNomName} AS NOMNAME,"+
                $" {queryTagNestingPartByTime} AS NESTING_PART_BY_TIME,"+
                $" {queryTagNestingDateByPart} AS NESTING_DATE_BY_PART,"+
                $" {queryTagNesting} AS NESTING,"+
                $" {queryTagNestingPart} AS [NESTING_MAGASIN_SUR_NESTING_DATE]," +
                $" {queryTagNestingDate} AS NESTING_DATE,"+
                $" {queryTagNestingMatiereOrder} AS NESTING_MATIERE_ORDER,"+
                $" {queryTagDetailNESTINGARTICLE} AS DETAIL_NESTING_ARTICLE,"+
                $" {queryTagDetailNESTING} AS DETAIL_NESTING,"+
                $" {queryTagDetailNESTINGDATE} AS DETAIL_NESTING_DATE,"+
                $" {queryTagMaterielRef} AS MATERIEL_REF,"+
                $" {queryTagNestdt_Nsr_Id} AS NESTDT_NSR_ID, " +
                $" {queryTagFilTra} AS FILTRA, " +
                $" {queryTagIssueItem} AS ISSUEITEM " +
                " FROM Proct_ProductionTransaction" + Environment.NewLine +
                " LEFT JOIN QuoteItem WITH (NOLOCK) ON QuoteItem.QuoteItem_Id = Proct_ProductionTransaction.Proct_Orgn_Id" + Environment.NewLine +
                " LEFT JOIN Quote WITH (NOLOCK) ON Quote.Quote_Id = QuoteItem.QuoteItem_Quote_Id" + Environment.NewLine +
                " LEFT JOIN Shipping_Details WITH (NOLOCK) ON Shipping_Details.Shd_Id = QuoteItem.QuoteItem_ShdId" + Environment.NewLine +
                " LEFT JOIN MEF_ManufacturingExchangedFile WITH (NOLOCK) ON Proct_ProductionTransaction.Proct_Mec_Id = MEF_ManufacturingExchangedFile.MEF_Id" + Environment.NewLine +
                " LEFT OUTER JOIN Nst WITH (NOLOCK) ON Nst.Nst_Id = Proct_ProductionTransaction.Proct_Orgn_Id" + Environment.NewLine +
                " LEFT OUTER JOIN [Orgn] WITH (NOLOCK) ON [Orgn].[Orgn_src] = [Nst].[Nst_Id] AND Orgn_Id = Proct_ProductionTransaction.Proct_Orgn_Id" + Environment.NewLine +
                " LEFT OUTER JOIN FilBin WITH (NOLOCK) ON FilBin.FilBin_Nst_Id = Proct_ProductionTransaction.Proct_Orgn_Id" + Environment.NewLine +
                " LEFT OUTER JOIN Fil WITH (NOLOCK) ON Fil.Fil_Id = FilBin.FilBin_Fil_Id" + Environment.NewLine +
                " LEFT OUTER JOIN SampleN R WITH (NOLOCK) ON MEF_ManufacturingExchangedFile.MEF_SampleN_Id = SampleN.SampleN_Id" + Environment.NewLine +
                " LEFT OUTER JOIN NomPrt WITH (NOLOCK) ON MEF_ManufacturingExchangedFile.MEF_NomPrt_Id = NomPrt.NomPrt_Id" + Environment.NewLine +
                " LEFT OUTER JOIN PaProbl WITH (NOLOCK) ON MEF_ManufacturingExchangedFile.MEF_PaProbl_Id = PaProbl.PaProbl_Id" + Environment.NewLine +
                " LEFT OUTER JOIN PNDtPenst WITH (NOLOCK) ON MEF_ManufacturingExchangedFile.MEF_Id = PNDtPenst.PeNestDt_Peentm_Id" + Environment.NewLine +
                " LEFT OUTER JOIN NestDt WITH (NOLOCK) ON PNDtPenst.PeNestDt_NestDt_Id = NestDt.NestDt_Id" + Environment.NewLine +
                " LEFT OUTER JOIN MatTypDetail WITH (NOLOCK) ON MatTypDetail.MatTypDetail_Mat_ID = MEF_ManufacturingExchangedFile.MEF_MatNum" + Environment.NewLine +
                " LEFT OUTER JOIN MatTyp WITH (NOLOCK) ON MatTyp.MatTyp_Id = MatTypDetail.MatTypDetail_MatTyp_ID" + Environment.NewLine +
                " LEFT OUTER JOIN CreaFab WITH (NOLOCK) ON CreaFab.CreaFab_ID = Nst.Nst_CreaFab_id" + Environment.NewLine +
                " LEFT OUTER JOIN Site AS SiteCF WITH (NOLOCK) ON SiteCF.Site_ID = CreaFab.CreaFab_Site_ID" + Environment.NewLine +
                " LEFT OUTER JOIN Company WITH (NOLOCK) ON Company.Com_Id = CreaFab.CreaFab_Company_ID" + Environment.NewLine +
                " LEFT OUTER JOIN ShippingDetail WITH (NOLOCK) ON ShippingDetail.ShippingDetail_Id = Shipping_Details.Shd_ShippingDet_Id" + Environment.NewLine +
                " LEFT OUTER JOIN Shipping WITH (NOLOCK) ON Shipping.Shp_Id = ShippingDetail.ShippingDetail_Shipping_Id" + Environment.NewLine +
                " LEFT OUTER JOIN ReceptionDetail WITH (NOLOCK) ON ReceptionDetail.ReceptionDetail_Id = Shipping_Details.Shd_ReceptionDet_Id" + Environment.NewLine +
                " LEFT OUTER JOIN Reception WITH (NOLOCK) ON Reception.Rcpt_Id = ReceptionDetail.ReceptionDetail_Reception_Id" + Environment.NewLine +
                " LEFT OUTER JOIN Bundle ON [Bundle].[Bdl_Id] = [NestDt].[NestDt_BundleId]" ;

            // With no filter list, every row is returned.
            if (barcodeTypeFilters != null)
            {
                // Each entry is a presence test over the tag expressions. For example,
                // ReceptionRef holds whenever the previous-document tag is not NULL.
                var filterQueriesTable = new Dictionary<BarcodeType, string>
                {
                    { BarcodeType.ProctIdAndProctMecId, $"({queryTagOF} IS NOT NULL AND {queryTagMPR} IS NULL)" },
                    { BarcodeType.OrangeScanCode, $"({queryTagOrangeScanCode} IS NOT NULL AND {queryTagBonFection} IS NULL)" },
                    { BarcodeType.ProctMecIdMatricePssCtmNom, $"({queryTagMatrice} IS NOT NULL AND {queryTagPssCtm} IS NULL AND {queryTagNomName} IS NULL" +
                                                              $" AND {queryTagSpec} IS NULL AND {queryTagImage} IS NULL AND {queryTagMPR} IS NULL)" },
                    { BarcodeType.ProctMecIdPssCtmNomMatrice, $"({queryTagPssCtm} IS NOT NULL AND {queryTagNomName} IS NULL AND {queryTagSpec} IS NULL" +
                                                              $" AND {queryTagImage} IS NULL AND {queryTagMatrice} IS NULL AND {queryTagMPR} IS NULL)" },
                    { BarcodeType.ProctIdAndProctMecIdSpecImage, $"({queryTagPssCtm} IS NULL AND {queryTagNomName} IS NULL AND {queryTagSpec} IS NOT NULL" +
                                                                 $" AND {queryTagImage} IS NOT NULL AND {queryTagMatrice} IS NULL AND {queryTagMPR} IS NULL)" },
                    { BarcodeType.SpecImageNomPssCtm, $"({queryTagPssCtm} IS NOT NULL AND {queryTagNomName} IS NOT NULL AND {queryTagSpec} IS NOT NULL" +
                                                      $" AND {queryTagImage} IS NOT NULL AND {queryTagMatrice} IS NULL AND {queryTagMPR} IS NULL)" },
                    { BarcodeType.MefIdClassement, $"({queryTagPssDossierClass} IS NOT NULL AND {queryTagQtePerBundle} IS NOT NULL AND {queryTagMPR} IS NOT NULL)" },
                    { BarcodeType.ShippingRef, $"({queryTagPostItDocSuiv} IS NOT NULL AND {queryTagPostItDocPrec} IS NOT NULL)" },
                    { BarcodeType.ReceptionRef, $"({queryTagPostItDocPrec} IS NOT NULL)" },
                    { BarcodeType.ProctMecIdFdb, $"({queryTagMPRP} IS NOT NULL AND {queryTagBonFection} IS NULL)" },
                    { BarcodeType.CodeAR, $"({queryTagCodeAR} IS NOT NULL AND {queryTagBonFection} IS NULL)" },
                    { BarcodeType.OP, $"({queryTagOF} IS NOT NULL AND {queryTagOP} IS NOT NULL AND {queryTagMPR} IS NULL)" },
                    { BarcodeType.PO, $"({queryTagPO} IS NOT NULL AND {queryTagMPRP} IS NULL)" },
                    { BarcodeType.MncsMncl, $"({queryTagMncs} IS NOT NULL AND {queryTagMncl} IS NOT NULL)" },
                    { BarcodeType.MefIdPssCtmNomMatriceImage, $"({queryTagPssCtm} IS NOT NULL AND {queryTagNomName} IS NOT NULL AND {queryTagMatrice} IS NOT NULL AND {queryTagSpec} IS NULL AND {queryTagImage} IS NULL)" },

                    { BarcodeType.MefIdPssCtmNomMatriceSpecImage, $"({queryTagPssCtm} IS NOT NULL AND {queryTagNomName} IS NOT NULL AND {queryTagMatrice} IS NOT NULL AND {queryTagSpec} IS NOT NULL AND {queryTagImage} IS NOT NULL)" },
                    { BarcodeType.ProctIdN2PlanFab, $"({queryTagMPRP} IS NULL AND {queryTagBonFection} IS NOT NULL)" },
                    { BarcodeType.ProctIdRapPoseCouture, $"({queryTagMPRP} IS NULL AND {queryTagBonFection} IS NOT NULL)" },

                    { BarcodeType.NestingPart, $"({queryTagNesting} IS NOT NULL AND {queryTagNestingPart} IS NOT NULL AND {queryTagNestingDate} IS NOT NULL)" },
                    { BarcodeType.NestingDate, $"({queryTagNesting} IS NOT NULL AND {queryTagNestingPart} IS NOT NULL AND {queryTagNestingDate} IS NOT NULL)" },

                    { BarcodeType.NestingPartByTime, $"({queryTagNestingPartByTime} IS NOT NULL AND {queryTagNestingDateByPart} IS NOT NULL AND {queryTagNestingMatiereOrder} IS NOT NULL AND {queryTagMatrice} IS NOT NULL AND {queryTagPartRef} IS NOT NULL)" },
                    { BarcodeType.NestingMatiereOrder, $"({queryTagNestingMatiereOrder} IS NOT NULL)" },
                    
                    { BarcodeType.DetailNestingArticle, $"({queryTagDetailNESTINGARTICLE} IS NOT NULL)" },
                    { BarcodeType.DetailNesting, $"({queryTagDetailNESTING} IS NOT NULL)" },
                    { BarcodeType.DetailNestingDate, $"({queryTagDetailNESTINGDATE} IS NOT NULL)" },
                    
                    { BarcodeType.NumOFNumNestingMatiereOrder, $"({queryTagOP} IS NOT NULL)" },

                    { BarcodeType.NumOFMateriel, $"({queryTagOP} IS NOT NULL AND {queryTagMaterielRef} IS NOT NULL AND {queryTagNestdt_Nsr_Id} IS NOT NULL)" },
                    { BarcodeType.MaterielNestingNumOF, $"({queryTagMaterielRef} IS NOT NULL AND {queryTagNestdt_Nsr_Id} IS NOT NULL AND {queryTagOP} IS NOT NULL)" },
                    { BarcodeType.MaterielNestingNumOFArticle, $"({queryTagMaterielRef} IS NOT NULL AND {queryTagNestdt_Nsr_Id} IS NOT NULL AND {queryTagOP} IS NOT NULL AND {queryTagNestingMatiereOrder} IS NOT NULL)" },
                    { BarcodeType.MaterielNestingAppLookingActivityRessource, $"({queryTagMaterielRef} IS NOT NULL AND {queryTagNestdt_Nsr_Id} IS NOT NULL AND {queryTagOP} IS NOT NULL)" },

                    { BarcodeType.AppLookingActivityAppLookingSystem, $"({queryTagMaterielRef} IS NOT NULL AND {queryTagNestdt_Nsr_Id} IS NOT NULL AND {queryTagOP} IS NOT NULL)" },
                    { BarcodeType.DataMatrixFilTra, $"({queryTagMaterielRef} IS NOT NULL AND {queryTagFilTra} IS NOT NULL AND {queryTagOP} IS NOT NULL)" },
                    { BarcodeType.DataMatrixFilTraArticle, $"({queryTagMaterielRef} IS NOT NULL AND {queryTagFilTra} IS NOT NULL AND {queryTagOP} IS NOT NULL AND " +
                                                           $"{queryTagNestingMatiereOrder} IS NOT NULL)" },
                    { BarcodeType.IssueItem, $"({queryTagIssueItem} IS NOT NULL)" },
                    {BarcodeType.ComponentNumberIndex , $"( {queryTagOF} IS NOT NULL AND Coalesce(PaProbl_Code, Orgn_NPrt) IS NOT NULL )" }
                };

                // Names are compared with BarcodeType.ToString() through List.Contains, which is
                // case-sensitive. "OP" matches BarcodeType.OP, but "op" does not.
                foreach (var item in filterQueriesTable)
                {
                    if (!barcodeTypeFilters.Contains(item.Key.ToString()))
                    {
                        query += $" AND NOT {item.Value}";
                    }
                    
                }
            }

            // The same @MEFID parameter is used in both conditions below, so it is bound only
            // once.
            var mefIdClause = $"@MEFID";

            // The first condition takes direct transactions of the MEF. The second takes every
            // transaction of MEFs with the same Mef_Numasa.
            query += $" WHERE {nameof(NormeLin.Plm.Production.Processing_Table.Proct_Mec_Id)} = {mefIdClause} ";
            query += $"   OR {nameof(Mef_Table.Mef_Numasa)} IN " +
                $"    ( SELECT {nameof(Mef_Table.Mef_Numasa)} FROM  {Mef_Table.TableName}  m WITH (NOLOCK) WHERE m.{nameof(Mef_Table.Mef_Id)} = {mefIdClause} ) "
                ;

            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddIntParameter(cmd, "@MEFID", mefId);

            // The adapter replaces the shared one.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out var dataTable, false, false);


            return dataTable;
        }


        #endregion

        /// <summary>
        /// Returns the id, origin, MEF and type of live entity-type-3 transactions for one MEF at
        /// one workstation. The adapter is not stored.
        /// </summary>
        public static DataTable GetPcsByMefAndWsId(int mefId, int wsId)
        {
            var query = $"SELECT Proct_Id,          " + Environment.NewLine +
                           $"Proct_Orgn_Id," + Environment.NewLine +
                           $"Proct_Mec_Id," + Environment.NewLine +
                           $"Proct_Typ " + Environment.NewLine +
                        $"FROM Proct_ProductionTransaction " + Environment.NewLine +
                        $"WHERE Proct_Mec_Id = @MEFID " + Environment.NewLine +
                        $"AND Proct_Wrkst = @WSID " + Environment.NewLine +
                        $"AND Proct_EntmTyp_Id = 3 " + Environment.NewLine +
                        $"AND Proct_Deleted = 0 " + Environment.NewLine;

            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddParameter(cmd, "@MEFID", System.Data.DbType.Int32, mefId);
            ConnexionManager.PlmMain.AddParameter(cmd, "@WSID", System.Data.DbType.Int32, wsId);

            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out SP_DataTable dataTable);

            return dataTable;
        }

        /// <summary>
        /// Returns live child transactions of type 5 or 9 whose Proct_Orgn_Id is pcsId. It uses the
        /// connection passed in, or PlmMain when none is given, so a caller can run it on its own
        /// connection.
        /// </summary>
        public static DataTable GetChildPcsByPcsId(int pcsId, ConnectionFlavorBase connection = null)
        {
            if (connection == null)
                connection = ConnexionManager.PlmMain;

            var query = string.Empty;
            query += "SELECT Proct_Id, Proct_Mec_Id, Proct_Typ" + Environment.NewLine;
            query += "FROM Proct_ProductionTransaction" + Environment.NewLine;
            // pcsId is formatted into the text.
            query += string.Format("WHERE Proct_Orgn_Id = {0}", pcsId) + Environment.NewLine;
            query += "AND Proct_Typ IN (5,9) AND Proct_Deleted = 0" + Environment.NewLine;

            var cmd = connection.GetCommand(query);

            connection.GetSPTableEtDataAdapter(cmd, out SP_DataTable dataTable);

            return dataTable;
        }

        #region Processing sequencing on workshop (Sequencage-sur-atelier)

        /// <summary>
        /// Returns type-2 transactions of cpyId on live workstations of the same company, ordered
        /// by workstation number, Proct_Seq and id. Proct_Seq is made writable so a caller can
        /// renumber rows and save through the stored adapter.
        /// </summary>
        public static SP_DataTable GetSequenceableBarProcessings( int cpyId)
        {
            var query = "";

            query += $"SELECT  Proct_Id" + Environment.NewLine;
            query += $",Proct_Mec_Id" + Environment.NewLine;
            query += $",Proct_Typ" + Environment.NewLine;
            query += $",Proct_Orgn_Id" + Environment.NewLine;
            query += $",Proct_Seq" + Environment.NewLine;
            query += $",Proct_Wrkst" + Environment.NewLine;
            query += $",NULL as Proct_QtyP" + Environment.NewLine;
            query += $",Proct_Com_Id" + Environment.NewLine;

            query += $",Proct_Price" + Environment.NewLine;
            query += $",Wrkst_Num" + Environment.NewLine;
            query += $",Wrkst_Name" + Environment.NewLine;
            query += $"FROM {Proct_Table.TableName}" + Environment.NewLine;
            // The INNER JOIN drops transactions whose workstation id has no Wrkst row.
            query += $"INNER JOIN {Wrkst_Table.TableName} WITH (NOLOCK) ON {Wrkst_Table.TableName}.Wrkst_Id = {Proct_Table.TableName}.Proct_Wrkst" + Environment.NewLine;

            query += $"WHERE Proct_Deleted = 0" + Environment.NewLine;
            query += $"AND Proct_Com_Id = @COMPANY_ID" + Environment.NewLine;
            query += $"AND Wrkst_Deleted = 0" + Environment.NewLine;
            query += $"AND  Wrkst_CpyId = @COMPANY_ID" + Environment.NewLine;
            query += $"AND Proct_Typ = 2" + Environment.NewLine;
            
            query += $"ORDER BY Wrkst_Num" + Environment.NewLine;
            query += $",Proct_Seq ASC" + Environment.NewLine;
            query += $",Proct_Id ASC" + Environment.NewLine;

            
            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddParameter(cmd, "@COMPANY_ID", DbType.Int32, cpyId);
            
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out var dataTable, false);

            // Only the sequence column is opened for editing, and the other columns stay as the
            // fill left them.
            dataTable.Columns["Proct_Seq"].ReadOnly = false;
            return dataTable;
        }

        /// <summary>
        /// Returns type-0 transactions of cpyId joined to their Nst origin and workstation, ordered
        /// by workstation number, then sequence. Neither the workstation's company nor its deleted
        /// flag is filtered. Proct_Seq is made writable and the adapter is stored for Save.
        /// </summary>
        public static SP_DataTable GetSequenceablePartProcessings(int cpyId )
        {

            var query = "";

            query += $"SELECT" + Environment.NewLine;
            query += $"Proct_Id" + Environment.NewLine;
            query += $",Proct_Mec_Id" + Environment.NewLine;
            query += $",Proct_Wrkst" + Environment.NewLine;
            query += $",Proct_Typ" + Environment.NewLine;
            query += $",Proct_Orgn_Id" + Environment.NewLine;
            query += $",Proct_Seq" + Environment.NewLine;
            query += $",NULL as Proct_QtyP" + Environment.NewLine;
            query += $",Proct_Com_Id" + Environment.NewLine;

            query += $",Proct_Price" + Environment.NewLine;

            query += $",Nst_Num" + Environment.NewLine;
            query += $",Nst_NumNl" + Environment.NewLine;
            query += $"FROM {Proct_Table.TableName}" + Environment.NewLine;
            // The transaction's origin id is matched against Nst_Id, so only part transactions
            // with a Nst origin remain.
            query += $"INNER JOIN {Nst_Table.TableName} ON {Nst_Table.TableName}.Nst_Id = {Proct_Table.TableName}.Proct_Orgn_Id" + Environment.NewLine;
            query += $"Inner join {Wrkst_Table.TableName} on Wrkst_Id = Proct_Wrkst" + Environment.NewLine;

            query += $"WHERE Proct_Deleted = 0" + Environment.NewLine;
            query += $"AND Proct_Com_Id = @COMPANY_ID" + Environment.NewLine;
            query += $"AND Proct_Typ = 0" + Environment.NewLine;
            query += $"Order By Wrkst_Num, Proct_Seq" + Environment.NewLine;


            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddParameter(cmd,"@COMPANY_ID", DbType.Int32, cpyId);

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out var dataTable);

            dataTable.Columns["Proct_Seq"].ReadOnly = false;

            return dataTable;
        }

        /// <summary>
        /// Returns type-1 transactions of cpyId joined to their Bundle origin and workstation,
        /// ordered by workstation number, then sequence. Proct_Seq is made writable and the adapter
        /// is stored for Save.
        /// </summary>
        public static SP_DataTable GetSequenceableBundleProcessings(int cpyId)
        {
            var query = "";

            query += $"SELECT" + Environment.NewLine;
            query += $"  Proct_Id" + Environment.NewLine;
            query += $",Proct_Mec_Id" + Environment.NewLine;
            query += $",Proct_Typ" + Environment.NewLine;
            query += $",Proct_Orgn_Id" + Environment.NewLine;
            query += $",Proct_Seq" + Environment.NewLine;
            query += $",Proct_Wrkst" + Environment.NewLine;
            query += $",NULL as Proct_QtyP" + Environment.NewLine;
            query += $",Proct_Com_Id" + Environment.NewLine;

            query += $",Proct_Price" + Environment.NewLine;

            query += $",Bdl_Name" + Environment.NewLine;
            query += $",Bdl_CosCode" + Environment.NewLine;
            query += $"FROM {Proct_Table.TableName}" + Environment.NewLine;
            // The origin id must match a Bundle id, so transactions with any other origin are
            // dropped.
            query += $"INNER JOIN Bundle ON Bundle.Bdl_Id = Proct_ProductionTransaction.Proct_Orgn_Id" + Environment.NewLine;
            query += $"Inner join {Wrkst_Table.TableName} on Wrkst_Id = Proct_Wrkst" + Environment.NewLine;
            query += $"WHERE Proct_Deleted = 0" + Environment.NewLine;
            query += $"AND Proct_Com_Id = @COMPANY_ID" + Environment.NewLine;
            query += $"AND Proct_Typ = 1" + Environment.NewLine;
            query += $"Order By Wrkst_Num, Proct_Seq" + Environment.NewLine;


            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddParameter(cmd, "@COMPANY_ID", System.Data.DbType.Int32, cpyId);

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out var dataTable);

            dataTable.Columns["Proct_Seq"].ReadOnly = false;

            return dataTable;
        }

        #endregion
        
        /// <summary>
        /// Get the production transactions of a MEF with the information of their workstations
        /// </summary>
        /// <param name="mefId">The ID of the MEF</param>
        /// <returns>DataTable containing the list of production transactions</returns>
        public static DataTable GetPartInfoFromWsSubContractor(int mefId)
        {
            var query = "";

            query += $"SELECT" + Environment.NewLine;

            // Proct_Id is filled with the workstation id, so rows of the same MEF at the same
            // workstation share that value.
            query += $"   w.Wrkst_Id AS Proct_Id" + Environment.NewLine;
            query += $" , p.Proct_Qty1" + Environment.NewLine;
            query += $" , p.Proct_Code" + Environment.NewLine;
            query += $" , p.Proct_Typ" + Environment.NewLine;
            query += $" , p.Proct_QtyOk" + Environment.NewLine;
            query += $" , p.Proct_Mec_Id" + Environment.NewLine;
            // Charging type 0 gives unit 1, and any other charging type gives 2.
            query += $", CASE w.Wrkst_ChargingTyp WHEN 0 THEN 1 ELSE 2 END AS Proct_Unit_Id" + Environment.NewLine;
            query += $" , w.Wrkst_Price AS Proct_Price" + Environment.NewLine;
            query += $" , w.Wrkst_Id AS Proct_Wrkst" + Environment.NewLine;
            query += $" , '' as Proct_Wrkst_Last" + Environment.NewLine;
            query += $" , w.Wrkst_CpyId as Proct_Com_Id" + Environment.NewLine;
            query += $" , 0 as Proct_Price" + Environment.NewLine;
            query += $" , p.Proct_Cp" + Environment.NewLine;
            query += $" , p.Proct_Coat" + Environment.NewLine;
            query += $" , p.Proct_QPack" + Environment.NewLine;
            query += $" , 0 as Proct_QtyRemaining" + Environment.NewLine;
            query += $" , 0 as Proct_QtyRemaining" + Environment.NewLine;

            query += $" FROM Proct_ProductionTransaction p WITH (NOLOCK)" + Environment.NewLine;
            query += $" INNER JOIN Wrkst w WITH (NOLOCK) ON w.Wrkst_Id = p.Proct_Wrkst" + Environment.NewLine;
            query += $" WHERE Proct_Mec_Id = @MEFID" + Environment.NewLine;

            var cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@MEFID", mefId);

            // The adapter replaces the shared one.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out var dataTable, false);

            
            return dataTable;
        }

        #region Production scheduling by week

        /// <summary>
        /// Builds the SELECT and join chain shared by the three scheduling fetches. It joins
        /// transactions with their Nst origin, processable object and operation, then the operation
        /// in the same phase as the one referenced by the transaction's Enm, then that Enm row.
        /// With Param.bPhase it also joins ProLinkPart, a second PrbleObj and a parent transaction
        /// of type 4 or 7. The entity-type filter, and in export mode the date filter, are added as
        /// extra ON conditions of the last inner join before the MEF left join.
        /// </summary>
        private static string GetSchedulingFromClause(bool filterByWeek, ProductionEntityType productionEntityType, bool exportedProcessing)
        {
            var query = "SELECT Proct_ProductionTransaction.*" + Environment.NewLine;
            query += $"FROM {Proct_Table.TableName} WITH (NOLOCK)" + Environment.NewLine;
            query += $"INNER JOIN {Nst_Table.TableName}  WITH (NOLOCK) ON Proct_Orgn_Id = Nst_Id" + Environment.NewLine;
            query += $"INNER JOIN PrbleObj WITH (NOLOCK) ON Nst.Nst_PrcbleObjId = PrbleObj.PrbleObj_Src" + Environment.NewLine;

            if (Param.bPhase) // phases
            {
                query += $"INNER JOIN ProLinkPart WITH (NOLOCK) ON ProLinkPart.ProLinkPart_ArppId = Nst.Nst_ArppId  " +Environment.NewLine;
                query +=$"INNER JOIN PrbleObj AS PrbleObj2 WITH (NOLOCK) ON PrbleObj2.PrbleObj_Src =ProLinkPart.ProLinkPart_SrcId "+Environment.NewLine;
            }

            query += $"INNER JOIN {Ope_Table.TableName}  WITH (NOLOCK) ON Ope_PrblObj = PrbleObj_Id" + Environment.NewLine;
            // Ope2 is an operation in the same phase as the operation referenced by the
            // transaction's Enm. TOP 1 keeps one phase if several match.
            query += $"INNER JOIN Ope as Ope2 WITH (NOLOCK) ON [Ope2].[Ope_Phs_Id]= (select TOP 1 Ope3.Ope_Phs_Id  From Enm WITH (NOLOCK) INNER JOIN Ope as Ope3 WITH (NOLOCK) ON [Ope3].[Ope_Id]= Enm.Enm_Ope_Id  AND  Enm.ENm_Id = [Proct_ProductionTransaction].Proct_Enm_Id)" + Environment.NewLine;
            query += $"INNER JOIN {Enm_Table.TableName}  WITH (NOLOCK) ON Enm_Ope_Id = Ope2.Ope_Id AND Enm_Id = (SELECT TOP 1 Enm_Id FROM Enm WITH (NOLOCK) INNER JOIN {Ope_Table.TableName}  WITH (NOLOCK) ON Ope_Id = Enm_Ope_Id" + Environment.NewLine;
            query += $"AND Enm_Id=[Proct_ProductionTransaction].Proct_Enm_Id)" + Environment.NewLine;

            if (Param.bPhase) // phases
            {
                query += $"INNER JOIN Proct_ProductionTransaction P WITH (NOLOCK) ON P.Proct_Orgn_Id = ProLinkPart.ProLinkPart_SrcId AND P.Proct_Typ IN (4,7) AND Proct_ProductionTransaction.Proct_Typ IN (4,7)" + Environment.NewLine;
            }

            if (exportedProcessing)
            {
                // Proct_DtDev must be positive and earlier than today at midnight minus 3 days.
                // The inner CONVERT with style 102 removes the time part.
                query += $"AND Proct_DtDev < CONVERT(DATETIME, CONVERT(VARCHAR(10),CURRENT_TIMESTAMP,102)) - 3 AND Proct_DtDev > 0" + Environment.NewLine;
            }

            // The entity type is written as the enum's integer value.
            query += $"AND Proct_EntmTyp_Id = {(int)productionEntityType}" + Environment.NewLine;

            query += $"LEFT JOIN Mef_ManufacturingExchangedFile WITH (NOLOCK) ON Mef_Id = Proct_Mec_Id" + Environment.NewLine;

            return query;
        }

        private static string GetSchedulingWhereClause(ProductionEntityType productionEntityType, bool exportedProcessing, DateTime? minProductionDate)
        {
            // Types below 2 need a positive workstation, and types 3 and above pass regardless.
            var query = "WHERE ((Proct_Wrkst>0 AND Proct_Typ<2) OR Proct_Typ>=3) ";

            switch (productionEntityType)
            {
                case ProductionEntityType.Bar:
                    query += " AND Proct_Typ = 2 ";
                    break;
                case ProductionEntityType.Bundle:
                    query += " AND Proct_Typ = 1 ";
                    break;
                case ProductionEntityType.Part:
                    query += " AND Proct_Typ = 3 ";
                    break;
            }

            // For example, Qty1 10 with QtyOk 4 and QtyIp 5 passes (10 > 9), while QtyIp 6 does
            // not.
            query += "AND (Proct_Qty1 > (Proct_QtyOk + Proct_QtyIp)) " + Environment.NewLine;
            query += "AND Proct_Deleted=0 AND Nst_Deleted=0" + Environment.NewLine;
            // Kind 0 needs entity type 2 and the same supplier and owner. Any kind above 0 passes.
            query += " AND ((Proct_EntmTyp_Id=2 AND Proct_EntmKind_Id=0 AND Proct_ComSup_Id=Proct_Com_Id) OR Proct_EntmKind_Id>0)" + Environment.NewLine;

            switch (productionEntityType)
            {
                case ProductionEntityType.Bar:
                    // A bar row must have a remaining quantity exactly equal to NsType_Na.
                    query += "AND (Proct_Qty1-(Proct_QtyOk+Proct_QtyIp) = NsType_Na )" + Environment.NewLine;
                    break;
                case ProductionEntityType.Bundle:
                    // Bundle rows pass when fewer than two packs remain. For example, Qty1 20,
                    // done 12 and QPack 5 give 8 < 10.
                    query += "AND ((Proct_Qty1 - (Proct_QtyOk + Proct_QtyIp)) < (Proct_QPack * 2))" + Environment.NewLine;
                    break;
            }
            string subquery = ""; 
            if (exportedProcessing)
            {
                // The same date test as the FROM builder's export filter, here placed in the WHERE
                // clause.
                subquery = $"AND Proct_DtDev < CONVERT(DATETIME, CONVERT(VARCHAR(10),CURRENT_TIMESTAMP,102)) - 3 AND Proct_DtDev > 0" + Environment.NewLine;
                query += "AND Proct_MncFlowState = 3" + Environment.NewLine;
            }

            query += $"{subquery} " + Environment.NewLine;

            if (minProductionDate != null)
            {
                query += "AND PROCTMonitoringStateId NOT IN (5 , 9) " + Environment.NewLine;
                // The callers bind this parameter only when the date has a value, which matches
                // this null check.
                query += "AND Proct_CreateDt >= @MINPRODUCTIONDATE" + Environment.NewLine;
            }

            // phases
            if (Param.bPhase)
            {
                // NomtSts 20 applies in both modes. In phase mode the link-list state is then
                // checked per entity.
                query += "AND [NomtSts] = 20 " + Environment.NewLine;

                switch (productionEntityType)
                {
                    case ProductionEntityType.Bar:
                        query += "AND (ProductLinkList_BarStateId IN (14 , 15))" + Environment.NewLine;
                        break;
                    case ProductionEntityType.Bundle:
                        query += "AND (ProductLinkList_BundleStateId IN (14 , 15))" + Environment.NewLine;
                        break;
                    case ProductionEntityType.Part:
                        query += "AND  ProLinkPart.ProLinkPart_DetEnum <= Prbleobj2.PrbleObj_Id" + Environment.NewLine;
                        // A Part also passes with link state 1 when the link's section comes
                        // before the nest's section, or when the part-info state is 14 or 15.
                        query += "AND (ProductLinkList_PartStateId IN (14, 15)  OR (ProductLinkList_PartStateId IN (1)  AND ProLinkPart.ProLinkPart_DetSection < Nst.Nst_Section) OR   PartInfo.StateId IN (14, 15) )" + Environment.NewLine;
                        break;
                }
            }
            else
            {
                // Without phases, the MEF's nesting state must be 14 or 15.
                query += "AND [NomtSts] = 20 AND (MEF_llmeNstSts IN (14 , 15))" + Environment.NewLine;
            }

            // Bars accept organization types 2, 5 and 7, and bundles accept 1, 3 and 8. The shared
            // line below adds type 0 for Proct_Typ 1.
            switch (productionEntityType)
            {
                case ProductionEntityType.Bar:
                    query += $"AND (Proct_OrganizationTyp_Id = 2 OR Proct_OrganizationTyp_Id = 5 OR Proct_OrganizationTyp_Id = 7 " + Environment.NewLine;
                    break;
                case ProductionEntityType.Bundle:
                    query += $"AND ((Proct_OrganizationTyp_Id = 1 OR Proct_OrganizationTyp_Id = 3 OR Proct_OrganizationTyp_Id = 8 " + Environment.NewLine;
                    break;
            }

            query += $"OR (Proct_OrganizationTyp_Id = 0 AND Proct_Typ = 1))" + Environment.NewLine;


            return query;
        }

        /// <summary>
        /// Adds the left joins whose columns the WHERE clause reads: LastPcsStep,
        /// ProductIngenieLinkList and MatTypDetail, plus PartInfoList in phase mode. It must come
        /// after the FROM builder, because it refers to PrbleObj, Prbleobj2 and Mef_Id joined
        /// there.
        /// </summary>
        private static string GetSchedulingJoinClause()
        {
            var query = "LEFT OUTER JOIN LastPcsStep WITH (NOLOCK) ON PrStep_Proct_Id = Proct_Id" + Environment.NewLine;

            if (Param.bPhase)
            {
                query += "LEFT JOIN PartInfoList AS PartInfo WITH(NOLOCK) ON PartInfo.PrbleObj_Id = Prbleobj2.PrbleObj_Id" + Environment.NewLine +
                         "LEFT JOIN ProductIngenieLinkList WITH (NOLOCK) ON ProductLinkList_Prbl_Id = PrbleObj_Id" + Environment.NewLine +
                         "LEFT OUTER JOIN MatTypDetail WITH (NOLOCK) ON MatTypDetail.MatTypDetail_Mat_Id = Mef_Id" + Environment.NewLine;
            }
            else
            {
                query += "LEFT JOIN ProductIngenieLinkList WITH (NOLOCK) ON ProductLinkList_Prbl_Id = PrbleObj_Id" + Environment.NewLine +
                         "LEFT OUTER JOIN MatTypDetail WITH (NOLOCK) ON MatTypDetail.MatTypDetail_Mat_Id = Mef_Id" + Environment.NewLine;
            }

            return query;
        }

        public static SP_DataTable GetSchedulingPartProcessings(int cpyId, int year, int week, bool exportedProcessing, DateTime? minProductionDate)
        {
            var query = GetSchedulingFromClause(year > 0, ProductionEntityType.Part, exportedProcessing);
            query += GetSchedulingJoinClause();
            query += GetSchedulingWhereClause(ProductionEntityType.Part, exportedProcessing, minProductionDate);

            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddParameter(cmd, "@COMPANY_ID", DbType.Int32, cpyId);

            if (minProductionDate.HasValue)
                ConnexionManager.PlmMain.AddParameter(cmd, "@MINPRODUCTIONDATE", DbType.Date, minProductionDate.Value);

            // A year of zero or below leaves out both week parameters.
            if (year > 0)
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "@YEAR", DbType.Int32, year);
                ConnexionManager.PlmMain.AddParameter(cmd, "@WEEK", DbType.Int32, week);
            }

            cmd.CommandTimeout = 300;

            // The adapter replaces the shared one, so a Save after sequencing writes these rows.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out var dataTable, false);

            dataTable.Columns["Proct_Seq"].ReadOnly = false;

            return dataTable;
        }

        /// <summary>
        /// Same flow as the part version for bar entities, without the raised timeout.
        /// </summary>
        public static SP_DataTable GetSchedulingBarProcessings(int cpyId, int year, int week, bool exportedProcessing, DateTime? minProductionDate)
        {
            var query = GetSchedulingFromClause(year > 0, ProductionEntityType.Bar, exportedProcessing);
            query += GetSchedulingJoinClause();
            query += GetSchedulingWhereClause(ProductionEntityType.Bar, exportedProcessing, minProductionDate);

            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddParameter(cmd, "@COMPANY_ID", DbType.Int32, cpyId);

            if (minProductionDate.HasValue)
                ConnexionManager.PlmMain.AddParameter(cmd, "@MINPRODUCTIONDATE", DbType.Date, minProductionDate.Value);

            if (year > 0)
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "@YEAR", DbType.Int32, year);
                ConnexionManager.PlmMain.AddParameter(cmd, "@WEEK", DbType.Int32, week);
            }

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out var dataTable, false);

            dataTable.Columns["Proct_Seq"].ReadOnly = false;

            return dataTable;
        }

        /// <summary>
        /// Same flow as the part version for bundle entities, without the raised timeout.
        /// </summary>
        public static SP_DataTable GetSchedulingBundleProcessings(int cpyId, int year, int week, bool exportedProcessing, DateTime? minProductionDate)
        {
            var query = GetSchedulingFromClause(year > 0, ProductionEntityType.Bundle, exportedProcessing);
            query += GetSchedulingJoinClause();
            query += GetSchedulingWhereClause(ProductionEntityType.Bundle, exportedProcessing, minProductionDate);

            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            ConnexionManager.PlmMain.AddParameter(cmd, "@COMPANY_ID", DbType.Int32, cpyId);

            if (minProductionDate.HasValue)
                ConnexionManager.PlmMain.AddParameter(cmd, "@MINPRODUCTIONDATE", DbType.Date, minProductionDate.Value);

            if (year > 0)
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "@YEAR", DbType.Int32, year);
                ConnexionManager.PlmMain.AddParameter(cmd, "@WEEK", DbType.Int32, week);
            }

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out var dataTable, false);

            dataTable.Columns["Proct_Seq"].ReadOnly = false;

            return dataTable;
        }

        #endregion

        #region Common table expressions

        /// <summary>
        /// Returns the text of a CTE named ProcessingWithSrc. It lists live transactions with a
        /// positive origin, plus type-5 and type-9 children, which carry their source's origin id.
        /// A mefId above 0 filters both parts, and bradavanWs filters only the children's
        /// workstation. The text ends without a comma, so a second CTE such as CteProcessingNestdet
        /// needs one in between, and the caller adds the final SELECT.
        /// </summary>
        public static string CteProcessingWithSrc(int mefId, List<int> bradavanWs)
        {
            var query = "WITH ProcessingWithSrc AS (" + Environment.NewLine;
            query += "SELECT Proct_Id, Proct_Mec_Id, Proct_Wrkst, Proct_Orgn_Id, Proct_Typ, Proct_Qty1, Proct_QtyOk" + Environment.NewLine;
            query += "FROM Proct_ProductionTransaction WITH (NOLOCK)" + Environment.NewLine;
            query += "WHERE Proct_Deleted = 0 AND Proct_Orgn_Id > 0" + Environment.NewLine;

            // The MEF clause has no trailing newline. The newline added before UNION ALL separates
            // it from the next token.
            if (mefId > 0)
                query += "AND Proct_Mec_Id = " + mefId;

            query += Environment.NewLine + "UNION ALL" + Environment.NewLine;
            // Each child keeps its own id and quantities but takes the source's Proct_Orgn_Id, so
            // both parts group under the same origin.
            query += "SELECT Child.Proct_Id, Child.Proct_Mec_Id, Child.Proct_Wrkst, Src.Proct_Orgn_Id, Child.Proct_Typ, Child.Proct_Qty1, Child.Proct_QtyOk" + Environment.NewLine;
            query += "FROM Proct_ProductionTransaction Child WITH (NOLOCK)" + Environment.NewLine;
            query += "INNER JOIN Proct_ProductionTransaction Src WITH (NOLOCK) ON Src.Proct_Id = Child.Proct_Orgn_Id" + Environment.NewLine;
            query += "WHERE Child.Proct_Deleted = 0 AND Child.Proct_Typ IN (5,9)" + Environment.NewLine;

            if (mefId > 0)
                query += "AND Src.Proct_Mec_Id = " + mefId;

            // A non-null list must hold at least one id. For example, [2] gives equality and [2,
            // 5] gives "IN (2,5)".
            if (bradavanWs != null)
            {
                if (bradavanWs.Count == 1)
                {
                    query += " AND Child.Proct_Wrkst = " + bradavanWs[0];
                }
                else
                {
                    query += " AND Child.Proct_Wrkst IN (" + bradavanWs[0];
                    for (int i = 1; i < bradavanWs.Count; i++)
                        query += "," + bradavanWs[i];
                    query += ")" + Environment.NewLine;
                }
            }

            query += Environment.NewLine + ")" + Environment.NewLine;

            return query;
        }

        /// <summary>
        /// Returns the ProcessingNestDet CTE body without WITH. It maps nesting details in state 2
        /// or above to the MEF ids linked through PNDtPenst, optionally limited to one MEF. The
        /// caller must place it after another CTE and a comma.
        /// </summary>
        public static string CteProcessingNestdet(int mefId)
        {
            var query = "";

            query += "ProcessingNestDet AS (" + Environment.NewLine;
            query += "SELECT NestDt_Id, NestDt_NestingId, PeNestDt_Peentm_Id AS Mef_Id" + Environment.NewLine;
            query += "FROM NestDt WITH (NOLOCK)" + Environment.NewLine;
            query += "INNER JOIN PNDtPenst WITH (NOLOCK) ON PeNestDt_NestDt_Id = NestDt_Id" + Environment.NewLine;
            query += "WHERE NestDt_State >= " + 2 + Environment.NewLine;

            if (mefId > 0)
                query += "AND PeNestDt_Peentm_Id = " + mefId;

            query += Environment.NewLine + ")" + Environment.NewLine;

            return query;
        }

        #endregion

        /// <summary>
        /// Groups transaction ids by entity type, read from Proct_EntmTyp_Id. A one-element list
        /// uses a scalar parameter, and any other count, including an empty list, uses the list
        /// parameter. Ids with no row are missing from the result, and each list keeps the server's
        /// row order.
        /// </summary>
        public static Dictionary<ProductionEntityType, List<int>> GetTypesForPcsIdList(List<int> pcsIdList)
        {
            var typesByEntity = new Dictionary<ProductionEntityType, List<int>>();

            string query = null;

            if (pcsIdList.Count == 1)
                query = "SELECT Proct_Id, Proct_EntmTyp_Id FROM Proct_ProductionTransaction WITH (NOLOCK) WHERE Proct_Id = @PCSID";
            else
                query = "SELECT Proct_Id, Proct_EntmTyp_Id FROM Proct_ProductionTransaction WITH (NOLOCK) WHERE Proct_Id IN (SELECT * FROM TUPLEINT_xTbl1IDNottable(@PCSIDLIST))";

            SP_DataTable dataTable = null;

            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            if (pcsIdList.Count == 1)
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@PCSID", pcsIdList[0]);
            else
                ConnexionManager.PlmMain.AddIntListParameter(cmd, "@PCSIDLIST", pcsIdList);

            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dataTable, false);

            if (dataTable != null)
            {
                foreach (System.Data.DataRow row in dataTable.Rows)
                {
                    // Converts the stored integer into a ProductionEntityType key.
                    var entityType = row["Proct_EntmTyp_Id"].ToEnumType<ProductionEntityType>();

                    List<int> pcsIds = null;

                    // The first id of a type creates its list. Later ids of that type are added to
                    // the same list.
                    if (!typesByEntity.ContainsKey(entityType))
                    {
                        pcsIds = new List<int>();
                        typesByEntity.Add(entityType, pcsIds);
                    }
                    else
                    {
                        pcsIds = typesByEntity[entityType];
                    }

                    pcsIds.Add(row["Proct_Id"].ToInt32());
                }
            }

            return typesByEntity;
        }

        /// <summary>
        /// Writes the changes in tblProcessing through the adapter stored by the most recent fetch
        /// that set dataAdapter. That fetch must be the one that produced this table, otherwise the
        /// adapter's commands target a different query.
        /// </summary>
        public static void Save(Processing_Table tblProcessing)
        {
            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblProcessing);
        }

        #region Bars Monitoring

        /// <summary>
        /// Returns true when at least one live transaction with Proct_In equal to
        /// '&lt;&lt;0&gt;&gt;' exists. With a positive mefId it checks that MEF. Otherwise, with a
        /// positive cpyId, it checks the current company as supplier, and with neither it checks
        /// every row. cpyId only turns the company filter on, and the value used is
        /// CurrentCompany.ID.
        /// </summary>
        public static bool HaveProcess(int mefId, int cpyId)
        {
            var query = string.Empty;

            query += "SELECT Proct_Wrkst" + Environment.NewLine;
            query += "FROM Proct_ProductionTransaction" + Environment.NewLine;
            query += "WHERE Proct_In = '<<0>>'" + Environment.NewLine;
            query += "AND Proct_Deleted = 0 " + Environment.NewLine;

            if (mefId > 0)
                query += "AND Proct_Mec_Id =" + mefId;
            else
            {
                if (cpyId > 0)
                    query += "AND Proct_ComSup_Id =" + ValvoNia.Base.CurrentCompany.ID;
            }

            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            var reader = ConnexionManager.PlmMain.GetReader(cmd);

            var haveProcess = false;

            try
            {
                // Only HasRows is read. The finally block closes the reader even if that throws.
                haveProcess =  reader.HasRows;

            }
            finally
            {
                reader.Close();
                reader.Dispose();
            }

            return haveProcess;
        }

        /// <summary>
        /// Returns the id of the first live transaction with origin nesBon, optionally at
        /// workstation wsId. It matches by monitor code when guid is non-empty, and otherwise by
        /// Proct_Cp equal to barIdt as text. It returns 0 when no row matches.
        /// </summary>
        public static int GetIdFromBonAndBar(int nesBon, int barIdt,string guid, int wsId)
        {
            var query = string.Empty;

            var retId = 0;

            query += "SELECT Proct_Id" + Environment.NewLine;
            query += "FROM Proct_ProductionTransaction" + Environment.NewLine;
            query += string.Format("WHERE Proct_Orgn_Id={0} AND Proct_Deleted = 0" + Environment.NewLine, nesBon);

            if (wsId > 0)
                query += string.Format(" AND Proct_Wrkst={0}", wsId);

           // For example, an empty guid with barIdt 12 adds Proct_Cp='12'. A non-empty guid is
           // bound as @MONITORCODE.
           if (!string.IsNullOrEmpty(guid))
                query += " AND Proct_MonitorCode=@MONITORCODE" + Environment.NewLine;
            else
                query += string.Format(" AND Proct_Cp='{0}'", barIdt);

            var cmd = ConnexionManager.PlmMain.GetCommand(query);

            if (!string.IsNullOrEmpty(guid))
                ConnexionManager.PlmMain.AddStringParameter(cmd, "@MONITORCODE", guid);

            var reader = ConnexionManager.PlmMain.GetReader(cmd);

            try
            {
                // Only the first row is read, so with several matches the server's first row wins.
                if (reader.Read())
                {
                    retId = Convert.ToInt32(reader["Proct_Id"]);
                }
            }
            finally
            {
                reader.Close();
                reader.Dispose();
            }

            return retId;
        }

        #endregion

        public static void UpdateByCarIdForShipping(int cpyId,string preQuery = null, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            // A null preQuery interpolates as an empty string, which leaves only the newline
            // before the UPDATE.
            var query = $"{preQuery}{Environment.NewLine}UPDATE Proct_ProductionTransaction WITH (TABLOCKX)" + Environment.NewLine;
            query += $"SET Proct_Com_Id=@COMPANY_ID" + Environment.NewLine;
            query += $"FROM Proct_ProductionTransaction" + Environment.NewLine;
            query += $"INNER JOIN Nst WITH(NOLOCK) ON Proct_Orgn_Id=Nst_Id" + Environment.NewLine;
            query += $"WHERE Proct_ComSup_Id=@COMPANY_ID" + Environment.NewLine;
            query += $"AND Proct_Com_Id = 15 AND Proct_Typ=3 AND Proct_Wrkst=0" + Environment.NewLine;
            query += $"AND (Proct_Deleted = 0 AND Nst_CpyId = 15 AND Nst_Deleted = 0)" + Environment.NewLine;
            query += $"AND Proct_Date<DATEDIFF(DAY, 3,CURRENT_TIMESTAMP)" + Environment.NewLine;

            var cmd = cnxObject.GetCommand(query);

            cnxObject.AddIntParameter(cmd, "@COMPANY_ID", 15);

            // Executes the batch as a non-query, so no rows or adapter are returned.
            cnxObject.ExecDbCommandNonQuery(cmd,true);
        }

        /// <summary>
        /// Have subcontracting processing from 
        /// </summary>
        /// <param name="mefId"></param>
        /// <param name="comId"></param>
        /// <returns></returns>
        public static bool HaveProcessSubcontrating(int mefId, int comId)
        {
            bool haveProcessing = false;
            string query = string.Empty;

            if (comId > 0)
            {
                query = @"
                SELECT 
                SUM(CASE WHEN Proct_Deleted = 0 AND Wrkst_Id > 0 AND Wrkst_ChargingTyp IN (0,1) THEN 1 ELSE 0 END) as work_time_on_tiers_count,
                SUM(CASE WHEN Proct_Deleted = 0 AND Proct_Typ = 3 AND WSSUP.Wrkst_Id > 0 AND WSSUP.Wrkst_ChargingTyp = 2 THEN WSSUP.Wrkst_Price * Proct_Qty1 ELSE 0 END) as material_on_tiers_count
                FROM Proct_ProductionTransaction 
                LEFT JOIN Wrkst WITH(NOLOCK) ON Proct_Wrkst = Wrkst_Id 
                LEFT JOIN Wrkst as WSSUP WITH(NOLOCK) ON Proct_Wrkst = WSSUP.Wrkst_Id 
                INNER JOIN MEF_ManufacturingExchangedFile WITH(NOLOCK) ON Proct_Mec_Id = MEF_Id
                INNER JOIN Nst WITH(NOLOCK) ON Proct_temp_Id_x = Nst_Id
                WHERE Proct_Com_Id = @COMPANY_ID AND Proct_Typ IN(3) ";

            }
            else if(mefId > 0)
            {
                query = @"
                SELECT 
                SUM(CASE WHEN Proct_Deleted = 0  AND  Wrkst_Id > 0 AND Wrkst_ChargingTyp IN (0,1) THEN 1 ELSE 0 END) as work_time_on_tiers_count,
                SUM(CASE WHEN Proct_Deleted = 0 AND Proct_Typ = 3 AND WSSUP.Wrkst_Id > 0 AND WSSUP.Wrkst_ChargingTyp = 2 THEN WSSUP.Wrkst_Price * Proct_Qty1 ELSE 0 END) as material_on_tiers_count
                FROM Proct_ProductionTransaction 
                LEFT JOIN Wrkst WITH(NOLOCK) ON Proct_Wrkst = Wrkst_Id 
                LEFT JOIN Wrkst as WSSUP WITH(NOLOCK) ON Proct_Wrkst = WSSUP.Wrkst_Id 
                INNER JOIN MEF_ManufacturingExchangedFile WITH(NOLOCK) ON Proct_Mec_Id = MEF_Id
                INNER JOIN Nst WITH(NOLOCK) ON Proct_temp_Id_x = Nst_Id
                WHERE Proct_Mec_Id = @MEFID AND Proct_Typ IN(3)";
            }

            // An empty query string means neither id was positive, so nothing runs and false is
            // returned.
            if (!string.IsNullOrEmpty(query))
            {
                var cmd = ConnexionManager.PlmMain.GetCommand(query);

                ConnexionManager.PlmMain.AddIntParameter(cmd, "@MEFID", mefId);

                ConnexionManager.PlmMain.AddIntParameter(cmd, "@COMPANY_ID", comId);

                var reader = ConnexionManager.PlmMain.GetReader(cmd);
                try
                {
                    // The reader is closed and disposed in finally, even if HasRows throws.
                    haveProcessing = reader.HasRows;
                }
                finally
                {
                    reader.Close();
                    reader.Dispose();
                }
            }
            return haveProcessing;
        }

        /// <summary>
        /// Returns the supplier company of a live type-3 transaction that has a positive
        /// workstation, or 0 when there is no such row. pcsId is written into the text. A NULL
        /// supplier makes Convert.ToInt32 throw.
        /// </summary>
        public static int GetCpyIdForPcsId(int pcsId)
        {
            var query = $"SELECT Proct_ComSup_Id FROM Proct_ProductionTransaction" + Environment.NewLine;
            query += $"WHERE Proct_Id={pcsId} AND Proct_Typ=3 AND Proct_Wrkst>0" + Environment.NewLine;
            query += $"AND (Proct_Deleted = 0)";

            var cmd = ConnexionManager.PlmMain.GetCommand(query);
            var id = 0;

            var reader = ConnexionManager.PlmMain.GetReader(cmd);

            try
            {
                // Only the first row is read. The finally block closes the reader whether or not a
                // row was found.
                if (reader.Read())
                {
                    id = Convert.ToInt32(reader["Proct_ComSup_Id"]);
                }
            }
            finally
            {
                reader.Close();
                reader.Dispose();
            }

            return id;
        }

        #endregion

    }
}
