using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using ValvoNia.Single;
using ValvoNia.Base;

namespace NormeLin.Base.UserGroup
{
    /// <summary>
    /// Factory métier pour la classe UserGroup
    /// </summary>
    public static class UserGroup_Factory
    {
        /// <summary>
        /// Adapter recuperé
        /// </summary>
        private static System.Data.Common.DbDataAdapter _oDa;

        /// <summary>
        /// Requete selection tous les droits utilisateurs  fonction de la société
        /// </summary>
        /// <param name="iCompany">Société</param>
        /// <returns>Requete sql</returns>
        public static string sReqUserGrpForCompany(int iCompany)
        {
            // The company id is an int, so concatenating it cannot inject SQL text.
            return @"SELECT UGR_ID,CPY_ID,UGR_NAM,UGR_ADM,MFC_ID,UGR_MAX_AMOUNT FROM USERGROUP WHERE CPY_ID=" + iCompany.ToString();
        }

        /// <summary>
        /// Récupère les UserGroup par Id
        /// </summary>
        /// <param name="iIdUserGroup">Id du UserGroup</param>
        /// <param name="cnxObject">Connexion associée à la requete</param>
        /// <returns>La table des usergroup correspondant</returns>
        public static UserGroup_Table GetById(int iIdUserGroup = -1, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default; // attention appel possible avant affectation de la connexion par defaut

            // The adapter returned here is kept in a static field for a later Save. Every read
            // overwrites it, so a save uses the adapter from the last read made on any table.
            return new UserGroup_Table(cnxObject.GetSPById("SP_USERGROUP_SELECT_IDS", "UGR_ID", iIdUserGroup, ref _oDa));
        }

        /// <summary>
        /// Obtient tous les enregistrement de UserGroup sans filtre
        /// </summary>
        /// <param name="cnxObject">Connexion associée à la requete</param>
        public static UserGroup_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default; // attention appel possible avant affectation de la connexion par defaut

            return new UserGroup_Table(cnxObject.GetSPAll("SP_USERGROUP_SELECT_ALL", ref _oDa));
        }

        /// <summary>
        /// Obtient la liste des groupes d'utilisateurs fonction de l'utilisateur courant
        /// </summary>
        /// <param name="cnxObject">Connexion associée à la requete</param>
        public static UserGroup_Table GetAllUserGroupForCurentUser(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default; // attention appel possible avant affectation de la connexion par defaut

            SP_DataTable dt = null;
            string req = "";

            // For this user the result is also limited to the group of the current process
            // environment. Everyone else gets every group linked to the company.
            if (ValvoNia.Single.Tools.IsUserSelbeRel(CurrentUser.Login))
                req =
                "select distinct USERGROUP.UGR_ID,USERGROUP.CPY_ID,USERGROUP.UGR_NAM," +
                "USERGROUP.UGR_ADM,USERGROUP.MFC_ID,USERGROUP.UGR_MAX_AMOUNT from USERS " +
                @"inner join USR_GRP on USERS.USR_ID = USR_GRP.USR_ID " +
                @"inner join USERGROUP on USERGROUP.UGR_ID = USR_GRP.UGR_ID " +
                @"inner join CPY_CONTACTS on CPY_CONTACTS.USR_ID = USERS.USR_ID " +
                @"where (CPY_CONTACTS.CTC_MFC_ACTIV = 1 or CPY_CONTACTS.USR_ID = " + CurrentUser.ID.ToString() + ") " +
                @"and (CPY_CONTACTS.CPY_ID = -1 or CPY_CONTACTS.CPY_ID = " +
                CurrentCompany.ID.ToString() + ") and usergroup.ugr_id=" +
                CurrentProcessesEnvironment.Current.UGR_ID;
            else
                req =
                "select distinct USERGROUP.UGR_ID,USERGROUP.CPY_ID,USERGROUP.UGR_NAM," +
                "USERGROUP.UGR_ADM,USERGROUP.MFC_ID,USERGROUP.UGR_MAX_AMOUNT from USERS " +
                @"inner join USR_GRP on USERS.USR_ID = USR_GRP.USR_ID " +
                @"inner join USERGROUP on USERGROUP.UGR_ID = USR_GRP.UGR_ID " +
                @"inner join CPY_CONTACTS on CPY_CONTACTS.USR_ID = USERS.USR_ID " +
                @"where (CPY_CONTACTS.CTC_MFC_ACTIV = 1 or CPY_CONTACTS.USR_ID = " + CurrentUser.ID.ToString() + ") " +
                @"and (CPY_CONTACTS.CPY_ID = -1 or CPY_CONTACTS.CPY_ID = " +
                CurrentCompany.ID.ToString() + ")";

            // build command
            req += @" ORDER BY USERGROUP.UGR_NAM";
            // build table and data adapter
            var command = cnxObject.GetCommand(req);
            // The adapter built from this ad hoc query replaces the shared one, so the next Save
            // writes through it.
            _oDa = cnxObject.GetSPTableEtDataAdapter(command, ref dt);
            return new UserGroup_Table(dt);
        }
        public static DbCommand GetAllUserGroupForCurentUser(int iCompany, IEnumerable<int> excluds)
        {
            DbCommand command;

            var sbCommandText = new StringBuilder();
            sbCommandText.AppendLine(@"select distinct USERGROUP.UGR_ID,USERGROUP.CPY_ID,USERGROUP.UGR_NAM,USERGROUP.UGR_ADM,USERGROUP.MFC_ID,USERGROUP.UGR_MAX_AMOUNT,MFC_NAME");
            // The inner join on MASTER_FILE drops any group whose MFC_ID has no project. That
            // includes the default value -1, unless a row with that id exists.
            sbCommandText.AppendLine(@"from USERS inner join USR_GRP on USERS.USR_ID = USR_GRP.USR_ID inner join USERGROUP on USERGROUP.UGR_ID = USR_GRP.UGR_ID inner join CPY_CONTACTS on CPY_CONTACTS.USR_ID = USERS.USR_ID inner join MASTER_FILE on USERGROUP.MFC_ID = MASTER_FILE.MFC_ID");
            // The excludes parameter lists the group ids that are left out of the result.
            sbCommandText.AppendLine(@"where (CPY_CONTACTS.CPY_ID = -1 or CPY_CONTACTS.CPY_ID = ");
            sbCommandText.AppendLine(iCompany.ToString());
            sbCommandText.AppendLine(@") and USERGROUP.UGR_ID not in (select * from @excludes) order by USERGROUP.UGR_NAM");
            // This overload always uses the PlmMain connection and returns an unexecuted command
            // that the caller runs and owns.
            command = ConnexionManager.PlmMain.GetCommand(sbCommandText.ToString());
            ConnexionManager.PlmMain.AddIntListParameter(command, "@excludes", excluds);

            return command;
        }
        /// <summary>
        /// Sauvegarde l'objet UserGroup dans la BD
        /// </summary>
        /// <param name="tblUserGroup">La table des UserGroup à sauver</param>
        /// <param name="cnxObject">Connexion associée à la requete</param>
        public static void Save(UserGroup_Table tblUserGroup, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default; // attention appel possible avant affectation de la connexion par defaut

            // Save depends on _oDa having been set by an earlier read. If no read has happened, a
            // null adapter is passed in.
            cnxObject.SaveTable(_oDa, tblUserGroup);
        }

        /// <summary>
        /// Retourne les UserGroup (droits utilisateurs) associés à une société
        /// </summary>
        /// <param name="cnxObject">Connexion associée à la requete</param>
        /// <returns>Table des UserGroup</returns>
        public static UserGroup_Table GetByIdCompany(int iIdCompany, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default; // attention appel possible avant affectation de la connexion par defaut

            // The rows come back sorted by UGR_NAM, and this adapter becomes the shared one used
            // for Save.
            return new UserGroup_Table(cnxObject.GetSPById("SP_USERGROUP_SELECT_IDCPY", "CPY_ID", iIdCompany, ref _oDa, "UGR_NAM"));
        }
        /// <summary>
        /// Obtient la liste des groupes d'utilisateurs fonction de l'utilisateur courant
        /// </summary>
        public static UserGroup_Table GetUserGroupForCurentUser()
        {
            // This is the same query as the non-restricted branch of GetAllUserGroupForCurentUser,
            // without the ORDER BY, so the row order is not defined.
            ConnectionFlavorBase cnxObject = ConnexionManager.Default;
            SP_DataTable dt = null;

            string req = "select distinct USERGROUP.UGR_ID,USERGROUP.CPY_ID,USERGROUP.UGR_NAM," +
            "USERGROUP.UGR_ADM,USERGROUP.MFC_ID,USERGROUP.UGR_MAX_AMOUNT from USERS " +
            @"inner join USR_GRP on USERS.USR_ID = USR_GRP.USR_ID " +
            @"inner join USERGROUP on USERGROUP.UGR_ID = USR_GRP.UGR_ID " +
            @"inner join CPY_CONTACTS on CPY_CONTACTS.USR_ID = USERS.USR_ID " +
            @"where (CPY_CONTACTS.CTC_MFC_ACTIV = 1 or CPY_CONTACTS.USR_ID = " + CurrentUser.ID.ToString() + ") " +
            @"and (CPY_CONTACTS.CPY_ID = -1 or CPY_CONTACTS.CPY_ID = " +
            CurrentCompany.ID.ToString() + ")";
            var command = cnxObject.GetCommand(req);
            _oDa = cnxObject.GetSPTableEtDataAdapter(command, ref dt);
            return new UserGroup_Table(dt);
        }
    }
}
