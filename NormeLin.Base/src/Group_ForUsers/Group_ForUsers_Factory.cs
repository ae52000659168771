/*
 * Static data-access helpers for user group membership and the companies a user may see. Each
 * method takes an optional connection and falls back to ConnexionManager.Default. It builds SQL
 * text, often around a user_function CTE that collects a user's USR_FUNCTIONS per company from the
 * user's own company and, in most queries, from TECH_USERS. The methods return a
 * Group_ForUsers_Table, a DbDataReader, a query string or a bool. GetByUserId and
 * GetByCpyIdForVisibleUser replace the static m_Adapter, and Save writes back through that
 * adapter. Because of this, a save uses whichever of those two loads ran last.
 */
using System;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Group_ForUsers
{
    public static class Group_ForUsers_Factory
    {
        /// <summary>
        /// Stays null until one of the table loads runs; Save passes it to SaveTable as-is.
        /// </summary>
        private static DbDataAdapter m_Adapter = null;

        /// <summary>
        /// Query text that lists CPY_ID and CPY_NAM. Users passing IsUserSelbeRel get every
        /// company. Other users get only the companies where they hold a group.
        /// </summary>
        public static string ReqCompanyForUserCourant
        {
            get
            {
                string strQuery = "";
                int iUserId = -1;

                // Retourne la compagnie corrspondante au niveau de demande du compte
                // Dans le cas d'un admin SP on récupère toutes les compagnies
                if (!ValvoNia.Single.Tools.IsUserSelbeRel(CurrentUser.Login))
                {
                    strQuery = string.Empty;
                    strQuery += "select distinct GROUP_FOR_USERS.CPY_ID ,COMPANY.CPY_NAM from COMPANY,GROUP_FOR_USERS,GROUP_DATA" + Environment.NewLine;
                    strQuery += "where  GROUP_FOR_USERS.CPY_ID = COMPANY.CPY_ID" + Environment.NewLine;
                    strQuery += "and    GROUP_FOR_USERS.GROUPD_ID = GROUP_DATA.GROUPD_ID" + Environment.NewLine;
                    // The current user's id is concatenated into the text as an integer literal;
                    // the property only returns the string, and the caller runs it.
                    iUserId = CurrentUser.ID;
                    strQuery += "and    USR_ID = " + iUserId + Environment.NewLine;
                }
                else
                {
                    // This branch applies no filter and lists every row of Company.
                    strQuery = string.Empty;
                    strQuery += "SELECT" + Environment.NewLine;
                    strQuery += "CPY_ID ," + Environment.NewLine;
                    strQuery += "CPY_NAM" + Environment.NewLine;
                    strQuery += "from" + Environment.NewLine;
                    strQuery += "Company" + Environment.NewLine;
                }

                return strQuery;

            }

        }

        public static Group_ForUsers_Table GetByUserId(int iIdUser, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // The adapter passed by ref is replaced with the one for this stored procedure call,
            // so a later Save targets this load.
            return new Group_ForUsers_Table(cnxObject.GetSPById("SP_GroupForUsersGet", "@IDUSER", iIdUser, ref m_Adapter));
        }

        /// <summary>
        /// Retourne la structure Group_ForUsers Pour les comptes ayant le droit de visionner la compagnie et les comptes SP
        /// </summary>
        /// <param name="cpyId">id de la compagnie, si l'id est à -1 on récupère alors les groupes pour les comptes SP et </param>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static Group_ForUsers_Table GetByCpyIdForVisibleUser(int cpyId = -1, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // Starts null and is filled by reference at the adapter call below.
            SP_DataTable dt = null;

            string strQuery = string.Empty;
            strQuery += "with user_function as " + Environment.NewLine;
            strQuery += "( " + Environment.NewLine;
            strQuery += "	select distinct USR_FUNCTIONS ,COMPANY.CPY_ID from USERS,COMPANY where USERS.CPY_ID = COMPANY.CPY_ID and USERS.USR_ID = " + Environment.NewLine;

            // When cpyId is zero or negative (the default is -1), the CTE keeps only the user's
            // own company. For a positive cpyId, the CTE also takes the companies listed for the
            // user in TECH_USERS.
            if (cpyId <= 0)
            {
                strQuery += "	@USRID" + Environment.NewLine;
            }
            else
            {
                strQuery += "	@USRID" + Environment.NewLine;
                strQuery += "	union " + Environment.NewLine;
                strQuery += "	select distinct USR_FUNCTIONS ,TECH_USERS.CPY_ID from USERS,TECH_USERS where USERS.USR_ID = TECH_USERS.USR_ID and USERS.USR_ID = @USRID" + Environment.NewLine;
            }

            strQuery += ") " + Environment.NewLine;
            strQuery += "" + Environment.NewLine;
            strQuery += "select distinct GROUP_FOR_USERS.CPY_ID ,GROUP_DATA.GROUPD_ID, COMPANY.CPY_NAM, GROUP_DATA.GROUPD_NAM, USERS.USR_ID,USER_NAME from COMPANY,GROUP_FOR_USERS,GROUP_DATA,USERS " + Environment.NewLine;

            if (cpyId <= 0)
            {
                // With no company given, the result is limited to the groups held by the current
                // user in their own company.
                strQuery += "where GROUP_FOR_USERS.CPY_ID = COMPANY.CPY_ID" + Environment.NewLine;
                strQuery += "and   GROUP_DATA.GROUPD_ID = GROUP_FOR_USERS.GROUPD_ID " + Environment.NewLine;
                strQuery += "and   USERS.CPY_ID = COMPANY.CPY_ID" + Environment.NewLine;
                strQuery += "and   USERS.USR_ID = GROUP_FOR_USERS.USR_ID" + Environment.NewLine;
                strQuery += "and   GROUP_FOR_USERS.USR_ID = @USRID" + Environment.NewLine;
            }
            else
            {
                // A row passes this first test if any user_function entry has function value 0, or
                // if the group's company is one of the user's companies. For example, a user with
                // function 1 only in company 5 gets groups for cpyId 5, but gets nothing for cpyId
                // 7.
                strQuery += "where  ( ((select count(*) from user_function where USR_FUNCTIONS =0) > 0 or GROUP_FOR_USERS.CPY_ID in (select CPY_ID from user_function)) OR (@CPYID=0) )" + Environment.NewLine;
                strQuery += "and    GROUP_FOR_USERS.CPY_ID = COMPANY.CPY_ID" + Environment.NewLine;
                strQuery += "and    GROUP_DATA.GROUPD_ID = GROUP_FOR_USERS.GROUPD_ID " + Environment.NewLine;
                strQuery += "and    USERS.CPY_ID = COMPANY.CPY_ID" + Environment.NewLine;
                strQuery += "and    USERS.USR_ID = GROUP_FOR_USERS.USR_ID" + Environment.NewLine;
                // Limits the result to the requested company, so with a positive cpyId, groups of
                // every user in that company are returned, not just the current user's.
                strQuery += "and    (@CPYID = 0 or COMPANY.CPY_ID = @CPYID)" + Environment.NewLine;
            }

            // Rows come back sorted by group name.
            strQuery += " order by GROUP_DATA.GROUPD_NAM" + Environment.NewLine;

            DbCommand cmd = cnxObject.GetCommand(strQuery);

            // Only the parameters the chosen text refers to are added; @CPYID appears only in the
            // positive-cpyId query.
            if (cpyId <= 0)
            {
                cnxObject.AddParameter(cmd, "@USRID", DbType.Int32, CurrentUser.ID);
            }
            else
            {
                cnxObject.AddParameter(cmd, "@USRID", DbType.Int32, CurrentUser.ID);
                cnxObject.AddParameter(cmd, "@CPYID", DbType.Int32, cpyId);
            }

            // Replaces the shared adapter, so Save after this call writes through the adapter
            // built for this query.
            m_Adapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

            return new Group_ForUsers_Table(dt);
        }

        public static DbDataReader drGroupForUsers(int iIdUser)
        {
            // Passing -1 means the company filter is skipped, because that method filters only on
            // ids above zero.
            return drGroupForUsersForCompany(iIdUser, -1);
        }
        public static DbDataReader drGroupForUsersForCompany(int iIdUser, int iIdCompany, ConnectionFlavorBase cnxObject = null)
        {
            if ( cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // Both ids are concatenated as integer literals into a SELECT * over USER_GRP. The
            // reader is returned open, and the caller owns it.
            string strQuery = "SELECT * from USER_GRP where USR_ID=" + iIdUser;
            if (iIdCompany > 0)
                strQuery += " and CPY_ID=" + iIdCompany;

            return cnxObject.GetReader(strQuery);
        }

        /// <summary>
        /// Retourne un datareader avec IdCompany CompanyNam pour tous les groupe de  l'utilisateur a lequel on ajoute les info de company de la fonction (ici)
        /// </summary>
        /// <param name="idUser"></param>
        /// <returns></returns>
        public static DbDataReader drIdNamCompanyForUserWithFunction(int idUser)
        {
            // Passing -1 skips the company restriction, since the callee adds it only for ids
            // above zero.
            return drIdNamCompanyForUserAndCompanyWithFunction(idUser, -1);
        }
        public static DbDataReader drIdNamCompanyForUserAndCompanyWithFunction(int idUser, int idCompany, ConnectionFlavorBase cnxobject = null)
        {
            // The join with user_function keeps only companies where the user has a function row,
            // either in their own company or through TECH_USERS. USR_ID = @IDUSER further
            // restricts the result to companies where groups are held for that user.
            string strQuery = "with user_function as --On Récupère la fonction de l'utilisateur par found \r\n" +
                              "( \r\n" +
                              "select distinct \r\n" +
                              "USR_FUNCTIONS ,COMPANY.CPY_ID from USERS,COMPANY where USERS.CPY_ID = COMPANY.CPY_ID and USERS.USR_ID = @IDUSER \r\n" +
                              "union \r\n" +
                              "select distinct USR_FUNCTIONS ,TECH_USERS.CPY_ID from USERS,TECH_USERS where USERS.USR_ID = TECH_USERS.USR_ID and USERS.USR_ID = @IDUSER \r\n" +
                              ") \r\n" +
                              "" +
                              "select distinct GROUP_FOR_USERS.CPY_ID ," +
                              "COMPANY.CPY_NAM " +
                              "from COMPANY,GROUP_FOR_USERS,GROUP_DATA,user_function \r\n" +
                              "where COMPANY.CPY_ID = user_function.CPY_ID " +
                              "and GROUP_FOR_USERS.CPY_ID = COMPANY.CPY_ID " +
                              "and GROUP_FOR_USERS.GROUPD_ID = GROUP_DATA.GROUPD_ID " +
                              "and USR_ID = @IDUSER";

            // The condition and its parameter are added under the same test, so the text and the
            // parameter list stay in step.
            if (idCompany > 0)
                strQuery += " and COMPANY.CPY_ID = @IDCPY";

            if (cnxobject == null)
                cnxobject = ConnexionManager.Default;

            var cmd = cnxobject.GetCommand(strQuery);

            cnxobject.AddParameter(cmd, "@IDUSER", DbType.Int32, idUser);

            if (idCompany > 0)
                cnxobject.AddParameter(cmd, "@IDCPY", DbType.Int32, idCompany);

            return cnxobject.GetReader(cmd);
        }

        public static DbDataReader drGetCpyIdCpyNamForUser(int idUser, bool userSP = false, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }


            string strQuery = "";
            // For a normal user, the same visibility test as the company branch of
            // GetByCpyIdForVisibleUser applies, limited to the user's own groups; with userSP,
            // every company is listed.
            if (!userSP)
            {
                strQuery += "with user_function as " + Environment.NewLine;
                strQuery += "(" + Environment.NewLine;
                strQuery += "	select distinct USR_FUNCTIONS ,COMPANY.CPY_ID from USERS,COMPANY where USERS.CPY_ID = COMPANY.CPY_ID and USERS.USR_ID = @IDUSER  " + Environment.NewLine;
                strQuery += "	union  " + Environment.NewLine;
                strQuery += "	select distinct USR_FUNCTIONS ,TECH_USERS.CPY_ID from USERS,TECH_USERS where USERS.USR_ID = TECH_USERS.USR_ID and USERS.USR_ID = @IDUSER  " + Environment.NewLine;
                strQuery += ")" + Environment.NewLine;
                strQuery += "" + Environment.NewLine;
                strQuery += "select distinct GROUP_FOR_USERS.CPY_ID ,COMPANY.CPY_NAM from COMPANY,GROUP_FOR_USERS,GROUP_DATA" + Environment.NewLine;
                strQuery += "where  ((select count(*) from user_function where USR_FUNCTIONS =0) > 0 or GROUP_FOR_USERS.CPY_ID in (select CPY_ID from user_function))" + Environment.NewLine;
                strQuery += "and    GROUP_FOR_USERS.CPY_ID = COMPANY.CPY_ID " + Environment.NewLine;
                strQuery += "and    GROUP_FOR_USERS.GROUPD_ID = GROUP_DATA.GROUPD_ID" + Environment.NewLine;
                strQuery += "and    USR_ID = @IDUSER" + Environment.NewLine;
            }
            else
            {
                strQuery += "SELECT CPY_ID,CPY_NAM from COMPANY";
            }

            DbCommand cmd = cnxObject.GetCommand(strQuery);
            // @IDUSER is added in both branches, including the plain COMPANY query that does not
            // refer to it.
            cnxObject.AddParameter(cmd, "@IDUSER", DbType.Int32, idUser);

            return cnxObject.GetReader(cmd);
        }

        public static void Save(Group_ForUsers_Table tblGrpForUsersTable, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            // Writes the table through the adapter from the most recent GetByUserId or
            // GetByCpyIdForVisibleUser call on this factory.
            cnxObject.SaveTable(m_Adapter, tblGrpForUsersTable);
        }

        /// <summary>
        /// Retourne vrai si l'utilisateur a des droits adminstrateur, False si pas des droits administrateur
        /// </summary>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static bool bSetUserAdministrateur(ConnectionFlavorBase cnxObject = null)
        {
            // The IsUserSelbeRel account skips the database and is always treated as
            // administrator.
            if (CurrentUser.IsUserSelbeRel) return true;
            // Any exception during the query, including a failed connection, yields false rather
            // than propagating.
            try
            {
                if (cnxObject == null)
                {
                    cnxObject = ConnexionManager.Default;
                }


                // Requete verifiant si l'utilisateur a gérant des droit pour l'aministration du logiciel
                string req = "with user_function as" + Environment.NewLine;
                req += "(" + Environment.NewLine;
                req += "select distinct USR_FUNCTIONS ,COMPANY.CPY_ID from USERS,COMPANY where USERS.CPY_ID = COMPANY.CPY_ID and USERS.USR_ID = " + CurrentUser.ID + Environment.NewLine;
                req += "union" + Environment.NewLine;
                req += "select distinct USR_FUNCTIONS ,TECH_USERS.CPY_ID from USERS,TECH_USERS where USERS.USR_ID = TECH_USERS.USR_ID and USERS.USR_ID = " + CurrentUser.ID + Environment.NewLine;
                req += ")" + Environment.NewLine;
                // Without Multi, only function values 0 or 1 in CurrentCompany.ID count; with
                // Multi, they count in any of the user's companies. For example, a user with
                // function 1 only in company 3 while the current company is 4 gets false without
                // Multi and true with Multi.
                if (!CurrentCompany.Multi) req += "select (case  when (select count(*) from user_function where USR_FUNCTIONS in (0,1) and CPY_ID = " + CurrentCompany.ID + ") > 0 then 1 else 0 end)";
                else req += "select (case  when (select count(*) from user_function where USR_FUNCTIONS in (0,1)) > 0 then 1 else 0 end)";

                // The scalar is converted with a -1 fallback, and anything other than 1 counts as
                // not administrator.
                return cnxObject.GetCommand(req).ExecuteScalar().ToInt32(-1) == 1;
            }
            catch
            {
                return false;
            }
        }

        public static bool CurrentUserHaveGroups()
        {
            // Same shortcut as bSetUserAdministrateur: this account returns true without querying.
            if (CurrentUser.IsUserSelbeRel)
                return true;

            try
            {

                string req = string.Empty;
                req = "with user_function as" + Environment.NewLine;
                req += "(" + Environment.NewLine;
                req += "select distinct" + Environment.NewLine;
                req += "	USR_FUNCTIONS ," + Environment.NewLine;
                req += "	COMPANY.CPY_ID" + Environment.NewLine;
                req += "	from USERS,COMPANY" + Environment.NewLine;
                req += "	where USERS.CPY_ID = COMPANY.CPY_ID" + Environment.NewLine;
                req += "	and USERS.USR_ID = " + CurrentUser.ID + Environment.NewLine;
                req += "	union " + Environment.NewLine;
                req += "	select distinct" + Environment.NewLine;
                req += "	USR_FUNCTIONS ," + Environment.NewLine;
                req += "	TECH_USERS.CPY_ID " + Environment.NewLine;
                req += "	from USERS,TECH_USERS" + Environment.NewLine;
                req += "	where USERS.USR_ID = TECH_USERS.USR_ID" + Environment.NewLine;
                req += "	and USERS.USR_ID = " + CurrentUser.ID + Environment.NewLine;
                req += ")" + Environment.NewLine;
                req += "select (case" + Environment.NewLine;
                req += "         when (select count(*)" + Environment.NewLine;
                // The count includes any USER_GRP row whose company is one of the user's
                // companies; USER_GRP is not filtered on the user id here.
                req += "         from user_function,USER_GRP where user_function.CPY_ID = USER_GRP.CPY_ID) > 0 then 1 else 0" + Environment.NewLine;
                req += "       end);";

                // This method always uses the default connection, because it takes no connection
                // argument.
                return ConnexionManager.Default.GetCommand(req).ExecuteScalar().ToInt32(-1) == 1;
            }
            catch
            {
                // Exceptions are swallowed, and the user is reported as having no groups.
                return false;
            }
        }
    }
}
