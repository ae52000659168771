/*
 * Builds and runs SQL queries that list rows of NfpStakeTable. Each row carries part data from
 * PartTable, quantities and dimensions from the stake row, an assembly flag and two counts of
 * member rows, and each method filters by a different key. Each method assembles its query text
 * piece by piece, binds one integer parameter and runs the command through a ConnexionManager
 * connection. It then wraps the filled SP_DataTable in a PartTool_Table. Every call also replaces
 * the shared static dataAdapter, so the adapter held at any time belongs to whichever method ran
 * last.
 */
using System;
using ValvoNia.Base;
using System.Data;
using NormeLin.Base;

namespace NormeLin.Plm.PartTool
{
    public static partial class PartTool_Factory
    {
        /// <summary>
        /// Returns the stake rows whose A.ComId equals comId and whose IGR, converted to an
        /// integer, matches the material-group token. fromArchive selects the connection through
        /// ConnexionManager.Plm; every other method in this file runs on PlmMain instead.
        /// </summary>
        public static PartTool_Table GetByComId(int comId, bool fromArchive = false)
        {
            // The text grows by concatenation, and each piece ends with Environment.NewLine so
            // clauses stay apart. Without it, "FROM NfpStakeTable AS AA" would run straight into
            // the next join and read "AALEFT OUTER JOIN".
            string cmdText = "";

            // DISTINCT collapses rows that agree in every selected column, which the left joins
            // below can produce when one key matches several rows.
            cmdText += "SELECT DISTINCT AA.ClFinObj AS ART_ID," + Environment.NewLine;
            cmdText += "    A.PlanNo  AS PLANNO," + Environment.NewLine;
            cmdText += "    A.ConstrNumber AS ConstrNumber," + Environment.NewLine;
            cmdText += "    AA.Placing AS Placing," + Environment.NewLine;
            cmdText += "    Art.PartNumber AS PartNumber," + Environment.NewLine;
            cmdText += "    Art.Identification AS Identification," + Environment.NewLine;
            cmdText += "    Art.ArtDescription AS ArtDescription," + Environment.NewLine;
            cmdText += "    AA.LATLEN AS LATLEN," + Environment.NewLine;
            cmdText += "    AA.LATPRC AS LATPRC," + Environment.NewLine;
            cmdText += "    AA.WEBWID AS WEBWID," + Environment.NewLine;
            cmdText += "    AA.WEBLEN AS WEBLEN," + Environment.NewLine;
            // TMPQ is returned under the name NESTQTY, while NETQTY and REFQTY keep their own
            // column names in the result.
            cmdText += "    AA.TMPQ AS NESTQTY," + Environment.NewLine;
            cmdText += "    AA.NETQTY," + Environment.NewLine;
            cmdText += "    AA.REFQTY," + Environment.NewLine;
            cmdText += "    AA.GROSSQTY AS GROSSQTY," + Environment.NewLine;
            cmdText += "    {MATUNIT} AS TMPUNIT," + Environment.NewLine;
            // BomQty is exposed to callers as QP.
            cmdText += "    AA.BomQty AS QP,"  + Environment.NewLine;

            cmdText += "    B.IsAssembly AS IsAssembly," + Environment.NewLine;
            // Counts NfpMemberTable rows whose AssId equals this stake row's REPART; inside the
            // subquery, A names the subquery's own table. For REPART 7 with three such member
            // rows, CountProcessess is 3.
            cmdText += "    (SELECT COUNT(*) FROM dbo.NfpMemberTable A WHERE A.AssId = AA.REPART) AS CountProcessess," + Environment.NewLine;
            // The same count limited to member rows with no DrawingNumber: if one of those three
            // rows has a null DrawingNumber, this yields 1. COUNT(*) returns 0 rather than NULL
            // when nothing matches.
            cmdText += "    (SELECT COUNT(*) FROM dbo.NfpMemberTable A WHERE A.AssId = AA.REPART AND A.DrawingNumber IS NULL) AS CountProcessessWithoutDwg," + Environment.NewLine;

            cmdText += "    AA.NfpMemberTableId AS NfpMemberTableId," + Environment.NewLine;
            // REPART closes the select list and carries no trailing comma, so a column added after
            // it needs a comma added here.
            cmdText += "    AA.REPART AS REPART" + Environment.NewLine;
            cmdText += "FROM NfpStakeTable AS AA" + Environment.NewLine;

            // Left outer joins keep every stake row even when no part or member matches; the Art
            // and B columns then come back as NULL.
            cmdText += "LEFT OUTER JOIN PartTable AS Art ON (Art.ArtId = AA.ClFinObj)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN NfpMemberTable AS B ON (B.NfpMemberTableId = AA.NfpMemberTableId)" + Environment.NewLine;
            // E, F and H contribute no selected column; any extra matches they yield collapse
            // under DISTINCT.
            cmdText += "LEFT OUTER JOIN NomenclatureGroupTable AS E ON (E.NomenclatureGroupTableId = B.NomenclatureGroupTableId)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN TREATMENTTABLE AS F ON (F.TREATMENTID = B.TREATMENTID)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN TELOWER AS H ON (H.TELOWERID = B.TELOWERID)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN COMSTROWMAP AS P ON (P.COMSTROWID = A.COMSTROWID)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN COMSTROW AS Q ON (Q.COMSTROWID = P.COMSTROWID2)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN COMSTR AS R ON (R.COMSTRID = Q.COMSTRID)" + Environment.NewLine;
            // comId reaches the query only through the @ComId parameter, never as text.
            // CONVERT(INT, IGR) makes the comparison numeric, and in SQL Server an IGR value that
            // cannot convert raises an error for the whole query.
            cmdText += "WHERE A.ComId = @ComId AND CONVERT(INT, IGR) = {MatGroup}{OrderByClause}" + Environment.NewLine;

            // Creating the command, adding the parameter and executing it each pass the same
            // fromArchive flag to ConnexionManager.Plm.
            var cmd = ConnexionManager.Plm(fromArchive).GetCommand(cmdText);
            // Bound as DbType.Int32, matching the int argument.
            ConnexionManager.Plm(fromArchive).AddParameter(cmd, "@ComId", System.Data.DbType.Int32, comId);
            // sql starts as null and is filled through the ref argument by
            // GetSPTableEtDataAdapter.
            SP_DataTable sql = null;
            // The returned adapter goes into the shared static dataAdapter and replaces whatever
            // an earlier call of any method here left there.
            dataAdapter = ConnexionManager.Plm(fromArchive).GetSPTableEtDataAdapter(cmd, ref sql);
            // The filled table is wrapped in PartTool_Table, which is what callers receive.
            return new PartTool_Table(sql);
        }

        /// <summary>
        /// Returns the stake rows tied to the Mefistotoplan entry mefId. TMPUNIT is read from the
        /// part's AX_PART_MATERIAL_TYPE rather than from a token.
        /// </summary>
        public static PartTool_Table GetForFabjobScreen(int mefId)
        {
            string cmdText = "";

            cmdText += "SELECT DISTINCT AA.ClFinObj AS ART_ID," + Environment.NewLine;
            cmdText += "    A.PlanNo  AS PLANNO," + Environment.NewLine;
            cmdText += "    A.ConstrNumber AS ConstrNumber," + Environment.NewLine;
            cmdText += "    AA.Placing AS Placing," + Environment.NewLine;
            cmdText += "    Art.PartNumber AS PartNumber," + Environment.NewLine;
            cmdText += "    Art.Identification AS Identification," + Environment.NewLine;
            cmdText += "    Art.ArtDescription AS ArtDescription," + Environment.NewLine;
            cmdText += "    AA.LATLEN AS LATLEN," + Environment.NewLine;
            cmdText += "    AA.LATPRC AS LATPRC," + Environment.NewLine;
            cmdText += "    AA.WEBWID AS WEBWID," + Environment.NewLine;
            cmdText += "    AA.WEBLEN AS WEBLEN," + Environment.NewLine;
            cmdText += "    AA.TMPQ AS NESTQTY," + Environment.NewLine;
            cmdText += "    AA.NETQTY," + Environment.NewLine;
            cmdText += "    AA.REFQTY," + Environment.NewLine;
            cmdText += "    AA.GROSSQTY AS GROSSQTY," + Environment.NewLine;
            // Unlike the other queries, the unit comes straight from PartTable's
            // AX_PART_MATERIAL_TYPE, which is the same column this method's WHERE clause tests.
            cmdText += "    Art.AX_PART_MATERIAL_TYPE AS TMPUNIT," + Environment.NewLine;
            cmdText += "    AA.BomQty AS QP," + Environment.NewLine;

            cmdText += "    B.IsAssembly AS IsAssembly," + Environment.NewLine;
            cmdText += "    (SELECT COUNT(*) FROM dbo.NfpMemberTable A WHERE A.AssId = AA.REPART) AS CountProcessess," + Environment.NewLine;
            cmdText += "    (SELECT COUNT(*) FROM dbo.NfpMemberTable A WHERE A.AssId = AA.REPART AND A.DrawingNumber IS NULL) AS CountProcessessWithoutDwg," + Environment.NewLine;

            cmdText += "    AA.NfpMemberTableId AS NfpMemberTableId," + Environment.NewLine;
            cmdText += "    AA.REPART AS REPART" + Environment.NewLine;
            cmdText += "FROM NfpStakeTable AS AA" + Environment.NewLine;

            cmdText += "LEFT OUTER JOIN PartTable AS Art ON (Art.ArtId = AA.ClFinObj)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN NfpMemberTable AS B ON (B.NfpMemberTableId = AA.NfpMemberTableId)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN NomenclatureGroupTable AS E ON (E.NomenclatureGroupTableId = B.NomenclatureGroupTableId)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN TREATMENTTABLE AS F ON (F.TREATMENTID = B.TREATMENTID)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN TELOWER AS H ON (H.TELOWERID = B.TELOWERID)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN COMSTROWMAP AS P ON (P.COMSTROWID = A.COMSTROWID)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN COMSTROW AS Q ON (Q.COMSTROWID = P.COMSTROWID2)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN COMSTR AS R ON (R.COMSTRID = Q.COMSTRID)" + Environment.NewLine;

            // The inner join drops every row that has no Mefistotoplan entry with MEFID equal to
            // @MefId and the same plan, revision, COMSTRPLANID and project. The mefId filter is
            // applied here, not in WHERE.
            cmdText += "INNER JOIN Mefistotoplan AS MEF ON (MEF.PlaId = A.PlaId" + Environment.NewLine;
            cmdText += "    AND MEF.NoRevision = A.NoRevision" + Environment.NewLine;
            cmdText += "    AND MEF.COMSTRPLANID = A.COMSTRPLANID" + Environment.NewLine;
            cmdText += "    AND MEF.ProjectID = A.ProjectID" + Environment.NewLine;
            cmdText += "    AND MEF.MEFID = @MefId)" + Environment.NewLine;

            // Testing a column of the left-joined Art also drops stake rows that have no matching
            // part, because NULL never equals a value.
            cmdText += "WHERE Art.AX_PART_MATERIAL_TYPE = {MatGroup}{OrderByClause}" + Environment.NewLine;

            // Always runs on PlmMain, with no archive choice.
            var cmd = ConnexionManager.PlmMain.GetCommand(cmdText);
            // Uses AddIntParameter rather than AddParameter with a DbType to bind mefId as an
            // integer.
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@MefId", mefId);

            SP_DataTable sql = null;
            // As in every method here, this overwrites the shared dataAdapter with the adapter of
            // this query.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref sql);
            return new PartTool_Table(sql);
        }

        /// <summary>
        /// Returns the stake rows whose A.NoImport equals noImport, with the same IGR
        /// material-group test as GetByComId.
        /// </summary>
        public static PartTool_Table GetForImportNumber(int noImport)
        {
            string cmdText = "";

            cmdText += "SELECT DISTINCT AA.ClFinObj AS ART_ID," + Environment.NewLine;
            cmdText += "    A.PlanNo  AS PLANNO," + Environment.NewLine;
            cmdText += "    A.ConstrNumber AS ConstrNumber," + Environment.NewLine;
            cmdText += "    AA.Placing AS Placing," + Environment.NewLine;
            cmdText += "    Art.PartNumber AS PartNumber," + Environment.NewLine;
            cmdText += "    Art.Identification AS Identification," + Environment.NewLine;
            cmdText += "    Art.ArtDescription AS ArtDescription," + Environment.NewLine;
            cmdText += "    AA.LATLEN AS LATLEN," + Environment.NewLine;
            cmdText += "    AA.LATPRC AS LATPRC," + Environment.NewLine;
            cmdText += "    AA.WEBWID AS WEBWID," + Environment.NewLine;
            cmdText += "    AA.WEBLEN AS WEBLEN," + Environment.NewLine;
            cmdText += "    AA.TMPQ AS NESTQTY," + Environment.NewLine;
            cmdText += "    AA.NETQTY," + Environment.NewLine;
            cmdText += "    AA.REFQTY," + Environment.NewLine;
            cmdText += "    AA.GROSSQTY AS GROSSQTY," + Environment.NewLine;
            cmdText += "    {MATUNIT} AS TMPUNIT," + Environment.NewLine;
            cmdText += "    AA.BomQty AS QP," + Environment.NewLine;

            cmdText += "    B.IsAssembly AS IsAssembly," + Environment.NewLine;
            cmdText += "    (SELECT COUNT(*) FROM dbo.NfpMemberTable A WHERE A.AssId = AA.REPART) AS CountProcessess," + Environment.NewLine;
            cmdText += "    (SELECT COUNT(*) FROM dbo.NfpMemberTable A WHERE A.AssId = AA.REPART AND A.DrawingNumber IS NULL) AS CountProcessessWithoutDwg," + Environment.NewLine;

            cmdText += "    AA.NfpMemberTableId AS NfpMemberTableId," + Environment.NewLine;
            cmdText += "    AA.REPART AS REPART" + Environment.NewLine;
            cmdText += "FROM NfpStakeTable AS AA" + Environment.NewLine;

            cmdText += "LEFT OUTER JOIN PartTable AS Art ON (Art.ArtId = AA.ClFinObj)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN NfpMemberTable AS B ON (B.NfpMemberTableId = AA.NfpMemberTableId)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN NomenclatureGroupTable AS E ON (E.NomenclatureGroupTableId = B.NomenclatureGroupTableId)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN TREATMENTTABLE AS F ON (F.TREATMENTID = B.TREATMENTID)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN TELOWER AS H ON (H.TELOWERID = B.TELOWERID)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN COMSTROWMAP AS P ON (P.COMSTROWID = A.COMSTROWID)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN COMSTROW AS Q ON (Q.COMSTROWID = P.COMSTROWID2)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN COMSTR AS R ON (R.COMSTRID = Q.COMSTRID)" + Environment.NewLine;
            // Only the filter column differs from GetProject's text; the select list and joins are
            // repeated verbatim.
            cmdText += "WHERE A.NoImport = @NoImport AND CONVERT(INT, IGR) = {MatGroup}{OrderByClause}" + Environment.NewLine;

            var cmd = ConnexionManager.PlmMain.GetCommand(cmdText);
            // noImport is bound as the integer @NoImport and never spliced into the text.
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@NoImport", noImport);

            SP_DataTable sql = null;
            // Replaces the shared dataAdapter, like the other methods.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref sql);
            return new PartTool_Table(sql);
        }

        /// <summary>
        /// Builds the same text as GetByComId but always runs it on PlmMain, with no fromArchive
        /// choice.
        /// </summary>
        public static PartTool_Table GetForProject(int comId)
        {
            string cmdText = "";

            cmdText += "SELECT DISTINCT AA.ClFinObj AS ART_ID," + Environment.NewLine;
            cmdText += "    A.PlanNo  AS PLANNO," + Environment.NewLine;
            cmdText += "    A.ConstrNumber AS ConstrNumber," + Environment.NewLine;
            cmdText += "    AA.Placing AS Placing," + Environment.NewLine;
            cmdText += "    Art.PartNumber AS PartNumber," + Environment.NewLine;
            cmdText += "    Art.Identification AS Identification," + Environment.NewLine;
            cmdText += "    Art.ArtDescription AS ArtDescription," + Environment.NewLine;
            cmdText += "    AA.LATLEN AS LATLEN," + Environment.NewLine;
            cmdText += "    AA.LATPRC AS LATPRC," + Environment.NewLine;
            cmdText += "    AA.WEBWID AS WEBWID," + Environment.NewLine;
            cmdText += "    AA.WEBLEN AS WEBLEN," + Environment.NewLine;
            cmdText += "    AA.TMPQ AS NESTQTY," + Environment.NewLine;
            cmdText += "    AA.NETQTY," + Environment.NewLine;
            cmdText += "    AA.REFQTY," + Environment.NewLine;
            cmdText += "    AA.GROSSQTY AS GROSSQTY," + Environment.NewLine;
            cmdText += "    {MATUNIT} AS TMPUNIT," + Environment.NewLine;
            cmdText += "    AA.BomQty AS QP," + Environment.NewLine;

            cmdText += "    B.IsAssembly AS IsAssembly," + Environment.NewLine;
            cmdText += "    (SELECT COUNT(*) FROM dbo.NfpMemberTable A WHERE A.AssId = AA.REPART) AS CountProcessess," + Environment.NewLine;
            cmdText += "    (SELECT COUNT(*) FROM dbo.NfpMemberTable A WHERE A.AssId = AA.REPART AND A.DrawingNumber IS NULL) AS CountProcessessWithoutDwg," + Environment.NewLine;

            cmdText += "    AA.NfpMemberTableId AS NfpMemberTableId," + Environment.NewLine;
            cmdText += "    AA.REPART AS REPART" + Environment.NewLine;
            cmdText += "FROM NfpStakeTable AS AA" + Environment.NewLine;

            cmdText += "LEFT OUTER JOIN PartTable AS Art ON (Art.ArtId = AA.ClFinObj)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN NfpMemberTable AS B ON (B.NfpMemberTableId = AA.NfpMemberTableId)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN NomenclatureGroupTable AS E ON (E.NomenclatureGroupTableId = B.NomenclatureGroupTableId)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN TREATMENTTABLE AS F ON (F.TREATMENTID = B.TREATMENTID)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN TELOWER AS H ON (H.TELOWERID = B.TELOWERID)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN COMSTROWMAP AS P ON (P.COMSTROWID = A.COMSTROWID)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN COMSTROW AS Q ON (Q.COMSTROWID = P.COMSTROWID2)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN COMSTR AS R ON (R.COMSTRID = Q.COMSTRID)" + Environment.NewLine;
            // This filter matches GetByComId's word for word. Each method builds its own copy of
            // the string, so a change to one query is not carried to the others.
            cmdText += "WHERE A.ComId = @ComId AND CONVERT(INT, IGR) = {MatGroup}{OrderByClause}" + Environment.NewLine;

            var cmd = ConnexionManager.PlmMain.GetCommand(cmdText);
            // Same Int32 binding of @ComId as in GetByComId.
            ConnexionManager.PlmMain.AddParameter(cmd, "@ComId", System.Data.DbType.Int32, comId);
            SP_DataTable sql = null;
            // Replaces the shared dataAdapter and fills sql through the ref argument.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref sql);
            return new PartTool_Table(sql);
        }


        /// <summary>
        /// Returns the stake rows linked through Mefistotoplan to the entry whose MefId equals
        /// dwgId. The argument is compared with MefId, not with any drawing column.
        /// </summary>
        public static PartTool_Table GetForDrawing(int dwgId)
        {
            string cmdText = "";

            cmdText += "SELECT DISTINCT AA.ClFinObj AS ART_ID," + Environment.NewLine;
            cmdText += "    A.PlanNo  AS PLANNO," + Environment.NewLine;
            cmdText += "    A.ConstrNumber AS ConstrNumber," + Environment.NewLine;
            cmdText += "    AA.Placing AS Placing," + Environment.NewLine;
            cmdText += "    Art.PartNumber AS PartNumber," + Environment.NewLine;
            cmdText += "    Art.Identification AS Identification," + Environment.NewLine;
            cmdText += "    Art.ArtDescription AS ArtDescription," + Environment.NewLine;
            cmdText += "    AA.LATLEN AS LATLEN," + Environment.NewLine;
            cmdText += "    AA.LATPRC AS LATPRC," + Environment.NewLine;
            cmdText += "    AA.WEBWID AS WEBWID," + Environment.NewLine;
            cmdText += "    AA.WEBLEN AS WEBLEN," + Environment.NewLine;
            cmdText += "    AA.TMPQ AS NESTQTY," + Environment.NewLine;
            cmdText += "    AA.NETQTY," + Environment.NewLine;
            cmdText += "    AA.REFQTY," + Environment.NewLine;
            cmdText += "    AA.GROSSQTY AS GROSSQTY," + Environment.NewLine;
            cmdText += "    {MATUNIT} AS TMPUNIT," + Environment.NewLine;
            cmdText += "    AA.BomQty AS QP," + Environment.NewLine;

            cmdText += "    B.IsAssembly AS IsAssembly," + Environment.NewLine;
            cmdText += "    (SELECT COUNT(*) FROM dbo.NfpMemberTable A WHERE A.AssId = AA.REPART) AS CountProcessess," + Environment.NewLine;
            cmdText += "    (SELECT COUNT(*) FROM dbo.NfpMemberTable A WHERE A.AssId = AA.REPART AND A.DrawingNumber IS NULL) AS CountProcessessWithoutDwg," + Environment.NewLine;

            cmdText += "    AA.NfpMemberTableId AS NfpMemberTableId," + Environment.NewLine;
            cmdText += "    AA.REPART AS REPART" + Environment.NewLine;
            cmdText += "FROM NfpStakeTable AS AA" + Environment.NewLine;

            cmdText += "LEFT OUTER JOIN PartTable AS Art ON (Art.ArtId = AA.ClFinObj)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN NfpMemberTable AS B ON (B.NfpMemberTableId = AA.NfpMemberTableId)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN NomenclatureGroupTable AS E ON (E.NomenclatureGroupTableId = B.NomenclatureGroupTableId)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN TREATMENTTABLE AS F ON (F.TREATMENTID = B.TREATMENTID)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN TELOWER AS H ON (H.TELOWERID = B.TELOWERID)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN COMSTROWMAP AS P ON (P.COMSTROWID = A.COMSTROWID)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN COMSTROW AS Q ON (Q.COMSTROWID = P.COMSTROWID2)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN COMSTR AS R ON (R.COMSTRID = Q.COMSTRID)" + Environment.NewLine;
            // Placing @DwgId inside the inner join condition filters the same way a WHERE term
            // would. Only rows with a Mefistotoplan entry for that id and the same plan, project,
            // COMSTRPLANID and revision survive.
            cmdText += "INNER JOIN Mefistotoplan AS M ON (M.MefId = @DwgId AND" + Environment.NewLine;
            cmdText += "    M.PlaId = A.PlaId AND" + Environment.NewLine;
            cmdText += "    M.ProjectID = A.ProjectID AND" + Environment.NewLine;
            cmdText += "    M.COMSTRPLANID = A.COMSTRPLANID AND" + Environment.NewLine;
            cmdText += "    M.NoRevision = A.NoRevision)" + Environment.NewLine;
            // Only the IGR material-group test stays in WHERE. GetForFabjobScreen, which has a
            // similar join, filters on AX_PART_MATERIAL_TYPE instead.
            cmdText += "WHERE CONVERT(INT, IGR) = {MatGroup}{OrderByClause}" + Environment.NewLine;

            var cmd = ConnexionManager.PlmMain.GetCommand(cmdText);
            // dwgId is bound as the Int32 parameter @DwgId.
            ConnexionManager.PlmMain.AddParameter(cmd, "@DwgId", System.Data.DbType.Int32, dwgId);
            SP_DataTable sql = null;
            // Replaces the shared dataAdapter with this query's adapter.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref sql);
            return new PartTool_Table(sql);
        }

        /// <summary>
        /// Returns the stake rows whose REPART equals assId.
        /// </summary>
        public static PartTool_Table GetForAssembly(int assId)
        {
            string cmdText = "";

            cmdText += "SELECT DISTINCT AA.ClFinObj AS ART_ID," + Environment.NewLine;
            cmdText += "    A.PlanNo  AS PLANNO," + Environment.NewLine;
            cmdText += "    A.ConstrNumber AS ConstrNumber," + Environment.NewLine;
            cmdText += "    AA.Placing AS Placing," + Environment.NewLine;
            cmdText += "    Art.PartNumber AS PartNumber," + Environment.NewLine;
            cmdText += "    Art.Identification AS Identification," + Environment.NewLine;
            cmdText += "    Art.ArtDescription AS ArtDescription," + Environment.NewLine;
            cmdText += "    AA.LATLEN AS LATLEN," + Environment.NewLine;
            cmdText += "    AA.LATPRC AS LATPRC," + Environment.NewLine;
            cmdText += "    AA.WEBWID AS WEBWID," + Environment.NewLine;
            cmdText += "    AA.WEBLEN AS WEBLEN," + Environment.NewLine;
            cmdText += "    AA.TMPQ AS NESTQTY," + Environment.NewLine;
            cmdText += "    AA.NETQTY," + Environment.NewLine;
            cmdText += "    AA.REFQTY," + Environment.NewLine;
            cmdText += "    AA.GROSSQTY AS GROSSQTY," + Environment.NewLine;
            cmdText += "    {MATUNIT} AS TMPUNIT," + Environment.NewLine;
            cmdText += "    AA.BomQty AS QP," + Environment.NewLine;

            cmdText += "    B.IsAssembly AS IsAssembly," + Environment.NewLine;
            cmdText += "    (SELECT COUNT(*) FROM dbo.NfpMemberTable A WHERE A.AssId = AA.REPART) AS CountProcessess," + Environment.NewLine;
            cmdText += "    (SELECT COUNT(*) FROM dbo.NfpMemberTable A WHERE A.AssId = AA.REPART AND A.DrawingNumber IS NULL) AS CountProcessessWithoutDwg," + Environment.NewLine;

            cmdText += "    AA.NfpMemberTableId AS NfpMemberTableId," + Environment.NewLine;
            cmdText += "    AA.REPART AS REPART" + Environment.NewLine;
            cmdText += "FROM NfpStakeTable AS AA" + Environment.NewLine;

            cmdText += "LEFT OUTER JOIN PartTable AS Art ON (Art.ArtId = AA.ClFinObj)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN NfpMemberTable AS B ON (B.NfpMemberTableId = AA.NfpMemberTableId)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN NomenclatureGroupTable AS E ON (E.NomenclatureGroupTableId = B.NomenclatureGroupTableId)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN TREATMENTTABLE AS F ON (F.TREATMENTID = B.TREATMENTID)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN TELOWER AS H ON (H.TELOWERID = B.TELOWERID)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN COMSTROWMAP AS P ON (P.COMSTROWID = A.COMSTROWID)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN COMSTROW AS Q ON (Q.COMSTROWID = P.COMSTROWID2)" + Environment.NewLine;
            cmdText += "LEFT OUTER JOIN COMSTR AS R ON (R.COMSTRID = Q.COMSTRID)" + Environment.NewLine;
            // This is the only filter: there is no material-group test and no order-by token, so
            // every matching row is returned in no guaranteed order.
            cmdText += "WHERE (AA.REPART = @AssId)" + Environment.NewLine;
            var cmd = ConnexionManager.PlmMain.GetCommand(cmdText);
            // assId is bound as the Int32 parameter @AssId.
            ConnexionManager.PlmMain.AddParameter(cmd, "@AssId", System.Data.DbType.Int32, assId);
            SP_DataTable sql = null;
            // Like the other methods, this fills sql through the ref argument and replaces the
            // shared dataAdapter.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref sql);
            // The caller receives the rows wrapped in PartTool_Table, the same type every method
            // here returns.
            return new PartTool_Table(sql);
        }
    }
}
