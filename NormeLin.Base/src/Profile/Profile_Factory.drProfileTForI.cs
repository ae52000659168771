/*
 * Builds SQL queries over the profile tables (PRF_U, PRF_IPA, PRF_IPE, PRF_IPN, PRF_IPV, PRF_UPN,
 * PRF_PLT and others) to find profiles by dimensions, list profiles in use, look up a category and
 * select profiles by id. The DbDataReader methods run their query at once through a connection
 * object and return the reader, while the DbCommand methods return the command unexecuted for the
 * caller to run. Where a connection parameter exists, a null argument falls back to
 * ConnexionManager.Default, or to ConnexionManager.PlmMain for the project lookup. Dimension
 * searches keep rows whose stored size differs from the requested one by strictly less than a
 * tolerance. The multi-table queries merge the five beam tables with UNION and tag each branch
 * with a literal Category label.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Profile
{
    public static partial class Profile_Factory
    {
        /// <summary> for rocker </summary>
        public static DbDataReader drProfileTForI(int prfI, ConnectionFlavorBase cnxObject = null)
        {
            // A null connection falls back to the shared default connection, as in most methods
            // here.
            if (cnxObject is null) cnxObject = ConnexionManager.Default;
            // The result has a single column, named NCMUDA after the first SELECT, holding IPN
            // values and PRF_UPN HST values for the same PRFI; UNION drops duplicate values.
            string cmdStr = @"SELECT NCMUDA FROM PRF_IPN" + Environment.NewLine;
            cmdStr = cmdStr + @"WHERE PRFI = @prfI" + Environment.NewLine;
            cmdStr = cmdStr + @"UNION " + Environment.NewLine;
            cmdStr = cmdStr + @"SELECT HST FROM PRF_UPN" + Environment.NewLine;
            cmdStr = cmdStr + @"WHERE PRFI = " + prfI.ToString();

            // Only @prfI appears in the command text; the later branch has the id written into the
            // text as a number.
            DbCommand dbCmd = cnxObject.GetCommand(cmdStr);
            cnxObject.AddParameter(dbCmd, "@prfI", DbType.Int32, prfI);
            cnxObject.AddParameter(dbCmd, "@prec", DbType.Double, 1.0);
            cnxObject.AddParameter(dbCmd, "@eps", DbType.Double, ValvoNia.Base.Param.MebToleranceT);

            return cnxObject.GetReader(dbCmd);
        }

        /// <summary> sentence for RectangularHollow structure item picker </summary>
        public static DbDataReader GetDataReaderFindTubeRect(double h, double b, double a, double precision = 0.01, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null) cnxObject = ConnexionManager.Default;

            // A tube matches when its height is within tolerance and its two other dimensions
            // match b and a in either order, e.g. b=50, a=30 also finds a row with BST=30 and
            // EPST=50.
            string cmdStr = @"SELECT * " +
                @"FROM dbo.PRF_UPN " +
                @"WHERE ABS(HST - @h) < @prec " +
                @"AND (     (ABS(BST - @b) < @prec AND ABS(EPST - @a) < @prec) " +
                @"OR (ABS(BST - @a) < @prec AND ABS(EPST - @b) < @prec ) )";

            DbCommand dbCmd = cnxObject.GetCommand(cmdStr);
            // Parameters are added by name, so their order does not matter to the query.
            cnxObject.AddParameter(dbCmd, "@h", DbType.Double, h);
            cnxObject.AddParameter(dbCmd, "@b", DbType.Double, b);
            cnxObject.AddParameter(dbCmd, "@a", DbType.Double, a);
            // Every comparison uses strict less-than, so with precision 0.01 and h=100 a height of
            // 100.005 matches but 100.01 does not.
            cnxObject.AddParameter(dbCmd, "@prec", DbType.Double, precision);

            return cnxObject.GetReader(dbCmd);
        }

        /// <summary> sentence for bended structure item picker </summary>
        public static DbDataReader GetDataReaderFindAngle(Profile_Category category, double h, double b, double a, double precision = 0.01, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand dbCmd;
            // Only the D and L categories are accepted because the category also chooses the
            // table; any other value throws before a connection is touched.
            if (category != Profile_Category.D && category != Profile_Category.L)
                throw new ArgumentOutOfRangeException(nameof(category));

            if (cnxObject is null) cnxObject = ConnexionManager.Default;

            // The category's enum value cast to char becomes the table suffix after PRF_, so the
            // enum's character codes must match real table names. Height must always match h,
            // while the other two dimensions may match b and a in either order.
            string cmdStr = string.Format(
                @"SELECT * " +
                @"FROM dbo.PRF_{0} " +
                @"WHERE ( ABS(HST - @h) < @prec AND  ABS(BST - @b) < @prec AND ABS(EPST - @a) < @prec ) " +
                @"OR ( ABS(HST - @h) < @prec AND  ABS(BST - @a) < @prec AND ABS(EPST - @b) < @prec ) "
                , (char)category);

            dbCmd = cnxObject.GetCommand(cmdStr);
            cnxObject.AddParameter(dbCmd, "@h", DbType.Double, h);
            cnxObject.AddParameter(dbCmd, "@b", DbType.Double, b);
            cnxObject.AddParameter(dbCmd, "@a", DbType.Double, a);
            cnxObject.AddParameter(dbCmd, "@prec", DbType.Double, precision);

            return cnxObject.GetReader(dbCmd);
        }
        /// <summary> sentence for bended structure item picker </summary>
        public static DbDataReader GetDataReaderFindFilledBeam(Profile_Category category, double h, double a, double precision = 0.01, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand dbCmd;
            // Only category U is accepted; its char value names the table as in
            // GetDataReaderFindAngle.
            if (category != Profile_Category.U) throw new ArgumentOutOfRangeException(nameof(category));

            if (cnxObject is null) cnxObject = ConnexionManager.Default;

            // Here b is matched against a, so the query checks only height and width, with no
            // thickness comparison.
            string cmdStr = string.Format(
                @"SELECT * " +
                @"FROM dbo.PRF_{0} " +
                @"WHERE ( ABS(HST - @h) < @prec AND ABS(BST - @a) < @prec) ", (char)category);

            dbCmd = cnxObject.GetCommand(cmdStr);
            cnxObject.AddParameter(dbCmd, "@h", DbType.Double, h);
            cnxObject.AddParameter(dbCmd, "@a", DbType.Double, a);
            cnxObject.AddParameter(dbCmd, "@prec", DbType.Double, precision);

            return cnxObject.GetReader(dbCmd);
        }

        /// <summary> sentence for flat structure item picker </summary>
        public static DbDataReader GetDataReaderFindFlatStd(double h, double a, double precision = 0.01, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject is null) cnxObject = ConnexionManager.Default;
            string cmdStr = string.Empty;

            // The outer SELECT wraps a UNION of six branches so that the merged rows can be sorted
            // by Category at the end.
            cmdStr = cmdStr + @"SELECT * FROM ( " + Environment.NewLine;
            // Plates have no height column, so their NCOTUD_NCM text is converted to FLOAT and
            // compared with h; a value that cannot be converted makes SQL Server raise an error
            // for the whole query.
            cmdStr = cmdStr + @"SELECT PRFI, NCOTUD_NCM as NCM, " + Environment.NewLine;
            cmdStr = cmdStr + @"NCOTUD_NCM as Profil, 'nz' as Category, PNOPRF, NCOTUD_MAT as MAT " + Environment.NewLine;
            cmdStr = cmdStr + @"FROM dbo.PRF_PLT " + Environment.NewLine;
            cmdStr = cmdStr + @"WHERE ABS( CONVERT(FLOAT, NCOTUD_NCM) - @h) < @prec " + Environment.NewLine;
            cmdStr = cmdStr + @"AND ABS( BST - @a ) < @prec " + Environment.NewLine;
            cmdStr = cmdStr + @"UNION " + Environment.NewLine;
            // SUBSTRING from position 2 with length Len-1 drops the first character of NCMUDA,
            // e.g. a ten-character name gives its last nine characters as NCM.
            cmdStr = cmdStr + @"SELECT PRFI, SUBSTRING(NCMUDA,2,Len(NCMUDA)-1) as NCM, " + Environment.NewLine;
            cmdStr = cmdStr + @"NCMUDA as Profil, 'U' as Category, PNOIPN, HAT as MAT " + Environment.NewLine;
            cmdStr = cmdStr + @"FROM dbo.PRF_U " + Environment.NewLine;
            cmdStr = cmdStr + @"WHERE ABS( HST - @h) < @prec " + Environment.NewLine;
            cmdStr = cmdStr + @"AND ABS( BST - @a) < @prec " + Environment.NewLine;
            cmdStr = cmdStr + @"UNION " + Environment.NewLine;
            cmdStr = cmdStr + @"SELECT PRFI, SUBSTRING(NCMUDA,2,Len(NCMUDA)-1) as NCM,  " + Environment.NewLine;
            cmdStr = cmdStr + @"NCMUDA as Profil, 'IP' as Category, PNOIPN, HAT as MAT " + Environment.NewLine;
            cmdStr = cmdStr + @"FROM dbo.PRF_IPA " + Environment.NewLine;
            cmdStr = cmdStr + @"WHERE ABS( HST - @h) < @prec " + Environment.NewLine;
            cmdStr = cmdStr + @"AND ABS( BST - @a) < @prec " + Environment.NewLine;
            cmdStr = cmdStr + @"UNION " + Environment.NewLine;
            cmdStr = cmdStr + @"SELECT PRFI, SUBSTRING(NCMUDA,2,Len(NCMUDA)-1) as NCM,  " + Environment.NewLine;
            cmdStr = cmdStr + @"NCMUDA as Profil, 'IPE' as Category, PNOIPN, HAT as MAT  " + Environment.NewLine;
            cmdStr = cmdStr + @"FROM dbo.PRF_IPE " + Environment.NewLine;
            cmdStr = cmdStr + @"WHERE ABS( HST - @h) < @prec " + Environment.NewLine;
            cmdStr = cmdStr + @"AND ABS( BST - @a) < @prec " + Environment.NewLine;
            cmdStr = cmdStr + @"UNION " + Environment.NewLine;
            cmdStr = cmdStr + @"SELECT PRFI, SUBSTRING(NCMUDA,2,Len(NCMUDA)-1) as NCM,  " + Environment.NewLine;
            cmdStr = cmdStr + @"NCMUDA as Profil, 'IPN' as Category, PNOIPN, HAT as MAT  " + Environment.NewLine;
            cmdStr = cmdStr + @"FROM dbo.PRF_IPN " + Environment.NewLine;
            cmdStr = cmdStr + @"WHERE ABS( HST - @h) < @prec " + Environment.NewLine;
            cmdStr = cmdStr + @"AND ABS( BST - @a) < @prec " + Environment.NewLine;
            cmdStr = cmdStr + @"UNION " + Environment.NewLine;
            cmdStr = cmdStr + @"SELECT PRFI, SUBSTRING(NCMUDA,2,Len(NCMUDA)-1) as NCM,  " + Environment.NewLine;
            cmdStr = cmdStr + @"NCMUDA as Profil, 'IPV' as Category, PNOIPN, HAT as MAT  " + Environment.NewLine;
            // This last branch is filtered on @h and @a like the other branches.
            cmdStr = cmdStr + @"FROM dbo.PRF_IPV " + Environment.NewLine;
            cmdStr = cmdStr + @"WHERE ABS( HST - @h) < @prec " + Environment.NewLine;
            cmdStr = cmdStr + @"AND ABS( BST - @a) < @prec " + Environment.NewLine;
            // Category holds the literal labels, so rows come grouped by label in string order:
            // 'IP' sorts before 'IPE', and 'nz' may sort before or after the upper-case labels
            // depending on the column collation.
            cmdStr = cmdStr + @") TEMP ORDER BY Category";

            DbCommand dbCmd = cnxObject.GetCommand(cmdStr);
            cnxObject.AddParameter(dbCmd, "@h", DbType.Double, h);
            cnxObject.AddParameter(dbCmd, "@a", DbType.Double, a);
            cnxObject.AddParameter(dbCmd, "@prec", DbType.Double, precision);

            return cnxObject.GetReader(dbCmd);
        }

        /// <summary> get profile params from table for rocker </summary>
        public static DbDataReader GetDataReaderProfileUsed(string table, string field, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand dbCmd;
            if (cnxObject is null) cnxObject = ConnexionManager.Default;

            string cmdStr = string.Empty;
            // Each distinct PRFI and NCMUDA pair of rows whose field is not null yields one row;
            // since every inner row carries 1, nbI is 1 in each group.
            cmdStr = cmdStr + @"SELECT PRFI, NCMUDA as bibi, MAX(nbI) as nbI FROM (" + Environment.NewLine;
            cmdStr = cmdStr + @"SELECT *, 1 as nbI FROM" + Environment.NewLine;
            // The table and field names are joined into the text as given, so the caller must pass
            // a table that has PRFI and NCMUDA columns and an existing column name.
            cmdStr = cmdStr + table + @" TEMP WHERE" + Environment.NewLine;
            cmdStr = cmdStr + field + @" IS NOT NULL) TEMP2 GROUP BY PRFI, NCMUDA" + Environment.NewLine;

            dbCmd = cnxObject.GetCommand(cmdStr);
            return cnxObject.GetReader(dbCmd);
        }

        /// <summary> for profile category </summary>
        public static DbCommand GetCommandPrfCategory(string sCategory, ConnectionFlavorBase cnxObject = null)
        {
            // The command is returned without being executed; the caller runs it and owns its use.
            DbCommand cmd = null;
            if (cnxObject is null) cnxObject = ConnexionManager.Default;

            string cmdStr = @"SELECT * " + Environment.NewLine;
            cmdStr = cmdStr + @"FROM PRF_CATEGORY" + Environment.NewLine;
            cmdStr = cmdStr + @"WHERE CATEGORY = @category" + Environment.NewLine;

            cmd = cnxObject.GetCommand(cmdStr);
            // Category is passed as a string parameter and compared with equality, so case and
            // trailing text follow the database collation.
            cnxObject.AddParameter(cmd, "@category", DbType.String, sCategory);
            return cmd;
        }

        /// <summary> for profile equaliser equivalence </summary>
        /// <param name="idList"> id of profile to process </param>
        /// <param name="beams"> true if id are from beams table; default=false </param>
        public static DbCommand GetCommandForIdList(List<int> idList, bool beams = false)
        {
            DbCommand dbCmd;

            try
            {
                // The inner UNION gives NCM without the first character of NCMUDA, and the outer
                // SELECT adds prfName cut to at most ten characters plus Profil and Category
                // aliases on top of the inner columns.
                string cmdStr = @"SELECT *,
CONVERT(VarChar(10), NCM) as prfName,
NCM as Profil,
CATEGORY as Category
FROM (
SELECT PRFI, SUBSTRING(NCMUDA,2,Len(NCMUDA)-1) as NCM, NCMUDA as Profil, 'U'  as CATEGORY, PNOIPN, HAT as MAT,
NCMUDA as prfName FROM dbo.PRF_U 
UNION
SELECT PRFI, SUBSTRING(NCMUDA,2,Len(NCMUDA)-1) as NCM, NCMUDA as Profil, 'IP' as CATEGORY,PNOIPN,  HAT as MAT, 
NCMUDA as prfName FROM dbo.PRF_IPA
UNION
SELECT PRFI, SUBSTRING(NCMUDA,2,Len(NCMUDA)-1) as NCM, NCMUDA as Profil, 'IPE' as CATEGORY, PNOIPN, HAT as MAT, 
NCMUDA as prfName FROM dbo.PRF_IPE
UNION
SELECT PRFI, SUBSTRING(NCMUDA,2,Len(NCMUDA)-1) as NCM, NCMUDA as Profil, 'IPN' as CATEGORY, PNOIPN, HAT as MAT, 
NCMUDA as prfName FROM dbo.PRF_IPN
UNION
SELECT PRFI, SUBSTRING(NCMUDA,2,Len(NCMUDA)-1) as NCM, NCMUDA as Profil, 'IPV' as CATEGORY, PNOIPN, HAT as MAT, 
NCMUDA as prfName FROM dbo.PRF_IPV" + Environment.NewLine;
                cmdStr = cmdStr + @") PRF_TEMP" + Environment.NewLine;
                // The @ids placeholder is filled by the list parameter added below; the id list
                // must contain the PRFI values to keep.
                cmdStr = cmdStr + @"WHERE PRFI IN (@ids)" + Environment.NewLine;

                // Restricts rows to the five beam labels, which are the same five labels the union
                // produces.
                if (beams) cmdStr = cmdStr + @"AND CATEGORY IN ('U', 'IP', 'IPE', 'IPN', 'IPV')" + Environment.NewLine;

                // The command text is built on the default connection while the id list parameter
                // is added through PlmMain cast to the SQL Server base type; a failed cast, a null
                // idList or any other exception is logged and the method returns null, so callers
                // must check for null.
                dbCmd = ConnexionManager.Default.GetCommand(cmdStr);
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(dbCmd, @"@ids", idList.ToArray());
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, nameof(GetCommandForIdList), "", false);
                return null;
            }
            return dbCmd;
        }

        /// <summary>
        /// compute profile command for ValBase.Profil.GetBradavanProfileEquality
        /// </summary>
        /// <param name="unit">for Profile1</param>
        public static DbCommand GetCommandForProfileEquality(Unite unit, List<int> bradavanExcludedPrfIds, Profile_Category profileCategory = Profile_Category.Unknown)
        {
            // There is no try block here, so a null id list or a failed cast throws to the caller.
            DbCommand dbCmd;

            // With a known category, a T-SQL alias assignment adds an extra column named Category
            // holding that single letter next to the Category column from the union.
            string cmdStr = @"SELECT * ";
            if (profileCategory != Profile_Category.Unknown)
                cmdStr = cmdStr + @", Category = " + ((char)profileCategory).ToString().SingleQuotes();
            // The LEFT JOIN keeps every profile even without a PRF_PNX entry for the current unit
            // and language; Langue is then null. Rows whose PRFI is in the excluded list are left
            // out.
            cmdStr += @"
FROM (
SELECT PRFI, CONVERT(VarChar(10), NCM) as prfName, NCM as Profil, 'U' as Category, HAT FROM dbo.PRF_U
UNION
SELECT PRFI, CONVERT(VarChar(10), NCMUDA) as prfName, NCMUDA as Profil, 'IP' as Category, HAT FROM dbo.PRF_IPA
UNION
SELECT PRFI, CONVERT(VarChar(10), NCMUDA) as prfName, NCMUDA as Profil, 'IPE' as Category, HAT FROM dbo.PRF_IPE
UNION
SELECT PRFI, CONVERT(VarChar(10), NCMUDA) as prfName, NCMUDA as Profil, 'IPN' as Category, HAT FROM dbo.PRF_IPN
UNION
SELECT PRFI, CONVERT(VarChar(10), NCMUDA) as prfName, NCMUDA as Profil, 'IPV' as Category, HAT FROM dbo.PRF_IPV) temp
LEFT JOIN  (SELECT NCM as prfIndex, PNX as Langue
FROM PRF_PNX
WHERE UNITE = @unit
AND LANGUE = @langue) temp2
ON temp.Profil = temp2.prfIndex
WHERE PRFI NOT IN (@ids);";

            dbCmd = ConnexionManager.Default.GetCommand(cmdStr);
            // The unit enum and the current language variable are sent as integers, so PRF_PNX
            // must store them with the same numeric codes.
            ConnexionManager.Default.AddIntParameter(dbCmd, "@unit", (int)unit);
            ConnexionManager.Default.AddIntParameter(dbCmd, "@langue", (int)Variables.Langue);
            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(dbCmd, @"@ids", bradavanExcludedPrfIds.ToArray());

            return dbCmd;
        }

        /// <summary> sentence for ExistsInProject </summary>
        /// <param name="comIds"> array of ids </param>
        public static DbCommand GetCommandProfileInProject(int[] comIds, ConnectionMsSql cnxObject = null)
        {
            // A null connection falls back to PlmMain here, not to the default connection, because
            // the list parameter needs the SQL Server connection type.
            if (cnxObject is null) cnxObject = ConnexionManager.PlmMain;

            try
            {
                string sqlCmdStr = string.Empty;

                sqlCmdStr = @"SELECT *
FROM (
SELECT PRFI, SUBSTRING(NCMUDA,2,Len(NCMUDA)-1) as NCM, NCMUDA as Profil, 'U' as Category, PNOIPN, HAT as MAT
FROM dbo.PRF_U
UNION
SELECT PRFI, SUBSTRING(NCMUDA,2,Len(NCMUDA)-1) as NCM, NCMUDA as Profil, 'IP' as Category, PNOIPN, HAT as MAT
FROM dbo.PRF_IPA
UNION
SELECT PRFI, SUBSTRING(NCMUDA,2,Len(NCMUDA)-1) as NCM, NCMUDA as Profil, 'IPE' as Category, PNOIPN, HAT as MAT
FROM dbo.PRF_IPE
UNION
SELECT PRFI, SUBSTRING(NCMUDA,2,Len(NCMUDA)-1) as NCM, NCMUDA as Profil, 'IPN' as Category, PNOIPN, HAT as MAT
FROM dbo.PRF_IPN
UNION
SELECT PRFI, SUBSTRING(NCMUDA,2,Len(NCMUDA)-1) as NCM, NCMUDA as Profil, 'IPV' as Category, PNOIPN, HAT as MAT
FROM dbo.PRF_IPV) PRF" + Environment.NewLine;
                // Grouping by idProfil inside the join makes a profile appear once even when
                // several of the given idCom values refer to it.
                sqlCmdStr += @"INNER JOIN (SELECT idProfil FROM _objetprofilsendback" + Environment.NewLine;
                sqlCmdStr += @"WHERE idCom IN (@ids) GROUP BY idProfil) IPT" + Environment.NewLine;
                sqlCmdStr += @"ON PRF.[PRFI] = IPT.idProfil" + Environment.NewLine;

                // The connection is cast to the base type to build the command and to the SQL
                // Server base type to add the id array.
                DbCommand dbCmd = ((ConnectionFlavorBase)cnxObject).GetCommand(sqlCmdStr);
                ((ConnectionMsSqlBase)cnxObject).AddIntListParameter(dbCmd, "@ids", comIds);

                // Any exception from building the command is passed on unchanged to the caller.
                return dbCmd;
            }
            catch { throw; }
        }

    } /* class Profile_Factory */

} /* namespace */
