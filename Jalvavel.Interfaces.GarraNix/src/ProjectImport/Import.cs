/*
 * Reads spreadsheet files row by row and turns each row into a CCam workpiece whose header values
 * come from the columns named in ImportOptions, then writes it to one temporary CAM file. The
 * background work checks the license, clears the temp file once, and loads the EXIT ws table once.
 * For each row it fills the headers, adds an exit machining when the exit code matches a ws code,
 * and parses four cut angles. It then initialises the cam from a matched profile, writes it, and
 * reports progress. Options come from the dialog, SetOptions or DeserializeOptions, and the last
 * two force the global unit when a default unit is imposed.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.OleDb;
using Jalvavel.Forms;
using SP = ValvoNia.Base;
using ValvoNia.Base.Classes;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Xls;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Base.Folder;
using Cadds.SxDraw;
using Jalvavel.Forms.Data.Link;
using SmartXLS;
using VelviLor;
using DWG_H;
using Drawing_H;
using Blocs_H;
using DevComponents;
using DevComponents.DotNetBar;
using ValvoNia.Base.Exceptions;
using ElnoRa.Link;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Collections.Base;
using Integration = NormeLin.Integration;
using NormeLin;
using NormeLin.Base.OleDb;
using NormeLin.Base.Profile;
using NormeLin.Plm.Ws;
using NormeLin.Plm.Part;
using NormeLin.Plm;
using NormeLin.Base.Raw;

namespace Jalvavel.Interfaces.GarraNix.ProjectImport
{
    public class Import : BackgroundImport, IProjectImport, SOLVEVANReadOnly
    {
        #region Const
        const string exitWsName = "EXIT";
        #endregion

        #region VAR
        /// <summary>
        /// Passed to the options form manager, so it only affects dialogs opened after SetReadOnly
        /// is called.
        /// </summary>
        private bool readOnly = false;
        protected ImportOptions options;
        /// <summary>
        /// Looked up only when Manager is initialized. Otherwise it stays null and CheckLicense
        /// returns false, so both the import and the options dialog throw ProtectException.
        /// </summary>
        private FeatureInfo softProtect;

        private NormeLin.Base.Profile.Profile_Table profileTable;
        #endregion

        #region Properties
        public override bool HasOptions
        {
            get { return true; }
        }
        public override string Name
        {
            get { return "GarraNix 1 import"; }
        }

        public override bool SingleFile
        {
            get { return false; }
        }

        public override bool LookInSubFolders
        {
            get { return false; }
        }

        /// <summary>
        /// Loads every profile on first access and reuses that table for all later rows and files
        /// handled by this instance.
        /// </summary>
        private Profile_Table ProfileTable
        {
            get
            {
                if (this.profileTable == null)
                {
                    this.profileTable = Profile_Factory.GetAll();
                }

                return this.profileTable;
            }
        }
        #endregion

        #region Init
        public Import()
        {
            if (Manager.Initialized)
            {
                softProtect = Manager.CompleteFeatureInfoList[SP.Features.CustomInterface];
            }

            this.options = new ImportOptions();
        }

        #endregion

        #region Gestion des fichiers
        /// <summary>
        /// Excel format offers Excel and CSV files, any other format offers only CSV, and null
        /// options fall back to all files.
        /// </summary>
        public override string GetFileFilter()
        {
            if (options != null)
            {
                if (options.Format == SP.Enums.GarraNixImportFileFormat.Excel)
                {
                    return FileInfos.getFilterExcelAndCsv(false);
                }
                else
                {
                    return FileInfos.getFilterCsv();
                }
            }
            return FileInfos.getAllFilesFilter();
        }
        #endregion

        #region Interface BackgroundImport
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            if (!CheckLicense())
            {
                throw new ProtectException();
            }

            // The temp file is deleted once, before any input file is read, so it is cleared per
            // run and not per file. File.Delete does nothing when the file is absent.
            string lTempCamFilePath = Path.Combine(SP.Variables.TempDirectory, SP.Variables.TempImportCamFileName);
            File.Delete(lTempCamFilePath);

            // Loaded once and queried for every row's exit code across all files.
            DataTable wsTable = Ws_Factory.GetWsWithToolingForGarranixImp1Import("EXIT");

            for (int i = 0; i < filePath.Length; i++)
            {
                string fileName = Path.GetFileName(filePath[i]) ;
                using (SpWorkBook wb = new SpWorkBook())
                {
                    // The extension is upper-cased, so any case of .xls or .xlsx passes. Any other
                    // extension throws, which ends the run before later files are read or deleted.
                    string ext = Path.GetExtension(filePath[i]).ToUpper();
                    if (ext != ".XLS" && ext != ".XLSX")
                    {
                        throw new Exception("Le format Excel n'est actuellement pas pris en charge !");
                    }

                    // char.Parse needs exactly one character: "," works, while an empty or
                    // two-character separator throws FormatException and aborts the import.
                    wb.CSVSeparator = char.Parse(options.CSVSeparator);
                    wb.readCSV(filePath[i]);

                    if (wb.NumSheets > 0)
                    {
                        // Counts rows handled in this file only, for progress. It restarts at 0
                        // for each file.
                        int index = 0;
                        // The row range includes both ends: StartRowIndex through LastRow. If
                        // StartRowIndex is past LastRow, no row is read.
                        for (int row = options.StartRowIndex; row <= wb.LastRow; row++)
                        {
                            // projectCode is reused for the material and quantity values below, so
                            // only this first read reaches the Project header.
                            string projectCode = wb.readText(row, options.ProjectColumnIndex, "").Trim();

                            string partCode = null;
                            string profilDescription = null;
                            string length = null;
                            Part_Row part = null;
                            CCam cam = null;

                            // A new CCam is built for every row, so no header or machining carries
                            // over between rows.
                            cam = new CCam() { nom = SP.Variables.TempImportCamFileName, type = CamEntitee.workpiece };
                            cam.WriteHead(CamHeaderKey.Project, projectCode);
                            cam.WriteHead("HEADER_KEY_1", "HEADER_VALUE_1");
                            cam.WriteHead("HEADER_KEY_2", "HEADER_VALUE_2");
                            cam.WriteHead("HEADER_KEY_3", "HEADER_VALUE_1");
                            cam.WriteHead("HEADER_KEY_4", "HEADER_VALUE_2");

                            partCode = wb.readText(row, options.PartColumnIndex, "").Trim();
                            cam.WriteHead(CamHeaderKey.CodePiece, partCode);

                            profilDescription = wb.readText(row, options.ProfileColumnIndex, "").Trim();
                            cam.WriteHead(CamHeaderKey.Mat, profilDescription);

                            projectCode = wb.readText(row, options.MaterialColumnIndex, "").Trim();
                            cam.WriteHead(CamHeaderKey.categ, projectCode);

                            length = wb.readText(row, options.LengthColumnIndex, "");
                            cam.WriteHead(CamHeaderKey.longi, length);

                            projectCode = wb.readText(row, options.QuantityColumnIndex, "");
                            cam.WriteHead(CamHeaderKey.Qte, projectCode);

                            cam.WriteHead(CamHeaderKey.designation, wb.readText(row, options.DescriptionColumnIndex, "").Trim());
                            cam.WriteHead(CamHeaderKey.surfaceTreatmentCode, wb.readText(row, options.TreatmentColumnIndex, "").Trim());

                            string exitCode = wb.readText(row, options.ExitColumnIndex, "").Trim();
                            cam.WriteHead("EXIT_HEADER_KEY", exitCode);

                            // A blank exit code still goes into the header but never creates a
                            // machining.
                            if (!string.IsNullOrWhiteSpace(exitCode))
                            {
                                // Prefix match on ws codes: exit code A1 matches codes A1 and A10
                                // and yields a machining named "(EXIT) A1". The code goes through
                                // StringToRowFilter before it is placed in the filter.
                                if (wsTable.Select(string.Format("code like '{0}%'", exitCode.StringToRowFilter())).Length != 0)
                                {
                                    //creation de la gamme de dechargment
                                    CamMachining machining = new CamMachining();
                                    {
                                        machining.Correspondence = SP.Enums.Usinage.NONE;
                                        machining.Name = string.Format("({0}) {1}", "EXIT", exitCode);
                                        machining.Quantity = 1;
                                        machining.Unit = CamMachiningUnit.unit;
                                    }

                                    cam.Machining.Add(machining);
                                }
                            }

                            string angle1 = wb.readText(row, options.Angle1ColumnIndex, "").Trim();
                            string angle2 = wb.readText(row, options.Angle2ColumnIndex, "").Trim();
                            string angle3 = wb.readText(row, options.Angle3ColumnIndex, "").Trim();
                            string angle4 = wb.readText(row, options.Angle4ColumnIndex, "").Trim();

                            // Each angle is parsed with the current culture on its own. Empty or
                            // non-numeric text throws, the empty catch swallows it, and that cut
                            // entry keeps its prior value while the other angles still apply.
                            try
                            {
                                cam.Break.cut[0, 0] = double.Parse(angle1);
                            }
                            catch
                            {
                            }
                            try
                            {
                                cam.Break.cut[0, 1] = double.Parse(angle2);
                            }
                            catch
                            {
                            }
                            try
                            {
                                cam.Break.cut[1, 0] = double.Parse(angle3);
                            }
                            catch
                            {
                            }
                            try
                            {
                                cam.Break.cut[1, 1] = double.Parse(angle4);
                            }
                            catch
                            {
                            }

                            if (part == null)
                            {
                                // A blank profile description skips profile handling, and the cam
                                // is written without InitCam.
                                if (!string.IsNullOrEmpty(profilDescription)) //s il y a besion de creer un profile
                                {
                                    Profile_Row tempProfileRow = null;
                                    // The pattern has no wildcard, so it selects rows whose
                                    // Description matches the escaped text as a whole.
                                    System.Data.DataRow[] adrs = this.ProfileTable.SelectDataRows(string.Format("Description like '{0}'", profilDescription.StringToRowFilter()));

                                    // Exactly one match is used. With no match an automatic
                                    // profile is tried. With two or more matches no profile is
                                    // chosen and the cam is not initialised.
                                    if (adrs.Length == 1)//si profil trouver avec code unique
                                    {
                                        tempProfileRow = adrs[0].ToSpRow() as Profile_Row;
                                    }
                                    else if (adrs.Length == 0)
                                    {
                                        if (this.ProfileTable.TryFindProfileAuto(profilDescription))
                                        {
                                            tempProfileRow = NormeLin.Base.Profile.Profile_Factory.CreateProfileAutoRow(ProfileTable, profilDescription);
                                        }
                                    }

                                    if (tempProfileRow != null)
                                    {
                                        // The profile, the row's length, 0 and the unit from the
                                        // options set up the cam geometry.
                                        cam.InitCam(tempProfileRow.ToProfileCam(), length.ToDouble(), 0, this.options.Unit);
                                    }
                                }
                            }

                            // Every row is written here, whether or not a profile was found.
                            cam.Ecrire_Entite_In_File(lTempCamFilePath, true);

                            // With StartRowIndex 1 and LastRow 10 there are 10 rows, so the rows
                            // report 0, 10, ... 90 through integer division, and 100 is never
                            // reached within a file.
                            bgwImport.ReportProgress(index++ * 100 / (wb.LastRow + 1 - options.StartRowIndex), fileName);
                            // Checked after each row is written. Cancelling leaves the rows
                            // already written in the temp file and keeps the current source file.
                            if (bgwImport.CancellationPending)
                            {
                                throw new UserCanceledOperationException();
                            }
                        }
                    }
                    wb.Dispose();
                }

                // Runs only after the whole file was read without an exception, so a file that
                // failed or was cancelled is never deleted.
                if (options != null)
                {
                    if (options.DeleteImportedFiles)
                    {
                        File.Delete(filePath[i]);
                    }
                }
            }
        }

        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }

        /// <summary>
        /// The form manager gets this.options itself and binds the form to it.
        /// </summary>
        public override DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
            {
                throw new ProtectException();
            }

            DialogResult pDialogResult = DialogResult.None;

            using (FormImportOptionsManager fm = new FormImportOptionsManager(this.options, readOnly))
            {
                fm.Load();
                pDialogResult = fm.ShowDialog();
            }

            return pDialogResult;
        }

        /// <summary>
        /// Null is ignored and the current options stay. Any other type than ImportOptions throws
        /// ArgumentOutOfRangeException. The passed object is kept as it is, apart from the unit
        /// override.
        /// </summary>
        public override void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ImportOptions importOptions = options as ImportOptions;

                if (importOptions == null)
                {
                    throw new ArgumentOutOfRangeException();
                }

                this.options = importOptions;

                if (SP.Param.UniteDefaut)
                {
                    this.options.Unit = ValvoNia.Base.Param.Unite;
                }
            }
        }

        public override LinkOptions GetOptions()
        {
            return options;
        }

        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        public override void DeserializeOptions(string xml)
        {
            // If the XML does not yield an ImportOptions, defaults are used instead of null, so
            // later calls can read options safely.
            options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;

            if (options == null)
            {
                options = new ImportOptions();
            }

            if (SP.Param.UniteDefaut)
            {
                options.Unit = ValvoNia.Base.Param.Unite;
            }
        }
        #endregion

        #region Interface ILicense
        /// <summary>
        /// Called by both BgwImportDoWork and ShowDialogOptions before they do anything else.
        /// </summary>
        public override Boolean CheckLicense()
        {
            return softProtect != null && softProtect.IsValid;
        }
        #endregion

        #region ILinkDataImport Members
        /// <summary>
        /// Always false; no restitution data is produced.
        /// </summary>
        public bool Restitution
        {
            get { return false; }
        }

        /// <summary>
        /// Retourne le résultat de la restitution.
        /// </summary>
        /// <returns></returns>
        public ILinkImportResult GetResult()
        {
            // Always null, in line with Restitution being false.
            return null;
        }

        #endregion
    }

    /// <summary>
    /// classe d'options d'échanges.
    /// </summary>
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        private int startRowIndex;
        private int projectColumnIndex;
        private string backupFolderPath;
        private SP.Enums.GarraNixImportFileFormat format;

        /// <summary>
        /// Always true, so the DeleteImportedFiles option is offered for this import.
        /// </summary>
        public override bool CanDeleteImportedFiles
        {
            get { return true; }
        }

        public SP.Enums.Unite Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        /// <summary>
        /// Defaults to 0, the first row index passed to readText, and is read again at every outer
        /// loop check.
        /// </summary>
        public int StartRowIndex
        {
            get { return startRowIndex; }
            set { startRowIndex = value; }
        }

        /// <summary>
        /// Defaults to 0, one before the part column in the default layout below.
        /// </summary>
        public int ProjectColumnIndex
        {
            get { return projectColumnIndex; }
            set { projectColumnIndex = value; }
        }

        /// <summary>
        /// Selects the file filter in Import.GetFileFilter and is kept in step with the format
        /// combo box on the form.
        /// </summary>
        public SP.Enums.GarraNixImportFileFormat Format
        {
            get { return format; }
            set { format = value; }
        }

        /// <summary>
        /// Must hold exactly one character, because BgwImportDoWork converts it with char.Parse.
        /// </summary>
        public string CSVSeparator
        {
            get { return csvSeparator; }
            set { csvSeparator = value; }
        }

        /// <summary>
        /// Taken from the global unit when the options object is created, and overwritten later
        /// only when a default unit is imposed.
        /// </summary>
        private SP.Enums.Unite unit = SP.Param.Unite;
        private string csvSeparator = ",";

        /// <summary>
        /// Default column layout, with the project in column 0: part 1, profile 2, material 3,
        /// length 4, quantity 5, angles 6 to 9, description 10, treatment 11, exit 12.
        /// </summary>
        private int partColumnIndex = 1;
        private int profileColumnIndex = 2;
        private int materialColumnIndex = 3;
        private int lengthColumnIndex = 4;
        private int quantityColumnIndex = 5;
        private int angle1ColumnIndex = 6;
        private int angle2ColumnIndex = 7;
        private int angle3ColumnIndex = 8;
        private int angle4ColumnIndex = 9;
        private int descriptionColumnIndex = 10;
        private int treatmentColumnIndex = 11;
        private int exitColumnIndex = 12;

        public int PartColumnIndex
        {
            get { return partColumnIndex; }
            set { partColumnIndex = value; }
        }

        public int ProfileColumnIndex
        {
            get { return profileColumnIndex; }
            set { profileColumnIndex = value; }
        }

        public int MaterialColumnIndex
        {
            get { return materialColumnIndex; }
            set { materialColumnIndex = value; }
        }

        public int LengthColumnIndex
        {
            get { return lengthColumnIndex; }
            set { lengthColumnIndex = value; }
        }

        public int QuantityColumnIndex
        {
            get { return quantityColumnIndex; }
            set { quantityColumnIndex = value; }
        }

        public int Angle1ColumnIndex
        {
            get { return angle1ColumnIndex; }
            set { angle1ColumnIndex = value; }
        }

        public int Angle2ColumnIndex
        {
            get { return angle2ColumnIndex; }
            set { angle2ColumnIndex = value; }
        }

        public int Angle3ColumnIndex
        {
            get { return angle3ColumnIndex; }
            set { angle3ColumnIndex = value; }
        }

        public int Angle4ColumnIndex
        {
            get { return angle4ColumnIndex; }
            set { angle4ColumnIndex = value; }
        }

        public int DescriptionColumnIndex
        {
            get { return descriptionColumnIndex; }
            set { descriptionColumnIndex = value; }
        }

        public int TreatmentColumnIndex
        {
            get { return treatmentColumnIndex; }
            set { treatmentColumnIndex = value; }
        }

        public int ExitColumnIndex
        {
            get { return exitColumnIndex; }
            set { exitColumnIndex = value; }
        }

        /// <summary>
        /// Not read by Import; the options form validates the backup path text before accepting.
        /// </summary>
        public string BackupFolderPath
        {
            get { return backupFolderPath; }
            set { backupFolderPath = value; }
        }
    }
}
