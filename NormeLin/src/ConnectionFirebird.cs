/*
 * Supplies the Firebird flavor of the connection base: it builds a connection string, creates the
 * Firebird provider's connection, command, builder and adapter objects, and runs a few helper
 * commands. The settings come from a FireBirdDbConnection passed to SetDbConnection or, if none
 * was passed, from an XML file read by that class. That file is the one given to SetConfigFile if
 * it exists, and otherwise one in the executable folder. SetDbConnection or SetConfigFile must
 * therefore be called before ConstruitChaineConnexion runs. Building the string also records the
 * database path that DBSizeOnDisk reads, and flags a local connection when no server name is
 * given.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using ValvoNia.Base;

namespace NormeLin;

/// <summary>
/// Class which encapsulates all database requirements for db connection
/// </summary>
public class ConnectionFirebird : ConnectionFlavorBase
{
    private string mDbPath = "";
    private string mConfigFile = "";
    private FireBirdDbConnection mDbConnection;

    /// <summary>
    /// Build the connection string from our paramters
    /// </summary>
    protected override string ConstruitChaineConnexion()
    {
        FireBirdDbConnection obj = null;
        // A connection object set through SetDbConnection takes priority over any configuration
        // file.
        if (mDbConnection == null)
        {
            // no dbconnection passed at runtime, do we have a configfile ?
            string path = null;
            if (!string.IsNullOrEmpty(mConfigFile))
            {
                path = mConfigFile;
                // check if fileexist
                FileInfo fileInfo = new FileInfo(path);
                if (!fileInfo.Exists)
                {
                    // A configured file that does not exist falls back to the executable folder
                    // instead of failing.
                    path = null;
                }
            }

            // ok, we will try in exe folder
            if (path == null)
            {
                path = System.IO.Path.Combine(Variables.ExecutableFolder, Strings.YD);
            }

            FileInfo fi2 = new FileInfo(path);
            if (!fi2.Exists)
            {
                // Thrown when neither the configured file nor the fallback file exists; the
                // message names only the fallback location.
                throw new Exception(string.Format("Le fichier {0} n'a pas été trouvé dans le répertoire {1}",
                    Strings.YD, Variables.ExecutableFolder));
            }

            obj = new FireBirdDbConnection(path);
        }
        else
        {
            // Builds a fresh object from the supplied settings instead of using the passed
            // instance directly.
            obj = new FireBirdDbConnection(mDbConnection.DataBase, mDbConnection.ServerName, mDbConnection.UserName,
                mDbConnection.PassWord);
        }

        // DBSizeOnDisk checks this path on the local file system.
        mDbPath = obj.DataBase;

        // Must run before GetFbConnectionString, which reads this flag to pick the embedded server
        // type instead of a remote server on port 3050.
        if (string.IsNullOrEmpty(obj.ServerName))
        {
            Variables.IsLocalCn = true;
        }

        return obj.GetFbConnectionString();
    }

    protected override DbConnection NewInstanceOfFlavorConnection(string cnxString)
    {
        return new FbConnection(cnxString);
    }

    protected override DbCommand NewInstanceOfFlavorCommand(string commandText)
    {
        return new FbCommand(commandText);
    }

    protected override DbCommandBuilder NewInstanceOfFlavorCommandBuilder()
    {
        return new FbCommandBuilder();
    }

    protected override DbDataAdapter NewInstanceOfFlavorDataAdapter()
    {
        return new FbDataAdapter();
    }

    /// <summary>
    /// Provides the configuration file path at initialization
    /// </summary>
    public void SetConfigFile(string fileName)
    {
        mConfigFile = fileName;
    }

    /// <summary>
    /// Allow to choose the connexion that will be used
    /// </summary>
    public void SetDbConnection(FireBirdDbConnection dbConnection)
    {
        mDbConnection = dbConnection;
    }

    public override int StartInitBase(string companyName, string userName, string baseFolder)
    {
        DbCommand command = GetCommand(Strings.AcV);

        command.CommandType = CommandType.StoredProcedure;

        AddParameter(command, Strings.AcW, DbType.String, companyName);
        AddParameter(command, Strings.AcZ, DbType.String, userName);
        AddParameter(command, "BaseFolder", DbType.String, baseFolder);

        command.ExecuteScalar();

        // The scalar result is discarded, so the method returns -1 whatever the procedure does.
        return -1;
    }

    public override void SetContextInfo(int iVal)
    {
        DbCommand command = GetCommand("set context 'USER_TRANSACTION' TlineNo " + iVal + ";");
        command.ExecuteNonQuery();
    }

    public long DBSizeOnDisk()
    {
        // The path stays empty until ConstruitChaineConnexion has run; -1 also covers a missing
        // file, and otherwise the size is in bytes.
        if (mDbPath.Length <= 0)
        {
            return -1L;
        }

        FileInfo fi = new FileInfo(mDbPath);

        if (!fi.Exists)
        {
            return -1L;
        }

        return fi.Length;
    }

    public int GetContextInfo(int iVal)
    {
        DbCommand command = GetCommand("select rdb$get_context('USER_TRANSACTION', 'TlineNo') from rdb$database");
        command.ExecuteNonQuery();

        // Throws if the context value is unset or not an integer, since int.Parse gets the string
        // form of the result.
        return int.Parse(command.ExecuteScalar().ToString());
    }

    public static void CheckDbConnexion(ConnectionFlavorBase[] baseCnxList)
    {
        for (int i = 0; i < baseCnxList.Length; i++)
        {
            baseCnxList[i].GetOpenConnection();
        }
    }

    public static int ExecuteCommand(ConnectionFlavorBase cnxObject, string query)
    {
        DbCommand comm = cnxObject.GetCommand(query);
        int ret = cnxObject.ExecDbCommandNonQuery(comm, false);
        // Commits right after the statement, so each call is its own committed unit of work.
        cnxObject.CommitTransaction();
        return ret;
    }
}
