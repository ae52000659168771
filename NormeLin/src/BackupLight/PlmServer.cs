using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;

namespace NormeLin.BackupLight
{
    public class PlmServer
    {
        private const string DefaultUserName = "SYSDBA";
        private const string DefaultPassword = "masterkey";
        public const string SupportFileName = "Jalvavel.Support.xml";
        public const string VersionDbFileName = "SpVersionDb.xml";

        private PlmServerParams m_PlmServerParams;        
        private List<string> m_arDataBaseList = new List<string>();
        private DatabaseUtil m_DatabaseUtil;
        private bool m_boolDataBaseListIsFull;
        private string m_strName;
        
        /// <summary>
        /// Gets the connection.
        /// </summary>
        /// <value>The connection.</value>
        public DatabaseUtil Connection
        {
            get { return m_DatabaseUtil; }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return m_strName; }
        }

        /// <summary>
        /// Event to announce percentage of loading
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// Event to announce that database we want to backup is in use;
        /// </summary>
        public event DataBaseInUseEventHandler DataBaseInUse;

        /// <summary>
        /// Gets the data base list.
        /// </summary>
        /// <value>The data base list.</value>
        public string[] DataBaseList { get { return m_arDataBaseList.ToArray(); } }
       
        /// <summary>
        /// Initializes a new instance of the <see cref="PlmServer"/> class.
        /// </summary>
        /// <param name="param">The param.</param>
        public PlmServer(PlmServerParams param)
        {
            if (param == null)
            {
                throw new ArgumentNullException("param");
            }

            m_PlmServerParams = param;
            m_strName = param.ServerName;
            // Always connects with the built-in default credentials; only the server name comes
            // from param.
            m_DatabaseUtil = new DatabaseUtil(param.ServerName, DefaultUserName, DefaultPassword);

            // Throws during construction, so no instance exists without a working connection
            // string.
            if (m_DatabaseUtil.CheckConnectionString() == false)
            {
                throw new ApplicationException("connection error");
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PlmServer"/> class.
        /// </summary>
        /// <param name="serverName">Name of the server.</param>
        public PlmServer(string serverName)
        {
            // Sets Name from the given server name; the PlmServerParams constructor takes it from
            // param.ServerName. CreationBackup reads it through dataBase.Server.Name.
            m_strName = serverName;
            m_DatabaseUtil = new DatabaseUtil(serverName,
                "SYSDBA"
                , "masterkey");
            if (m_DatabaseUtil.CheckConnectionString() == false)
            {
                throw new ApplicationException(@"Impossível conectar-se ao servidor: ");
            }

        }

        /// <summary>
        /// Loads this instance.
        /// </summary>
        public void Load()
        {
            string[] arDataBases;
            int nIndex = 0;
            string strDataBase;
            int percent;
            m_arDataBaseList.Clear();

            arDataBases = m_DatabaseUtil.GetDataBaseList();
            if (arDataBases != null)
            {
                for (int i = 0; i < arDataBases.Length; i++)
                {
                    strDataBase = arDataBases[i];
                    nIndex++;
                    // Example: with 4 databases the reported values are 25, 50, 75 and 100;
                    // integer division floors uneven steps.
                    percent = (nIndex * 100) / arDataBases.Length;
                    OnProgressChanged(new ProgressChangedEventArgs(percent, this));
                    m_arDataBaseList.Add(strDataBase);
                }
            }
            // Marked full even when the server returned null, so later copies append to an empty
            // list.
            m_boolDataBaseListIsFull = true;
        }       

        /// <summary>
        /// Copies the database.
        /// </summary>
        /// <param name="parameters">The parameters.
        /// 0-> Restore File Name
        /// 1-> Source Database Path
        /// 2-> Source Database Support Path
        /// 3-> Output Database Name
        /// 4-> Output Database Code
        /// 5-> Server Destination Path
        /// </param>
        /// <param name="relocatPaths">if set to <c>true</c> [relocat paths].</param>
        /// <param name="sameBaseFolder">if set to <c>true</c> [same base folder].</param>
        /// <returns>PlmDataBase instance</returns>
        public PlmDataBase CopyDatabase(string[] parameters, bool relocatPaths, bool sameBaseFolder)
        {
            PlmDataBase dataBase;
            var databaseTempFile = parameters[0];
            var sourceDatabasePath = parameters[1];
            var sourceDatabaseBasePath = parameters[2];
            var outputDatabaseName = parameters[3];
            var outputDatabaseCode = parameters[4];
            var serverDestinationPath = parameters[5];
            var backupFileName = Path.Combine(Pathing.GetUNCPath(serverDestinationPath), outputDatabaseName);
            // The database folder and the support files both go under "<UNC destination>\<output
            // name>\NO ACCESS".
            var noAccessDestPath = Path.Combine(backupFileName, "NO ACCESS");

            // With sameBaseFolder the folder is neither created here nor deleted on failure, and
            // no support files are copied.
            if (!Directory.Exists(noAccessDestPath))
            {
                if (!sameBaseFolder)
                {
                    Directory.CreateDirectory(noAccessDestPath);
                }
            }
            // A percentage of -1 marks a status message with no measurable progress.
            OnProgressChanged(new ProgressChangedEventArgs(-1, "Copying database file ..."));
            
            // Example: code "C01" and restore name "base" give "C01-LM-DB Copy is a backup of
            // base.fbk".
            var tempFinalName = outputDatabaseCode + "-LM-DB Copy is a backup of " + databaseTempFile + ".fbk";
            
            int attempts = 0;
            // Waits up to five seconds for the source file to appear; if it is still missing,
            // File.Copy below throws FileNotFoundException.
            while (!File.Exists(sourceDatabasePath) && attempts < 5)
            {
                attempts++;
                System.Threading.Thread.Sleep(1000);
            }

            // The copy lands in the working directory under a name built from the code and the
            // restore file name; it is removed only after a successful restore, so a failed
            // restore or the encrypted-database throw below leaves this file in place.
            File.Copy(sourceDatabasePath, tempFinalName, true);
            // A source ending in ".gbak" is kept after copying; any other source file is deleted
            // once copied, so it cannot be used again if the restore fails.
            if (!sourceDatabasePath.EndsWith(".gbak"))
            {
                File.Delete(sourceDatabasePath);
            }
            OnProgressChanged(new ProgressChangedEventArgs(-1, "Restoring Copied DataBase ..."));
            dataBase = null;
            if (Connection.RestoreDataBase(outputDatabaseName, tempFinalName, null))
            {
                dataBase = new PlmDataBase(this, outputDatabaseName, out bool crypted);
                if (crypted)
                {
                    throw new Exception("Unable to restore Database: ");
                }

                // Only keeps the cached list in step once Load has filled it; before that the new
                // name would be the list's only entry.
                if (m_boolDataBaseListIsFull)
                { m_arDataBaseList.Add(dataBase.Name); }
                if (!sameBaseFolder)
                {
                    dataBase.SetDataBaseFolder(Path.Combine(backupFileName, "NO ACCESS"));
                    if (relocatPaths)
                    {
                        dataBase.RelocatePath(backupFileName);
                    }
                    OnProgressChanged(new ProgressChangedEventArgs(-1, "Copying template Support Files ..."));
                    CopyFolder(sourceDatabaseBasePath, noAccessDestPath);
                }
            }
            else
            {
                // Only the NO ACCESS folder is removed on failure; the parent folder named after
                // the database stays.
                if (Directory.Exists(noAccessDestPath))
                {
                    if (!sameBaseFolder)
                    {
                        Directory.Delete(noAccessDestPath, true);
                    }
                }

                throw new ApplicationException("Unable to restore database");
            }

            if (File.Exists(tempFinalName))
            {
                File.Delete(tempFinalName);
            }
           
            return dataBase;
        }

        /// <summary>
        /// Save a copy of the database.
        /// </summary>
        /// <param name="dataBase">The data base.</param>
        /// <returns>return database full file name</returns>
        public string CreationBackup(PlmDataBase dataBase)
        {
            string strBaseFolder;
            string strServerName;
            int nIndex;
            int nPos;
            strBaseFolder = dataBase.BackupFolder.Trim();

            strServerName = dataBase.Server.Name;
            // nIndex is -1 when the server name has no backslash; for a non-LOCALHOST name the
            // whole server name is then used as the machine part further down.
            nIndex = strServerName.LastIndexOf('\\');

            // For a LOCALHOST name the database's own backup folder is replaced by a BackUpSHARED
            // folder built from the server name up to its last backslash.
            if (strServerName.StartsWith(@"LOCALHOST"))
            {
                strBaseFolder = @"LOCALHOST" + strServerName.Substring(0, nIndex + 1) + @"\BackUpSHARED\";
            }

            // Adds "Backup\" so the target always ends in a backslash, whether or not the base
            // folder did.
            if (strBaseFolder.EndsWith("\\"))
            {
                strBaseFolder += "Backup\\";
            }
            else
            {
                strBaseFolder += @"\Backup\";
            }
            // A plain file with the exact target name is removed before saving.
            if (File.Exists(strBaseFolder))
            {
                File.Delete(strBaseFolder);
            }
            OnProgressChanged(new ProgressChangedEventArgs(-1, "Making database backup ..."));

            if (Connection.SaveDataBase(dataBase.Name, strBaseFolder))
            {
                OnProgressChanged(new ProgressChangedEventArgs(100, "Database successefuly Exported"));
            }
            else
            {
                OnProgressChanged(new ProgressChangedEventArgs(100, "Problems occured creating database Backup"));
                // An empty return value signals that the backup failed; the rewrite below skips
                // empty paths.
                strBaseFolder = string.Empty;
            }
            // Short pause after the save before the path is returned to the caller.
            System.Threading.Thread.Sleep(800);
            if (!strServerName.StartsWith(@"LOCALHOST"))
            {
                // For a remote server, the path is rewritten from its first backslash onward to
                // sit under "LOCALHOST" plus the server's machine part.
                if (nIndex < 0) { nIndex = strServerName.Length; }
                if (strServerName.Substring(0, nIndex) != Environment.MachineName)
                {
                    if (strBaseFolder.Length > 0 && !strBaseFolder.StartsWith(@"LOCALHOST"))
                    {
                        nPos = strBaseFolder.IndexOf('\\');
                        strBaseFolder = @"LOCALHOST" + strServerName.Substring(0, nIndex) + strBaseFolder.Substring(nPos);
                    }
                }
            }
            return strBaseFolder;
        }

        /// <summary>
        /// Deletes the database.
        /// </summary>
        /// <param name="dataBase">The data base.</param>
        /// <param name="baseFolder">Delete baseFolder aswell</param>
        public bool DeleteDataBase(PlmDataBase dataBase, bool baseFolder = true)
        {
            string strFolder;
            bool bRetVal;
            bRetVal = Connection.DeleteDataBase(dataBase.Name);
            if (baseFolder)
            {
                // Folders are touched only when the server-side delete succeeded, so a failed
                // delete never loses files.
                if (bRetVal)
                {
                    if (dataBase.BaseFolder.Length > 0)
                    {
                        // Deletes everything above the "\AppFiles" segment of the base folder; if
                        // that segment is missing, LastIndexOf returns -1 and Substring throws.
                        strFolder = dataBase.BaseFolder.Substring(0, dataBase.BaseFolder.LastIndexOf(@"\AppFiles"));
                        if (Directory.Exists(strFolder))
                        {
                            Directory.Delete(strFolder, true);
                        }
                    }
                }
            }
            return bRetVal;
        }

        public bool DeleteDataBaseByName(string dataBaseName)
        {
            return Connection.DeleteDataBase(dataBaseName);
        }

        /// <summary>
        /// Copy folder and all subfolder to another path.
        /// </summary>
        /// <param name="sourceFolder">The source folder.</param>
        /// <param name="destFolder">The dest folder.</param>
        public void CopyFolder(string sourceFolder, string destFolder)
        {
            int nIndex = 0;
            int nValue;
            string strItem;
            string strDir;
            string strFile;
            string strPath;
            if (!Directory.Exists(destFolder))
            {
                Directory.CreateDirectory(destFolder);
            }
            string[] arFiles = Directory.GetFiles(sourceFolder);
            for (int i = 0; i < arFiles.Length; i++)
            {
                strItem = arFiles[i];
                nIndex++;
                // Percent is per folder: each recursive call restarts at 0, so progress resets for
                // every subfolder.
                nValue = (nIndex * 100) / arFiles.Length;
                strDir = Path.GetDirectoryName(strItem);
                strFile = Path.GetFileName(strItem);
                OnProgressChanged(new ProgressChangedEventArgs(nValue, "Coping File: " + strDir + @"\"));
                strPath = Path.Combine(destFolder, strFile);
                // Existing files in the destination are overwritten.
                File.Copy(strItem, strPath, true);
            }
            string[] arDirs = Directory.GetDirectories(sourceFolder);

            //Create the sub directories avoiding the creation of .svn folders
            for (int i = 0; i < arDirs.Length; i++)
            {
                strItem = arDirs[i];
                strDir = Path.GetFileName(strItem);

                // Only folders named exactly ".svn" are skipped, at every depth, since the check
                // runs in each recursive call.
                if (strDir != ".svn")
                {
                    strFile = Path.Combine(destFolder, strDir);
                    CopyFolder(strItem, strFile);
                }
            }
        }
        /// <summary>
        /// Raises the <see cref="E:ProgressChanged"/> event.
        /// </summary>
        /// <param name="args">The <see cref="System.ComponentModel.ProgressChangedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnProgressChanged(ProgressChangedEventArgs args)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(this, args);
            }
        }

        /// <summary>
        /// Raises the <see cref="DataBaseInUse"/> event.
        /// </summary>
        /// <param name="args">The <see cref="DataBaseInUseEventArgs"/> instance containing the event data.</param>
        protected virtual void OnDataBaseInUse(DataBaseInUseEventArgs args)
        {
            if (DataBaseInUse != null)
            {
                DataBaseInUse(this, args);
            }
        }
    }
    /// <summary>
    /// Event args sent to delegate of type <see cref="DataBaseInUseEventHandler"/>
    /// </summary>
    public class DataBaseInUseEventArgs : EventArgs
    {
        private DataBaseInUseAction m_Action = DataBaseInUseAction.Cancel;

        public DataBaseInUseAction Action
        {
            get { return m_Action; }
            set { m_Action = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataBaseInUseEventArgs"/> class.
        /// </summary>
        /// <param name="action">The action.</param>
        public DataBaseInUseEventArgs(DataBaseInUseAction action)
        {
            m_Action = action;
        }
    }
}
