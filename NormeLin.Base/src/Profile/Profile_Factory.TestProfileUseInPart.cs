/*
 * Provides lookups and automatic creation for profile rows in the T_PRF_PRO table. It checks
 * whether an id exists, finds a name by category and dimensions within a tolerance, tests whether
 * a name is free, checks a name's underscore format and builds a new profile row from a category
 * template. Most methods take an optional connection, fall back to ConnexionManager.Default, build
 * SQL text from ConnexionManager.Schema and Prefix, and bind values as parameters whose names
 * match those placeholders. CreeProfileAutoSiNecessaire chains the steps: it counts rows holding
 * the name, splits the name with GetPrefixe, reads the template, parses dimensions, compares the
 * result against rows loaded by mk on the PlmMain connection and saves through Save. Failures are
 * handled in different ways: some methods return 0 or false, one wraps SqlException, and one puts
 * the message in an out parameter.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Profile;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Base.Profile
{
    public static partial class Profile_Factory
    {
        /// <summary>
        /// Returns 1 when T_PRF_PRO holds a row whose PRF_ID equals prfId and 0 otherwise; HasRows
        /// is tested without advancing the reader. Any exception raised inside the outer try,
        /// including one from the finally block, is swallowed and also yields 0, so a 0 does not
        /// tell an absent id from a failed query.
        /// </summary>
        public static int TestProfileUseInPart(int prfId, ConnectionFlavorBase cnxObject = null)
        {
            DbDataReader oReader;
            string sRequest;
            DbCommand oCmd;

            // A null connection selects the shared default; the other methods with a cnxObject
            // parameter do the same.
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            try
            {
                int result = 0;
                sRequest = "SELECT PRF_ID " +
                         "FROM " + ConnexionManager.Schema + "T_PRF_PRO " + System.Environment.NewLine;
                sRequest = sRequest + "WHERE PRF_ID = " + ConnexionManager.Prefix + "PrfId " + System.Environment.NewLine;
                sRequest = sRequest + "LIMIT 1" + System.Environment.NewLine;

                
                oCmd = cnxObject.GetCommand(sRequest);
                // The id is bound as an Int32 parameter whose name matches the Prefix + "PrfId"
                // placeholder in the text.
                cnxObject.AddParameter(oCmd, "PrfId", DbType.Int32, prfId);

                
                oReader = null;
                try
                {
                    oReader = cnxObject.GetReader(oCmd);
                    if (oReader.HasRows == true)
                        result = 1;
                }
                finally
                {
                    oReader.Close();
                    oReader.Dispose();
                }
    
                return result;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns PRF_NAM of the first row whose PRF_CAT equals Shape.Category and whose twelve
        /// dimension columns each lie within 0.001 of the shape's values. For example a shape H of
        /// 100 matches a stored 100.0008 but not 100.002. Returns "" when no row matches or the
        /// name is DBNull. Only SqlException is turned into SP_SQLDatabaseException; other
        /// exceptions pass out unchanged.
        /// </summary>
        public static string Get_ProfilbyDimension(ValvoNia.Cad.Cam.Blocs.CamShape Shape, ConnectionFlavorBase cnxObject = null)
        {
            string sRequest;
            DbCommand oCmd;
            DbDataReader oReader;

            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            try
            {
                string result = "";

                sRequest = "SELECT PRF_NAM " + System.Environment.NewLine;
                sRequest = sRequest + "FROM " + ConnexionManager.Schema + "T_PRF_PRO " + System.Environment.NewLine;
                sRequest = sRequest + "WHERE PRF_CAT = " + ConnexionManager.Prefix + "category " + System.Environment.NewLine;
                // Each column passes when the absolute difference is at most 0.001, and all twelve
                // must pass together for a row to qualify.
                sRequest = sRequest + "AND ABS(PRF_H - " + ConnexionManager.Prefix + "H) <= 0.001 " +
                                      "AND ABS(PRF_B - " + ConnexionManager.Prefix + "B) <= 0.001 " + System.Environment.NewLine;
                sRequest = sRequest + "AND ABS(PRF_C - " + ConnexionManager.Prefix + "C) <= 0.001 " + System.Environment.NewLine;
                sRequest = sRequest + "AND ABS(PRF_A - " + ConnexionManager.Prefix + "A) <= 0.001 " + System.Environment.NewLine;
                sRequest = sRequest + "AND ABS(PRF_E - " + ConnexionManager.Prefix + "E) <= 0.001 " +
                                      "AND ABS(PRF_R - " + ConnexionManager.Prefix + "R) <= 0.001 " + System.Environment.NewLine;
                sRequest = sRequest + "AND ABS(PRF_H1 - " + ConnexionManager.Prefix + "H1) <= 0.001 " +
                                      "AND ABS(PRF_B1 - " + ConnexionManager.Prefix + "B1) <= 0.001 " + System.Environment.NewLine;
                sRequest = sRequest + "AND ABS(PRF_A1 - " + ConnexionManager.Prefix + "A1) <= 0.001 " +
                                      "AND ABS(PRF_E1 - " + ConnexionManager.Prefix + "E1) <= 0.001 " + System.Environment.NewLine;
                sRequest = sRequest + "AND ABS(PRF_R1 - " + ConnexionManager.Prefix + "R1) <= 0.001 " +
                                      "AND ABS(PRF_R2 - " + ConnexionManager.Prefix + "R2) <= 0.001 " + System.Environment.NewLine;

                oCmd = cnxObject.GetCommand(sRequest);
                // Parameter names must match the placeholders built above; the category is bound
                // as a string and each dimension as a double.
                cnxObject.AddParameter(oCmd, "category", DbType.String, Shape.Category);
                cnxObject.AddParameter(oCmd, "H", DbType.Double, Shape.H);
                cnxObject.AddParameter(oCmd, "B", DbType.Double, Shape.B);
                cnxObject.AddParameter(oCmd, "C", DbType.Double, Shape.C);
                cnxObject.AddParameter(oCmd, "A", DbType.Double, Shape.A);
                cnxObject.AddParameter(oCmd, "E", DbType.Double, Shape.E);
                cnxObject.AddParameter(oCmd, "R", DbType.Double, Shape.R);
                cnxObject.AddParameter(oCmd, "H1", DbType.Double, Shape.H1);
                cnxObject.AddParameter(oCmd, "B1", DbType.Double, Shape.B1);
                cnxObject.AddParameter(oCmd, "A1", DbType.Double, Shape.A1);
                cnxObject.AddParameter(oCmd, "E1", DbType.Double, Shape.E1);
                cnxObject.AddParameter(oCmd, "R1", DbType.Double, Shape.R1);
                cnxObject.AddParameter(oCmd, "R2", DbType.Double, Shape.R2);

                oReader = cnxObject.GetReader(oCmd);
                // Only the first row is read, and the query has no ORDER BY, so when several
                // profiles fit the tolerance the one returned depends on the row order the
                // database gives.
                if (oReader.Read() == true)
                {
                    if (oReader["PRF_NAM"] != System.DBNull.Value)
                        result = oReader["PRF_NAM"].ToString();
                }

                oReader.Close();
                return result;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                throw new SP_SQLDatabaseException(ex);
            }
        }
        /// <summary>
        /// Maps a type character to a count: '5', '6', 'Q' and 'R' give 2, 'X' gives 0, and any
        /// other character, lowercase 'x' included, gives 1.
        /// </summary>
        public static int ProfileDimCount(char profType)
        {
            switch(profType)
            {
                case '5':
                case '6':
                case 'Q':
                case 'R':
                    return 2;

                case 'X':
                    return 0;

                default :
                    return 1;
            }
        }

        /// <summary>
        /// Returns true when the count query finds no conflicting row, and false for any other
        /// count or any exception. A name holding "_[" is cut at that marker and searched both as
        /// an exact name and as a prefix within its category. For example "AB_[5]" binds PrfName
        /// "AB", PrfName2 "AB%" and PrfCategory "AB_[". Other names go through GetPrefixe and are
        /// tested only on category + "_["; when GetPrefixe leaves category null, the full name +
        /// "_[" is used.
        /// </summary>
        public static bool CanUsedForProfile(string sProfileName, string sProfileOrig, bool bCreation, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;
            string category = null;
            string dimension = null;
            bool bProfileAuto = sProfileName.IndexOf("_[") != -1;
            if (bProfileAuto == true)
                sProfileName = sProfileName.Substring(0, sProfileName.IndexOf("_["));

            // Ici le profil peut être utilisé soit pour la création d'un autre profil, soit en substitution avec ou sans colinéarité.
            // En cas de création on ignore les copies.
            string sRequest = "";
            sRequest += "SELECT COUNT(*) ";
            sRequest += "FROM " + ConnexionManager.Schema + "T_PRF_PRO PRFPRO ";
            if (bProfileAuto == true)
            {
                sRequest += "LEFT OUTER JOIN " + ConnexionManager.Schema + "T_PRF_CALC PRFCALC ON PRFCALC.PRC_CLEP = PRFPRO.PRF_ID ";
                // A row conflicts when its name equals the cut name, or when it is in the
                // PrfCategory category and either starts with that name or has PRF_UNI equal to
                // -1.
                sRequest += "WHERE (PRF_NAM = " + ConnexionManager.Prefix + "PrfName " +
                                "OR ( (PRF_NAM LIKE " + ConnexionManager.Prefix + "PrfName2 OR PRF_UNI = -1) " +
                                    "AND PRF_CAT = " + ConnexionManager.Prefix + "PrfCategory)) ";
                // The left outer join gives a null PRC_ORIGINE to profiles without a T_PRF_CALC
                // row, so in creation mode these still count. The "1=1" branch adds no filter.
                if (bCreation == true)
                    sRequest += "AND PRC_ORIGINE IS NULL ";
                else
                    sRequest += "AND 1=1 ";
            }
            else
            {
                GetPrefixe(sProfileName, out category, out dimension);
                sRequest += "WHERE PRF_CAT = " + ConnexionManager.Prefix + "PrfCategory ";
            }

            // The text filter here and the parameter bound below rest on the same test against
            // string.Empty, so the two must stay in step.
            if (sProfileOrig != string.Empty)
                sRequest = sRequest + "AND PRF_ORGNAM = " + ConnexionManager.Prefix + "PrfOrg";

            DbCommand cmd = cnxObject.GetCommand(sRequest);
            
            if (bProfileAuto == true)
            {
                cnxObject.AddParameter(cmd, "PrfName", DbType.String, sProfileName);
                cnxObject.AddParameter(cmd, "PrfName2", DbType.String, sProfileName + "%");
            }

            if (sProfileOrig != string.Empty)
                cnxObject.AddParameter(cmd, "PrfOrg", DbType.String, sProfileOrig);

            if (category != null)
                cnxObject.AddParameter(cmd, "PrfCategory", DbType.String, category + "_[");
            else
                cnxObject.AddParameter(cmd, "PrfCategory", DbType.String, sProfileName + "_[");
            try
            {
                // The scalar count is converted through its string form, and only 0 gives true.
                return int.Parse(cmd.ExecuteScalar().ToString()) == 0;
            }
            catch
            {
                return false;
            }
        }
       
        /// <summary>
        /// Accepts a name with no underscore, or one whose first underscore is its last character
        /// unless a '.' appears after its first character. Traced: "AB" gives true, "AB_" true,
        /// "A.B_" false and "AB_C" false, while "_" gives true because index 0 fails the index &gt;
        /// 0 test.
        /// </summary>
        public static bool bPrfNamValide(System.String sPRF_NAM)
        {
            int index = sPRF_NAM.IndexOf("_");
            if (index < 0)
                return true;

            if (index >= sPRF_NAM.Length - 1)
            {
                if (index > 0 && sPRF_NAM.IndexOfAny(".".ToCharArray()) > 0)
                    return false;
                return true;
            }

            return false;
        }
        /// <summary>
        /// Loads all columns of profiles whose name matches the pattern a.
        /// </summary>
        static Profile_Table mk(string a)
        {
            // Reads through ConnexionManager.PlmMain, not a caller's connection. The pattern is
            // passed to LIKE as given, so with no wildcard in a it matches only that exact name
            // under the database collation. d is passed by ref, and what the call leaves in it is
            // wrapped in Profile_Table.
            SP_DataTable d = null;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand("SELECT * FROM " + ConnexionManager.Schema + "T_PRF_PRO WHERE PRF_NAM LIKE " + ConnexionManager.Prefix + "Catprofil");
            ConnexionManager.PlmMain.AddParameter(cmd, "Catprofil", a);
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref d);
            return new Profile_Table(d);

        }
        /// <summary>
        /// Ensures a row exists for profileName. It returns AlreadyExist when exactly one row holds
        /// the name, with profileId set and profilAutoName null. It returns UseSimilarOne when a
        /// row in the category has the same dimensions, and Creation when a new row was saved.
        /// AlreadyExist is also what is left when nothing is created: an empty category, an
        /// unusable template, a wrong dimension count, creationAuto false, several holders of the
        /// name, or an exception. Callers must then read profilAutoName, error and profileId.
        /// </summary>
        public static ProfileAutoState CreeProfileAutoSiNecessaire(
            string profileName, bool creationAuto, out string profilAutoName, out string error, out int profileId, ConnectionFlavorBase cnxObject = null)
        {
            error = "";
            // This default stays on every path that neither finds a similar row nor saves a new
            // one, the catch included.
            ProfileAutoState profileAutoState = ProfileAutoState.AlreadyExist;
            profileId = -1;
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            DbDataReader oDr = null;
            try
            {
                // CNT tells zero, one or several holders of the name apart, and MIN(PRF_ID) gives
                // the smallest id among them.
                DbCommand cmd = cnxObject.GetCommand("SELECT COUNT(1) CNT, MIN(PRF_ID) PRF_ID, MIN(PRF_PRC) PRF_PRC FROM " + ConnexionManager.Schema + "T_PRF_PRO WHERE PRF_NAM = " + ConnexionManager.Prefix + "ProfileName");
                cnxObject.AddParameter(cmd, "ProfileName", DbType.String, profileName);
                oDr = cnxObject.GetReader(cmd);
                // An aggregate query normally yields one row, so bOldProfile is true when no row
                // holds this name.
                bool bOldProfile = !oDr.Read() || Convert.ToInt32(oDr["CNT"]) == 0;
                // With exactly one holder there is nothing to build; the reader is closed here
                // because this branch skips the template step.
                if (bOldProfile != true && Convert.ToInt32(oDr["CNT"]) == 1)
                {
                    //le profil existe dans la base de données
                    profilAutoName = null;
                    profileId = ObjectExtensions.ToInt32(oDr["PRF_ID"], 0);

                    oDr.Close();
                    oDr.Dispose();
                }
                else
                {
                    // With several holders the smallest id is kept, unless the template check
                    // below fails and resets it to -1.
                    if (bOldProfile == false)
                        profileId = ObjectExtensions.ToInt32(oDr["PRF_ID"], -1);

                    // The first reader is closed before oDr is reassigned to the template reader.
                    oDr.Close();
                    oDr.Dispose();
                    string category = null;
                    string dimension = null;
                    Profile_Category profFormule = Profile_Category.None;
                    // GetPrefixe fills category and dimension from profileName; the dimension text
                    // is later split on '*', 'x' and 'X'.
                    GetPrefixe(profileName, out category, out dimension);
                    if (string.IsNullOrEmpty(category) == false)
                    {
                        // The template is read under the name category + "_1". The result of
                        // GetInfosProfileAuto decides whether profilAutoName receives the
                        // template's PRF_NAM.
                        oDr = GetProfileAutoDataReader(category + "_1");
                        int iNbDim;
                        string sError;
                        if (GetInfosProfileAuto(oDr, out iNbDim, out sError, out profFormule, out Unite profUnit))
                        {
                            //le profil existe pas
                            profilAutoName = oDr["PRF_NAM"].ToString();
                            // A row is built only when automatic creation is asked for and no
                            // row holds this name; when several rows hold it, only the template
                            // name and the first id are returned.
                            if (creationAuto == true && bOldProfile == true)
                            {
                                // The template's PRF_UNI, read as a boolean, chooses how each
                                // dimension part is parsed and which coefficient is passed to ml.
                                bool bInInch = Convert.ToBoolean(oDr["PRF_UNI"]);
                                // db holds up to 16 parsed values; q ends as the count filled and
                                // goes with db to each ml call.
                                double[] db = new double[16];
                                int q = 0;
                                // Get all "original profiles" dims.
                                string[] dimalls = dimension.Split('*', 'x', 'X');
                                // For example the dimension "100x50*5" splits into three parts.
                                // When iNbDim is not 3, error takes sError, profilAutoName becomes
                                // null and the state stays AlreadyExist.
                                if (dimalls.Length != iNbDim) // incohérence
                                {
                                    profilAutoName = null;
                                    error = sError;
                                }
                                else
                                {
                                    for (int n = 0; n < dimalls.Length; ++n)
                                    {
                                        // Metric parts are parsed with StringToDouble. Inch parts
                                        // use GetPiedPouce, and its result is divided by 25.4.
                                        if (bInInch == false)
                                            db[q++] = ConversionFunctions.StringToDouble(dimalls[n]);
                                        else
                                            db[q++] = (double)(ConversionFunctions.GetPiedPouce(dimalls[n]) / 25.4);
                                    }
                                    // The table from GetById(-1, ...) supplies the schema for the
                                    // new row, which is added to that table only when no similar
                                    // row is found.
                                    var profileTable = GetById(-1, cnxObject);
                                    var np = new Profile_Row(profileTable.GetTable());
                                    // fCoef is 25.4 for inch templates and 1.0 otherwise, and goes
                                    // to ml for each dimension column. Columns such as PRF_UNI,
                                    // PRF_TR, PRF_CAT and PRF_DES are copied from the template
                                    // unchanged, PRF_VIS is set to 0 and the name is profileName.
                                    double fCoef = 1.0;
                                    if (bInInch == true)
                                        fCoef = 25.4;
                                    np.PRF_H = ml(oDr["PRF_H"], fCoef, q, db);
                                    np.PRF_R1 = ml(oDr["PRF_R1"], fCoef, q, db);
                                    np.PRF_R2 = ml(oDr["PRF_R2"], fCoef, q, db);
                                    np.PRF_UNI = oDr["PRF_UNI"];
                                    np.PRF_VIS = 0;
                                    np.PRF_TR = oDr["PRF_TR"];
                                    np.PRF_TR1 = oDr["PRF_TR1"];
                                    np.PRF_PRC = oDr["PRF_PRC"];
                                    np.PRF_PRC1 = oDr["PRF_PRC1"];
                                    np.PRF_A = ml(oDr["PRF_A"], fCoef, q, db);
                                    np.PRF_E = ml(oDr["PRF_E"], fCoef, q, db);
                                    np.PRF_A1 = ml(oDr["PRF_A1"], fCoef, q, db);
                                    np.PRF_E1 = ml(oDr["PRF_E1"], fCoef, q, db);
                                    np.PRF_EX = oDr["PRF_EX"];
                                    np.PRF_EY = oDr["PRF_EY"];
                                    np.PRF_NAM = profileName;
                                    np.PRF_CAT = oDr["PRF_CAT"];
                                    np.PRF_B1 = ml(oDr["PRF_B1"], fCoef, q, db);
                                    np.PRF_C1 = ml(oDr["PRF_C1"], fCoef, q, db);
                                    np.PRF_B = ml(oDr["PRF_B"], fCoef, q, db);
                                    np.PRF_C = ml(oDr["PRF_C"], fCoef, q, db);
                                    np.PRF_DES = oDr["PRF_DES"];
                                    np.PRF_PRC = oDr["PRF_PRC"];
                                    np.PRF_R = ml(oDr["PRF_R"], fCoef, q, db);
                                    np.PRF_H1 = ml(oDr["PRF_H1"], fCoef, q, db);

                                    // Vérifie les profils auto similaires
                                    Profile_Row similarOne = null;

                                    // Each row from mk(category) is compared with HaveSameDim. The
                                    // loop does not stop at a match, so when several rows match,
                                    // the last one in list order is used.
                                    foreach (Profile_Row dim in (SortableBindingList<Profile_Row>)mk(category))
                                    {
                                        if (dim.HaveSameDim(np, false))
                                            similarOne = dim;
                                    }
                                    if (similarOne != null)
                                    {
                                        profilAutoName = similarOne.PRF_NAM.ToString();
                                        profileId = ObjectExtensions.ToInt32(similarOne.PRF_ID, 0);
                                        profileAutoState = ProfileAutoState.UseSimilarOne;
                                    }
                                    else
                                    {
                                        // ComputeWeight runs on np before NewRow and Save, so
                                        // whatever it sets is part of the saved row; profileId is
                                        // read from np only after Save.
                                        np.ComputeWeight();
                                        profileTable.NewRow(np);
                                        Save(profileTable);
                                        profileId = ObjectExtensions.ToInt32(np.PRF_ID, 0);
                                        profileAutoState = ProfileAutoState.Creation;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // When the template is unusable, both the name and the id are reset,
                            // even if several rows held the name.
                            profilAutoName = null;
                            profileId = -1;
                        }

                        oDr.Close();
                        oDr.Dispose();
                    }
                    else
                    {
                        profilAutoName = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // oDr may be either reader, or null if the failure came before the first GetReader
                // returned. The returned state keeps whatever value it had when the exception was
                // raised.
                if (oDr != null)
                    oDr.Dispose();
                profilAutoName = null;
                error = ex.Message;
            }
            return profileAutoState;
        }

        /// <summary>
        /// Returns a new array on each call, holding the three characters the dimension text is
        /// split on above, so a caller can change it without affecting other callers.
        /// </summary>
        public static char[] GetProfileAutoSeparator()
        {
            return new char[] { '*', 'x', 'X' };
        }
    }
}
