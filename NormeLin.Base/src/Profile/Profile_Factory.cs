/*
 * Builds SQL text for reading profile records and runs some of those queries to return a single
 * DataRow, a Profile_Table wrapper or a list of Element entries. The query builders join resource
 * fragments and literal clauses, one fragment per line separated by Environment.NewLine, and
 * choose fragments from the profile category, the nesting type or boolean flags. The loading
 * methods use ConnexionManager.Default or ConnexionManager.PlmMain when no connection is passed.
 * They build a command, fill an SP_DataTable through the connection and wrap the result. Each
 * loading method that runs a query stores its adapter in the shared static mDataAdapter.
 */
using System;
using System.Collections.Generic;
using NormeLin.Base.Properties;
using System.Linq;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Single;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Exceptions;
using ValvoNia.Cad;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;



namespace NormeLin.Base.Profile
{
    public static partial class Profile_Factory
    {
        /// <summary>
        /// Shared by every caller of the loading methods below, each of which overwrites it with
        /// the adapter of the query it just ran, so it only ever holds the adapter of the latest
        /// such call.
        /// </summary>
        static DbDataAdapter mDataAdapter;


        /// <summary>
        /// Always starts from QueryAllProfilWithCatAndDes. It then appends QPrfk when the category
        /// is null, empty, COTE_PRODUIT, COTE_ACIER or RIVE, and QPrf for any other value. For
        /// example, "" gives the prefix plus QPrfk. The category text itself never enters the
        /// query.
        /// </summary>
        public static string GetProfileQuery(string profileCategory)
        {

            string requete = QueryAllProfilWithCatAndDes();

            // The null test comes first so that Length is never read on a null string.
            if (profileCategory == null || profileCategory.Length == 0 || profileCategory == DALcommun.COTE_PRODUIT || profileCategory == DALcommun.COTE_ACIER || profileCategory == DALcommun.RIVE)
            {
                requete += Resources.QPrfk + Environment.NewLine;
            }
            else
            {
                requete += Resources.QPrf + Environment.NewLine;
            }

            return requete;

        }


        /// <summary>  Renvois la requete pour recuperer les profilés en fonction de leur type     Si PRF_CAT est null la requette renvois tout     </summary>
        public static string sRequeteProfilVisible(string PRF_CAT)

        {

            // Unlike GetProfileQuery, this builder starts from QPrf alone, without the category
            // and description prefix.
            string docSelect = Resources.QPrf;

            // Null, empty and these five categories only add the visibility filter, and the
            // category is not written into the query.
            if (PRF_CAT == null || PRF_CAT.Length == 0 || PRF_CAT == DALcommun.BARRE || PRF_CAT == DALcommun.RIVE || PRF_CAT == DALcommun.CORNIERE || PRF_CAT == DALcommun.TUBE || PRF_CAT == DALcommun.COTE_ACIER)

            {
                docSelect += "AND " + Resources.ProfilVisible + Environment.NewLine;
            }
            else
            {
                docSelect += "AND " + Resources.Profil__ + Environment.NewLine;
                docSelect += "WHERE " + Resources.ProfilValid + Environment.NewLine;
                // The category is written as a quoted literal with each single quote doubled, so a
                // value O'X becomes 'O''X'.
                docSelect += "AND " + Resources.TypeNonMultiM + "'" + PRF_CAT.Replace("'", "''") + "'" + Environment.NewLine;
            }

            return docSelect;
        }



        

        /// <summary>
        /// Joins four fragments in a fixed order, each followed by a line break. GetProfileQuery
        /// depends on this text as its prefix.
        /// </summary>
        public static string QueryAllProfilWithCatAndDes()
        {
            string query = string.Empty;

            query += Resources.QPS + Environment.NewLine;
            query += Resources.SPrs + Environment.NewLine;
            query += Resources.LPrs + Environment.NewLine;
            query += Resources.JPrs + Environment.NewLine;

            return query;
        }

        /// <summary>
        /// The three conditions follow one WHERE and are joined by AND, each keyword and fragment
        /// on its own line.
        /// </summary>
        public static string sRequeteProfilNotAuto()
        {
            string requete = "";
            requete += Resources.TznPrl + Environment.NewLine;
            requete += "WHERE" + Environment.NewLine;
            requete += Resources.PrlTypOK + Environment.NewLine;
            requete += "AND" + Environment.NewLine;
            requete += Resources.PrlNot + Environment.NewLine;
            requete += "AND" + Environment.NewLine;
            requete += Resources.PrlAut + Environment.NewLine;

            return requete;
        }

        /// <summary>
        /// Selects TRV_ID and PRF_ThickInMM from the view rows whose TRV_ID equals nesId, joined to
        /// their profile on PRF_ID. Because nesId is an int, only digits and an optional minus sign
        /// reach the text.
        /// </summary>
        public static string RequestGetForNesting(int nesId)
        {
            string retVal = "";
            retVal += "SELECT" + Environment.NewLine;
            retVal += "  taple.TRV_ID," + Environment.NewLine;
            retVal += "  tabprf.PRF_ThickInMM" + Environment.NewLine;
            retVal += "FROM" + Environment.NewLine;
            retVal += "  dbo.PROFIL_TABLE tabprf" + Environment.NewLine;
            retVal += "  JOIN dbo.TDVT_LAY_TAB_VIEW taple ON tabprf.PRF_ID = taple.PRF_ID" + Environment.NewLine;
            retVal += "WHERE" + Environment.NewLine;
            retVal += "  tabprf.PRF_ID IS NOT NULL" + Environment.NewLine;
            // Unlike the other lines, this last clause gets no trailing line break, so anything
            // appended later needs its own separator.
            retVal += "  AND taple.TRV_ID = " + nesId.ToString();
            return retVal;
        }

        /// <summary>
        /// Renvoie une requête retournant les profils ayant leur ID parmi la liste fournie
        /// </summary>
        public static string RequestGetForIdList(HashSet<string> prfIdList, NestingType? nestingType = null, bool selectProfilesOfDefaultStockUnit = false)
        {
            // When selectProfilesOfDefaultStockUnit is false, the returned text begins directly
            // with the column list and contains no SELECT keyword.
            string requete = "";
            if (selectProfilesOfDefaultStockUnit)
            {
                requete += "SELECT DISTINCT" + Environment.NewLine;
            }
            requete += "PRF_ID, PRF_NAM, PRF_DES, PRF_W, PRF_H, PRF_Thickness" + Environment.NewLine;
            requete += ", PRF_ColorIntDef, PRF_ColorExtDef, PRF_ThickMM, PRF_ThickInMM" + Environment.NewLine;
            requete += ", PRF_WInMM, PRF_HInMM, PRF_Surf_Converted, PRF_TYP" + Environment.NewLine;
            requete += ", PRF_UnIGIntDef, PRF_UnIGExtDef, PRF_Surf, PrfTypDens.PrfDens" + Environment.NewLine;
            if (selectProfilesOfDefaultStockUnit)
            {
                // These extra columns appear only with the flag, together with the UNITES_PROFILE
                // join that provides UNI_ID.
                requete += ", PRF_RefIntDef, PRF_RefExtDef, UNI_ID" + Environment.NewLine;
            }
            requete += "from PROFIL_TABLE" + Environment.NewLine;
            requete += "LEFT JOIN PrfTypDens WITH (NOLOCK) ON PrfTypDens.PrfTypId = PRF_TYP" + Environment.NewLine;

            if (selectProfilesOfDefaultStockUnit)
            {
                requete += "JOIN PROFIL_TYPE ON PRF_TYP = PRF_TYP_ID" + Environment.NewLine;
                requete += "JOIN UNITES_PROFILE ON UNI_ID = PRF_UnIGIntDef" + Environment.NewLine;
                // The column name is built from the numeric value of Variables.Langue, so a value
                // of 2 gives UNI_2 IS NOT NULL. The condition is added to the ON clause of the
                // UNITES_PROFILE join.
                requete += string.Format("AND UNITES_PROFILE.UNI_{0} IS NOT NULL", (int)Variables.Langue) + Environment.NewLine;
            }

            // A null nestingType and NestingType.None both skip the CompCuts join. Values other
            // than Barre and EclateCote add the join with no type condition.
            if (nestingType != null)
            {
                if (nestingType != NestingType.None)
                {
                    requete += "JOIN CompCuts ON CompCuts.IntId = PRF_ID" + Environment.NewLine;
                    switch (nestingType.Value)
                    {
                        case NestingType.Barre:
                            // Barre filters on CompCuts.Typ and EclateCote on CompCuts.NodeTyp,
                            // both with the same three codes quoted by SingleQuotes. The
                            // parentheses keep the ORs inside the ON condition.
                            requete += "AND (CompCuts.Typ = " + 'R'.ToString().SingleQuotes() + Environment.NewLine;
                            requete += "OR CompCuts.Typ = " + '5'.ToString().SingleQuotes() + Environment.NewLine;
                            requete += "OR CompCuts.Typ = " + '6'.ToString().SingleQuotes() + ")" + Environment.NewLine;
                            break;
                        case NestingType.EclateCote:
                            requete += "AND (CompCuts.NodeTyp = " + 'R'.ToString().SingleQuotes() + Environment.NewLine;
                            requete += "OR CompCuts.NodeTyp = " + '5'.ToString().SingleQuotes() + Environment.NewLine;
                            requete += "OR CompCuts.NodeTyp = " + '6'.ToString().SingleQuotes() + ")" + Environment.NewLine;
                            break;
                    }
                }
            }

            // A null list adds no ID filter at all. An empty list uses WherePrfIdIsNegative
            // instead of an empty ID list.
            if (prfIdList != null)
            {
                requete += " WHERE PRF_ID in (" + Environment.NewLine;
                switch (prfIdList.Count > 0)
                {
                    case true:
                        // Only IDs that parse as int are joined with ComaDelimiter, so
                        // {"12","x","7"} contributes 12 and 7 in the set's enumeration order. If
                        // no entry parses, the joined text is empty even though Count is above
                        // zero.
                        requete += string.Format(Resources.WherePrfIdIs, String.Join(Resources.ComaDelimiter, prfIdList.Where(id => int.TryParse(id, out _)))) + Environment.NewLine;
                        break;
                    case false:
                        requete += Resources.WherePrfIdIsNegative + Environment.NewLine;
                        break;
                }
            }

            return requete;
        }

        public static string GetQueryForAngleProfiles()
        {
            string retVal = "";
            retVal += "SELECT" + Environment.NewLine;
            retVal += " PRF_ID, PRF_NAM, PRF_TYP" + Environment.NewLine;
            retVal += "from PROFIL_TABLE" + Environment.NewLine;
            // Each enum value is cast to char and quoted, giving a two-value IN list for the
            // millimetric and inch categories.
            retVal += $"WHERE PRF_TYP in ('{(char)Profile_Category.Milimetrique}', '{(char)Profile_Category.Pouce}')" + Environment.NewLine;
            return retVal;
        }
        /// <summary>
        /// The category is cast to char and compared with PRF_TYP. onlyVisibleProfile adds PRF_Vis
        /// = 1. The PRF_TRT_ID exclusion is added only when excludeTrtId is above zero, so the
        /// default -1 and 0 both disable it.
        /// </summary>
        public static string RequestGetByCategory(Profile_Category category, bool onlyVisibleProfile = true, int excludeTrtId = -1)
        {
            string request = string.Empty;

            request = request + "SELECT DISTINCT" + Environment.NewLine;

            request = request + "PRF_ID" + Environment.NewLine;
            request = request + ", PRF_NAM" + Environment.NewLine;
            request = request + ", PRF_TYP, PRF_ThickInMM" + Environment.NewLine;
            request = request + ", PRF_WInMM, PRF_HInMM" + Environment.NewLine;

            request = request + "from PROFIL_TABLE" + Environment.NewLine;
            request = request + "WHERE PRF_TYP = '" + (char)category + "'" + Environment.NewLine;

            if (onlyVisibleProfile)
            {
                // 1=1 is always true and adds no restriction, so only the PRF_Vis line filters.
                request = request + "AND 1=1" + Environment.NewLine;
                request = request + "AND PRF_Vis = 1" + Environment.NewLine;
            }
            if (excludeTrtId > 0)
            {
                request = request + "AND 1=1" + Environment.NewLine;
                request = request + "AND PRF_TRT_ID <> " + excludeTrtId.ToString() + Environment.NewLine;
            }


            return request;
        }

        /// <summary>
        /// Writes the categories as one parenthesised OR list. The first flag puts OR only between
        /// items, so [A, B] gives (PRF_TYP = 'A' OR PRF_TYP = 'B'). An empty array leaves empty
        /// parentheses, and a null array throws on Length.
        /// </summary>
        public static string RequestGetByCategories(Profile_Category[] categories, bool allFields = true)
        {
            string request = "";
            request = request + "Select " + Environment.NewLine;

            if (allFields)
            {
                request = request + "* " + Environment.NewLine;
            }
            else
            {
                request = request + "PRF_ID" + Environment.NewLine;
                request = request + ", PRF_NAM, PRF_TYP" + Environment.NewLine;
            }
            // PRF_TRT_ID follows both branches, so it is listed even after *.
            request = request + ", PRF_TRT_ID" + Environment.NewLine;
            request = request + "from PROFIL_TABLE" + Environment.NewLine;
            request = request + "WHERE" + Environment.NewLine;
            request = request + "(";

            bool first = true;
            Profile_Category cat;
            for (int i = 0; i < categories.Length; i++)
            {
                cat = categories[i];
                if (first)
                {
                    first = false;
                    request = request + "PRF_TYP = '" + (char)cat + "'";
                }
                else
                {
                    request = request + " OR PRF_TYP = '" + (char)cat + "'";
                }
            }
            request = request + ")" + Environment.NewLine;
            request = request + "AND 1=1" + Environment.NewLine;




            return request;
        }



        /// <summary>
        /// Get profile row by id, everytime you call this function a query is done
        /// </summary>
        public static DataRow GetDataRowByPrfId(int prfId, ConnectionMsSql cnxObject = null)
        {
            string requete;
            DbCommand cmd;
            DataRow row;
            try
            {
                SP_DataTable dataTableSp = null;

                requete = Resources.QPrf + Environment.NewLine;
                requete += "WHERE PRF_ID=@PRF_ID" + Environment.NewLine;

                // A null cnxObject falls back to the main connection.
                if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;
                cmd = cnxObject.GetCommand(requete);
                cnxObject.AddIntParameter(cmd, "PRF_ID", prfId);

                mDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dataTableSp);

                // Exactly one row is required. Zero or duplicate matches throw here and end as
                // null through the catch.
                if (dataTableSp.Rows.Count != 1)
                {
                    throw new Sp_NonValidNumberOfRowException();
                }

                row = dataTableSp.Rows[0];
            }
            catch
            {
                row = null;
            }
            return row;
        }

        /// <summary>
        /// Runs the QPrs resource through GetSPAll, which receives the shared adapter by ref, and
        /// wraps the table.
        /// </summary>
        public static Profile_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return new Profile_Table(cnxObject.GetSPAll(Resources.QPrs, ref mDataAdapter));
        }

        public static Profile_Table GetAllIdAndName(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable datatable = null;
            // The query text comes from a constant in Queries.ProfilQueries rather than from
            // Resources. The adapter is kept in the shared field.
            mDataAdapter = cnxObject.GetSPTableEtDataAdapter(cnxObject.GetCommand(Queries.Queries.ProfilQueries.GET_ID_AND_NAME), ref datatable);
            return new Profile_Table(datatable);
        }

        public static Profile_Table GetAllIdNameCategory(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            SP_DataTable datatable = null;
            mDataAdapter = cnxObject.GetSPTableEtDataAdapter(cnxObject.GetCommand(Queries.Queries.ProfilQueries.GET_ID_NAME_CATEGORY), ref datatable);
            return new Profile_Table(datatable);
        }
        /// <summary>
        /// A projectId above zero loads the profiles of that project through GetInProject. Zero or
        /// a negative value loads every profile ID and name. With AddAll, a translated "Tous" entry
        /// with value -1 is put first, so callers can tell it apart from real IDs.
        /// </summary>
        public static List<Element> GetListForProject(int projectId, bool AddAll)
        {
            Profile_Table datatable = null;

            if (projectId > 0)
            {
                datatable = GetInProject(projectId);
            }
            else
            {
                datatable = GetAllIdAndName(); ;
            }

            List<Element> list = new List<Element>();

            if (AddAll)
            {
                list.Add(new Element(Traduction.TradWord("Tous"), -1));
            }
            foreach (Profile_Row PRL_Line in datatable)
            {
                // Each row becomes an Element of the name text and the ID, with 0 passed to
                // ToInt32.
                Element eTmp = new Element(PRL_Line.PRF_NAM.ToString(), PRL_Line.PRF_ID.ToInt32(0));
                list.Add(eTmp);
            }
            return list;
        }

        /// <summary>
        /// Passes the QPrl resource, the PRF_ID column of Profile_Table, the value and an empty
        /// last argument to GetSPById, which fills the shared adapter by ref.
        /// </summary>
        public static Profile_Table GetById(int PRF_ID, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return new Profile_Table(cnxObject.GetSPById(Resources.QPrl, Profile_Table.PRF_ID, PRF_ID, ref mDataAdapter, ""));
        }

        public static Profile_Table GetByIds(HashSet<int> prfIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.PlmMain;

            SP_DataTable datatable = null;

            string request = string.Empty;

            request += "SELECT DISTINCT" + Environment.NewLine;
            request += "PRF.PRF_ID" + Environment.NewLine;
            request += ", PRF.PRF_NAM" + Environment.NewLine;
            request += ", PRF.PRF_DES" + Environment.NewLine;
            request += ", PRF.PRF_W" + Environment.NewLine;
            request += ", PRF.PRF_H" + Environment.NewLine;
            request += ", PRF.PRF_Thickness" + Environment.NewLine;
            request += ", PRF.PRF_ColorIntDef" + Environment.NewLine;
            request += ", PRF.PRF_ColorExtDef" + Environment.NewLine;
            request += ", PRF.PRF_ThickMM" + Environment.NewLine;
            request += ", PRF.PRF_ThickInMM" + Environment.NewLine;
            request += ", PRF.PRF_WInMM" + Environment.NewLine;
            request += ", PRF.PRF_HInMM" + Environment.NewLine;
            request += ", PRF.PRF_Surf_Converted" + Environment.NewLine;
            request += ", PRF.PRF_CoefDens" + Environment.NewLine;

            //Ajout des lignes pour récuperer l'id de l'unité
            request += ", UNI_ID" + Environment.NewLine;
            request += ", UNI_0" + Environment.NewLine;
            request += ", UNI_1" + Environment.NewLine;
            request += ", UNI_2" + Environment.NewLine;
            request += ", UNI_3" + Environment.NewLine;
            request += ", UNI_4" + Environment.NewLine;
            request += ", UNI_5" + Environment.NewLine;
            request += ", UNI_VAL" + Environment.NewLine;

            request += ", PRF_Surf" + Environment.NewLine;

            request += "from PROFIL_TABLE AS PRF " + Environment.NewLine;
            request += "JOIN UNITES_PROFILE ON UNI_ID=PRF.PRF_UnIGIntDef" + Environment.NewLine;
            request += " WHERE PRF_ID in (" + Environment.NewLine;

            DbCommand cmd;

            // The subquery reads PrfId from the @ProfilId list parameter and closes the IN
            // parenthesis opened above.
            request += @"SELECT PrfId FROM @ProfilId)";
            cmd = cnxObject.GetCommand(request);
            switch (cnxObject)
            {
                case ConnectionMsSqlBase cnx:
                    cnx.AddIdListParameter(cmd, prfIds, "ProfilId");
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Fonction ad hoc non connue pour sqlite");
            }

            mDataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref datatable);

            return new Profile_Table(datatable);
        }
    }
}
