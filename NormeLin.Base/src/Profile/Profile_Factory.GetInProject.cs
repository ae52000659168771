/*
 * Reads profile records from the database and returns them either as Profile_Table objects or as
 * data readers. Each method builds its SQL text, gets a command from a connection object
 * (ConnexionManager.PlmMain, the given cnxObject, or ConnexionManager.Default when none is given)
 * and binds its parameters. Table methods then fill an SP_DataTable through
 * GetSPTableEtDataAdapter, wrap it in Profile_Table and store the returned adapter in the shared
 * mDataAdapter field, so each such call replaces the adapter kept by the previous one.
 * GetInProject, GetAngleProfiles and GetAllVisible rethrow failures, the other table methods
 * return null, and the reader methods have no handler at all.
 */
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace NormeLin.Base.Profile
{
    #region Classe Profile_Factory

    public static partial class Profile_Factory
    {
        #region Méthodes publiques

        /// <summary>
        /// Returns the profiles linked to the given comId through PROF_COM_LIAISON, with their
        /// PROF_DIMENSION columns added to each row; it always queries PlmMain and takes no
        /// connection argument.
        /// </summary>
        public static Profile_Table GetInProject(int comId)
        {
            Profile_Table oTable = default(Profile_Table);
            DbCommand cmd = default(DbCommand);
            SP_DataTable dr = null;
            try
            {
                string sql = string.Empty;
                #region init
                // DISTINCT folds identical result rows into one, such as those produced when the
                // link table holds the same profile and comId pair twice.
                sql += "SELECT DISTINCT PROFILE.*, PROF_DIMENSION.* " + Environment.NewLine;
                sql += "FROM PROFILE, PROF_DIMENSION, PROF_COM_LIAISON " + Environment.NewLine;
                sql += "WHERE PROF_DIMENSION.ID = PROFILE.fk_TEX_ID " + Environment.NewLine;
                sql += "AND PROFILE.ID = PROF_COM_LIAISON.fk_PRF_COM_ID " + Environment.NewLine;
                sql += "AND PROF_COM_LIAISON.fk_COM_ID = @fk_COM_ID;";

                cmd = ConnexionManager.PlmMain.GetCommand(sql);

                ConnexionManager.PlmMain.AddParameter(cmd, "@fk_COM_ID", DbType.Int32, comId);

                // The filled table comes back through dr, and the adapter goes into mDataAdapter,
                // overwriting whatever an earlier query left there.
                mDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dr);

                oTable = new Profile_Table(dr);
                #endregion init
            }
            catch { throw; }
            return oTable;
        }
        /// <summary>
        /// Retourne les profils dont |A| - |B| = 0 et |B| - |C| =0 où |Dimension Nom| = 0
        /// </summary>
        /// <returns></returns>
        public static Profile_Table GetAngleProfiles()
        {
            DbCommand cmd = default(DbCommand);
            Profile_Table oTable = default(Profile_Table);
            SP_DataTable dr = null;
            try
            {
                // The query text comes from GetQueryForAngleProfiles; like GetInProject, this
                // method always runs on PlmMain rather than on a caller-chosen connection.
                var sql = GetQueryForAngleProfiles();

                cmd = ConnexionManager.PlmMain.GetCommand(sql);
                mDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dr);

                oTable = new Profile_Table(dr);
            }
            catch { throw; }
            return oTable;
        }
        /// <summary>
        /// Retourne tous les Profils visibles
        /// </summary>
        public static Profile_Table GetAllVisible(ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd = default(DbCommand);
            Profile_Table oTable = default(Profile_Table);
            SP_DataTable dr = null;
            try
            {
                // Passing no connection falls back to ConnexionManager.Default; the same fallback
                // appears in every method below that accepts cnxObject.
                if (cnxObject == null) cnxObject = ConnexionManager.Default;

                string sql = "SELECT * FROM PROFILE WHERE PROFILE.TEX_VIS = 1";

                cmd = cnxObject.GetCommand(sql);
                mDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dr);

                oTable = new Profile_Table(dr);
            }
            catch { throw; }
            return oTable;
        }
        /// <summary>
        /// Failures inside the try, including an invalid generated query, make this return null
        /// instead of throwing, so callers must check for null.
        /// </summary>
        public static Profile_Table GetProfilesToClean(string categoryName, List<ProfileDim> profileDimList, int visibility, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd = default(DbCommand);
            Profile_Table oTable = default(Profile_Table);
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable dr = null;
            try
            {
                string sql = "SELECT *" + Environment.NewLine;
                sql += "FROM PROFILE" + Environment.NewLine;

                int i = 0;
                // Joins the terms from GetFieldNameForDim with "OR " between them, never after the
                // last one; three dimensions give term0 OR term1 OR term2, one gives a single
                // term, and an empty list adds nothing.
                for (; i < profileDimList.Count; i++)
                {
                    sql += GetFieldNameForDim(profileDimList[i]);
                    if (i < profileDimList.Count - 1)
                        sql += "OR ";
                }

                sql += Environment.NewLine;
                // Category and visibility are bound as parameters and ANDed after the dimension
                // terms.
                sql += " AND PROFILE.CATEGORIE = @CATEGORIE AND PROFILE.TEX_VIS=@TEX_VIS;";

                cmd = cnxObject.GetCommand(sql);

                cnxObject.AddParameter(cmd, "@CATEGORIE", DbType.String, categoryName);
                cnxObject.AddIntParameter(cmd, "@TEX_VIS", visibility);

                mDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dr);

                oTable = new Profile_Table(dr);
            }
            catch
            {
                oTable = null;
            }
            return oTable;
        }
        /// <summary>
        /// Retourne les profils donc l'unité de stockage est par défaut
        /// </summary>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static Profile_Table GetProfilesOfDefaultStockUnit(ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd = default(DbCommand);
            Profile_Table oTable = default(Profile_Table);
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable dr = null;
            try
            {
                string sql = "SELECT DISTINCT PROFILE.*" + Environment.NewLine;
                sql += "FROM PROFILE, PROFILE_UNIT, UNIT" + Environment.NewLine;
                // A profile joined to several default units would appear once per unit; DISTINCT
                // reduces it to one row. Any failure returns null.
                sql += "WHERE PROFILE_UNIT.FK_PRF_ID=PROFILE.ID AND UNIT.ID=FK_UNT_ID AND UNIT.DEFAULT_VALUE=1;";

                cmd = cnxObject.GetCommand(sql);
                mDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dr);

                oTable = new Profile_Table(dr);
            }
            catch
            {
                oTable = null;
            }
            return oTable;
        }
        /// <summary>
        /// Retourne les profils liés à l'unité donnée
        /// </summary>
        /// <param name="unitId"></param>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static Profile_Table GetProfilesForUnit(int unitId, ConnectionFlavorBase cnxObject =null)
        {
            string sql = default(string);
            DbCommand cmd = default(DbCommand);
            Profile_Table oTable = default(Profile_Table);
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // The check runs before the try, so an unitId other than 0 or 1 reaches the caller as
            // ArgumentOutOfRangeException instead of the null that later failures produce.
            if (unitId != 0 && unitId != 1) throw new ArgumentOutOfRangeException("unitId inattendu");
            SP_DataTable dr = null;
            try
            {
                // Both names end up in the same OR test, so the unit filter matches either value
                // whatever unitId is; for unitId 0 valueName is kg/m and priceUnitName is m/kg,
                // for 1 they swap. The rows that differ come from the ID_APPLICATION test.
                var valueName = (unitId == 0 ? "kg/m" : "m/kg");
                var priceUnitName = (unitId == 0 ? "m/kg" : "kg/m");

                #region sql
                sql = "SELECT DISTINCT PROFILE.*" + Environment.NewLine;
                sql += "FROM PROFILE" + Environment.NewLine;
                sql += "INNER JOIN PROFILE_UNIT ON PROFILE.ID = PROFILE_UNIT.FK_PRF_ID" + Environment.NewLine;
                sql += "INNER JOIN UNIT ON UNIT.ID = PROFILE_UNIT.FK_UNT_ID" + Environment.NewLine;
                sql += $"WHERE (UNIT.VALUE = '{valueName}' OR UNIT.VALUE = '{priceUnitName}')" + Environment.NewLine;
                sql += "AND UNIT.ID_APPLICATION = @ID_APPLICATION;" + Environment.NewLine;
                #endregion sql

                cmd = cnxObject.GetCommand(sql);

                // unitId doubles as the application id, so 0 selects UNIT rows with ID_APPLICATION
                // 0 and 1 selects ID_APPLICATION 1.
                cnxObject.AddIntParameter(cmd, "@ID_APPLICATION", unitId);

                mDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dr);

                oTable = new Profile_Table(dr);
            }
            catch
            {
                oTable = null;
            }
            return oTable;
        }
        /// <summary>
        /// Retourne le pofil avec en plus adiFishPlate qui est A=B, utilisé pour les plaques éclissages qui n'existent qu'en un seul profil en base.
        /// </summary>
        /// <param name="profileId"></param>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static Profile_Table GetProfileWithEquality(int profileId, ConnectionFlavorBase cnxObject = null)
        {
            DbCommand cmd = default(DbCommand);
            Profile_Table oTable = default(Profile_Table);
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable dr = null;
            try
            {
                // Exposes PROF_DIMENSION.ADIM_H a second time under the column name adiFishPlate,
                // so readers of the table find that value under both names.
                string sql = "SELECT DISTINCT PROFILE.*, PROF_DIMENSION.*, adiFishPlate = PROF_DIMENSION.ADIM_H" + Environment.NewLine;
                sql += "FROM PROFILE" + Environment.NewLine;
                sql += "INNER JOIN PROF_DIMENSION ON PROFILE.FK_TEX_ID = PROF_DIMENSION.ID" + Environment.NewLine;
                // Filtering on the primary key yields at most one profile row; an unknown
                // profileId gives an empty table, and a failure gives null.
                sql += "WHERE PROFILE.ID = @ID" + Environment.NewLine;

                cmd = cnxObject.GetCommand(sql);
                cnxObject.AddIntParameter(cmd, "@ID", profileId);
                mDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dr);

                oTable = new Profile_Table(dr);
            }
            catch
            {
                oTable = null;
            }
            return oTable;
        }
        /// <summary>
        /// Retourne le DataReader.
        /// </summary>
        /// <param name="profileId"></param>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static DbDataReader GetProfileAutoDataReader(int profileId, ConnectionFlavorBase cnxObject = null)
        {
            DbDataReader reader = default(DbDataReader);
            DbCommand cmd = default(DbCommand);
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // The parameter is added without an explicit DbType, unlike GetInProject, so its type
            // is left to this AddParameter overload.
            string sql = "SELECT auoDataSheetImported FROM PROFILE WHERE ID=@ID;";

            cmd = cnxObject.GetCommand(sql);

            cnxObject.AddParameter(cmd, "@ID", profileId);

            reader = cnxObject.GetReader(cmd);

            return reader;
        }
        /// <summary>
        /// Retourne le DataReader.
        /// </summary>
        /// <param name="sProfileName"></param>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static DbDataReader GetProfileAutoDataReader(string sProfileName, ConnectionFlavorBase cnxObject = null)
        {
            #region Déclarations de variables et de propriétés

            DbCommand cmd = default(DbCommand);

            #endregion Déclarations de variables et de propriétés

            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            //Déclarations des variables			
            string sQuery = "SELECT auoDataSheetImported FROM PROFILE WHERE TEX_NOM=@TEX_NOM;";

            cmd = cnxObject.GetCommand(sQuery);

            cnxObject.AddParameter(cmd, "@TEX_NOM", sProfileName);

            return cnxObject.GetReader(cmd);
        }
        /// <summary>
        /// Return the profile name and category name for the provided Id
        /// </summary>
        /// <param name="iId"></param>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static DbDataReader drProfileNameAndCategory(int iId, ConnectionFlavorBase cnxObject = null)
        {
            #region Déclarations de variables et de propriétés

            DbCommand cmd = default(DbCommand);

            #endregion Déclarations de variables et de propriétés

            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            //Déclarations des variables			
            string sQuery = "SELECT TEX_NOM + '~' + CATEGORIE AS auoDefaultOracle FROM PROFILE WHERE ID=@iProfileId;";

            cmd = cnxObject.GetCommand(sQuery);

            cnxObject.AddParameter(cmd, "@iProfileId", DbType.Int32, iId);

            return cnxObject.GetReader(cmd);
        }
        /// <summary>
        /// Return all Profile Id which Exclusion dimension value is between 1-Mm and 1+Mm where M is the provided value.
        /// </summary>
        /// <param name="bradavanT"></param>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static DbDataReader drProfileIForT(List<int> bradavanT, ConnectionFlavorBase cnxObject = null)
        {
            #region Déclarations de variables et de propriétés

            DbCommand cmd = default(DbCommand);

            #endregion Déclarations de variables et de propriétés

            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            //Déclarations des variables			
            string sQuery = "SELECT PROFILE.ID AS auoDefaultOracle FROM PROFILE" + Environment.NewLine;
            sQuery += "INNER JOIN PROF_DIMENSION ON PROFILE.FK_TEX_ID = PROF_DIMENSION.ID" + Environment.NewLine;
            // ADIM_T passes only when ADIM_T - @M1 < 1 and ADIM_T + @M2 > 1; with @M2 equal to the
            // tolerance the second test reduces to ADIM_T > 1 - tolerance. With a tolerance of 0.2 an ADIM_T of 1.1
            // passes and 1.3 does not.
            sQuery += "WHERE ((PROF_DIMENSION.ADIM_T - @M1) < 1) AND ((PROF_DIMENSION.ADIM_T + @M2) > 1)" + Environment.NewLine;

            int i;
            // An empty bradavanT makes bradavanT[0] throw ArgumentOutOfRangeException before any command is
            // built. Ids are written into the text as integers, so each one adds a term instead of
            // a parameter.
            if (bradavanT.Count == 1)
            {
                sQuery += "AND PROFILE.FK_TEX_ID = " + bradavanT[0];
            }
            else
            {
                // With several ids the OR terms are wrapped in parentheses so they stay under the
                // single AND; for [5, 7] the text ends with AND (PROFILE.FK_TEX_ID = 5 OR
                // PROFILE.FK_TEX_ID = 7).
                sQuery += "AND (PROFILE.FK_TEX_ID = " + bradavanT[0];

                for (i = 1; i < bradavanT.Count; i++)
                {
                    sQuery += " OR PROFILE.FK_TEX_ID = " + bradavanT[i];
                }

                sQuery += ")";
            }

            cmd = cnxObject.GetCommand(sQuery);

            // Both parameters receive the same MebToleranceT value, so the order in which @M2 and
            // @M1 are added does not change which rows match.
            cnxObject.AddParameter(cmd, "@M2", DbType.Double, ValvoNia.Base.Param.MebToleranceT);
            cnxObject.AddParameter(cmd, "@M1", DbType.Double, ValvoNia.Base.Param.MebToleranceT);

            // The command is handed to GetReader unchanged, and the reader it produces goes
            // straight back to the caller.
            return cnxObject.GetReader(cmd);
        }
        #endregion Méthodes publiques
    }
    #endregion
}
