/*
 * Builds the SQL for reading and updating nesting items (the NESTITEM rows), runs the reads
 * through the connection layer and wraps most results in NestItem_Table. Most methods assemble the
 * query text piece by piece, adding parts only when configuration flags such as
 * Param.bPreAssemblage, Param.bPhase, Param.GestionGuid or Param.DrawingStatus, or installed
 * modules, call for them. Some values are bound as parameters and others are written straight into
 * the text. Many reads store their data adapter in one shared static field, which Save later uses
 * to write an edited table back. The two acceptance methods only build and return a DbCommand, and
 * the caller runs it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using Jalvavel.Logic.Objects.Base;
using NormeLin.Plm;

namespace NormeLin.Plm.NestItem
{
    /// <summary>
    /// Has no instance state: the only shared state is the dataAdapter field, which each
    /// adapter-storing read overwrites and Save reads, so the last such read decides how a later
    /// Save writes.
    /// </summary>
    public static class NestItem_Factory
    {
        /// <summary>
        /// Set by GetAll, GetByBarId, GetEmptyTable, GetItemForMef, GetItemBundleForMef and the
        /// reads that assign the result of GetSPTableEtDataAdapter. GetBarItemsForNesting,
        /// GetItemsSsBar, GetCompositionByBarId, GetAnomalyQtyItem and the export method leave it
        /// unchanged. Save must follow the read that produced the table being saved, or it will
        /// write through another query's adapter.
        /// </summary>
        static System.Data.Common.DbDataAdapter dataAdapter;

        /// <summary>
        /// GetItemForMef uses this query in place of its general one when every filter it receives
        /// is negative and only unproduced items are wanted. cpyId is an int, so each place it is
        /// written into the text gets only its decimal digits, for example 12 for company 12.
        /// </summary>
        public static string RequestItemNotProducedForCompany(int cpyId)
        {
            // The text is built by appending fixed pieces line by line, each ending with
            // Environment.NewLine, so statement parts never run together.
            string req = "";
            req += "" + System.Environment.NewLine;
            req += "" + cpyId + "" + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;
            req += "" + cpyId + "" + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;
            // The selected columns are every NESTITEM column, the company id as a literal column,
            // and CPDsgNom from the database function fncDsignationFsgExtendedToCompanyFromStg,
            // whose last argument is 1 when the local CNC feedback mode is on and 0 otherwise.
            req += " select NESTITEM.*, " + cpyId + "," + string.Format(@"[dbo].fncDsignationFsgExtendedToCompanyFromStg(ITDsgId, CPDsgId, DimIngId, {0}, T_MATIERE.MatIng, ENSTO.Sta0Typ) AS CPDsgNom,", Variables.LocalSettings.ProductionFeedbackOptions.CncMode ? 1 : 0) + System.Environment.NewLine;
            req += @"ENSTO.Sta0Typ as staTyp," + System.Environment.NewLine;
            req += @"ENSTO.Sta0End as staEnd " + System.Environment.NewLine;
            req += @"from NESTITEM " + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;
            // Pre-assembly and phase settings change the joins and filters of this query, so the
            // same company id can return a different row set depending on Param.
            if (Param.bPreAssemblage)
                req += "";
            else
                req += "" + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;
            if (Param.bPhase)
                req += "" + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;
            if (Param.bPreAssemblage)
                req += "" + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;
            if (Param.bPhase)
                req += "" + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;
            // The company id is written into the text once more, near the end of the query, in
            // addition to the earlier uses.
            req += "" + cpyId + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;
            // Only the SQL text is returned. The caller runs it and binds nothing.
            return req;
        }


		/// <summary>
		/// Retourne la commande sql qui permet de rendre le flag NestItemToAccept à 1 pour les objets de la table Nestitem qui appartiennent au nesting dont l'identifiant est passé en paramètre.
		/// </summary>
        public static DbCommand GetCommandForAcceptOrderModificationForNesting(IEnumerable<int> nesIds, ConnectionFlavorBase cnxObject = null)
        {
            // With no connection given, the command is built for ConnexionManager.Default.
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            // isSingle decides both the text and how @NESID is bound: one id is bound as a plain
            // Int32, and several ids go through an integer list parameter.
            bool isSingle;
            // nesIds is counted up to twice here, and a null or empty collection falls through to
            // the ArgumentException. For example {7} gives isSingle = true, {7, 9} gives false,
            // and {} throws.
            if (nesIds != null && nesIds.Count() == 1)
                isSingle = true;
            else if (nesIds != null && nesIds.Count() > 1)
                isSingle = false;
            else
                throw new ArgumentException("Voir type of ids collecion, was a int NestBar Id", "nesIds");

            string req = "";
            // The UPDATE touches only NESTITEM rows that a nestLine row links to a plate
            // (nestPlate) of the chosen bar or bars, since both joins are inner joins.
            req = @"UPDATE Nestitem";
            req += System.Environment.NewLine;
            // Each matched item is marked to accept, and nestM3dAction is set to 1.
            // nestPreAssemblage becomes 1 when the item has no StgNextRef and 0 when it has one.
            req += @"	SET NestitemToAccept = 1, nestM3dAction = 1, nestPreAssemblage = case when StgNextRef is null then 1 else 0 end ";
            req += System.Environment.NewLine;
            req += @" FROM Nestitem ";
            req += System.Environment.NewLine;
            // NP.nestBarRef is compared with @NESID, which is the nesting id passed in.
            req += @" INNER JOIN nestPlate NP ON NP.nestBarRef = @NESID ";
            req += System.Environment.NewLine;
            // An item must match both the plate and the nestLine's NestItemRef, so items of other
            // nestings on the same line table are left unchanged.
            req += @" INNER JOIN nestLine NL ON NL.nestPlateRef = NP.ref AND Nestitem.NestItemRef = NL.NestItemRef ";
            req += System.Environment.NewLine;
            // The text differs for several ids and for one, so that it matches the kind of
            // parameter bound below.
            if (!isSingle)
                req += "" + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;
            if (isSingle)
                req += "" + System.Environment.NewLine;

            // The command is created from the chosen connection, and the parameters below are
            // added to that same connection's command.
            DbCommand cmd = cnxObject.GetCommand(req);
            // Exactly one of the two binding paths runs, in step with the text picked above.
            if (isSingle)
            {
                // First() is safe to call here because isSingle is true only when the count was
                // exactly 1.
                cnxObject.AddParameter(cmd, "@NESID", System.Data.DbType.Int32, nesIds.First());
            }
            else
            {
                // List binding exists only on the MS SQL connection type, so several ids on any
                // other connection raise ArgumentOutOfRangeException after the text has been
                // built.
                if (cnxObject is ConnectionMsSqlBase)
                    ((ConnectionMsSqlBase)cnxObject).AddIntListParameter(cmd, "@NESID", nesIds);
                else
                    throw new ArgumentOutOfRangeException("Parameter nesIds for function not MsSql connexion");
            }

            // The command is returned without being executed. The caller decides when to run it
            // and in which transaction.
            return cmd;
        }

        /// <summary>
        /// Retourne la commande sql qui permet de rendre le flag NestItemToAccept à 0 pour les objets de la table Nestitem qui appartiennent à l'OF dont l'identifiant est passé en paramètre.
        /// </summary>
        public static DbCommand GetCommandForAcceptOrderModificationForMef(int mefId)
        {
            // The batch holds three statements that run in order: an insert for items not
            // synchronised from the profile to the company, an insert for synchronised items, and
            // then an update that clears the accept flag. Both inserts select rows with
            // NestitemToAccept = 1, so the update must stay last, or the inserts would find no
            // rows.
            string req = "";
            // The first INSERT writes one progression event per pending item of the order whose
            // nestSyncFromPrfToCpy is 0. Each event takes its GUID, NestItemRef, part and order
            // ids from the item.
            req = "INSERT INTO TEVTPROGRESSION ";
            req += System.Environment.NewLine;
            req += @"         (PRHGUID, PRORDORI,  PRODUCTIONID, NomUsrOrigine, PrcGuidExec, PieRef, MefRef, TypeEvenementId, TypeEvenement, AvGuidExec, PosGuidExec, Machine, StgRef, TypOfWorkRef, ";
            req += System.Environment.NewLine;
            req += @"            OpeRef, NivRef, tpsPassesExc, tpsPassesOp, PRODUCTIONID_CAD, TimePrev, SENS, DocModelLkRef, TimeSolrozo, CptrGRp, SCHRFDIM, Lot, BuAccount, BudAccount, ";
            req += System.Environment.NewLine;
            req += @"            QteTmp, QteFab, CreationDateTime, SolrozoProductions, SolrozoStockProductions, ";
            req += System.Environment.NewLine;
            req += @"            Client, Company, EVENTTYPEREF, Contact, Poste, Mat, SchemaCompo, movRef, tplRef, SelectForBar, StgNextRef, IsOutsourcingFeedback, IsAdditional, isSyncFromPrfToCpy, NestOpeRef, MachineManagedPLM, MachineIsOF) ";
            req += System.Environment.NewLine;
            // The text also uses @PRODUCTIONID, @nomUsr, @CLIENT and @COMPANY, which this method
            // does not bind, so the caller has to add them before running the command. Only @MEFID
            // is bound here.
            req += @"SELECT GUID AS PRHGUID, [NestItemRef] AS PRORDORI, @PRODUCTIONID AS PRODUCTIONID, @nomUsr AS NomUsrOrigine, ";
            req += System.Environment.NewLine;
            req += @"    NULL AS PrcGuidExec, ";
            req += System.Environment.NewLine;
            req += @"    NESTITEM.PieRef as PieRef, NESTITEM.MefRef as MefRef, ";
            req += System.Environment.NewLine;
            // Every event gets the fixed type id 24. Only the event label changes with the item.
            req += @"    24 AS TypeEvenementId, ";
            req += System.Environment.NewLine;
            // The label depends on the item's StgNextRef: 'Accord' when it is null and
            // 'PreAssemblage' when it is set.
            req += @"    CASE WHEN [NESTITEM].StgNextRef IS NULL THEN N'Accord' ELSE N'PreAssemblage' END as TypeEvenement, NULL As AvGuidExec, NULL AS PosGuidExec, NULL AS Machine, ";
            req += System.Environment.NewLine;
            // StgRef becomes the next stage when there is one, and the item's own stage otherwise.
            // The item's NivRef is copied into OpeRef, and NivRef itself is written as NULL.
            req += @"    CASE WHEN [NESTITEM].StgNextRef IS NULL THEN [NESTITEM].StgRef ELSE [NESTITEM].StgNextRef END as StgRef, NULL AS TypOfWorkRef, NivRef AS OpeRef, NULL AS NivRef, 0 As tpsPassesExc, ";
            req += System.Environment.NewLine;
            req += @"    0 As tpsPassesOp, NULL AS PRODUCTIONID_CAD, 0 As TimePrev, '[NESTITEM].Sens' AS SENS, ITDsgId As DocModelLkRef, 0 AS TimeSolrozo, NULL AS CptrGRp, NULL AS SCHRFDIM, ";
            req += System.Environment.NewLine;
            req += @"    NULL as Lot, NULL AS BuAccount, NULL AS BudAccount, ";
            req += System.Environment.NewLine;
            // QteTmp is the quantity still to do, taken from the matching T_EVTPROGRESSIONSTATUS
            // row. For example, NbQty 10 with QuantityDone 4 gives 6. Items with no status row are
            // dropped by the inner join.
            req += @"    [NESTITEM].NbQty - EPS.QuantityDone As QteTmp, ";
            req += System.Environment.NewLine;
            req += @"    0 As QteFab, GETDATE() AS CreationDateTime, 0 As SolrozoProductions, 0 As SolrozoStockProductions, ";
            req += System.Environment.NewLine;
            // Contact follows the same choice as StgRef: the next stage when it is set, and the
            // current stage otherwise.
            req += @"    @CLIENT AS Client, @COMPANY AS Company, NULL as EVENTTYPEREF, CASE WHEN [NESTITEM].StgNextRef IS NULL THEN [NESTITEM].StgRef ELSE [NESTITEM].StgNextRef END as Contact, ";
            req += System.Environment.NewLine;
            req += @"    NULL AS Poste, NULL AS Mat, NULL AS SchemaCompo, NULL AS movRef, NULL AS tplRef, NULL AS SelectForBar, ";
            req += System.Environment.NewLine;
            // The StgNextRef column gets Ref when the item has no next stage, so it is never NULL
            // even for the last stage.
            req += @"  CASE WHEN [NESTITEM].StgNextRef IS NULL THEN Ref ELSE StgNextRef END AS StgNextRef , NULL AS IsOutsourcingFeedback, ";
            req += System.Environment.NewLine;
            req += @"  NESTITEM.nestAdditional As IsAdditional, NESTITEM.nestSyncFromPrfToCpy As isSyncFromPrfToCpy, ";
            req += System.Environment.NewLine;
            req += @"  NESTITEM.nestOpeFabRef AS NestOpeRef,";
            req += System.Environment.NewLine;
            // For bars whose machine is marked as the order (nestBarOfMachineIsOf = 1), no PLM
            // machine is stored. Otherwise the first TMACHINE row whose CrossRefer equals the
            // item's cut machine id is used.
            req += @"    CASE ";
            req += System.Environment.NewLine;
            req += @"        WHEN nestBarOfMachineIsOf = 1 THEN NULL ";
            req += System.Environment.NewLine;
            req += @"        ELSE (";
                                    // The CROSS JOIN with NESTBAR only requires some bar of this
                                    // order to exist. TOP 1 keeps the subquery to a single value
                                    // even when several bar rows match.
                                    req += @"SELECT TOP 1 Ref FROM TMACHINE CROSS JOIN NESTBAR WHERE NESTITEM.nestMachineCutId IS NOT NULL AND CrossRefer = nestMachineCutId AND nestBarMefRef = @MEFID";
                                    req += System.Environment.NewLine;
                                    req += @")";
            req += System.Environment.NewLine;
            req += @"    END AS MachineManagedPLM, ";
            req += System.Environment.NewLine;
            req += @"    nestBarOfMachineIsOf AS MachineIsOf ";
            req += System.Environment.NewLine;
            req += @"FROM NESTITEM ";
            req += System.Environment.NewLine;
            // The alias EPS is used only in this first statement. The second statement names
            // T_EVTPROGRESSIONSTATUS in full.
            req += @"    INNER JOIN T_EVTPROGRESSIONSTATUS EPS ON NESTITEM.nestItemRef = EPS.nestItemRef ";
            req += System.Environment.NewLine;
            // Only items of the given order that are waiting for acceptance and have a nonzero
            // machine or outsourcing production id produce events. Items where both ids are NULL
            // or 0 are skipped.
            req += @"WHERE NESTITEM.MefRef = @MEFID ";
            req += System.Environment.NewLine;
            req += @"    AND NESTITEM.NestitemToAccept = 1 ";
            req += System.Environment.NewLine;
            req += @"    AND NESTITEM.nestSyncFromPrfToCpy = 0 ";
            req += System.Environment.NewLine;
            // Either production id is enough. For example, nestMachineProductionId 0 with
            // nestOutsourcingProductionId 15 still qualifies.
            req += @"    AND ( ";
            req += System.Environment.NewLine;
            req += @"        (NESTITEM.nestMachineProductionId IS NOT NULL AND NESTITEM.nestMachineProductionId <> 0) ";
            req += System.Environment.NewLine;
            req += @"        OR ";
            req += System.Environment.NewLine;
            req += @"        (NESTITEM.nestOutsourcingProductionId IS NOT NULL AND NESTITEM.nestOutsourcingProductionId <> 0) ";
            req += System.Environment.NewLine;
            req += @"      );";
            req += System.Environment.NewLine;

            // The second INSERT handles items synchronised from the profile to the company
            // (nestSyncFromPrfToCpy = 1). Their rows are built like those of the first statement,
            // with the differences noted below.
            req += @"INSERT INTO TEVTPROGRESSION ";
            req += System.Environment.NewLine;
            req += @"(PRHGUID, [NestOpeRef], [IsAdditional], PRORDORI,  PRODUCTIONID, NomUsrOrigine, PrcGuidExec, ";
            req += System.Environment.NewLine;
            req += @"PieRef, MefRef, TypeEvenementId, TypeEvenement, AvGuidExec, PosGuidExec, ";
            req += System.Environment.NewLine;
            req += @"Machine, StgRef, TypOfWorkRef, OpeRef, NivRef, tpsPassesExc, tpsPassesOp, PRODUCTIONID_CAD, TimePrev, SENS, DocModelLkRef, TimeSolrozo, CptrGRp, SCHRFDIM, Lot, BuAccount, BudAccount, ";
            req += System.Environment.NewLine;
            req += @"QteTmp, QteFab, CreationDateTime, SolrozoProductions, SolrozoStockProductions, ";
            req += System.Environment.NewLine;
            req += @"Client, Company, EVENTTYPEREF, Contact, Poste, Mat, SchemaCompo, movRef, tplRef, SelectForBar, StgNextRef, IsOutsourcingFeedback, isSyncFromPrfToCpy, MachineManagedPLM, MachineIsOf) ";
            req += System.Environment.NewLine;
            // For synchronised items, the operation reference comes from the status row instead of
            // the item, and IsAdditional is always 0.
            req += @"SELECT GUID AS PRHGUID, T_EVTPROGRESSIONSTATUS.[nestOpeRef] AS NestOpeRef, 0 As IsAdditional, [NestItemRef] AS PRORDORI, @PRODUCTIONID AS PRODUCTIONID, @nomUsr AS NomUsrOrigine, NULL AS PrcGuidExec, ";
            req += System.Environment.NewLine;
            req += @"    NESTITEM.PieRef as PieRef, NESTITEM.MefRef as MefRef, ";
            req += System.Environment.NewLine;
            req += @"    24 AS TypeEvenementId, ";
            req += System.Environment.NewLine;
            req += @"    CASE WHEN [NESTITEM].StgNextRef IS NULL THEN N'Accord' ELSE N'PreAssemblage' END as TypeEvenement, NULL As AvGuidExec, NULL AS PosGuidExec, NULL AS Machine, ";
            req += System.Environment.NewLine;
            req += @"    CASE WHEN [NESTITEM].StgNextRef IS NULL THEN [NESTITEM].StgRef ELSE [NESTITEM].StgNextRef END as StgRef, NULL AS TypOfWorkRef, NivRef AS OpeRef, NULL AS NivRef, 0 As tpsPassesExc, ";
            req += System.Environment.NewLine;
            req += @"    0 As tpsPassesOp, NULL AS PRODUCTIONID_CAD, 0 As TimePrev, '[NESTITEM].Sens' AS SENS, ITDsgId As DocModelLkRef, 0 AS TimeSolrozo, NULL AS CptrGRp, NULL AS SCHRFDIM, ";
            req += System.Environment.NewLine;
            req += @"    NULL as Lot, NULL AS BuAccount, NULL AS BudAccount, ";
            req += System.Environment.NewLine;
            // The remaining quantity is computed from the status row, exactly as in the first
            // insert.
            req += @"    [NESTITEM].NbQty - T_EVTPROGRESSIONSTATUS.QuantityDone As QteTmp, ";
            req += System.Environment.NewLine;
            req += @"    0 As QteFab, GETDATE() AS CreationDateTime, 0 As SolrozoProductions, 0 As SolrozoStockProductions, ";
            req += System.Environment.NewLine;
            req += @"    @CLIENT AS Client, @COMPANY AS Company, NULL as EVENTTYPEREF, CASE WHEN [NESTITEM].StgNextRef IS NULL THEN [NESTITEM].StgRef ELSE [NESTITEM].StgNextRef END as Contact, ";
            req += System.Environment.NewLine;
            req += @"    NULL AS Poste, NULL AS Mat, NULL AS SchemaCompo, NULL AS movRef, NULL AS tplRef, NULL AS SelectForBar, ";
            req += System.Environment.NewLine;
            req += @"  CASE WHEN [NESTITEM].StgNextRef IS NULL THEN Ref ELSE StgNextRef END AS StgNextRef , NULL AS IsOutsourcingFeedback, ";
            req += System.Environment.NewLine;
            req += @"  NESTITEM.nestSyncFromPrfToCpy As isSyncFromPrfToCpy, ";
            req += System.Environment.NewLine;
            req += @"    CASE ";
            req += System.Environment.NewLine;
            req += @"        WHEN nestBarOfMachineIsOf = 1 THEN NULL ";
            req += System.Environment.NewLine;
            req += @"        ELSE (";
            // The machine is stored in the Machine column as the CrossRefer of the TMACHINE row
            // whose Ref equals the status row's MachineManagedPLM. The first insert works the
            // other way, filling MachineManagedPLM with a Ref found from a CrossRefer.
            req += @"SELECT CrossRefer FROM TMACHINE WHERE Ref = T_EVTPROGRESSIONSTATUS.MachineManagedPLM";
            req += System.Environment.NewLine;
            req += @")";
            req += System.Environment.NewLine;
            req += @"    END As Machine, ";
            req += System.Environment.NewLine;
            req += @"    nestBarOfMachineIsOf AS MachineIsOf ";
            req += System.Environment.NewLine;
            req += @"FROM NESTITEM ";
            req += System.Environment.NewLine;
            req += @"    INNER JOIN T_EVTPROGRESSIONSTATUS ON NESTITEM.nestItemRef = T_EVTPROGRESSIONSTATUS.nestItemRef ";
            req += System.Environment.NewLine;
            req += @"WHERE NESTITEM.MefRef = @MEFID ";
            req += System.Environment.NewLine;
            req += @"    AND NESTITEM.NestitemToAccept = 1 ";
            req += System.Environment.NewLine;
            // This filter is the only one that differs from the first insert, so each pending item
            // is written by exactly one of the two statements.
            req += @"    AND NESTITEM.nestSyncFromPrfToCpy = 1 ";
            req += System.Environment.NewLine;
            req += @"    AND ( ";
            req += System.Environment.NewLine;
            req += @"(NESTITEM.nestMachineProductionId IS NOT NULL AND NESTITEM.nestMachineProductionId <> 0) ";
            req += System.Environment.NewLine;
            req += @"        OR ";
            req += System.Environment.NewLine;
            req += @"        (NESTITEM.nestOutsourcingProductionId IS NOT NULL AND NESTITEM.nestOutsourcingProductionId <> 0) ";
            req += System.Environment.NewLine;
            req += @"      );";
            req += System.Environment.NewLine;

            // Pending items of the order are then marked validated and no longer pending,
            // including those that got no event because both production ids were empty.
            req += @"UPDATE NESTITEM SET NestitemToAccept = 0, ";
            req += System.Environment.NewLine;
            req += @"nestValidated = 1 ";
            req += System.Environment.NewLine;
            req += @"WHERE NestitemToAccept = 1 ";
            req += System.Environment.NewLine;
            req += @"AND MefRef = @MEFID";

            // This command always uses the main PLM connection. Unlike the nesting version, there
            // is no connection argument.
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(req);
            ConnexionManager.PlmMain.AddParameter(cmd, "@MEFID", System.Data.DbType.Int32, mefId);
            return cmd;
        }

        /// <summary>
        /// Loads every row through GetSPAll and stores that adapter for Save.
        /// </summary>
        public static NestItem_Table GetAll()
        {
            // Passing dataAdapter by ref lets the call replace the shared adapter with one made
            // for this query.
            return new NestItem_Table(ConnexionManager.PlmMain.GetSPAll("", ref dataAdapter));
        }

        /// <summary>
        /// Reads the items of one bar through GetSPById, on the given connection or on
        /// ConnexionManager.Default.
        /// </summary>
        public static NestItem_Table GetByBarId(int barId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            // The stored adapter belongs to this connection, so a later Save should use the same
            // connection.
            return new NestItem_Table(cnxObject.GetSPById("", "", barId, ref dataAdapter, ""));
        }

        /// <summary>
        /// Reads a bar and its sub-bars for the current company, and stores the adapter for Save.
        /// </summary>
        public static NestItem_Table GetBarAndSubbarsById(int barId)
        {
            SP_DataTable table = null;
            string req = string.Empty;
            req += "" + System.Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(req);
            // The first parameter is the bar id and the second is CurrentCompany.ID, read when the
            // query runs. The order of adding matches the order of the parameters in the text.
            ConnexionManager.PlmMain.AddParameter(cmd, "", System.Data.DbType.Int32, barId);
            ConnexionManager.PlmMain.AddParameter(cmd, "", System.Data.DbType.Int32, CurrentCompany.ID);
            // The adapter returned with the table replaces the shared one, so Save can then write
            // this table back.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);
            return new NestItem_Table(table);
        }

        /// <summary>
        /// Reads the items of one nesting. The default order priority (Param.MefDefaultPriority) is
        /// written into the text, and the nesting id is bound as a parameter.
        /// </summary>
        public static NestItem_Table GetByNesId(int nesId)
        {
            SP_DataTable table = null;
            string req = "";
            req += "" + System.Environment.NewLine;
            // MefDefaultPriority is written into the text as a value, not bound, so a change of
            // that setting changes the SQL itself.
            req += "" + Param.MefDefaultPriority + "" + System.Environment.NewLine;
            // GUID management adds query parts, and with pre-assembly on it adds one part instead
            // of another. The same flag is checked again below for a second part.
            if (Param.GestionGuid)
            {
                req += "" + System.Environment.NewLine;
                if (Param.bPreAssemblage)
                    req += "" + System.Environment.NewLine;
                else
                    req += "" + System.Environment.NewLine;
                req += "" + System.Environment.NewLine;
            }
            req += "" + System.Environment.NewLine;
            if (Param.GestionGuid)
            {
                req += "" + System.Environment.NewLine;
                if (Param.bPreAssemblage)
                    req += "" + System.Environment.NewLine;
            }
            req += "" + System.Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(req);
            ConnexionManager.PlmMain.AddParameter(cmd, "", System.Data.DbType.Int32, nesId);
            // The adapter replaces the shared one before any column is changed, so Save works with
            // this table.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);
            // The loaded column is read-only as it comes back, so it is made writable to let
            // callers edit it. A second column is made writable only under GUID management,
            // because only then is it part of the query.
            table.Columns[""].ReadOnly = false;
            if (Param.GestionGuid)
                table.Columns[""].ReadOnly = false;

            return new NestItem_Table(table);
        }

        /// <summary>
        /// Returns null for an empty list, not an empty table, so callers must check the result.
        /// </summary>
        public static NestItem_Table GetNestItemForBarNeedCompute(List<int> bradavanMef)
        {
            if (bradavanMef.Count > 0)
            {
                SP_DataTable table = null;
                string req = string.Empty;
                req += "" + System.Environment.NewLine;
                // The literal 1 is written straight into the query text.
                req += "" + 1 + System.Environment.NewLine;
                // The ids are written into the text, not bound: the first on its own, then each
                // later one after the same fragment. For example, [5, 8] writes 5, then the
                // fragment, then 8.
                req += "" + bradavanMef[0];
                for (int i = 1; i < bradavanMef.Count; i++)
                    req += "" + bradavanMef[i];
                req += "";

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(req);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);
                return new NestItem_Table(table);
            }

            // Reached only when bradavanMef is empty, and no query runs.
            return null;
        }

        /// <summary>
        /// Reads the items of one order, with the default order priority written into the text and
        /// mefId bound, and stores the adapter for Save.
        /// </summary>
        public static NestItem_Table GetByMefId(int mefId)
        {
            SP_DataTable table = null;
            string req = string.Empty;
            // The priority is written into the text, while the order id is bound below.
            req += "" + Param.MefDefaultPriority + "" + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(req);
            ConnexionManager.PlmMain.AddParameter(cmd, "", System.Data.DbType.Int32, mefId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);
            return new NestItem_Table(table);
        }

        /// <summary>
        /// Same pattern as GetByMefId(int), with a different query text. It also stores the adapter
        /// for Save.
        /// </summary>
        public static NestItem_Table GetByMefIdWithPceId(int mefId)
        {
            SP_DataTable table = null;
            string req = string.Empty;
            req += "" + System.Environment.NewLine;
            req += "" + Param.MefDefaultPriority + "" + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(req);
            ConnexionManager.PlmMain.AddParameter(cmd, "", System.Data.DbType.Int32, mefId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);
            return new NestItem_Table(table);
        }

        /// <summary>
        /// A single id goes to the parameterised overload. The list must not be empty, because
        /// bradavanMef[0] is read unconditionally.
        /// </summary>
        public static NestItem_Table GetByMefId(List<int> bradavanMef)
        {
            // A one-element list goes through the parameterised single-id overload, so only lists
            // of two or more reach the inlined text below.
            if (bradavanMef.Count == 1)
                return GetByMefId(bradavanMef[0]);

            // For several orders no parameter is bound. Every id is written into the text as an
            // integer.
            SP_DataTable table = null;
            string req = "" + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;
            req += "" + bradavanMef[0];
            for (int i = 0; i < bradavanMef.Count; i++)
                req += "" + bradavanMef[i];
            req += "";

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(req);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);
            return new NestItem_Table(table);
        }

        /// <summary>
        /// Multi-bar form of GetBarAndSubbarsById. The bar ids are bound as one integer list
        /// parameter, and the company id as an Int32.
        /// </summary>
        public static NestItem_Table GetBarAndSubbarsByIds(IEnumerable<int> barIds)
        {
            SP_DataTable table = null;
            string req = string.Empty;
            req += "" + System.Environment.NewLine;

            // The direct cast throws InvalidCastException when PlmMain is not an MS SQL
            // connection. GetByBarIds checks the type first instead.
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(req);
            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(cmd, "", barIds);
            ConnexionManager.PlmMain.AddParameter(cmd, "", System.Data.DbType.Int32, CurrentCompany.ID);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);
            return new NestItem_Table(table);
        }

        /// <summary>
        /// Returns a table with the schema and no rows, and stores its adapter, so Save can later
        /// insert rows added to it.
        /// </summary>
        public static NestItem_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            // Uses ConnexionManager.Default unless a connection is passed, and Save should then
            // use the same connection.
            return new NestItem_Table(cnxObject.GetEmptyDataTable("", ref dataAdapter));
        }

        /// <summary>
        /// Reads the items of several bars. The set's ids are bound as one integer list, so
        /// duplicates cannot occur.
        /// </summary>
        public static NestItem_Table GetByBarIds(HashSet<int> barIdList, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            SP_DataTable table = null;
            string req = "";
            req += "" + System.Environment.NewLine;

            DbCommand cmd = cnxObject.GetCommand(req);
            // Only MS SQL connections support list parameters. Any other connection raises
            // ArgumentOutOfRangeException before the query runs.
            if (cnxObject is ConnectionMsSqlBase)
                ((ConnectionMsSqlBase)cnxObject).AddIntListParameter(cmd, "", barIdList);
            else
                throw new ArgumentOutOfRangeException("");

            // The adapter from this connection replaces the shared one.
            dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref table);
            return new NestItem_Table(table);
        }

        /// <summary>
        /// Read-only lookup: the two false arguments go with discarding the returned adapter, so
        /// the shared one used by Save is left unchanged.
        /// </summary>
        public static DataTable GetBarItemsForNesting(int cpyId, int mefId)
        {
            SP_DataTable table = new SP_DataTable();
            // These status codes are joined and written into the query text as a fixed list.
            // Changing the array changes which rows qualify.
            int[] statusCodes = new int[] { 1, 65537, 131073, 262145, 7, 196615, 65543, 262151, 131079 };
            string req = "";
            req += "" + System.Environment.NewLine;
            // string.Join puts the codes one after another, in array order, before they are
            // formatted into the text.
            req += "" + string.Format("", string.Join("", statusCodes)) + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(req);
            ConnexionManager.PlmMain.AddParameter(cmd, "", System.Data.DbType.Int32, cpyId);
            ConnexionManager.PlmMain.AddParameter(cmd, "", System.Data.DbType.Int32, mefId);
            // Parameters are added in order: company id, order id, then the fixed value 9.
            ConnexionManager.PlmMain.AddParameter(cmd, "", System.Data.DbType.Int32, 9);
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table, false, false);
            return table;
        }

        /// <summary>
        /// Reads order items that have no bar. The value of mefId changes the text, and mefId is
        /// always bound as well.
        /// </summary>
        public static DataTable GetItemsSsBar(int mefId)
        {
            SP_DataTable table = new SP_DataTable();
            string req = "";
            req += "" + System.Environment.NewLine;
            if (Param.bPhase)
                req += "" + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;
            // A negative mefId adds an extra part here. Zero and positive values do not.
            if (mefId < 0)
                req += "" + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;
            // With mefId 0 or less, the order filter is replaced by the current company id and the
            // fixed values 40 and 50 written into the text. So 0 behaves like a negative id here.
            if (mefId > 0)
            {
                req += "" + System.Environment.NewLine;
            }
            else
            {
                req += "" + CurrentCompany.ID + System.Environment.NewLine;
                req += "" + 40 + "" + 50 + "";
            }
            req += "" + System.Environment.NewLine;
            if (Param.bPhase)
                req += "" + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(req);
            // mefId is bound even when the text chosen above is the company-wide one.
            ConnexionManager.PlmMain.AddParameter(cmd, "", System.Data.DbType.Int32, mefId);
            // The returned adapter is not kept, so this table cannot be saved through Save.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table, false, false);
            return table;
        }

        /// <summary>
        /// Reads the composition of one bar with barId bound. The adapter is not stored.
        /// </summary>
        public static DataTable GetCompositionByBarId(int barId)
        {
            SP_DataTable table = null;
            string req = "";

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(req);
            // The passed table is null, so the call creates the table it returns.
            ConnexionManager.PlmMain.AddParameter(cmd, "", System.Data.DbType.Int32, barId);
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table, false, false);
            return table;
        }

        /// <summary>
        /// Reads the items of an order that have a quantity anomaly, with mefId bound. The adapter
        /// is not stored, so the result is read-only as far as Save goes.
        /// </summary>
        public static DataTable GetAnomalyQtyItem(int mefId)
        {
            SP_DataTable table = null;
            string req = "";

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(req);
            ConnexionManager.PlmMain.AddParameter(cmd, "", System.Data.DbType.Int32, mefId);
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table, false, false);
            return table;
        }

        /// <summary>
        /// Reads a bar's items and sub-items with the id bound through AddIntParameter, and stores
        /// the adapter for Save.
        /// </summary>
        public static DataTable GetItemsAndSubItemForBar(int barId)
        {
            SP_DataTable table = null;
            string req = string.Empty;
            req += "" + System.Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(req);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "", barId);
            // Replaces the shared adapter, even though the result is returned as a plain
            // DataTable.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);
            return table;
        }

        /// <summary>
        /// Same pattern as GetItemsAndSubItemForBar, but it returns the SP_DataTable itself, with
        /// the adapter stored for Save.
        /// </summary>
        public static SP_DataTable GetItemsWithPartIdForBar(int barId)
        {
            SP_DataTable table = null;
            string req = string.Empty;
            req += "" + System.Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(req);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "", barId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);
            return table;
        }

        /// <summary>
        /// Builds one query from the filters order (mefId), profile (prfId), customer (comId),
        /// client (cliId) and nesting status (nesSta). A positive value turns a filter on, and zero
        /// or below turns it off. nesSta follows its own tests below. The resulting table comes
        /// back with its adapter stored for Save.
        /// </summary>
        public static DataTable GetItemForMef(int mefId, bool onlyUnproductElementOnUnselectedMef, int prfId, int comId, int cliId, int cpyId, int nesSta, bool typology)
        {
            // Becomes 1 only when the production scheduling module is installed, and is written
            // into the text in the unproduced-items part.
            int schedulingEnabled = 0;
            if (ModuleManager.Manager.HaveModule(Features.ProductionScheduling))
                schedulingEnabled = 1;

            // Pre-assembly filtering needs a positive customer or client id and the pre-assembly
            // setting. For example, comId 3 with bPreAssemblage on gives true, and comId 0 gives
            // false.
            bool preAssemblyFilter = (comId > 0 || cliId > 0) && Param.bPreAssemblage;
            string req = "";
            // When pre-assembly filtering applies, a leading part is added first, picked by
            // whether an order is selected.
            if (preAssemblyFilter)
                req += "" + StringExtensions.If("", mefId > 0).Else("") + "";

            // Every id must be strictly negative for the company shortcut. For example, prfId 0
            // with the others at -1 takes the general path.
            if (mefId < 0 && onlyUnproductElementOnUnselectedMef && prfId < 0 && comId < 0 && cliId < 0)
            {
                // This assignment replaces the leading part, but here comId and cliId are
                // negative, so preAssemblyFilter is false and nothing was appended.
                req = RequestItemNotProducedForCompany(cpyId);
            }
            else
            {
                // The opening part is chosen through StringExtensions with the mefId > 0 and
                // onlyUnproductElementOnUnselectedMef tests. The fixed values 40 and 50 go only
                // into the second alternative.
                req += string.Format("", StringExtensions.If("", mefId > 0).ElseIf(!onlyUnproductElementOnUnselectedMef, string.Format("", 40, 50)));
                // With the production manager module, extra parts are added, with the literals 1
                // and 6 written into the text.
                if (ModuleManager.Manager.HaveModule(Features.ProductionManager))
                {
                    req += "";
                    req += System.Environment.NewLine;
                    req += "" + System.Environment.NewLine;
                    req += "" + 1 + System.Environment.NewLine;
                    req += "" + System.Environment.NewLine;
                    req += "" + 6 + System.Environment.NewLine;
                    req += "" + System.Environment.NewLine;
                    req += "";
                    req += System.Environment.NewLine;
                    req += "" + System.Environment.NewLine;
                    req += System.Environment.NewLine;
                }

                // This block only applies when a profile, customer or client filter is active.
                if (prfId > 0 || comId > 0 || cliId > 0)
                {
                    req += "" + System.Environment.NewLine;
                    // Without a selected order, an extra part is added.
                    if (mefId < 0)
                        req += "" + System.Environment.NewLine;
                    req += "" + System.Environment.NewLine;
                    if (preAssemblyFilter)
                    {
                        req += "" + System.Environment.NewLine;
                        if (cliId > 0)
                            req += "" + System.Environment.NewLine;
                    }
                    req += "" + System.Environment.NewLine;
                    if (cliId > 0)
                        req += "" + System.Environment.NewLine;
                    req += "" + System.Environment.NewLine;
                    // With an order, a part that refers to the bound order is used. Without one,
                    // the literal 0 is written in its place.
                    if (mefId > 0)
                    {
                        req += "" + System.Environment.NewLine;
                    }
                    else
                    {
                        req += "" + System.Environment.NewLine;
                        req += "" + 0;
                    }
                    // The profile id is written into the text directly, not bound, even though it
                    // is also passed as a parameter at the end.
                    if (prfId > 0)
                        req += "" + prfId;
                    // The customer takes precedence: when both comId and cliId are positive, only
                    // comId is written here, although cliId still adds its parts above and below.
                    if (comId > 0)
                    {
                        if (preAssemblyFilter)
                            req += "" + comId + System.Environment.NewLine;
                        else
                            req += "" + comId + System.Environment.NewLine;
                    }
                    else if (cliId > 0)
                    {
                        if (preAssemblyFilter)
                            req += "" + cliId + "" + System.Environment.NewLine;
                        else
                            req += "" + cliId + "" + System.Environment.NewLine;
                    }
                    // Closes the filter block, so it has to come after every conditional part
                    // inside it.
                    req += "" + System.Environment.NewLine;
                }

                // The main select follows. Typology, pre-assembly, production manager, drawing
                // status and phase each add or swap parts.
                req += "" + System.Environment.NewLine;
                req += "";
                // Typology adds one part here and a matching part further down. Both have to stay
                // in step.
                if (typology)
                    req += "";
                req += "";
                // Pre-assembly swaps one part for another here, not just adding one.
                if (Param.bPreAssemblage)
                    req += "";
                else
                    req += "";
                req += "" + System.Environment.NewLine;
                // The production manager module picks one of two alternative parts here.
                if (ModuleManager.Manager.HaveModule(Features.ProductionManager))
                    req += "" + System.Environment.NewLine;
                else
                    req += "" + System.Environment.NewLine;
                // Drawing status adds a part here and another below. The two have to stay in step.
                if (Param.DrawingStatus)
                    req += "" + System.Environment.NewLine;
                req += "" + System.Environment.NewLine;
                if (Param.bPhase)
                    req += "" + System.Environment.NewLine;
                req += "" + System.Environment.NewLine;
                if (mefId < 0)
                    req += "" + System.Environment.NewLine;
                req += "" + System.Environment.NewLine;
                if (mefId > 0)
                    req += "" + System.Environment.NewLine;
                req += "" + System.Environment.NewLine;
                if (Param.DrawingStatus)
                    req += "" + System.Environment.NewLine;
                // The literal 0 is written into the text at this point.
                req += "" + 0 + "" + System.Environment.NewLine;
                req += "" + System.Environment.NewLine;
                if (preAssemblyFilter)
                    req += "" + System.Environment.NewLine;
                if (Param.bPreAssemblage)
                    req += "" + System.Environment.NewLine;
                req += "" + System.Environment.NewLine;
                if (Param.bPhase)
                    req += "" + System.Environment.NewLine;
                req += "" + System.Environment.NewLine;
                if (typology)
                    req += "" + System.Environment.NewLine;

                // Unproduced-only mode with no positive order adds a part that carries the
                // scheduling flag, the company id and the CNC mode flag as text.
                if (onlyUnproductElementOnUnselectedMef && mefId <= 0)
                {
                    req += "" + System.Environment.NewLine;
                    // The three values are written in a fixed order: the scheduling flag (0 or 1),
                    // then cpyId, then 1 or 0 from the CNC feedback mode.
                    req += "" + schedulingEnabled + "" + cpyId + string.Format("", Variables.LocalSettings.ProductionFeedbackOptions.CncMode ? 1 : 0) + System.Environment.NewLine;
                    req += "" + System.Environment.NewLine;
                }

                // These closing parts have to match the parts opened earlier under the same
                // conditions.
                if (ModuleManager.Manager.HaveModule(Features.ProductionManager))
                    req += "" + System.Environment.NewLine;
                if (prfId > 0 || comId > 0 || cliId > 0)
                    req += "" + System.Environment.NewLine;
                req += "" + System.Environment.NewLine;

                // The filter section opens when any id is positive or nesSta is 0 or more. So
                // nesSta 0 opens it even with no other filter, while -1 does not.
                if (mefId > 0 || prfId > 0 || comId > 0 || cliId > 0 || nesSta >= 0)
                {
                    req += "" + System.Environment.NewLine;
                    // Profile, customer and client conditions are grouped, with joining parts
                    // added only when more than one of them is active.
                    if (prfId > 0 || comId > 0 || cliId > 0)
                    {
                        req += "" + System.Environment.NewLine;
                        if (prfId > 0)
                        {
                            req += "" + System.Environment.NewLine;
                            if (comId > 0 || cliId > 0)
                                req += "" + System.Environment.NewLine;
                        }
                        if (comId > 0)
                        {
                            if (preAssemblyFilter)
                                req += "" + System.Environment.NewLine;
                            else
                                req += "" + System.Environment.NewLine;
                            if (cliId > 0)
                                req += "" + System.Environment.NewLine;
                        }
                        if (cliId > 0)
                        {
                            if (preAssemblyFilter)
                                req += "" + System.Environment.NewLine;
                            else
                                req += "" + System.Environment.NewLine;
                        }
                        req += "" + System.Environment.NewLine;
                        // The group is followed by a joining part only when an order or status
                        // condition comes after it. Here nesSta must be strictly positive.
                        if (mefId > 0 || nesSta > 0)
                            req += "" + System.Environment.NewLine;
                    }
                    // The order condition comes next. When a status condition follows, a joining
                    // part is added.
                    if (mefId > 0)
                    {
                        req += "" + System.Environment.NewLine;
                        if (nesSta >= 0)
                            req += "" + System.Environment.NewLine;
                    }
                    // The status value is written into the text. For example, nesSta 2 writes 2,
                    // and nesSta 0 writes 0.
                    if (nesSta >= 0)
                        req += "" + nesSta + "" + System.Environment.NewLine;
                }
                else if (mefId < 0)
                {
                    // With no filter at all and a negative order, the fixed values 40 and 50 are
                    // written into the text, and unproduced-only mode adds one more part.
                    req += "" + System.Environment.NewLine;
                    req += "" + 40 + "" + 50 + "";
                    if (onlyUnproductElementOnUnselectedMef)
                        req += "" + System.Environment.NewLine;
                }

                // When not restricted to unproduced items, a second query section is added, built
                // from the same flags. Its filter tests use nesSta > 0, so status 0 does not
                // filter this section.
                if (!onlyUnproductElementOnUnselectedMef)
                {
                    req += "" + System.Environment.NewLine;
                    req += "";
                    if (typology)
                        req += "";
                    req += "" + System.Environment.NewLine;
                    if (Param.bPreAssemblage)
                        req += "" + System.Environment.NewLine;
                    req += "" + System.Environment.NewLine;
                    if (Param.DrawingStatus)
                        req += "" + System.Environment.NewLine;
                    req += "" + System.Environment.NewLine;
                    if (Param.bPhase)
                        req += "" + System.Environment.NewLine;
                    req += "" + System.Environment.NewLine;
                    if (preAssemblyFilter)
                        req += "" + System.Environment.NewLine;
                    req += "" + System.Environment.NewLine;
                    if (Param.bPreAssemblage)
                        req += "" + System.Environment.NewLine;
                    req += "" + System.Environment.NewLine;
                    if (Param.bPhase)
                        req += "" + System.Environment.NewLine;
                    req += "" + System.Environment.NewLine;
                    if (mefId > 0)
                        req += "" + System.Environment.NewLine;
                    req += "" + System.Environment.NewLine;
                    if (Param.DrawingStatus)
                        req += "" + System.Environment.NewLine;

                    // Unlike the first section, nesSta has to be positive here to open the filter.
                    if (mefId > 0 || prfId > 0 || comId > 0 || cliId > 0 || nesSta > 0)
                    {
                        req += "" + System.Environment.NewLine;
                        if (mefId > 0)
                            req += "" + System.Environment.NewLine;
                        // The status value is written into the text, followed by a joining part.
                        if (nesSta > 0)
                        {
                            req += "" + nesSta + System.Environment.NewLine;
                            req += "" + System.Environment.NewLine;
                        }
                        if (prfId > 0)
                            req += "" + System.Environment.NewLine;
                        if (comId > 0)
                        {
                            if (preAssemblyFilter)
                                req += "" + System.Environment.NewLine;
                            else
                                req += "" + System.Environment.NewLine;
                            req += "" + System.Environment.NewLine;
                        }
                        if (cliId > 0)
                        {
                            if (preAssemblyFilter)
                                req += "" + System.Environment.NewLine;
                            else
                                req += "" + System.Environment.NewLine;
                            req += "" + System.Environment.NewLine;
                        }
                        req += "" + System.Environment.NewLine;
                    }
                }

                // The closing part mirrors the typology choice, so the typology test has to match
                // the opening parts.
                req += "" + System.Environment.NewLine;
                req += "";
                if (typology)
                    req += "";
                req += "" + System.Environment.NewLine;
            }

            // The object array alternates entries: one before each of mefId, prfId, comId, cliId
            // and cpyId, five pairs in all. The adapter is stored for Save.
            return ConnexionManager.PlmMain.GetSPSchemaParam(ref dataAdapter, req, false, new object[] { "", mefId, "", prfId, "", comId, "", cliId, "", cpyId });
        }

        /// <summary>
        /// Reads the item bundles of one order, or of every order when mefId is 0 or less, and
        /// stores the adapter for Save.
        /// </summary>
        public static DataTable GetItemBundleForMef(int mefId)
        {
            // 1 only when the scheduling module is installed. It is used only in the leading part
            // added for mefId 0 or less.
            int schedulingEnabled = 0;
            if (ModuleManager.Manager.HaveModule(Features.ProductionScheduling))
                schedulingEnabled = 1;

            string req = "";
            // For zero or negative order ids, a leading part carries the scheduling flag and the
            // CNC mode flag.
            if (mefId <= 0)
                req += string.Format("", schedulingEnabled, Variables.LocalSettings.ProductionFeedbackOptions.CncMode ? 1 : 0);
            req += "" + System.Environment.NewLine;
            req += "";
            // Pre-assembly picks between two parts here.
            if (Param.bPreAssemblage)
            {
                req += "";
                if (Param.bPreAssemblage)
                    req += "" + System.Environment.NewLine;
            }
            else
            {
                req += "";
            }
            req += "" + System.Environment.NewLine;
            if (ModuleManager.Manager.HaveModule(Features.ProductionManager))
                req += "" + System.Environment.NewLine;
            else
                req += "" + System.Environment.NewLine;
            if (Param.DrawingStatus)
                req += "" + System.Environment.NewLine;
            if (Param.bPhase)
                req += "" + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;
            if (Param.DrawingStatus)
                req += "" + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;
            // Order-specific parts are added for a positive mefId, and company-wide parts for 0 or
            // less, so the two sets never mix.
            if (mefId > 0)
                req += "" + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;
            if (mefId <= 0)
                req += "" + System.Environment.NewLine;
            // The literal 2 is written into the text here.
            req += "" + 2 + System.Environment.NewLine;
            if (mefId > 0)
                req += "" + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;
            if (mefId <= 0)
                req += "" + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;
            if (mefId > 0)
                req += "" + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;
            if (Param.bPreAssemblage)
                req += "" + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;
            if (ModuleManager.Manager.HaveModule(Features.ProductionManager))
                req += "" + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;
            if (Param.bPhase)
                req += "" + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;
            if (mefId > 0)
                req += "" + System.Environment.NewLine;
            req += "" + System.Environment.NewLine;

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(req);
            // The order id is bound only when positive, which matches the text, since only then
            // does it refer to the parameter.
            if (mefId > 0)
                ConnexionManager.PlmMain.AddParameter(cmd, "", System.Data.DbType.Int32, mefId);
            SP_DataTable table = null;
            // The stored adapter comes from this query, so Save writes a bundle table back through
            // it.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table, false);
            return table;
        }

        /// <summary>
        /// Deletes every row through the main PLM connection.
        /// </summary>
        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("");
        }

        /// <summary>
        /// Returns the row count from the main PLM connection.
        /// </summary>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("");
        }

        /// <summary>
        /// Writes a table's changes back through the shared adapter on the given connection, or on
        /// ConnexionManager.Default. The table must come from the latest adapter-storing read on
        /// the same connection.
        /// </summary>
        public static void Save(NestItem_Table tblNestItem, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            // SaveTable uses whatever dataAdapter holds at this moment, so a read made in between
            // would change which query's adapter does the save.
            cnxObject.SaveTable(dataAdapter, tblNestItem);
        }

        /// <summary>
        /// Renvoi un DataSet permettant d'exporter les données de fabrication de l'OF dont l'identifiant est passé en paramètre.
        /// </summary>
        public static DataSet GetDataForJalneviaFabJobExport(int mefId)
        {
            // Each of the five queries has the order id written into the text, and runs through
            // the string overload without keeping an adapter.
            SP_DataTable table1 = null;
            string sql1 = string.Empty;
            sql1 += "" + System.Environment.NewLine;
            sql1 += "" + mefId + System.Environment.NewLine;
            sql1 += "" + System.Environment.NewLine;
            // The returned adapter is discarded, so these tables are read-only as far as Save
            // goes.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sql1, ref table1, false, false);

            // The second query runs second, but its table is added to the DataSet last.
            SP_DataTable table2 = null;
            string sql2 = string.Empty;
            sql2 += "" + System.Environment.NewLine;
            sql2 += "" + mefId + "" + System.Environment.NewLine;
            // A failing query throws here, before any table has been added to the DataSet.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sql2, ref table2, false, false);

            SP_DataTable table3 = null;
            string sql3 = "";
            sql3 += "" + System.Environment.NewLine;
            sql3 += "" + mefId + System.Environment.NewLine;
            sql3 += "" + System.Environment.NewLine;
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sql3, ref table3, false, false);

            SP_DataTable table4 = null;
            string sql4 = string.Empty;
            sql4 += "" + System.Environment.NewLine;
            sql4 += "" + mefId + System.Environment.NewLine;
            sql4 += "" + System.Environment.NewLine;
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sql4, ref table4, false, false);

            SP_DataTable table5 = null;
            string sql5 = string.Empty;
            sql5 += "" + System.Environment.NewLine;
            sql5 += "" + mefId + System.Environment.NewLine;
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sql5, ref table5, false, false);

            // Tables are added in the order 1, 3, 4, 5, 2, and each gets its name just before
            // being added. Callers that use index positions see that order.
            DataSet dataSet = new DataSet();
            table1.TableName = "";
            dataSet.Tables.Add(table1);
            table3.TableName = "";
            dataSet.Tables.Add(table3);
            table4.TableName = "";
            dataSet.Tables.Add(table4);
            table5.TableName = "";
            dataSet.Tables.Add(table5);
            // Table 2 is added last, so it ends up at index 4.
            table2.TableName = "";
            dataSet.Tables.Add(table2);
            return dataSet;
        }
    }
}
