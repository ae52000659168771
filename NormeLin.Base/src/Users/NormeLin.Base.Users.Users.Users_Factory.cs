/*
 * Reads and writes TBSTBUSER user rows and related group, employee and domain rows through a
 * ConnectionFlavorBase, falling back to ConnexionManager.Default when no connection is passed. The
 * table queries build a DbCommand, bind parameters and fill an SP_DataTable through
 * GetSPTableEtDataAdapter or a GetSP* helper, then wrap the result in Users_Table. Each of those
 * calls also replaces the shared static dataAdapter, which Save uses to write a table back, so the
 * most recent table query decides how Save persists. The existence and credential checks return a
 * bool, and TestExistUsers also fills the static CurrentUser when a row matches.
 */
using System;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Single;
using NormeLin.Base.Users.Credential;
using NormeLin.Base.Users.Credential.Base;


namespace NormeLin.Base.Users
{
    public static class Users_Factory
    {
        /// <summary>
        /// A FROM-clause fragment: the table name followed by the same is_visible = 1 filter that
        /// GetAllVisibleUser uses.
        /// </summary>
        public static string TBSTBUserVisibleQuery => "TBSTBUser where is_visible = 1";
        /// <summary>
        /// One adapter per process, shared by every caller; it holds only the adapter from the
        /// latest table query, and earlier ones are lost.
        /// </summary>
        private static DbDataAdapter dataAdapter;
        #region CRUD Methodes

        /// <summary>
        /// Delegates to GetSPById with the table, its key column usr_id and the id value, passing
        /// the adapter by ref so the helper can store it for a later Save.
        /// </summary>
        public static Users_Table GetById( int usrId, ConnectionFlavorBase cnxObject = null )
        {
            // The same fallback appears in most methods: a null connection means the default
            // connection is used.
            if ( cnxObject == null )
            {
                cnxObject = ConnexionManager.Default;
            }
            return new Users_Table( cnxObject.GetSPById( "TBSTBUser", "usr_id", usrId, ref dataAdapter, "" ) );
        }

        public static Users_Table GetAll( ConnectionFlavorBase cnxObject = null )
        {
            if ( cnxObject == null )
            {
                cnxObject = ConnexionManager.Default;
            }
            return new Users_Table( cnxObject.GetSPAll( "TBSTBUser", ref dataAdapter ) );

        }

        /// <summary>
        /// Returns every row whose usr_nam equals the given value, so the table may hold zero, one
        /// or several users.
        /// </summary>
        public static Users_Table GetByNam( string usrNam, ConnectionFlavorBase cnxObject = null )
        {
            if ( cnxObject == null )
            {
                cnxObject = ConnexionManager.Default;
            }
            SP_DataTable tblUsers = null;
            DbCommand cmdSelectById = default( DbCommand );
            cmdSelectById = cnxObject.GetCommand( "select * from"
                                                + " TBSTBUser"
                                                + " where usr_nam=@usrNAM" );

            cnxObject.AddParameter( cmdSelectById, "@usrNAM", DbType.String, usrNam );
            // Overwrites the shared adapter, so a following Save goes through the adapter built
            // for this command.
            dataAdapter = cnxObject.GetSPTableEtDataAdapter( cmdSelectById, ref tblUsers );
            return new Users_Table( tblUsers );
        }

        /// <summary>
        /// Matches usr_login exactly as passed, unlike ExistingUser, which uppercases both sides
        /// before comparing.
        /// </summary>
        public static Users_Table GetByLogin( string loginName, ConnectionFlavorBase cnxObject = null )
        {
            if ( cnxObject == null )
            {
                cnxObject = ConnexionManager.Default;
            }
            SP_DataTable tblUsers = null;
            DbCommand cmdSelectById = default( DbCommand );

            cmdSelectById = cnxObject.GetCommand("select * from" + " TBSTBUser" + " where usr_login=@login" 
                                                  );
            cnxObject.AddParameter( cmdSelectById, "@login", DbType.String, loginName );
            dataAdapter = cnxObject.GetSPTableEtDataAdapter( cmdSelectById, ref tblUsers );
            return new Users_Table( tblUsers );
        }

        /// <summary>
        /// Lists the columns explicitly rather than using select *, and keeps only rows flagged
        /// is_visible = 1.
        /// </summary>
        public static Users_Table GetAllVisibleUser( ConnectionFlavorBase cnxObject = null )
        {
            if ( cnxObject == null )
            {
                cnxObject = ConnexionManager.Default;
            }
            SP_DataTable tblUsers = null;
            DbCommand cmdselect = default( DbCommand );
            string cmdText = string.Empty;

            // Each fragment is padded and ends with a newline, so the columns stay separated when
            // the pieces are joined.
            cmdText += "SELECT TBSTBUSER.USR_ID,                                 " + Environment.NewLine;
            cmdText += "       TBSTBUSER.USR_PAS_MGT_TYPE,                       " + Environment.NewLine;
            cmdText += "       TBSTBUSER.USR_LOGIN,                              " + Environment.NewLine;
            cmdText += "       TBSTBUSER.USR_NAM,                                " + Environment.NewLine;
            cmdText += "       TBSTBUSER.USR_FIRST_NAM,                          " + Environment.NewLine;
            cmdText += "       TBSTBUSER.USR_PSD,                                " + Environment.NewLine;
            cmdText += "       TBSTBUSER.USR_CPSD,                               " + Environment.NewLine;
            cmdText += "       TBSTBUSER.USR_MAIL,                               " + Environment.NewLine;
            cmdText += "       TBSTBUSER.USR_EMP_ID,                             " + Environment.NewLine;
            cmdText += "       TBSTBUSER.USR_GRP_ID,                             " + Environment.NewLine;
            cmdText += "       TBSTBUSER.USR_GRP_DIRWK,                          " + Environment.NewLine;
            cmdText += "       TBSTBUSER.USR_LNG,                                " + Environment.NewLine;
            cmdText += "       TBSTBUSER.USR_VLD,                                " + Environment.NewLine;
            cmdText += "       TBSTBUSER.DATE_DEACTIVATE_FROM,                   " + Environment.NewLine;
            cmdText += "       TBSTBUSER.USR_STARTUP,                            " + Environment.NewLine;
            cmdText += "       TBSTBUSER.USR_CAD6_PAR_DIR,                       " + Environment.NewLine;
            cmdText += "       TBSTBUSER.IS_COMPANY_MANAGER,                     " + Environment.NewLine;
            cmdText += "       TBSTBUSER.USR_MAIL_WRK,                           " + Environment.NewLine;
            cmdText += "       TBSTBUSER.thumb_image_path,                       " + Environment.NewLine;
            cmdText += "       TBSTBUSER.thumb_image_datas,                      " + Environment.NewLine;
            cmdText += "       TBSTBUSER.is_visible                              " + Environment.NewLine;
            cmdText += " FROM TBSTBUSER where is_visible = 1";

            cmdselect = cnxObject.GetCommand( cmdText );
            dataAdapter = cnxObject.GetSPTableEtDataAdapter( cmdselect, ref tblUsers );
            return new Users_Table( tblUsers );


        }

        /// <summary>
        /// Returns the group assignments of one user within one company, wrapped in Users_Table
        /// even though the rows come from the group tables.
        /// </summary>
        public static Users_Table GetUserGroupForUser( int companyId, int userId, ConnectionFlavorBase cnxObject = null )
        {

            if( cnxObject == null )
            {
                cnxObject = ConnexionManager.Default;

            }
            SP_DataTable tblUsers = null;
            DbCommand cmdSelectById = default( DbCommand );
            string scmdSelect = string.Empty;

            // The SELECT prefix comes from a resource string, and the JOIN text below is appended
            // straight after it, so the resource must end where a JOIN can follow.
            scmdSelect += NormeLin.Base.Properties.Resources.SELECT_ALL_FIELDS_TBSUGROUP;

            scmdSelect += "INNER JOIN TBSUGROUPS  " + Environment.NewLine;
            scmdSelect += "ON TBSUGROUP.TSG_GRP_ID= TBSUGROUPS.GRP_ID " + Environment.NewLine;

            scmdSelect += "where  TSG_COM_ID=@companyId and TSG_USR_ID= @userId " + Environment.NewLine;


            cmdSelectById = cnxObject.GetCommand( scmdSelect );

            cnxObject.AddIntParameter( cmdSelectById, "@companyId", companyId );
            cnxObject.AddIntParameter( cmdSelectById, "@userId", userId );

            // Unlike the user queries above, this call passes false as the extra argument to
            // GetSPTableEtDataAdapter.
            dataAdapter = cnxObject.GetSPTableEtDataAdapter( cmdSelectById, ref tblUsers, false );

            return new Users_Table( tblUsers );

        }

        /// <summary>
        /// Treats TSG_USR_ID as an employee id by joining it to EMP_ID, and takes the company from
        /// the employee's EMP_PRO_ID rather than from TSG_COM_ID.
        /// </summary>
        public static Users_Table GetUserGroupForEmployee( int companyId, int employeeId, ConnectionFlavorBase cnxObject = null )
        {
            if ( cnxObject == null )
            {
                cnxObject = ConnexionManager.Default;

            }
            SP_DataTable tblEmployee = null;
            DbCommand cmdSelectById = default( DbCommand );
            string scmdSelect = string.Empty;

            scmdSelect += "SELECT * FROM TBSTBEMPLOYEE" + " INNER JOIN TBSUGROUP  " + Environment.NewLine;
            scmdSelect += "ON TBSTBEMPLOYEE.EMP_ID= TBSUGROUP.TSG_USR_ID " + Environment.NewLine;

            scmdSelect += "INNER JOIN TBSUGROUPS  " + Environment.NewLine;
            scmdSelect += "ON TBSUGROUP.TSG_GRP_ID= TBSUGROUPS.GRP_ID " + Environment.NewLine;

            scmdSelect += "where  TBSTBEMPLOYEE.EMP_PRO_ID=@companyId and TBSUGROUP.TSG_USR_ID= @employeeId " + Environment.NewLine;


            cmdSelectById = cnxObject.GetCommand( scmdSelect );

            cnxObject.AddIntParameter( cmdSelectById, "@companyId", companyId );
            cnxObject.AddIntParameter( cmdSelectById, "@employeeId", employeeId );

            dataAdapter = cnxObject.GetSPTableEtDataAdapter( cmdSelectById, ref tblEmployee, false );

            return new Users_Table( tblEmployee );
        }

        /// <summary>
        /// Always uses ConnexionManager.PlmMain and leaves dataAdapter untouched; the caller owns
        /// the returned reader and must close it.
        /// </summary>
        public static DbDataReader GetReaderById( int usrId )
        {
            DbCommand cmdSelectById = ConnexionManager.PlmMain.GetCommand(
                                                                           "SELECT * FROM TBSTBUSER WHERE USR_ID =" 
                                                                       + " @pu_byid_UsrId" );
            ConnexionManager.PlmMain.AddParameter( cmdSelectById, "@pu_byid_UsrId", DbType.Int32, usrId );
            return ConnexionManager.PlmMain.GetReader( cmdSelectById );
        }

        /// <summary>
        /// Returns the domain rows as a plain DataTable, yet still replaces the shared adapter, so
        /// a later Save goes through this command.
        /// </summary>
        public static DataTable GetAllDomain( ConnectionFlavorBase cnxObject = null )
        {
            if ( cnxObject == null )
            {
                cnxObject = ConnexionManager.Default;
            }
            SP_DataTable tblUserDomain = null;
            DbCommand cmdselect = default( DbCommand );
            string cmdText = string.Empty;

            cmdText += "SELECT DOM_GUID,                " + Environment.NewLine;
            cmdText += "       DOM_ID,                  " + Environment.NewLine;
            cmdText += "       DOM_NAME,                " + Environment.NewLine;
            cmdText += "       DOM_ACTIVE_DIRECTORY_SRV " + Environment.NewLine;
            cmdText += " FROM TBSUDOMAIN                " + Environment.NewLine;

            cmdselect = cnxObject.GetCommand( cmdText );
            dataAdapter = cnxObject.GetSPTableEtDataAdapter( cmdselect, ref tblUserDomain );
            return tblUserDomain;

        }


        /// <summary>
        /// Counts users whose USR_SID equals domain + "\" + guid; for example, domain "DOM" and
        /// guid g give "DOM\g". Any exception gives false.
        /// </summary>
        public static bool CheckExistDomainUser( string domain, string guid )
        {
            try
            {
                DbCommand cmdSelect = ConnexionManager.PlmMain.GetCommand( "select count(usr_id) from tbstbuser where USR_SID = @usrSid" );
                ConnexionManager.PlmMain.AddParameter( cmdSelect, "@usrSid", DbType.String, domain + @"\" + guid );
                // ExecuteScalar's result is turned into a string and parsed; a null result would
                // throw, and the catch below turns that into false.
                int count = int.Parse( cmdSelect.ExecuteScalar().ToString() );
                if ( count > 0 )
                    return true;
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes through whichever adapter the last table query stored, so the table passed should
        /// come from that query. Before any query has run, the field is still null.
        /// </summary>
        public static void Save( Users_Table tblUsers, ConnectionFlavorBase cnxObject = null )
        {
            if ( cnxObject == null )
            {
                cnxObject = ConnexionManager.Default;
            }
            cnxObject.SaveTable( dataAdapter, tblUsers );
        }
        #endregion
        /// <summary>
        /// Returns true when at least one user has exactly this login, and false on any exception
        /// as well as when none matches.
        /// </summary>
        public static bool TestLog( string sLogin, ConnectionFlavorBase cnxObject = null )
        {
            try
            {
                if ( cnxObject == null )
                    cnxObject = ConnexionManager.Default;

                DbCommand cmdSelect = cnxObject.GetCommand( "select count(usr_id) from tbstbuser where usr_login = @login" );
                cnxObject.AddParameter( cmdSelect, "@login", DbType.String, sLogin );
                int count = int.Parse( cmdSelect.ExecuteScalar().ToString() );
                return count > 0;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Looks up the user for the given credentials and, on a match, copies id, name, login,
        /// startup module and multi-company flag into CurrentUser before returning true.
        /// </summary>
        public static bool TestExistUsers( CredentialInfo credentialInfo, ConnectionFlavorBase cnxObject = null )
        {
            if ( cnxObject == null )
                cnxObject = ConnexionManager.Default;
            const string selectBase =
                "select TBSTBUSER.usr_id, TBSTBUSER.usr_login,TBSTBUSER.usr_nam ,TBSTBUSER.usr_first_nam ,TBSTBUSER.USR_STARTUP,tbstbuser.usr_vld "
              + " from TBSTBUSER ";
            try
            {
                DbCommand cmdSelectById = null;
                // The SelbeRel branch picks one of two queries depending on whether the login
                // counts as a SelbeRel user.
                if (credentialInfo.CredentialType == CredentialType.SelbeRel) {
                    var spUserCredentialInfo = (SpUserCredentialInfo)credentialInfo;
                    // A SelbeRel login whose password fails IsPasswordSelbeRel is rejected here,
                    // before any query runs.
                    if ( ValvoNia.Single.Tools.IsUserSelbeRel( spUserCredentialInfo.Login ) && !ValvoNia.Single.Tools.IsPasswordSelbeRel( spUserCredentialInfo.Password ) )
                    {
                        return false;
                    }
                    // An ordinary login must match both usr_login and usr_pwd in the database; the
                    // left join to TBUUWEB adds no selected columns.
                    if ( !ValvoNia.Single.Tools.IsUserSelbeRel( spUserCredentialInfo.Login ) )
                    {
                        cmdSelectById = cnxObject.GetCommand( selectBase + " Left join TBUUWEB on TBUUWEB.UWB_USR_ID=TBSTBUSER.usr_id "
                                                               + "where usr_login = @userLogin and TBSTBUSER.usr_pwd = @Password" );
                        cnxObject.AddParameter( cmdSelectById, "@Password", DbType.String, spUserCredentialInfo.Password );
                    }
                    else
                    {
                        // A SelbeRel login that passed the password check above is matched on
                        // login alone.
                        cmdSelectById = cnxObject.GetCommand( selectBase + " where usr_login = @userLogin" 

                        );
                    }
                    cnxObject.AddParameter( cmdSelectById, "@userLogin", DbType.String, spUserCredentialInfo.Login );
                }
                else if ( credentialInfo.CredentialType == CredentialType.CurrentWindowsUser
                          || credentialInfo.CredentialType == CredentialType.DomainUser ) {
                    // Both Windows-user types are looked up by the SID string built as domain name
                    // + "\" + guid, the same format CheckExistDomainUser uses.
                    var wantedInfo = (DomainCredentialInfo)credentialInfo;
                    cmdSelectById = cnxObject.GetCommand( selectBase + " where usr_sid =@usrSID" );
                    cnxObject.AddParameter( cmdSelectById, "@userDomain", DbType.String, wantedInfo.UserDomain.Name );
                    cnxObject.AddParameter( cmdSelectById, "@guid", DbType.String, wantedInfo.UserDomainGuid.ToString() );
                    cnxObject.AddParameter( cmdSelectById, "@usrSID", DbType.String, wantedInfo.UserDomain.Name + @"\" + wantedInfo.UserDomainGuid.ToString() );
                }
                else
                {
                    // Any other credential type throws, and the catch below turns that into false.
                    throw new InvalidOperationException();
                }

                bool result = false;

                if ( cmdSelectById != null ) {
                    using ( DbDataReader dr = cnxObject.GetReader( cmdSelectById ) )
                    {
                        // Only the first matching row is read; any further rows are ignored.
                        if ( dr.Read() ) {
                            CurrentUser.ID = Convert.ToInt32(dr["usr_id"]);
                            // The name is built as last name, a space, then first name, each
                            // trimmed.
                            CurrentUser.Name = dr["usr_nam"].ToString()
                                                      .Trim() + " "
                                                              + dr["usr_first_nam"].ToString().Trim();
                            CurrentUser.Login = dr["usr_login"].ToString().Trim();
                            // Passes -1 as the fallback value to the ToInt32 extension.
                            CurrentUser.StartupModule = dr["USR_STARTUP"].ToInt32(-1);
                            // A usr_vld value of "2" marks the user as working across several
                            // companies; every other value gives false.
                            CurrentUser.IsUserMultiCompany = dr["usr_vld"].ToString() == "2";
                            result = true;
                        }
                    }
                }

                return result;
            }
            catch
            {
                // Because CurrentUser is set field by field, a failure part-way leaves the fields
                // already assigned in place while the method returns false.
                return false;
            }
        }
        /// <summary>
        /// Returns true when the login cannot be given out, and explains why in message. The
        /// comparison uppercases both sides, so "jdoe" matches "JDoe".
        /// </summary>
        public static bool ExistingUser( string name ,out string message )
        {
            message = null;
            DbCommand cmdSelectById = null;
            string rq = string.Empty;

            rq += "SELECT usr_id,                                      " + Environment.NewLine;
            rq += "       usr_login,                                   " + Environment.NewLine;
            rq += "       usr_nam,                                     " + Environment.NewLine;
            rq += "       usr_first_nam,                               " + Environment.NewLine;
            rq += "       USR_SID                                      " + Environment.NewLine;
            rq += "FROM                                                " + Environment.NewLine;
            rq += "     TBSTBUSER                                      " + Environment.NewLine;

            rq += "where upper(usr_login) =upper(@name) limit 1                      " + Environment.NewLine;

            cmdSelectById = ConnexionManager.PlmMain.GetCommand( rq );
            ConnexionManager.PlmMain.AddParameter( cmdSelectById, "@name", DbType.String, name );

            DbDataReader dr = null;
            try
            {
                dr = ConnexionManager.PlmMain.GetReader( cmdSelectById );
                if ( !dr.HasRows )
                    message = null;
                else
                {
                    dr.Read();
                    // The first matching row's USR_SID, read through the ToBoolean extension with
                    // false as the fallback, decides whether the message refers to the AD
                    // directory.
                    if ( dr["USR_SID"].ToBoolean( false ) )
                        message = "Le login ne peut être attribué, un utilisateur avec ce nom existe déjà dans l'annuaire AD." ;
                    else
                    {
                        message = "Le login ne peut être attribué, un utilisateur avec ce nom existe déjà";
                    }
                }
            }
            catch
            {
                // On a query error the login is also reported as unavailable, so the method
                // returns true.
                message = "Le login ne peut être attribué.";
            }
            finally
            {
                // The reader is closed and disposed here whether the query succeeded or failed.
                if ( dr != null )
                {
                    dr.Close();
                    dr.Dispose();
                }
            }
            return message != null;

        }
    }
}
