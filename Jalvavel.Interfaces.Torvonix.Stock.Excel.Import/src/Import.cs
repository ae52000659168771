/*
 * Imports profile stock lines from one or more .xls workbooks into nesting stock records. Import
 * is a licensed plugin whose options come from a dialog, from SetOptions or from XML. A background
 * worker runs BgwImportDoWork, which reads each file row by row, looks up profile and material
 * names in lookup tables, converts length and quantity, and records an error entry for any row it
 * cannot resolve. A row is kept when its equivalence filter matches at least one nesting detail
 * and the optional post-treatment delegate accepts it; after each file the kept rows are filtered
 * by component id. After all files they go to NestkImpToNestDorrevik.Process, while ImportOptions
 * supplies the column indexes, the backup folder and the error-log flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Xls;
using NormeLin.Base.Equivalence;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.ProfileEquality;
using NormeLin.Base.Project;
using NormeLin.Base.Storage;
using NormeLin.Plm.Neststk;
using Jalvavel.Forms.Data.Link.Exceptions;
using Jalvavel.Forms.Plm.Import.Objects;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;

namespace Jalvavel.Interfaces.Torvonix.Stock.Excel.Import
{
    public class Import : NestDorrevikImport, INestDorrevikImport
    {
        /// <summary>
        /// Called once for every PROFILE row that passes the id checks. Returning false excludes
        /// that row. The same projectTable and name set are passed for every row of every file, so
        /// the delegate can keep state across the whole import.
        /// </summary>
        public delegate bool PostTreatment(NestDorrevikImp nestDorrevikImp, Project_Table projectTable, HashSet<string> bradavanProjectName);
        /// <summary>
        /// Passed to the options form in ShowDialogOptions; changed only through SetReadOnly.
        /// </summary>
        private Boolean readOnly;
        protected ImportOptions options;
        /// <summary>
        /// Stays null when Manager was not initialized at construction; CheckLicense then returns
        /// false, and both ShowDialogOptions and BgwImportDoWork throw ProtectException.
        /// </summary>
        private FeatureInfo softProtect;
        /// <summary>
        /// Optional; while null, no row is rejected by the post-treatment step.
        /// </summary>
        private PostTreatment postTreatment;
        #region PROPERTIES

        /// <summary>Le flag indiquant s'il y a des options.</summary>
        public override bool HasOptions { get { return true; } }

        /// <summary>
        /// Also used as the log source when moving an imported file to the backup folder fails.
        /// </summary>
        public override string Name { get { return "Import CTM (xls)"; } }

        /// <summary>
        /// BgwImportDoWork loops over every entry of filePath, so a run can cover several
        /// workbooks.
        /// </summary>
        public override bool SingleFile { get { return false; } }

        public override bool LookInSubFolders { get { return false; } }

        #endregion
        #region CONSTRUCTOR


        /// <summary>
        /// The feature lookup happens only once, here, so initializing Manager later does not
        /// enable the license for this instance. The error collections start empty, and
        /// BgwImportDoWork appends a project-number column to impErrorsColumnInfos.
        /// </summary>
        public Import()
        {
            // Reference to Licence in plugins
            if (Manager.Initialized) this.softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            this.options = new ImportOptions();
            impErrors = new SortableBindingList<ImportStockError>();
            impErrorsColumnInfos = new List<ErrorDetailsColumnInfo>();
        }

        #endregion
        #region METHODS
        /// <summary>récupère un filtre de fichiers.</summary>
        /// <returns>the file filter</returns>
        public override string GetFileFilter()
        {
            // Uses the "description|pattern" form read by Windows Forms file dialogs.
            return "Fichiers xls (*.xls)|*.xls";
        }
        /// <summary>Affiche la boîte de dialogue des options utilisateur.</summary>
        /// <returns>DialogResult</returns>
        public override DialogResult ShowDialogOptions()
        {
            // The license is checked before any form is created, so an unlicensed call never shows
            // the dialog.
            if (!this.CheckLicense())
                throw new ProtectException();

            // The form gets the current options instance and the read-only flag, and is disposed
            // when the dialog closes.
            using (var formManager = new FormImportOptionsManager(this.options, this.readOnly))
            {
                formManager.Load();
                return formManager.ShowDialog();
            }
        }
        /// <summary>Définit les options.</summary>
        /// <param name="options">the options</param>
        /// <exception cref="System.ArgumentOutOfRangeException"/>
        public override void SetOptions(LinkOptions options)
        {
            // Null leaves the current options unchanged, and an options object of any other type
            // throws. The current options are replaced only when the argument is an ImportOptions.
            if (options != null)
            {
                if (options is ImportOptions tmp)
                    this.options = tmp;
                else
                    throw new ArgumentOutOfRangeException();
            }
        }
        /// <summary>Obtient les options.</summary>
        /// <returns>the options</returns>
        public override LinkOptions GetOptions() { return this.options; }
        /// <summary>Sérialise les options.</summary>
        /// <returns>the processed set of options</returns>
        public override string SerializeOptions() { return LinkDllLoader.Serialize(this.options); }
        /// <summary>Désérialise le ensemble des options spécifiée en paramètre.</summary>
        /// <param name="xml">the XML</param>
        public override void DeserializeOptions(string xml)
        {
            // The "as" cast yields null when the XML does not produce an ImportOptions, and the
            // defaults are used in that case.
            this.options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (this.options == null)
                this.options = new ImportOptions();
        }

        public override bool CheckLicense()
        {
            // Both conditions are needed: a missing feature entry and an invalid one are each
            // treated as unlicensed.
            return this.softProtect != null && this.softProtect.IsValid;
        }

        public void SetReadOnly(Boolean value)
        {
            readOnly = value;
        }

        /// <summary>
        /// Replaces any earlier delegate; passing null turns the post-treatment step off.
        /// </summary>
        public void SetDelegate(PostTreatment postTreatmentParam)
        {
            postTreatment = postTreatmentParam;
        }
        #endregion
        #region PROCESS
        /// <summary>
        /// Runs on the background worker. A pending cancellation, checked before each file and each
        /// row, sets e.Cancel and returns without calling the final Process step.
        /// </summary>
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            if (!CheckLicense())
                throw new ProtectException();

            // Holds the material equality cache, the nesting type, the detail table and the target
            // tables that the loop and the final step use.
            NestDorrevikImportParameters nestSimpleParams = parameters as NestDorrevikImportParameters;
            // Copied from the options at the start of each run, so changing the option during an
            // import has no effect on that run.
            showErrorLog = options.ShowErrorLog;

            bgwImport.LogEnabled = true; //Affiche la grille des erreurs durant l'importation

            // Noeud de stock sans composant

            List<NestDorrevikImp> bradavanNestDorrevikWithoutComponent = new List<NestDorrevikImp>();

            // Boucler sur les fichiers à importer
            Int32 percent = 0;

            // Adds a project-number column to the error grid next to the columns filled by
            // AddImpError.
            impErrorsColumnInfos.Add(new ErrorDetailsColumnInfo { Name = "PRO_NAM", Text = Traduction.TradWord("Numéro de projet"), Width = 200 });

            //To manage insertion of existing PRO_NAM in Project_Table
            Project_Table projectTable = null;
            HashSet<String> bradavanProjectName = new HashSet<String>();

            String fabricationJobName = fabjobTable.GetFirst().MEF_NAM.ToString();

            // Rows kept from every file go into one list, which is processed once after the last
            // file.
            for (Int32 i = 0; i < filePath.Length; i++)
            {
                if (bgwImport.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // Keeps the bare file name, which becomes the destination name in the backup
                // folder.
                String tmpResult = System.IO.Path.GetFileName(this.filePath[i]);
                bgwImport.ReportProgress(0, System.IO.Path.GetFileName(this.filePath[i]));
                // Disposed in the finally block whether reading succeeds or throws.
                SpWorkBook workbook = new SpWorkBook();
                try
                {
                    // The extension is compared in upper case, so ".xls" and ".XLS" both pass. Any
                    // other extension throws into the file-level catch, which skips both the rows
                    // and the backup move for that file.
                    if (System.IO.Path.GetExtension(this.filePath[i]).ToUpper() == ".XLS")
                        workbook.read(this.filePath[i]);
                    else
                        throw new Exception("Le fichier d'import n'est pas au format xls.");

                    // A workbook with no sheets contributes no rows, but it still reaches the
                    // component filter and the backup move.
                    if (workbook.NumSheets > 0)
                    {
                        Equivalence_Table tmpTableProfile = null;
                        Equivalence_Table tmpTableMat = null;
                        // The equivalence tables are loaded only when these parameters ask for
                        // them; otherwise null is passed to the filter builder.
                        if ((Param.MebDistinctMaterial && Param.EquivNuance) || Param.EquivProfile)
                        {
                            tmpTableProfile = Equivalence_Factory.GetEquivProfileForFabjob(nestingRow.MEF_ID.ToInt32(), null);
                            tmpTableMat = Equivalence_Factory.GetEquivMaterialForFabjob(nestingRow.MEF_ID.ToInt32(), null);
                        }

                        ProfileEquality_Table tmpEqualityProfTable = ProfileEquality_Factory.GetAll();

                        // Material equality is loaded once and cached on the parameters object, so
                        // later files reuse it.
                        if (nestSimpleParams.MaterialEqualityTable == null)
                        {
                            nestSimpleParams.MaterialEqualityTable = MaterialEquality_Factory.GetAll();
                            nestSimpleParams.BradavanMaterialEquality = new MaterialEqualityList(nestSimpleParams.MaterialEqualityTable);
                        }

                        // Rows run from 1 to LastRow inclusive. A row whose stock-type cell is not
                        // PROFILE is skipped without an error.
                        for (Int32 j = 1; j <= workbook.LastRow; j++)
                        {
                            if (bgwImport.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }

                            // These defaults are reset for every row.
                            Object objPrfId = DBNull.Value;
                            Object objMatId = DBNull.Value;
                            Double dblLength = int.MinValue;
                            Double dblQuantity = 0;
                            try
                            {
                                // Trimmed and upper-cased first, so a cell such as " profile "
                                // also matches.
                                if (workbook.readText(j, options.StockTypeColumnIndex).ToUpper().Trim() == "PROFILE")
                                {
                                    NestDorrevikImp nstLineImp = new NestDorrevikImp();

                                    nstLineImp.NST_TYP = 2; //Nœud de stock = Profile
                                    nstLineImp.NST_UNI = Unite.Metrique;

                                    Boolean success;

                                    // The cell holds "profile/material". For example,
                                    // "HEA200/S235" gives profile "HEA200" and material "S235". A
                                    // cell without '/' gives one element, so the material lookup
                                    // below fails and a MAT_NAM error is recorded.
                                    string[] profMatList = workbook.readText(j, options.ProfileMaterialColumnIndex).Split('/');
                                    // Tries the trimmed name first, then tries again with
                                    // Constant.XlsBoundary removed from it.
                                    if (profMatList.Length > 0 && this.GetTableIdValue(profileTable, "PRF_NAM", "PRF_ID", profMatList[0].Trim(), out objPrfId))
                                        success = true;
                                    else
                                        success = this.GetTableIdValue(profileTable, "PRF_NAM", "PRF_ID", profMatList[0].Trim().Replace(Constant.XlsBoundary, ""), out objPrfId);
                                    if (success)
                                    {
                                        nstLineImp.PRF_ID = objPrfId;
                                        // A material is needed here whatever userEquiv says,
                                        // because a row without a second part or with an unknown
                                        // name is rejected right away.
                                        if (profMatList.Length > 1 && this.GetTableIdValue(materialTable, "MAT_NAM", "MAT_ID", profMatList[1].Trim(), out objMatId))
                                        {
                                            nstLineImp.MAT_ID = objMatId;

                                            // Any parse failure becomes 0, so a non-numeric length
                                            // and a zero or negative length all give the same
                                            // NST_LEN error.
                                            string dblLengthStr = workbook.readText(j, options.LengthColumnIndex);
                                            try
                                            {
                                                dblLength = double.Parse(dblLengthStr);
                                            }
                                            catch
                                            {
                                                dblLength = 0;
                                            }
                                            if (dblLength > 0)
                                            {
                                                nstLineImp.NST_LEN = dblLength;
                                                // A comma is replaced with a dot before parsing. On
                                                // failure, continue goes straight to the next row,
                                                // so the progress report below is skipped for this
                                                // row.
                                                if (!Double.TryParse(workbook.readText(j, options.QuantityColumnIndex).Replace(",", "."), out dblQuantity))
                                                {
                                                    AddImpError("NST_QTY", "Quantité stock incorrecte", new ImportStockError { NST_QTY = workbook.readText(j, options.QuantityColumnIndex), ErrorMessage = "Le format renseigné pour la quantité en stock n'est pas correct" });
                                                    continue;
                                                }
                                                // The quantity is scaled by 1000, divided by the
                                                // length, and truncated by the cast. For example,
                                                // quantity 13 and length 6000 give 13000 / 6000 =
                                                // 2.17, stored as 2.
                                                nstLineImp.NST_QTY = (Int32)((dblQuantity * 1000) / dblLength);
                                                // A date that converts to OLE Automation day zero is
                                                // stored as null rather than as that date.
                                                if (nstLineImp.NST_DATE_LIV.ToDateTime(true) == DateTime.FromOADate(0)) //Condition on check if NULL or need to insert NULL in case of unit's conversion (Date)
                                                    nstLineImp.NST_DATE_LIV = null;
                                                if (nstLineImp.NST_NEXT_DATE_LIV.ToDateTime(true) == DateTime.FromOADate(0))
                                                    nstLineImp.NST_NEXT_DATE_LIV = null;
                                            }
                                            else
                                            {
                                                AddImpError("NST_LEN", "Longueur incorrecte", new ImportStockError { NST_LEN = workbook.readText(j, options.LengthColumnIndex), ErrorMessage = "La longueur fichier en stock est incorrecte" });
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            // The error shows the whole cell, unless there is a
                                            // second part, in which case it shows only that part.
                                            String tmpMatNam = workbook.readText(j, options.ProfileMaterialColumnIndex);

                                            if (profMatList.Length > 1)
                                                tmpMatNam = profMatList[1];

                                            AddImpError("MAT_NAM", "Nom de nuance inexistant", new ImportStockError { MAT_NAM = tmpMatNam, ErrorMessage = "Le nom de la nuance spécifié comme matière dans le fichier d'importation n'existe pas dans la base de donnée." });
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        // Split always returns at least one element, so the error
                                        // shows the part before the first '/'.
                                        String tmpProfNam = workbook.readText(j, options.ProfileMaterialColumnIndex);
                                        if (profMatList.Length > 0)
                                            tmpProfNam = profMatList[0];

                                        AddImpError("PRF_NAM", "Nom de profilé inexistant", new ImportStockError { PRF_NAM = tmpProfNam, ErrorMessage = "Le nom du profilé spécifié dans le fichier d'importation n'existe pas dans la base de donnée." });
                                        continue;
                                    }

                                    // True for every FRAISAGE nesting, and for Barre only when
                                    // MebDistinctMaterial is set. When true, an empty material id
                                    // also rejects the row.
                                    Boolean userEquiv = (Param.MebDistinctMaterial && nestSimpleParams.NesTyp == NestingType.Barre) || nestSimpleParams.NesTyp == NestingType.FRAISAGE;

                                    // Treatment filtering applies only to Barre nestings with
                                    // MebDistinctTreatment set.
                                    Boolean byTreatment = (Param.MebDistinctTreatment && nestSimpleParams.NesTyp == NestingType.Barre);

                                    string nestDetFilter;
                                    if (CompareFunctions.NullOrDbNull(nstLineImp.PRF_ID))
                                    {
                                        AddImpError("PRF_NAM", "Nom de profilé inexistant", new ImportStockError { PRF_NAM = string.Empty, ErrorMessage = "Le 'Code profilé' est vide dans le fichier d'importation." });
                                        continue;
                                    }

                                    if (userEquiv && CompareFunctions.NullOrDbNull(nstLineImp.MAT_ID))
                                    {
                                        AddImpError("MAT_NAM", "Nom de nuance inexistant", new ImportStockError { MAT_NAM = string.Empty, ErrorMessage = "Le 'Code matière' est vide dans le fichier d'importation." });
                                        continue;
                                    }

                                    // Builds a row filter covering the profile and material
                                    // together with their equivalences and equalities; it is then
                                    // run against nestDetTable.
                                    nestDetFilter = Equivalence_Table.GetEquivalenceAndEqualityProfileFilter(nstLineImp.PRF_ID, nstLineImp.MAT_ID, tmpTableProfile, tmpTableMat,
                                        tmpEqualityProfTable, nestSimpleParams.BradavanMaterialEquality, userEquiv);

                                    //Si nestingType coupe && parametre système : regroupement par traitement est desactivé, 
                                    //on filtre sur les pièces sans traitement // On devra filtrer ensuite en fonction de la nuance
                                    if (byTreatment)
                                    {
                                        // When the row has no treatment, the value -99 is used so
                                        // that the filter matches only parts whose TRT_ID equals
                                        // -99.
                                        nestDetFilter += " AND (";
                                        if (!CompareFunctions.NullOrDbNull(nstLineImp.TRT_ID) && nstLineImp.TRT_ID.ToString() != "")
                                            nestDetFilter += "TRT_ID = " + nstLineImp.TRT_ID.ToString();
                                        else
                                            nestDetFilter += "TRT_ID = -99";
                                        nestDetFilter += ")";
                                    }

                                    // The delegate runs before the nesting-detail match is tested,
                                    // so it also sees rows that will be dropped for having no
                                    // matching detail.
                                    Boolean isNstLigInvalid = false;
                                    if (postTreatment != null)
                                        isNstLigInvalid = !postTreatment(nstLineImp, projectTable, bradavanProjectName);

                                    // A row is kept only if at least one nesting detail matches
                                    // the filter and the delegate did not reject it.
                                    if (nestDetTable.SelectDataRows(nestDetFilter).Length != 0 && !isNstLigInvalid)
                                        bradavanNestDorrevikWithoutComponent.Add(nstLineImp);
                                }
                            }
                            catch (Exception ex)
                            {
                                // An unexpected failure on a row is logged with the file index i +
                                // 1 and the row value j + 1, and the loop goes on to the next row.
                                bgwImport.AddLogMessage(new LineImportException(i + 1, j + 1, ex));
                            }

                            // A progress event is raised only when the rounded percentage changes.
                            // For example, with LastRow 200 and j = 102, (102 - 2) / 200 * 100 =
                            // 50.
                            Int32 percentNow = (int)System.Math.Round((j - 2) / (Double)workbook.LastRow * 100);
                            if (percent != percentNow)
                            {
                                percent = percentNow;
                                bgwImport.ReportProgress(percent, Path.GetFileName(this.filePath[i]));
                            }
                        }
                    }

                    //ne garder que ceux dont le com_id est utilisé dans le nesting ou non renseigné
                    var bradavanComId = nestSimpleParams.NestDetTable.Select(c => c.COM_ID.ToInt32()).Distinct().ToList();
                    // Keeps rows whose COM_ID appears in the nesting details or is 0. Because this
                    // runs after every file on the whole list, rows from earlier files are
                    // filtered again, which leaves them unchanged.
                    bradavanNestDorrevikWithoutComponent = bradavanNestDorrevikWithoutComponent.Where(c => bradavanComId.Contains(c.COM_ID.ToInt32()) || c.COM_ID.ToInt32() == 0).ToList();

                    //déplacer le fichier dans un sous-dossier s'il est défini
                    if (!String.IsNullOrWhiteSpace(options.BackupFolderPath))
                    {
                        if (System.IO.Directory.Exists(options.BackupFolderPath))
                        {
                            try
                            {
                                // File.Move throws when the destination already exists. The
                                // failure is logged and the import goes on.
                                File.Move(this.filePath[i], System.IO.Path.Combine(options.BackupFolderPath, tmpResult));
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(ex, "", Name, false);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A file-level failure is logged and processing goes on with the next file.
                    bgwImport.AddLogMessage(ex);
                }
                finally
                {
                    if (workbook != null)
                        workbook.Dispose();
                }
                // Reports 100% for each file, even when it failed.
                bgwImport.ReportProgress(100, Path.GetFileName(this.filePath[i]));
            }

            // GestStorage is true when the storage table has at least one row.
            NestkImpToNestDorrevik nestkImpToNestDorrevik = new NestkImpToNestDorrevik
            {
                BradavanNestDorrevikImp = bradavanNestDorrevikWithoutComponent,
                NestDorrevikTable = nestSimpleParams.NestDorrevikTable,
                NestingRow = nestSimpleParams.NestingRow,
                GestStorage = nestSimpleParams.StorageTable.Count > 0
            };

            // Runs once for the whole batch, after the last file.
            nestkImpToNestDorrevik.Process();
        }
        #endregion

    }
    /// <summary>
    /// Serialized and deserialized as XML through LinkDllLoader by the Import options methods.
    /// </summary>
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        #region ATT
        /// <summary>
        /// The default column indexes are passed unchanged to SpWorkBook.readText, whose indexing
        /// decides which sheet columns they point to.
        /// </summary>
        private Int32 profileMaterialColumnIndex = 10;
        private Int32 quantityColumnIndex = 8;
        private Int32 lengthColumnIndex = 6;
        private Int32 stockTypeColumnIndex = 9;
        /// <summary>
        /// Null by default, so files are not moved unless a folder is configured.
        /// </summary>
        private String backupFolderPath;
        /// <summary>
        /// False by default; copied into the importer's showErrorLog at the start of each run.
        /// </summary>
        private Boolean showErrorLog;
        #endregion
        #region PROPERTIES

        /// <summary>Can delete imported files ?</summary>
        public override Boolean CanDeleteImportedFiles { get { return false; } }

        /// <summary>
        /// No setter here checks its value, so any integer is accepted.
        /// </summary>
        public Int32 ProfileMaterialColumnIndex
        {
            get => profileMaterialColumnIndex;
            set => profileMaterialColumnIndex = value;
        }

        public Int32 QuantityColumnIndex
        {
            get => quantityColumnIndex;
            set => quantityColumnIndex = value;
        }

        public Int32 LengthColumnIndex
        {
            get => lengthColumnIndex;
            set => lengthColumnIndex = value;
        }

        public Int32 StockTypeColumnIndex
        {
            get => stockTypeColumnIndex;
            set => stockTypeColumnIndex = value;
        }

        public String BackupFolderPath
        {
            get => backupFolderPath;
            set => backupFolderPath = value;
        }

        public Boolean ShowErrorLog
        {
            get => showErrorLog;
            set => showErrorLog = value;
        }
        #endregion

    }
}
