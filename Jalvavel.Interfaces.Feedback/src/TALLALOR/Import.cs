using Licensing = VelviLor;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Feedback;
using Jalvavel.Forms;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Feedback.TALLALOR
{
    [LinkObjectInfo(10)]
    public class Import : Jalvavel.Processes.Base.Link.IFeedbackDataImport
    {
        #region Private Properties

        private string[] m_SelectedFilePath = null;
        private string m_SelectedFolder;
        private bool m_IsReadonly = false;
        private readonly FeatureInfo m_FeatureInfo;
        private ImportOptions m_Options;
        private List<ImportData> m_Data;
        private ILinkData mp_LinkData;
        private System.Exception m_LastExc = null;

        #endregion

        #region Public Methods

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Jalvavel.Interfaces.Feedback.TALLALOR.Import"/> class.
        ///
        /// Disponibilité de la licence
        /// </summary>
        public Import()
        {
            if (Licensing.Manager.Initialized)
            {
                // The license feature is looked up only when the licensing manager is initialised.
                // Otherwise m_FeatureInfo stays null and is passed to the license check as is.
                m_FeatureInfo = Licensing.Manager.CompleteFeatureInfoList[Features.WeldingExport];
            }

            this.m_Options = new ImportOptions();
        }// end constructor

        #endregion // Constructor

        #region ILinkImport

        /// <summary>
        /// Starts the import
        /// </summary>
        /// <param name="filePath">Path of the file used by this import.</param>
        /// <param name="parameters">Parameters of the import. [UNUSED]</param>
        public void Run(string[] filePath, ILinkImportParameters parameters)
        {
            // security check in case of protected module
            if (CheckLicense() == false)
            {
                throw new ProtectException();
            }

            // La série est active
            if (!m_Options.WsId.HasValue)
            {
                // Without a selected series no record could get a WS_ID, so the run stops before
                // any file is touched.
                Log.WriteLog(LogEventType.Warning, "L'import des relevés automatiques a besoin d'une série comme séléction.");
                return;
            }

            this.m_SelectedFilePath = filePath;

            // Chemin du fichier à importer spécifié
            if (this.m_SelectedFilePath != null && this.m_SelectedFilePath.Length > 0)
            {
                // Les dossiers pour les fichiers déjà importés peuvent être crées
                if (this.CreateImportedFolder(this.m_SelectedFilePath[0]) == false)
                {
                    // The side folder is derived only from the first selected file's directory. If
                    // it cannot be created, nothing is imported.
                    Log.WriteLog(LogEventType.Error, z.aey(676) + this.Name);
                    return;
                }
            }

            // récupérer les chemins
            List<string> filePathList = new List<string>();
            if (this.m_SelectedFilePath != null)
            {
                foreach (var item in this.m_SelectedFilePath)
                {
                    filePathList.Add(item);
                }
            }
            // trier les chemins pour qu'ils se suivent dans l'ordre le fichier traité a peut-être changé et l'ordre initial de l'utilisateur n'est plus respecter
            if (filePathList.Count > 1)
                filePathList.Sort(new Comparison<string>(this.CompareGarlaVels));

            // Read Datas
            m_Data = new List<ImportData>();
            HashSet<string> l_HashSetBeamNames = new HashSet<string>();

            try
            {
                // loop on files to read
                foreach (var f in filePathList)
                {
                    // Paths that no longer exist are ignored silently, and no error is logged for
                    // them.
                    if (File.Exists(f) == false)
                    {
                        continue;
                    }

                    int l_Row = 0;

                    // Get date of maintenance report
                    string l_FolderName = this.GetGarlaVel(f);
                    if (this.IsReadable(l_FolderName) == false)
                    {
                        this.MoveReadFile(f);
                        continue;
                    }

                    Log.WriteLog(LogEventType.Error, z.aey(742) + f);
                    string[] l_FileContent = File.ReadAllLines(f);

                    // The first row is the header, skip it
                    bool header = true;
                    foreach (var l_Line in l_FileContent)
                    {
                        if (header)
                        {
                            header = false;
                            continue;
                        }
                        l_Row += 1;

                        // the file is the last read file
                        // The row to analise is previous the last read file
                        if (!string.IsNullOrEmpty(m_Options.LastGarlaVel) &&
                            l_FolderName == this.m_Options.LastGarlaVel &&
                            l_Row <= this.m_Options.LastRow)
                        {
                            continue;
                        }

                        ImportData oRow = new ImportData();
                        if (oRow.ReadFromString(l_Line) == false)
                        {
                            continue;
                        }

                        oRow.FdbFileName = f;
                        oRow.FdbRowNumber = l_Row;
                        oRow.FdbGarlaVel = l_FolderName;
                        m_Data.Add(oRow);
                        // The set of beam ids collects distinct ids for a single database query.
                        // It is filled even for rows that later fail HasValidData.
                        l_HashSetBeamNames.Add(oRow.BeamID);
                    }
                }

                // Last line Manage
                if (m_Data.Count > 0)
                {
                    // The resume point is taken from the last collected record, so it depends on
                    // the sorted file order and on the row order within each file. Rows that
                    // failed to parse after it are not counted in LastRow.
                    ImportData oRowLast = m_Data.Last();

                    this.m_Options.LastGarlaVel = oRowLast.FdbGarlaVel;
                    this.m_Options.LastRow = oRowLast.FdbRowNumber;

                    // The resume point is written back to the link row in the same transaction as
                    // the records, so that a failed save does not advance it past unsaved data.
                    this.m_Options.SaveAfterRun = true;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                return;
            }

            // Pas d'ordre d'assemblage transmis,
            // Pas de fin d'usinage intéréssante
            if (this.m_Data.Count == 0 || l_HashSetBeamNames.Count == 0)
            {
                // Nothing is saved and the resume point is not stored when no record was
                // collected.
                Log.WriteLog(LogEventType.Error, z.aey(722));
                return;
            }

            // Données complémentaires dans la DB
            System.Data.DataTable l_DataTable = this.GetAssemblyTable(l_HashSetBeamNames);
            if (l_DataTable == null)
            {
                Log.WriteLog(LogEventType.Error, z.aey(712));
                return;
            }

            System.Data.DataRow[] dataRowArray;
            string l_QueryStr;

            try
            {
                foreach (ImportData nb in m_Data)
                {
                    l_QueryStr = string.Format(z.aey(547), nb.BeamID);
                    // DataTable.Select builds a filter from the beam id as text, so the id becomes
                    // part of the filter expression.
                    dataRowArray = l_DataTable.Select(l_QueryStr);
                    // Every record gets the selected series id. ASS_ID is set only when the
                    // assembly lookup finds a row, and with several matches only the first row is
                    // used.
                    nb.WS_ID = this.m_Options.WsId.Value;

                    if (dataRowArray != null)
                    {
                        if (dataRowArray.Length > 0)
                        {
                            // ToInt32(0) gives the fallback value 0 when the column value cannot
                            // be converted.
                            nb.ASS_ID = dataRowArray[0][z.aey(538)].ToInt32(0);
                        }
                    }
                }// End Fo On Data
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                return;
            }

            try
            {
                // Save Datas
                using (DbTransactionManager transaction = new DbTransactionManager(ConnexionManager.PlmMain))
                {
                    FeedbackTALLALOR_Table l_FdbTALLALORTable = FeedbackTALLALOR_Factory.GetEmptyTable();

                    foreach (ImportData l_NewFdb in m_Data)
                    {
                        // Records failing HasValidData are left out of the save, but they still
                        // count toward the resume position.
                        if (!l_NewFdb.HasValidData())
                            continue;

                        FeedbackTALLALOR_Row l_FdbRow = new FeedbackTALLALOR_Row(l_FdbTALLALORTable.GetTable());
                        l_NewFdb.AssignDataRow(l_FdbRow);
                        l_FdbTALLALORTable.NewRow(l_FdbRow);
                    }

                    // Commit happens only when there is something to write. When SaveAfterRun is
                    // false and no row is valid, the transaction is disposed without Commit.
                    if (m_Options.SaveAfterRun || l_FdbTALLALORTable.Count > 0)
                    {
                        // Save Datatable
                        if (l_FdbTALLALORTable.Count > 0)
                            FeedbackTALLALOR_Factory.Save(l_FdbTALLALORTable);

                        // Save Options
                        if (m_Options.SaveAfterRun)
                        {
                            LinkRow.LNK_OPT = this.SerializeOptions();
                            LinkRow.Table.FactorySave();

                            // The flag is cleared only after the link row is saved inside the
                            // transaction. If Commit then throws, the flag is already false for
                            // this instance.
                            m_Options.SaveAfterRun = false;
                        }

                        transaction.Commit();
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
            }
        }

        private int CompareGarlaVels(string first, string second)
        {
            string firstName = GetGarlaVel(first);
            string secondName = GetGarlaVel(second);
            // Culture-sensitive CompareTo is used here, while IsReadable also uses CompareTo. Both
            // must keep the same ordering for sorting and skipping to agree.
            return firstName.CompareTo(secondName);
        }

        #endregion // ILinkImport

        #region IFeedbackDataImport
        /// <summary>
        /// Gets or sets a value indicating whether to use thread.
        /// </summary>
        /// <value><c>true</c> if use thread; otherwise, <c>false</c>.</value>
        public bool UseThread { get { return true; } set { } }
        /// <summary>
        /// Returns true if the Link has Options (DialogOptions)
        /// </summary>
        public bool HasOptions { get { return true; } }

        /// <summary>
        /// Gets or sets the link data.
        /// </summary>
        /// <value>The link data.</value>
        public ILinkData LinkData
        {
            get { return mp_LinkData; }
            set { mp_LinkData = value; }
        }

        private NormeLin.Base.Link.Link_Row LinkRow
        {
            get
            {
                if (this.LinkData != null && this.LinkData is NormeLin.Base.Link.Link_Row)
                {
                    return (NormeLin.Base.Link.Link_Row)this.LinkData;
                }

                // Thrown whenever the link data is missing or is not a Link_Row. The options then
                // cannot be persisted, and the exception is caught by the save block in Run.
                throw new ArgumentNullException(z.aey(114));
            }
        }

        /// <summary>
        /// True if the link can operate on a single fete
        /// </summary>
        public bool SingleFile { get { return false; } }

        /// <summary>
        /// Import will look into sub folders to find files
        /// </summary>
        public bool LookInSubFolders { get { return false; } }

        /// <summary>
        /// Gets any exception raised during execution
        /// </summary>
        public System.Exception LastException
        {
            get { return this.m_LastExc; }
            private set { this.m_LastExc = value; }
        }

        /// <summary>
        /// Gets the name of the Link (Friendly name ...?)
        /// </summary>
        public string Name { get { return z.aey(342); } }

        /// <summary>
        /// Check if the file code is not older than the last read file code
        /// </summary>
        /// <param name="garlaVel"></param>
        /// <returns></returns>
        public bool IsReadable(string garlaVel)
        {
            if (string.IsNullOrEmpty(m_Options.LastGarlaVel))
            {
                return true;
            }

            // Ordinal string comparison of the codes decides freshness: a file whose code sorts
            // below the remembered one is treated as already processed. Equal codes stay readable
            // so that new rows appended to the last file are picked up.
            if (garlaVel.CompareTo(m_Options.LastGarlaVel) < 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// récupère la date dans le nom du fichier
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string GetGarlaVel(string fileName)
        {
            string result = null;

            // The name is upper-cased before splitting, so the month suffix compared in
            // GetMonthIndex is always in upper case.
            string strFileNameWithoutExt = System.IO.Path.GetFileNameWithoutExtension(fileName).ToUpper();

            if (!string.IsNullOrEmpty(strFileNameWithoutExt))
            {
                // SF3_26032024_1_20240910114139_1_004.csv
                // SF3_54322368_TM_20240910_1_02.csv
                string[] resultArray = strFileNameWithoutExt.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                // At least five underscore-separated parts are required. The fourth part, index 3,
                // is taken as the date source. With the sample name SF3_54322368_TM_20240910_1_02
                // that part is 20240910.
                if (resultArray.Length >= 5)
                {
                    //1 = N° POINTEUSE
                    //2 = N° MACHINE
                    //3 = DATE TIME
                    result = resultArray[3];
                }

                // When no eight-character part is found, a code is built from the current time
                // instead. A file with an unrecognised name therefore always sorts as current and
                // is never skipped as old.
                if (string.IsNullOrEmpty(result) || result.Length != 8)
                {
                    DateTime failureTime = DateTime.Now;
                    result = failureTime.ToString(z.aey(1474)) + z.aey(1334) + failureTime.ToString(z.aey(1332));
                }

                // The code keeps the first four characters of the part, then a separator, then the
                // two-digit month index. When GetMonthIndex finds no match the index is 0.
                string frontFile = result.Left(4);
                string backFile = z.aey(1334);
                var monthIndex = GetMonthIndex(result);

                result = frontFile + backFile + monthIndex.ToString(z.aey(1331));
            }
            else
            {
                DateTime failureTime = DateTime.Now;
                result = failureTime.ToString(z.aey(1474)) + z.aey(1334) + failureTime.ToString(z.aey(1332));
            }

            return result;
        }

        /// <summary>
        /// Retourne un entier pour le mois de la date en paramètre
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        private int GetMonthIndex(string date)
        {
            // Only an eight-character input is examined. An all-digit input gives the month from
            // its fifth and sixth characters; otherwise its last three characters are matched.
            // Any other input yields 0.
            if (string.IsNullOrEmpty(date) || date.Length != 8)
                return 0;

            if (date.All(char.IsDigit))
                return int.Parse(date.Substring(4, 2));

            string m = date.Right(3);
            if (m == null || m.Length != 3)
                return 0;

            // The switch on the third character narrows the candidates before the full
            // three-character comparison. Case 'N' and case 'R' each hold two months.
            switch (m[2])
            {
                case 'N':
                    if (m == z.aey(1152))
                        return 1;
                    if (m == z.aey(1161))
                        return 6;
                    break;
                case 'B':
                    if (m == z.aey(1269))
                        return 2;
                    break;
                case 'R':
                    if (m == z.aey(1265))
                        return 3;
                    if (m == z.aey(1277))
                        return 4;
                    break;
                case 'Y':
                    if (m == z.aey(1258))
                        return 5;
                    break;
                case 'L':
                    if (m == z.aey(1072))
                        return 7;
                    break;
                case 'G':
                    if (m == z.aey(1043))
                        return 8;
                    break;
                case 'P':
                    if (m == z.aey(1031))
                        return 9;
                    break;
                case 'T':
                    if (m == z.aey(1093))
                        return 10;
                    break;
                case 'V':
                    if (m == z.aey(1465))
                        return 11;
                    break;
                case 'C':
                    if (m == z.aey(1435))
                        return 12;
                    break;
            }

            return 0;
        }

        private bool CreateImportedFolder(string filePath)
        {
            // détermination du dossier de déplacement des fichiers deja importés en fonction du chemin du fichier importé
            string l_NewFolder = System.IO.Path.GetDirectoryName(filePath) + z.aey(2922);

            try
            {
                // tenter de le créer
                System.IO.Directory.CreateDirectory(l_NewFolder);

                // si réussi stocker le chemin comme dossier de fichier déjà lu
                m_SelectedFolder = l_NewFolder;

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The target keeps the file name in upper case. An existing file of that name is deleted
        /// first, because File.Move throws when the destination exists.
        /// </summary>
        private void MoveReadFile(string filePath)
        {
            string l_FileName;

            if (string.IsNullOrEmpty(filePath))
                return;

            string l_File = System.IO.Path.GetFullPath(filePath).ToUpper();

            // Assign New File Name
            l_FileName = System.IO.Path.GetDirectoryName(l_File) + z.aey(1397) + System.IO.Path.GetFileName(l_File);

            l_FileName = l_FileName.ToUpper();

            if (System.IO.File.Exists(l_FileName))
            {
                System.IO.File.Delete(l_FileName);
            }

            // Move File
            System.IO.File.Move(l_File, l_FileName);
        }

        private System.Data.DataTable GetAssemblyTable(HashSet<string> beamNames)
        {
            string query = string.Empty;

            query += z.aey(1590) + System.Environment.NewLine;
            query += z.aey(1708) + System.Environment.NewLine;
            query += z.aey(2861) + System.Environment.NewLine;
            query += z.aey(1360) + System.Environment.NewLine;
            query += z.aey(1768) + System.Environment.NewLine;
            query += z.aey(1753) + System.Environment.NewLine;
            query += z.aey(1723) + System.Environment.NewLine;
            query += z.aey(1598) + System.Environment.NewLine;
            query += z.aey(1550) + System.Environment.NewLine;

            System.Data.DataTable l_Return = null;
            SP_DataTable l_NormeLinTable = null;

            var l_Command = ConnexionManager.PlmMain.GetCommand(query);
            try
            {
                ConnexionManager.PlmMain.AddStringListParameter(l_Command, z.aey(2842), beamNames);

                ConnexionManager.PlmMain.GetSPTableEtDataAdapter(l_Command, ref l_NormeLinTable, false);

                l_Return = l_NormeLinTable;
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                l_Return = null;
            }

            return l_Return;
        }

        /// <summary>
        /// Determine the files filtering of the File Explorer
        /// </summary>
        /// <returns></returns>
        public string GetFileFilter()
        {
            return z.aey(3261);
        }

        /// <summary>
        /// Asks the link if he as the license to run
        /// </summary>
        /// <returns></returns>
        public bool CheckLicense()
        {
            return NormeLin.Base.Link.LinkExtensions.CheckFeedbackDataExportLicense(m_FeatureInfo);
        }

        /// <summary>
        /// Deserializes the options.
        /// </summary>
        /// <param name="xml">The XML.</param>
        public void DeserializeOptions(string xml)
        {
            // Options that fail to deserialize, or that are of another type, are replaced by
            // defaults. Defaults have no series and no resume point.
            m_Options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (m_Options == null)
                m_Options = new ImportOptions();
        }

        /// <summary>
        /// ILinkImport.GetOptions
        /// </summary>
        /// <returns></returns>
        public LinkOptions GetOptions()
        {
            return m_Options;
        }

        /// <summary>
        /// Serializes the options.
        /// </summary>
        /// <returns></returns>
        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(m_Options);
        }

        /// <summary>
        /// ILinkImport.SetOptions
        /// </summary>
        /// <param name="options"></param>
        public void SetOptions(LinkOptions options)
        {
            // A null argument keeps the current options. A non-null argument of the wrong type is
            // rejected with an exception.
            if (options != null)
            {
                ImportOptions o = options as ImportOptions;

                if (o == null)
                {
                    throw new ArgumentOutOfRangeException();
                }

                m_Options = o;
            }
        }

        /// <summary>
        /// Define if the dialog box is readonly.
        /// </summary>
        /// <param name="value">True if readonly.</param>
        public void SetReadOnly(bool value)
        {
            m_IsReadonly = value;
        }

        /// <summary>
        /// Show the import dialog box.
        /// </summary>
        /// <returns>True if everything went ok, else false.</returns>
        public System.Windows.Forms.DialogResult ShowDialogOptions()
        {
            // security check in case of protected module or module not authorized by license
            if (this.CheckLicense() == false)
            {
                throw new ProtectException();
            }

            // Show Win Form
            System.Windows.Forms.DialogResult l_Return = System.Windows.Forms.DialogResult.None;
            // The dialog receives the live options object, so edits made in it apply directly to
            // this import.
            using (FormImportOptionsManager f = new FormImportOptionsManager(m_Options, m_IsReadonly))
            {
                f.Load();
                l_Return = f.ShowDialog();
            }

            return l_Return;
        }

        #endregion // IFeedbackDataImport

        #endregion // Public Methods
    }
}
