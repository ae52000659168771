/*
 * Reads and runs fabrication data queries for a MEF id or a list of MEF designations, all through
 * ConnexionManager.PlmMain or a connection the caller passes in. One query returns the lowest
 * drawing status Id among the Part documents assigned to a MEF. Two methods call stored procedures
 * with the MEF id and the Param.MefGestionRevision flag sent as 1 or 0; one discards the result
 * and the other returns the procedure's rows as a table. The largest method builds one SQL report
 * with a row for each export folder and counts of modified, exported, not exported and not nested
 * parts. The methods share no state besides the connection manager and that setting, and they need
 * no call order.
 */
using System;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Enums;
using System.Data;

namespace NormeLin.Plm.Fabdet
{
    /// <summary>
    /// Factory de la fabdet
    /// </summary>
    public static partial class Fabdet_Factory
    {
        /// <summary>
        /// Fonction qui retourne le statut le plus ancien pour une MEF
        /// </summary>
        /// <param name="mefId">Id de la MEF</param>
        /// <returns>Unstatut le plus ancien !</returns>
        public static int GetMinDrawingStatusForMef(int mefId)
        {
            // Each status Id comes from the status definition joined through the drawing status
            // key of a document assigned to the MEF. The ascending order on the last line of the
            // query puts the lowest Id first.
            var query = @"select s.Id as Status from Paffectation aff " + Environment.NewLine;
            // The document type filter is the Part enum member's name, inserted as text, so it
            // must equal the value stored in Pdocument.Type; renaming the member makes the query
            // match no rows.
            query += @"inner join dbo.Pdocument d on aff.ForeignKeyDoc=d.CodeRP and d.Type='"+ Plm.Enums.PlmDocumentSubTypes.Part.ToString()+"' "+ Environment.NewLine;
            query += @"inner join dbo.aStatusDef s on d.FkDwgStatus=s.ID " + Environment.NewLine;
            // The MEF id is bound as the typed @mefId parameter below rather than written into the
            // text.
            query += @"where ForeignKeyNomenManuf =@mefId " + Environment.NewLine;
            query += @"order by s.Id " + Environment.NewLine;

            var cmd = ConnexionManager.PlmMain.GetCommand(query);
            ConnexionManager.PlmMain.AddParameter(cmd, "@mefId", System.Data.DbType.Int32, mefId);

            // ExecuteScalar reads only the first column of the first row, which here is the lowest
            // status Id; for statuses 3, 5 and 7 it returns 3. With no matching rows ExecuteScalar
            // gives null, and the result then depends on how ToInt32 treats null.
            return cmd.ExecuteScalar().ToInt32(); 

        }





        /// <summary>
        /// Remove not exported part
        /// </summary>
        /// <param name="mefId">Id des PDM</param>
        /// <param name="connection">Eventuel connexion a la base a utiliser</param>
        /// <returns></returns>
        public static void RemoveNotExportedPart(int mefId , ConnectionFlavorBase connection = null)
        {
            // A null connection falls back to the main PLM connection, so callers passing nothing
            // and callers passing PlmMain get the same behaviour.
            if (connection == null) connection = ConnexionManager.PlmMain;

            // The command text is the procedure name; CommandType is set to StoredProcedure before
            // execution, and the order relative to adding parameters does not matter as long as
            // both happen before ExecuteScalar.
            var cmd = connection.GetCommand("PGET_REMOVE_FABDET_AFFECTATION_IF_NOT_EXPORTED");
            connection.AddParameter(cmd, "@mefId", System.Data.DbType.Int32, mefId);
            cmd.CommandType = CommandType.StoredProcedure;
            // The parameter is named after the GestionRevision setting (the setting's unique name did not come with the
            // commit: chosen); it must match the name the stored procedure declares. The boolean setting is sent as 1 or 0.
            connection.AddParameter(cmd, "@GestionRevision", DbType.Int32, Param.MefGestionRevision ? 1 : 0);
            // The scalar result is discarded; the call is made only for the procedure's effect on
            // the database.
            cmd.ExecuteScalar();
        }

        /// <summary>
        /// Remove not nexted part
        /// </summary>
        /// <param name="mefId">Id des PDM</param>
        /// <param name="connection">Eventuel connexion a la base a utiliser</param>
        /// <returns></returns>
        public static System.Data.DataTable RemoveNotNestedPart(int mefId , ConnectionFlavorBase connection = null)
        {
            // Same fallback as RemoveNotExportedPart: without a connection argument the main PLM
            // connection is used.
            if (connection == null) connection = ConnexionManager.PlmMain;

            SP_DataTable sp_dt = null;
            var cmd = connection.GetCommand("PUP_DELETE_DWGS_FROM_MEF_NOT_IN_NEST_BUT_IN_EXPORT_PATH");
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            // The same revision-management setting sent to the other procedure as @GestionRevision
            // is sent here under the name @isRev, as 1 when enabled and 0 when not.
            connection.AddIntParameter(cmd, "@isRev", ValvoNia.Base.Param.MefGestionRevision ? 1 : 0);
            connection.AddIntParameter(cmd, "@mefId", mefId);
            // The procedure's result set is filled into sp_dt through the out parameter, and that
            // table is what the method returns.
            connection.GetSPTableEtDataAdapter(cmd, out sp_dt, false);

            return sp_dt;
        }


        /// <summary>
        /// Fonction qui retourne les chemins d'export pour des MEFS
        /// </summary>
        /// <param name="mefDes"></param>
        /// <returns></returns>
        public static System.Data.DataTable GetExportedPathForMefs(string mefDes)
        {
            // The whole report is one text query, run once at the end with @mefDes as its only
            // parameter.
            SP_DataTable sp_dt = null;
            var query = string.Empty;
            query = @"SELECT  " + Environment.NewLine;
            query += @"    exPath.* " + Environment.NewLine;
            // Every count taken from a left-joined subquery is wrapped in ISNULL, so a folder with
            // no matching export rows reports 0 instead of NULL.
            query += @"    , ISNULL(modifFabdet.Modif, 0) AS ModifyOn  " + Environment.NewLine;
            query += @"    , ISNULL(modifFabdet.ModifAdd, 0) AS ModifAdd  " + Environment.NewLine;
            query += @"    , ISNULL(modifFabdet.ModifNew, 0) AS ModifNew  " + Environment.NewLine;
            query += @"    , ISNULL(modifFabdet.ModifPdm, 0) AS ModifPdm  " + Environment.NewLine;
            query += @"    , ISNULL(modifFabdet.ModifNest, 0) AS ModifNest  " + Environment.NewLine;
            query += @"    , ISNULL(modifFabdet.ModifInfo, 0) AS ModifInfo  " + Environment.NewLine;
            query += @"    , ISNULL(exportedFiles.Exported, 0) AS ExportedOn   " + Environment.NewLine;
            query += @"    , ISNULL(exportedFiles.ExportedAndNotinSpB, 0) AS ExportedAndNotinSpB   " + Environment.NewLine;
            query += @"    , ISNULL(notExported.NotExported, 0) AS NotExported " + Environment.NewLine;
            query += @"    , ISNULL(notExported.NotNested, 0) AS NotnestedOn   " + Environment.NewLine;
            // These three totals are not wrapped in ISNULL, so they come back NULL when no live
            // mOrderTable node has the folder's Id or when the inner sums have nothing to add.
            query += @"    , DELETEONLY.QTY_TEKLA_DELETE_ONLY_TOTAL AS TEKLA_EE_DELETE_ONLY  " + Environment.NewLine;
            query += @"    , DELETEONLY.QTY_DELETE_ONLY_TOTAL AS TOTAL_DELETE_ONLY  " + Environment.NewLine;
            query += @"    , ADD_DELETEONLY.QTY_ADD_TOTAL AS TOTAL_ADD  " + Environment.NewLine;
            // exPath decides the output rows: one for each cSubElements entry of type 'ExportPlm'
            // whose Id is returned by FGET_CSUB_IN_HSSTRING for @mefDes with ';' as separator. All
            // other blocks are left-joined on its Id, so a folder with no activity still appears.
            query += @"  FROM (SELECT Id, Des, SubElementPath, IsInBdd  FROM cSubElements WHERE Type = 'ExportPlm' AND Id IN (        SELECT Id FROM FGET_CSUB_IN_HSSTRING(@mefDes,';'))) AS exPath " + Environment.NewLine;
            query += @"  LEFT JOIN ( " + Environment.NewLine;
            query += @"    SELECT  Fk_Loc AS Id " + Environment.NewLine;
            // COUNT skips NULL, so each CASE that yields 1 or NULL counts only the rows meeting
            // its condition. With REV_EXPORT 2 and REV_DRAFT 3 an original drawing counts as
            // Modif; with REV_EXPORT NULL the comparison is unknown, so the same row counts as
            // ModifNew instead.
            query += @"    ,       COUNT(CASE WHEN FkDocCodeRP IS NULL AND IsFkDwgOriginal = 1 AND et.REV_EXPORT < doc.REV_DRAFT THEN 1 ELSE NULL END) AS Modif  " + Environment.NewLine;
            query += @"    ,       COUNT(CASE WHEN FkDocCodeRP IS NULL AND IsFkDwgOriginal = 0 THEN 1 ELSE NULL END) AS ModifAdd  " + Environment.NewLine;
            query += @"    ,       COUNT(CASE WHEN FkDocCodeRP IS NULL AND IsFkDwgOriginal = 1 AND et.REV_EXPORT IS NULL THEN 1 ELSE NULL END) AS ModifNew  " + Environment.NewLine;
            query += @"    ,       COUNT(CASE WHEN FkDocCodeRP IS NOT NULL AND IsFkDwgOriginal = 1 AND et.REV_EXPORT < doc.REV_DRAFT THEN 1 ELSE NULL END) AS ModifPdm  " + Environment.NewLine;
            query += @"    ,       COUNT(CASE WHEN FkDocCodeRP IS NOT NULL AND IsFkDwgOriginal = 0 THEN 1 ELSE NULL END) AS ModifAddPdm  " + Environment.NewLine;
            query += @"    ,       COUNT(CASE WHEN FkDocCodeRP IS NOT NULL AND IsFkDwgOriginal = 1 AND et.REV_EXPORT IS NULL THEN 1 ELSE NULL END) AS ModifNewPdm  " + Environment.NewLine;
            // ModifInfo counts documents with customer information that were never exported or
            // were exported at a revision below the document's REV.
            query += @"    ,       COUNT(CASE WHEN doc.CustomerInfos IS Not NULL AND  (et.REV_EXPORT IS NULL OR et.REV_EXPORT< doc.REV) THEN 1 ELSE NULL END) AS ModifInfo" + Environment.NewLine;
            // pw only joins live workshop rows (IsDel = 0), so an export whose workshop part is
            // missing or soft-deleted is counted in ModifNest.
            query += @"    ,       COUNT(CASE WHEN pw.CodeRp IS NULL THEN 1 ELSE NULL END) AS ModifNest  " + Environment.NewLine;
            query += @"    FROM mExportTable et  " + Environment.NewLine;
            // A link row in state 'DELETE' does not join; a NULL State does not join either,
            // because NULL <> 'DELETE' is unknown in SQL.
            query += @"    LEFT JOIN fApp_BeW  ON fApp_BeW.FkExport = et.Id and fApp_BeW.State <> 'DELETE'	 " + Environment.NewLine;
            query += @"    LEFT JOIN pWorkshop pw ON fApp_BeW.FkDocCodeRP=pw.CodeRp  AND pw.IsDel = 0  " + Environment.NewLine;
            query += @"    LEFT JOIN Pdocument doc ON doc.Id=FkDocumentPart " + Environment.NewLine;
            query += @"    LEFT JOIN (SELECT CodeRp  , ManufProductionFile FROM PDocument WHERE ( TYPE = 'PART' OR Dim is not null)  )pd ON doc.ManufProductionFile = pd.ManufProductionFile AND pd.CodeRp IS  NULL AND doc.ManufProductionFile Is not NULL  " + Environment.NewLine;
            // Soft-deleted export rows are left out of every count in this block, and the counts
            // are grouped by the folder key Fk_Loc.
            query += @"     WHERE et.IsDel = 0" + Environment.NewLine;
            query += @"     Group By Fk_Loc" + Environment.NewLine;
            query += @" ) AS modifFabdet ON modifFabdet.Id = exPath.Id " + Environment.NewLine;
            query += @"LEFT JOIN ( " + Environment.NewLine;
            // The inner joins here keep only export rows that have a live link, a workshop part
            // and a MEF designation in the list, so Exported counts each such row.
            query += @"SELECT Fk_Loc as Id ,COUNT(CASE WHEN et.Id IS NOT NULL THEN 1 ELSE NULL END) AS Exported  " + Environment.NewLine;
            // ExportedAndNotinSpB counts exported rows that carry a lot key but have no
            // mRealTimeStatusParent row for their workshop part.
            query += @",   COUNT(CASE WHEN mrst.CodeRp is null and et.FkLot is not null THEN 1 ELSE NULL END) AS ExportedAndNotinSpB" + Environment.NewLine;
            query += @" FROM  " + Environment.NewLine;
            query += @"			 mExportTable  et  " + Environment.NewLine;
            query += @"						JOIN fApp_BeW  ON fApp_BeW.FkExport = et.Id" + Environment.NewLine;
            query += @"						and fApp_BeW.State<> 'DELETE'	" + Environment.NewLine;
            // Here each designation is matched against the ';'-separated entries of @mefDes, as
            // the folder list splits it on ';'.
            query += @"						AND CHARINDEX(';' + fApp_BeW.MEF_DESIGNATION + ';', ';' + @mefDes + ';') > 0" + Environment.NewLine;
            query += @"						AND et.IsDel = 0" + Environment.NewLine;
            query += @"						JOIN pWorkshop pw " + Environment.NewLine;
            query += @"						ON fApp_BeW.FkDocCodeRP = pw.CodeRp " + Environment.NewLine;
            // Both sides are wrapped in ';' so only whole entries match: with @mefDes 'M1;M2' the
            // designation 'M2' gives ';M2;' inside ';M1;M2;' and matches, while 'M' gives ';M;'
            // and does not.
            query += @"						AND CHARINDEX(';' + pw.Designation + ';', ';' + @mefDes + ';') > 0" + Environment.NewLine;
            query += @"						left join mRealTimeStatusParent mrst on mrst.CodeRp = pw.CodeRp" + Environment.NewLine;
            query += @"GROUP BY Fk_Loc" + Environment.NewLine;
            query += @") AS exportedFiles ON exportedFiles.Id = exPath.Id " + Environment.NewLine;
            query += @"LEFT JOIN ( " + Environment.NewLine;
            query += @"     SELECT Fk_Loc as Id     " + Environment.NewLine;
            // NotExported adds 1 for each export row whose REFERENCE matches no live workshop
            // part.
            query += @"     ,      SUM(CASE WHEN pw3.CodeRp IS NULL THEN 1 ELSE 0 END) AS NotExported   " + Environment.NewLine;
            // NotNested counts rows with a matching part whose buy and make quantities sum to 0
            // and whose workshop validation is not 'Y'. With 0 and 0 and validation 'N' the row
            // counts; a NULL validation or a NULL quantity makes the test unknown, so the row is
            // not counted.
            query += @"		,      COUNT(CASE WHEN pw3.CodeRp IS NOT NULL AND (pw3.NbPartToBuy + pw3.NBPARTTOMAKE = 0 and mrst.ValidationWorkshop != 'Y' ) THEN 1 ELSE NULL END) AS NotNested   " + Environment.NewLine;
            query += @"     FROM mExportTable et   " + Environment.NewLine;
            query += @"     LEFT JOIN pWorkshop pw3 ON pw3.CodeRp = et.REFERENCE  AND pw3.IsDel = 0 " + Environment.NewLine;
            query += @"     LEFT JOIN ( " + Environment.NewLine;
            query += @"     SELECT  " + Environment.NewLine;
            // The four subqueries add the TEKLA_EE assignment quantities of PDM links 1 to 4,
            // leaving out blocks and logical parts. SUM over no rows is NULL and + with NULL is
            // NULL, so 4 + 2 + NULL + 1 gives NULL.
            query += @"     (SELECT SUM(aff.Quantity) " + Environment.NewLine;
            query += @"     FROM dbo.Paffectation aff " + Environment.NewLine;
            query += @"     INNER JOIN dbo.Pdocument d ON aff.ForeignKeyDoc = d.CodeRP and IsBlock = 0 and ISNULL(d.IsLogicalPart,0) != 1" + Environment.NewLine;
            // The manufacturing process value is the TEKLA_EE enum name inserted as text. It has
            // to stay equal to the literal 'TEKLA_EE' used in the later blocks and to the stored
            // ManufacturingProcess values.
            query += @"     WHERE ForeignKeyNomenManuf = pw.FkPdm1 AND ManufacturingProcess = '" + ManufacturingProcess.TEKLA_EE.ToString() + @"')  " + Environment.NewLine;
            query += @"     + (SELECT SUM(aff.Quantity) " + Environment.NewLine;
            query += @"     FROM dbo.Paffectation aff " + Environment.NewLine;
            query += @"     INNER JOIN dbo.Pdocument d ON aff.ForeignKeyDoc = d.CodeRP and IsBlock = 0 and ISNULL(d.IsLogicalPart,0) != 1" + Environment.NewLine;
            query += @"     WHERE ForeignKeyNomenManuf = pw.FkPdm2 AND ManufacturingProcess = '" + ManufacturingProcess.TEKLA_EE.ToString() + @"')  " + Environment.NewLine;
            query += @"     + (SELECT SUM(aff.Quantity) " + Environment.NewLine;
            query += @"     FROM dbo.Paffectation aff " + Environment.NewLine;
            query += @"     INNER JOIN dbo.Pdocument d ON aff.ForeignKeyDoc = d.CodeRP and IsBlock = 0 and ISNULL(d.IsLogicalPart,0) != 1" + Environment.NewLine;
            query += @"     WHERE ForeignKeyNomenManuf = pw.FkPdm3 AND ManufacturingProcess = '" + ManufacturingProcess.TEKLA_EE.ToString() + @"')  " + Environment.NewLine;
            query += @"     + (SELECT SUM(aff.Quantity) " + Environment.NewLine;
            query += @"     FROM dbo.Paffectation aff " + Environment.NewLine;
            query += @"     INNER JOIN dbo.Pdocument d ON aff.ForeignKeyDoc = d.CodeRP and IsBlock = 0 and ISNULL(d.IsLogicalPart,0) != 1" + Environment.NewLine;
            query += @"     WHERE ForeignKeyNomenManuf = pw.FkPdm4 AND ManufacturingProcess = '" + ManufacturingProcess.TEKLA_EE.ToString() + @"'))  AS QTY_TEKLA_DELETE_ONLY  " + Environment.NewLine;
            query += @"     ,  fm.Quantity AS QTY_ADD  " + Environment.NewLine;
            // QTY_DELETE_ONLY adds the MRelation quantity once to the sum of the matching
            // assignment quantities. With an fm quantity of 3 and assignment rows of 2 and 5 it
            // gives 3 + 7 = 10; with no assignments it gives 3.
            query += @"     , ISNULL(fm.Quantity, 0)+   ISNULL(SUM(aff.Quantity), 0) AS QTY_DELETE_ONLY  " + Environment.NewLine;
            query += @"     FROM mExportTable et  " + Environment.NewLine;
            query += @"     JOIN fApp_BeW  ON fApp_BeW.FkExport = et.Id and fApp_BeW.State <> 'DELETE'	 " + Environment.NewLine;
            query += @"     LEFT JOIN pWorkshop pw ON pw.CodeRP = fApp_BeW.FkDocCodeRP  AND pw.IsDel = 0 " + Environment.NewLine;
            // Only MRelation rows with no manufacturing plan or the TEKLA_EE plan are kept, and
            // the join also requires that the relation belongs to the part's first PDM link and to
            // the linked document.
            query += @"     LEFT JOIN(SELECT m.Quantity , m.CodeRp , m.FkNomenclature , m.NomenclatureOf , ManufacturingPlan   FROM MRelation m WHERE ManufacturingPlan is NULL OR ManufacturingPlan = '" + ManufacturingProcess.TEKLA_EE.ToString() + @"') fm " + Environment.NewLine;
            query += @"     on fm.FkNomenclature = pw.FkPdm1 and fm.NomenclatureOf = fApp_BeW.FkDocCodeRP " + Environment.NewLine;
            query += @"     AND ( ManufacturingPlan is NULL  OR ManufacturingPlan = '" + ManufacturingProcess.TEKLA_EE.ToString() + @"') " + Environment.NewLine;
            query += @"     LEFT JOIN dbo.Paffectation aff  " + Environment.NewLine;
            query += @"			on aff.ForeignKeyDoc = fApp_BeW.FkDocCodeRP " + Environment.NewLine;
            query += @"			and aff.ManufacturingProcess = '" + ManufacturingProcess.TEKLA_EE.ToString() + @"' " + Environment.NewLine;
            query += @"			and aff.ForeignKeyNomenManuf = fApp_BeW.FkNomenManuf " + Environment.NewLine;
            query += @"     left join mRealTimeStatusParent mrst on mrst.CodeRp = pw.CodeRp" + Environment.NewLine;
            query += @"     WHERE et.IsDel = 0  " + Environment.NewLine;
            query += @"     GROUP BY Fk_Loc, pw.CodeRp, fm.Quantity, pw.Designation ,pw.NbPartToBuy ,pw.NBPARTTOMAKE,pw.FkPdm1  " + Environment.NewLine;
            query += @"     ,pw.FkPdm2,pw.FkPdm3,pw.FkPdm4, REFERENCE , IndiceManuf ,mrst.CodeRp," + Environment.NewLine;
            query += @"	 mrst.ValidationWorkshop, pw.FkPdm5 , pw.FkPdm6, pw.FkPdm7, pw.FkPdm8" + Environment.NewLine;
            query += @" ) AS notExported ON notExported.Id = exPath.Id" + Environment.NewLine;
            query += @" LEFT JOIN (" + Environment.NewLine;
            query += @" SELECT ot.Fknode as Id ," + Environment.NewLine;
            query += @" (select SUM(QTY_DELETE_ONLY)  from" + Environment.NewLine;
            // Here the two quantities are added per joined row before summing, so an fm quantity
            // of 3 joined to assignment rows 2 and 5 gives (3 + 2) + (3 + 5) = 13. The outer
            // ISNULL turns an empty group into 0.
            query += @"  (SELECT ISNULL(SUM(ISNULL(fm.Quantity, 0) + ISNULL(aff.Quantity, 0)), 0) AS QTY_DELETE_ONLY" + Environment.NewLine;
            query += @"          FROM     mExportTable et" + Environment.NewLine;
            query += @"          JOIN dbo.fApp_BeW ON fApp_BeW.FkExport = et.Id AND fApp_BeW.State <> 'DELETE'" + Environment.NewLine;
            query += @"          LEFT JOIN dbo.pWorkshop pw ON pw.CodeRP = fApp_BeW.FkDocCodeRP AND pw.IsDel = 0" + Environment.NewLine;
            query += @"          LEFT JOIN ( SELECT m.Quantity, m.CodeRp , m.FkNomenclature , m.NomenclatureOf , ManufacturingPlan FROM MRelation m where ManufacturingPlan is NULL OR ManufacturingPlan = '" + ManufacturingProcess.TEKLA_EE.ToString() + @"'" + Environment.NewLine;
            query += @"          ) fm ON fm.FkNomenclature = pw.FkPdm1 AND fm.NomenclatureOf = fApp_BeW.FkDocCodeRP " + Environment.NewLine;
            query += @"          AND (ManufacturingPlan is NULL  OR ManufacturingPlan = '" + ManufacturingProcess.TEKLA_EE.ToString() + @"' ) " + Environment.NewLine;
            query += @"          LEFT JOIN dbo.Paffectation aff ON aff.ForeignKeyDoc = fApp_BeW.FkDocCodeRP" + Environment.NewLine;
            query += @"					AND aff.ManufacturingProcess = '" + ManufacturingProcess.TEKLA_EE.ToString() + @"'" + Environment.NewLine;
            query += @"					AND aff.ForeignKeyNomenManuf = fApp_BeW.FkNomenManuf" + Environment.NewLine;
            query += @"		  left join mRealTimeStatusParent mrst on mrst.CodeRp = pw.CodeRp" + Environment.NewLine;
            query += @"          WHERE    et.IsDel = 0 AND Fk_Loc = ot.Fknode" + Environment.NewLine;
            query += @"          GROUP BY Fk_Loc ,pw.Designation,pw.NbPartToBuy ,pw.NBPARTTOMAKE ,pw.FkPdm1 ,pw.FkPdm2 ,pw.FkPdm3 ,pw.FkPdm4  ,REFERENCE ,IndiceManuf ,mrst.ValidationWorkshop  ,pw.FkPdm5 ,pw.FkPdm6 ,pw.FkPdm7 ,pw.FkPdm8" + Environment.NewLine;
            query += @"  ) v) AS QTY_DELETE_ONLY_TOTAL  ," + Environment.NewLine;
            query += @" (select SUM(QTY_TEKLA_DELETE_ONLY)  from" + Environment.NewLine;
            // For PART rows the eight subqueries add the TEKLA_EE assignment quantities of PDM
            // links 1 to 8; any other type yields NULL, which the outer SUM skips.
            query += @"  (SELECT CASE WHEN TYPE = 'PART' THEN (SELECT SUM(aff.Quantity) FROM dbo.Paffectation aff  WHERE ForeignKeyNomenManuf = pw.FkPdm1 AND ManufacturingProcess = 'TEKLA_EE') + (SELECT SUM(aff.Quantity) FROM dbo.Paffectation aff WHERE ForeignKeyNomenManuf = pw.FkPdm2 AND ManufacturingProcess = 'TEKLA_EE')  + (SELECT  SUM(aff.Quantity)  FROM dbo.Paffectation aff WHERE ForeignKeyNomenManuf = pw.FkPdm3 AND ManufacturingProcess = 'TEKLA_EE')+ (SELECT SUM(aff.Quantity) FROM dbo.Paffectation aff  WHERE ForeignKeyNomenManuf = pw.FkPdm4 AND ManufacturingProcess = 'TEKLA_EE') + (SELECT  SUM(aff.Quantity) FROM dbo.Paffectation aff WHERE ForeignKeyNomenManuf = pw.FkPdm5 AND ManufacturingProcess = 'TEKLA_EE') + (SELECT SUM(aff.Quantity)FROM dbo.Paffectation aff WHERE ForeignKeyNomenManuf = pw.FkPdm6 AND ManufacturingProcess = 'TEKLA_EE')+ (SELECT SUM(aff.Quantity) FROM dbo.Paffectation aff WHERE ForeignKeyNomenManuf = pw.FkPdm7 AND ManufacturingProcess = 'TEKLA_EE') + (SELECT SUM(aff.Quantity) FROM dbo.Paffectation aff WHERE ForeignKeyNomenManuf = pw.FkPdm8 AND ManufacturingProcess = 'TEKLA_EE') ELSE NULL END AS QTY_TEKLA_DELETE_ONLY" + Environment.NewLine;
            query += @" FROM    mExportTable et" + Environment.NewLine;
            query += @" JOIN dbo.fApp_BeW ON fApp_BeW.FkExport = et.Id AND fApp_BeW.State <> 'DELETE'" + Environment.NewLine;
            query += @" LEFT JOIN dbo.pWorkshop pw ON pw.CodeRP = fApp_BeW.FkDocCodeRP AND pw.IsDel = 0" + Environment.NewLine;
            query += @" LEFT JOIN ( Select * From (SELECT m.Quantity ,m.NomenclatureOf ,  m.CodeRp , m.FkNomenclature , ManufacturingPlan , 'PDM1' [idx] FROM dbo.MRelation m where ManufacturingPlan is NULL OR ManufacturingPlan = 'TEKLA_EE') fm1 PIVOT (min(idx) for Quantity in (pdm1,pdm2,pdm3,pdm4,pdm5,pdm6,pdm7,pdm8 , CodeRp, FkNomenclature,NomenclatureOf,ManufacturingPlan)) t) fm" + Environment.NewLine;
            query += @"" + Environment.NewLine;
            query += @" ON (pw.FkPdm1=fm.pdm1 OR pw.FkPdm2=fm.pdm2 OR pw.FkPdm3=fm.pdm3 OR pw.FkPdm4=fm.pdm4 OR pw.FkPdm5=fm.pdm5 OR pw.FkPdm6=fm.pdm6 OR pw.FkPdm7=fm.pdm7 OR pw.FkPdm8=fm.pdm8)" + Environment.NewLine;
            query += @" AND ( ManufacturingPlan is NULL  OR ManufacturingPlan = 'TEKLA_EE' ) AND (TYPE = 'PART' OR fm.[PDM] is NOt NULL)" + Environment.NewLine;
            query += @" LEFT JOIN dbo.Paffectation aff ON aff.ForeignKeyDoc = fApp_BeW.FkDocCodeRP AND aff.ManufacturingProcess = 'TEKLA_EE'" + Environment.NewLine;
            query += @" AND aff.ForeignKeyNomenManuf = fApp_BeW.FkNomenManuf" + Environment.NewLine;
            query += @" WHERE     et.IsDel = 0 AND Fk_Loc = ot.Fknode AND(TYPE = 'PART' OR fm.[PDM] is NOt NULL)" + Environment.NewLine;
            query += @" GROUP BY Fk_Loc ,TYPE,pw.Designation,pw.NbPartToBuy ,pw.NBPARTTOMAKE ," + Environment.NewLine;
            query += @" pw.FkPdm1 ,pw.FkPdm2 ,pw.FkPdm3 ,pw.FkPdm4  ,REFERENCE ,IndiceManuf ,mrst.ValidationWorkshop  ,pw.FkPdm5 ,pw.FkPdm6 ,pw.FkPdm7 ,pw.FkPdm8" + Environment.NewLine;
            // DELETEONLY is keyed by mOrderTable.Fknode. Its inner totals are limited to export
            // rows whose Fk_Loc matches that node.
            query += @" ) v) AS QTY_TEKLA_DELETE_ONLY_TOTAL FROM mOrderTable ot WHERE ot.IsDelete = 0) AS DELETEONLY ON DELETEONLY.Id = exPath.Id" + Environment.NewLine;
            // ADD_DELETEONLY follows the same pattern as DELETEONLY and adds up QTY_ADD across the
            // live export rows of that node.
            query += @" LEFT JOIN (SELECT ot.FkNode as Id" + Environment.NewLine;
            // The outer SUM adds the per-part QTY_ADD values computed for export rows of the node;
            // it is NULL when every value is NULL or no row matches.
            query += @" ,(select SUM(QTY_ADD)  from" + Environment.NewLine;
            query += @" (SELECT ISNULL(SUM(fm.Quantity), 0) + ISNULL(SUM(aff.Quantity), 0) AS QTY_DELETE_ONLY" + Environment.NewLine;
            // fm.Quantity is a grouping column, so QTY_ADD is the single relation quantity of each
            // group, or NULL when the part has no TEKLA_EE or planless relation.
            query += @" , fm.Quantity AS QTY_ADD" + Environment.NewLine;
            query += @" FROM mExportTable et" + Environment.NewLine;
            query += @" JOIN dbo.fApp_BeW ON fApp_BeW.FkExport = et.Id AND fApp_BeW.State <> 'DELETE'	" + Environment.NewLine;
            query += @" LEFT JOIN dbo.pWorkshop pw ON pw.CodeRP = fApp_BeW.FkDocCodeRP AND pw.IsDel = 0" + Environment.NewLine;
            query += @" LEFT JOIN (SELECT m.Quantity, m.CodeRp, m.FkNomenclature, m.NomenclatureOf, ManufacturingPlan FROM MRelation m" + Environment.NewLine;
            query += @" WHERE ManufacturingPlan IS NULL OR ManufacturingPlan = 'TEKLA_EE') fm ON fm.FkNomenclature = pw.FkPdm1" + Environment.NewLine;
            query += @" AND fm.NomenclatureOf = fApp_BeW.FkDocCodeRP" + Environment.NewLine;
            query += @" AND (ManufacturingPlan IS NULL OR ManufacturingPlan = 'TEKLA_EE')	" + Environment.NewLine;
            query += @" LEFT JOIN dbo.Paffectation aff ON aff.ForeignKeyDoc = fApp_BeW.FkDocCodeRP" + Environment.NewLine;
            query += @" AND aff.ManufacturingProcess = 'TEKLA_EE'" + Environment.NewLine;
            query += @" AND aff.ForeignKeyNomenManuf = fApp_BeW.FkNomenManuf" + Environment.NewLine;
            // The Fk_Loc = ot.FkNode condition ties this correlated subquery to the current order
            // node, so each node adds up only its own live export rows.
            query += @" WHERE et.IsDel = 0 AND Fk_Loc = ot.FkNode" + Environment.NewLine;
            query += @" GROUP BY Fk_Loc" + Environment.NewLine;
            query += @" , pw.CodeRp" + Environment.NewLine;
            query += @" ,fm.Quantity" + Environment.NewLine;
            query += @" ,pw.Designation" + Environment.NewLine;
            query += @" ,pw.NbPartToBuy" + Environment.NewLine;
            query += @" ,pw.NBPARTTOMAKE" + Environment.NewLine;
            query += @" ,pw.FkPdm1" + Environment.NewLine;
            query += @" ,pw.FkPdm2" + Environment.NewLine;
            query += @" ,pw.FkPdm3" + Environment.NewLine;
            query += @" ,pw.FkPdm4" + Environment.NewLine;
            query += @" ,REFERENCE" + Environment.NewLine;
            query += @" ,IndiceManuf" + Environment.NewLine;
            query += @" ,pw.FkPdm5" + Environment.NewLine;
            query += @" ,pw.FkPdm6" + Environment.NewLine;
            query += @" ,pw.FkPdm7" + Environment.NewLine;
            query += @" ,pw.FkPdm8" + Environment.NewLine;
            query += @" ) v) AS QTY_ADD_TOTAL" + Environment.NewLine;
            query += @" FROM mOrderTable ot WHERE ot.IsDelete = 0) AS ADD_DELETEONLY ON ADD_DELETEONLY.Id = exPath.Id" + Environment.NewLine;



            // The query runs on the main PLM connection only; unlike the two removal methods, this
            // method takes no connection argument.
            var cmd = ConnexionManager.PlmMain.GetCommand(query);
            // The one @mefDes value feeds the folder list function, the designation filters on the
            // link and on the workshop part, so all three see the same ';'-separated list.
            ConnexionManager.PlmMain.AddParameter(cmd, "@mefDes", mefDes);
            // The result rows are filled into sp_dt through the out parameter, one row per export
            // folder unless a joined block returns several rows for the same Id.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out sp_dt, false);
            return sp_dt;
        }
    }
}
