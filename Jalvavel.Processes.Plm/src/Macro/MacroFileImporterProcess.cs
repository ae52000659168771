/*
 * Imports macro definition files for one workstation into a set of linked in-memory tables, saves
 * them in one transaction, and copies each macro's image into a local resource folder. OnRun takes
 * a lock, builds the notch lists of every reference, then hands each reference in turn to
 * TryProcessMacroFileReference, which loads its data, resolves where its images live and calls
 * ImportMacroFileReference. That method clears the workstation's old images and details, prepares
 * the tables and their key links, walks every macro line to create definition, workstation,
 * details, technology and position rows, then saves, commits and copies images. The current
 * reference, current ini line, tables, image list and image folder are kept in instance fields
 * between these steps, so the steps must run in this order on a single instance. Messages logged
 * as errors or exceptions are also kept for WarningAndErrorMessages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Directory = System.IO.Directory;
using Math = System.Math;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro.Ini;
using NormeLin;
using NormeLin.Plm.WsMacro;
using Jalvavel.Processes.Plm.Macro.Helpers;

namespace Jalvavel.Processes.Plm.Macro
{
    /// <summary>
    /// Runs as an application process whose boolean result reports whether the last processed macro
    /// file reference was imported.
    /// </summary>
    public class MacroFileImporterProcess
        : ApplicationProcess<MacroFileImporterArgs, bool>
    {
        private bool debug;

        /// <summary>
        /// exception/erreur pendant le chargement.
        /// </summary>
        private Exception errorException = null;


        /// <summary>
        /// Holds the outcome of the most recently processed reference; OnRun's finally block copies
        /// it into param.Result, so with several references only the last one's outcome is
        /// reported, and any exception caught by OnRun forces it to false.
        /// </summary>
        private bool builtNotch;

        /// <summary>
        /// When true, the macro line loops stop and
        /// AddMacroInformationInToDatabaseTablesWithTransaction throws
        /// UserCanceledOperationException, so neither Save nor Commit is reached.
        /// </summary>
        private bool cancelRequested;

        /// <summary>
        /// Taken from the arguments and passed to BuildNotchList for every reference.
        /// </summary>
        private bool pegasoCnc;


        /// <summary>
        /// Set only while ImportMacroFileReference runs and reset to null in its finally block;
        /// DeleteAllMacroImagesFromWorkstation passes it to the factories, so it must be called
        /// inside that window.
        /// </summary>
        private ConnectionMsSql connexion = null;

        /// <summary>
        /// Current macro-file reference
        /// </summary>
        private MacroFileReference currentResult = null;

        /// <summary>
        /// Macro ini file line
        /// </summary>
        /// <remarks>
        /// Reference de la ligne dans le fichier ini (pour traces)
        /// </remarks>
        private MacroIniLine macroIniLine = null;

        /// <summary>
        /// For laser and water macros without torches, WSMACT_MCW1 becomes 1 only when this text is
        /// the last parameter of the ini line.
        /// </summary>
        private const string MCW_PARAMETER = "-MCW1";


        /// <summary>
        /// Row des definitions de macros
        /// </summary>
        private MacroDef_Table macroDefTable = null;

        /// <summary>
        /// Row des associations WS-Macro
        /// </summary>
        private WsMacro_Table wsMacroTable = null;

        /// <summary>
        /// Row des details de chaque technologie de macro (profile)
        /// </summary>
        private WsMacroDetails_Table macroDetailsTable = null;

        /// <summary>
        /// Row des positions de chaque technologie de macro (profile)
        /// </summary>
        private WsMacroPosition_Table technologieWsMacroPositionTable = null;

        /// <summary>
        /// Row des techno de macro (profile)
        /// </summary>
        private WsMacroTechnology_Table technologieWsMacroTechnologyTable = null;

        /// <summary>
        /// Row des informations sur les profiles des macros.
        /// </summary>
        private MacroDetails_Table macroDetailTable = null;

        /// <summary>
        /// La liste des images a traiter par la suite
        /// </summary>
        private List<(WsMacroTechnology_Row macroImageFile, string macroImageFilePath)> macroImageFileList = null;

        /// <summary>
        /// Les verrous poses pendant le traitement
        /// </summary>
        private string lockOfExtension;

        /// <summary>
        /// Le chemin du répertoire source de la macro
        /// </summary>
        private string macroImageFolderPath;

        /// <summary>
        /// Stays -1 until OnRun copies the argument; CreateNewRowFromWsMacro_Row rejects -1, so
        /// rows cannot be built before OnRun sets it.
        /// </summary>
        private int wsId = -1;
        /// <summary>
        /// Filled by Log with every Error or Exception message, in the order they were logged.
        /// </summary>
        private readonly List<string> errorMessages = new List<string>();

        /// <summary>
        /// Les categories de macros qui ne sont pas importées dans les bases.
        /// </summary>
        private string[] excludedCategories = new string[] { "V", "X" };


        /// <summary>
        /// CloseOnEnd is the inverse of keepLogWindowOpened, and the process does not offer
        /// cancellation.
        /// </summary>
        public MacroFileImporterProcess(bool keepLogWindowOpened = false)
        {
            this.TradStatus = false;
            this.CloseOnEnd = !keepLogWindowOpened;
            this.CanCancel = false;
        }



        public override string Name => "Traitement d'import des machines virtuelles";

        /// <summary>
        /// The exception caught at the top level of OnRun, or null when the run ended without one.
        /// </summary>
        public Exception Exception => this.errorException;

        /// <summary>
        /// Returns a copy, so callers cannot change the collected list.
        /// </summary>
        public string[] WarningAndErrorMessages
        {
            get => this.errorMessages.ToArray();
        }


        /// <summary>
        /// Builds notch lists for all references first, then imports each reference in array order;
        /// the first exception that escapes stops the remaining references, and the lock is
        /// released whatever happens.
        /// </summary>
        protected override void OnRun(RunParam<MacroFileImporterArgs, bool> param)
        {
            int i = 0;

            MacroFileReference[] macroFileReferences;
            try
            {
                this.pegasoCnc = param.Args.PegasoCnc;

                // Debug
                this.debug = param.Args.ExtraLogForDebug;
                // Stored before any row is built, because row creation and image deletion filter
                // on this workstation id.
                this.wsId = param.Args.WsId;

                // Avancement
                this.OnProgressChanged(-1, "", null);

                this.Log(LogEventType.Info, Traduction.TradWord("Debut du Traitement d'import des machines virtuelles"));

                // Ajout des verrou 
                this.lockOfExtension = MacroProcessHelper.AddLocks(new string[]
                {
                    "PLM_MacroPosition",
                }, null);

                // on construit toutes les donnees pour Notch
                this.Log(LogEventType.Info, Traduction.TradWord("Mise a jour des fichiers de notch") + "...");
                // This loop finishes for every reference before any import starts, so notch data
                // exists for all files before the first database work.
                macroFileReferences = param.Args.MacroFileReferences;
                for (i = 0; i < macroFileReferences.Length; i++)
                {
                    macroFileReferences[i].BuildNotchList(this.pegasoCnc);
                }

                // Reads the same array again; each element now carries its notch list.
                macroFileReferences = param.Args.MacroFileReferences;
                for (i = 0; i < macroFileReferences.Length; i++)
                {
                    var macroFileReference = macroFileReferences[i];
                    this.Log(LogEventType.Info, Traduction.TradWord("Analyse des images de macro") + " : " + macroFileReference.FilePath);
                    // The value is overwritten on each pass, so a failed earlier reference can be
                    // followed by a successful later one and the result will be true.
                    this.builtNotch = this.TryProcessMacroFileReference(macroFileReference, true);
                    this.Log(LogEventType.Info, Traduction.TradWord("Fin du Traitement d'import des machines virtuelles") + " : " + macroFileReference.FilePath);
                }
            }
            catch (Exception ex)
            {
                // macroIniLine still holds the last line being processed, which is why it is
                // logged to locate the failing macro.
                ValvoNia.Base.Log.WriteLog(LogEventType.Exception, this.Name + " (Exception)");
                if (this.macroIniLine != null)
                {
                    this.Log(LogEventType.Warning, Traduction.TradWord("Macro courante") + " : " + this.macroIniLine.MacroName);
                }
                this.builtNotch = false;

                // Kept for the Exception property instead of being rethrown, so callers must check
                // that property or the result.
                this.errorException = ex;
                this.Log(LogEventType.Exception, Traduction.TradWord("Erreur") + " : " + ex.Message);

            }
            finally
            {
                // Runs in finally so the result is set on both the normal path and the exception
                // path.
                param.Result = this.builtNotch;
                this.Log(LogEventType.Info, Traduction.TradWord("Fin du Traitement d'import des machines virtuelles"));
                if (this.lockOfExtension != null)
                {
                    MacroProcessHelper.ReleaseAllLocks(this.lockOfExtension);
                }
                this.Log(LogEventType.Info, Traduction.TradWord("Fin du Traitement d'import des machines virtuelles"));
            }

        }



        /// <summary>
        /// Loads the reference's data and resolves its image folder, then imports only if the data
        /// loaded; otherwise it returns false without touching the database.
        /// </summary>
        private bool TryProcessMacroFileReference(MacroFileReference macroFileReference, bool deleteExistingImages)
        {
            var res = false;

            this.Log(LogEventType.Warning, string.Format("Fichier de macro : {0} ({1})", macroFileReference.FilePath, macroFileReference.MacroFileType));

            // Set first because DeleteAllMacroImagesFromWorkstation and
            // AssignInWsMacroTechnologyRow read the reference from this field.
            this.currentResult = macroFileReference;

            // Chargement des donnees du fichier de macro
            macroFileReference.BuildMacroFileReferenceData();

            // Must be resolved before the import, because AssignInWsMacroTechnologyRow builds each
            // bitmap path from this folder.
            this.macroImageFolderPath = this.GetMacroImageSourceFilesAbsoluteFolderPath(macroFileReference);

            if (macroFileReference.DataSuccessfullyLoaded)
            {
                // A fresh list per reference means the final copy step copies only this
                // reference's images.
                this.macroImageFileList = new List<(WsMacroTechnology_Row macroImageFile, string macroImageFilePath)>();
                res = this.ImportMacroFileReference(macroFileReference, true);
            }

            return res;
        }

        /// <summary>
        /// Deletes old images, rebuilds all macro rows, saves and commits inside one transaction,
        /// then copies images; returns true only when every step succeeds, and any failure is
        /// logged and passed up to OnRun.
        /// </summary>
        private bool ImportMacroFileReference(MacroFileReference macroFileReference, bool deleteExistingImages = false)
        {
            var res = false;

            try
            {
                // Ouvrir la connexion une fois pour toutes		
                this.connexion = ConnexionManager.PlmMain;

                // Démarre les transactions
                using (var transactionManager = new DbTransactionManager(this.connexion))
                {
                    // Efface les images associées aux macros existantes
                    if (deleteExistingImages)
                    {
                        // Runs before the tables are loaded, so the deleted details rows are not
                        // found again by the lookups that follow.
                        this.DeleteAllMacroImagesFromWorkstation();
                    }

                    using (var db = new NormeLin.SP_Database(transactionManager))
                    {

                        // Avancement
                        this.OnForceProgressChanged(-1, "", null);

                        // Reinitialiser les compteur et les tables, pour les ws ID
                        this.ClearDatabaseWorkstationInformationTableWithTransaction(db);

                        // Ajout des informations sur les macro(s) dans les database.
                        this.AddMacroInformationInToDatabaseTablesWithTransaction(macroFileReference);

                        // Sauvegarder
                        db.Save();

                        // Supprimer les macro def inutilisees desormais
                        MacroDef_Factory.DeleteUnusedMacroDefinitions();
                    }

                    // Valider
                    transactionManager.Commit();

                    // ajout des images de macro dans le dossier ressource du poste client
                    this.CopyAllFilesWhichDontAlreadyExistInVmFolder();

                    // Avancement
                    this.OnForceProgressChanged(100, "", null);

                    // Valider
                    res = true;
                }
            }
            catch (Exception ex)
            {
                // Logs the macro line being processed when the failure happened before passing the
                // exception up.
                if (this.macroIniLine != null)
                {
                    this.Log(LogEventType.Exception, Traduction.TradWord("Macro courante") + " : " + this.macroIniLine.MacroName);
                }
                this.Log(LogEventType.Exception, ex.Message);

                // Remonter l'erreur.
                throw ex;
            }
            finally
            {
                this.connexion = null;
            }

            return res;

        }



        /// <summary>
        /// Picks the folder that holds the macro images. Example: for an ini at C:\m\a.ini, if C:\m
        /// has a subfolder whose name matches one of MacroFolderNames ignoring case, and that
        /// subfolder holds at least one .ini file, the result is C:\m; otherwise the shared
        /// SourceMacroImageFoldersPath is returned.
        /// </summary>
        private string GetMacroImageSourceFilesAbsoluteFolderPath(MacroFileReference macroFileReference)
        {
            Func<string, string> toUpper = (string s) => { return s.ToUpper(); };
            var macroFolderNamesUpper = Helpers.MacroProcessHelper.MacroFolderNames.Select(toUpper).ToArray();
            DirectoryInfo sourceDirectory;
            DirectoryInfo macroDirectory;

            // on va chercher la source des images des macros
            sourceDirectory = new DirectoryInfo(Path.GetDirectoryName(macroFileReference.FilePath));

            // on descend d'un niveau dans l'aborescence, pour regarder si le dossier fait partie des images déjà importées
            macroDirectory = sourceDirectory.GetDirectories().AsEnumerable().FirstOrDefault((iniFileDirectory) =>
            {
                if (macroFolderNamesUpper.Contains(iniFileDirectory.Name.ToUpper()))
                {
                    return true;
                }

                return false;
            });


            if (macroDirectory != null)
            {
                // on vérifie ensuite que le dossier n'est pas vide
                FileInfo[] fileInfos = macroDirectory.GetFiles();
                if (fileInfos.Any((file) =>
                {
                    if (file.Extension.ToUpper() == ".INI")
                    {
                        return true;
                    }
                    return false;
                }))
                {
                    // Returns the ini file's own directory, not the matching subfolder.
                    return sourceDirectory.FullName;
                }


            }

            return Helpers.MacroProcessHelper.SourceMacroImageFoldersPath;
        }

        /// <summary>
        /// Removes this workstation's image folders for the reference's technologies, then resets
        /// MacroDetails rows and deletes WsMacroDetails information, using the open connection.
        /// </summary>
        private void DeleteAllMacroImagesFromWorkstation()
        {
            MacroTechnology[] macroTechnologies = this.currentResult.MacroTechnologyArray;

            // on supprime les images
            MacroImageBaseFolderRemoverProcessArgs removerArgs = new MacroImageBaseFolderRemoverProcessArgs(this.wsId, macroTechnologies);
            new MacroImageBaseFolderRemoverProcess().Run(removerArgs);

            // on supprime les informations
            MacroDetails_Factory.ResetMacroDetailsRows(this.wsId, macroTechnologies, this.connexion);
            WsMacroDetails_Factory.DeleteMacroInfos(this.wsId, macroTechnologies, this.connexion);
        }

        /// <summary>
        /// Ajoute les informations d'une ligne de macro dans les tables
        /// </summary>
        /// <param name="macroIni"></param>
        /// <param name="macroProfileCategory"></param>
        private void AddMacroInformationToInMacroFileInfo(MacroIniLine macroIni, string macroProfileCategory)
        {
            if (macroIni == null)
            {
                throw new ArgumentNullException("macroIni");
            }

            /*1- Tache en mode Row mettre à jour la table MacroDef*/
            var def = this.AssignInMacroDefRow(macroIni);

            /*2_1- Insertion en mode Row mettre à jour la table WsMacro*/
            WsMacro_Row wsmac = this.CreateMacroRowIfNotExist(def);

            /*2_2- Insertion en mode Row mettre à jour la table MacroProfileDetails*/
            WsMacroDetails_Row wsmacd = this.CreateDataInMacroProfileDetailsRow(macroIni, def, wsmac, macroProfileCategory);

            /*2_3- Tache en mode Row Insertion en mode Row mettre à jour la table WsMacroPosition*/
            this.InitWsMacroPositionRow(macroIni, wsmacd);
        }

        /// <summary>
        /// charge l'image de macro dans une table de base de donnée.
        /// </summary>
        /// <param name="wsMacroDetailsRow"></param>
        /// <param name="macroIni"></param>
        /// <returns></returns>
        private WsMacroTechnology_Row[] AssignInWsMacroTechnologyRow(WsMacroDetails_Row wsMacroDetailsRow, MacroIniLine macroIni)
        {
            List<WsMacroTechnology_Row> technologies;
            string macroParameters, bmpFilePath;
            byte[] img;
            string w;
            string technologyText;
            bool defaultAdded;
            WsMacroTechnology_Row t0;

            DataTable table = this.technologieWsMacroTechnologyTable.GetDataTable();

            technologies = new List<WsMacroTechnology_Row>();

            // on prepare le bmp d'image à encoder en binaire
            bmpFilePath = MacroProcessHelper.RebuildBmpImageFilePath (this.macroImageFolderPath, macroIni.BmpFileName, this.currentResult.MacroFileType);
            

            img = null;
            // A missing or unreadable bitmap is only logged; the rows are still created with a
            // null image.
            if (File.Exists(bmpFilePath))
            {
                img = ConversionFunctions.ByteZip(Helpers.FileHelper.ImageToByteArray(bmpFilePath));

                if (img == null)
                {
                    w = Traduction.TradWord("Macro introuvable") + " : " + Traduction.TradWord("Fichier image de macro") + " : " + bmpFilePath + " pour la macro " + macroIni.MacroName + " introuvable";
                    this.Log(LogEventType.Error, w);
                }
            }
            else
            {
                w = Traduction.TradWord("Macro introuvable") + " : Fichier image de macro : " + bmpFilePath + " introuvable";
                this.Log(LogEventType.Error, w);
            }

            // Serialized once and shared by every technology row of this line.
            macroParameters = Jalvavel.Processes.Plm.Macro.Model.MacroParametersConfiguration.Serialize(Jalvavel.Processes.Plm.Macro.Model.MacroParametersConfiguration.FromList (macroIni.Parameters)) ;
            defaultAdded = false;

            // Without torches the technology id comes from the file type: Laser or Water gives 3
            // and default, Induction gives 4 and default, Profile gives 1 with no default flag
            // set, and any other type keeps 0.
            if (macroIni.Torch.Count == 0)
            {
                t0 = new WsMacroTechnology_Row(table);
                t0.WSMACD_ID = wsMacroDetailsRow.WSMACD_ID;
                t0.WSMACT_TECHNO = 0;
                t0.WSMACT_PARAMS = macroParameters;
                t0.WSMACT_IMG = img;
                t0.WSMACT_ENABLED = 1;
                technologyText = String.Empty;
                if (this.currentResult.MacroFileType == MacroFileType.Laser || this.currentResult.MacroFileType == MacroFileType.Water)
                {
                    technologyText = Traduction.TradWord("Decoupe et gravure");
                    t0.WSMACT_TECHNO = 3;
                    t0.WSMACT_DEFAULT = 1;
                    // Example: parameters ending with "-MCW1" give 1; parameters containing it
                    // earlier but ending with another value give 0.
                    t0.WSMACT_MCW1 = macroIni.Parameters.Contains(MCW_PARAMETER) && macroIni.Parameters.Last() == MCW_PARAMETER ? 1 : 0;
                }
                if (this.currentResult.MacroFileType == MacroFileType.Induction)
                {
                    technologyText = Traduction.TradWord("Station");
                    t0.WSMACT_TECHNO = 4;
                    t0.WSMACT_DEFAULT = 1;
                }
                if (this.currentResult.MacroFileType == MacroFileType.Profile)
                {
                    technologyText = Traduction.TradWord("Decoupe");
                    t0.WSMACT_TECHNO = 1;
                }
                technologies.Add(t0);
                // Queued with its bitmap path so CopyAllFilesWhichDontAlreadyExistInVmFolder can
                // name the copy after this row's id.
                this.macroImageFileList.Add((t0, bmpFilePath));
                this.Log(LogEventType.Info, Traduction.TradWord("Ajout de la technologie") + " : " + macroIni.MacroName + " (" + Traduction.TradWord("Initiale") + " : " + technologyText + ")");
            }
            else
            {
                // Only the torch branch sets WSMACT_DELTA; the default flag goes to the first
                // torch in list order.
                foreach (var torch in macroIni.Torch)
                {
                    var t = new WsMacroTechnology_Row(table);
                    t.WSMACD_ID = wsMacroDetailsRow.WSMACD_ID;
                    t.WSMACT_DELTA = macroIni.Delta;
                    t.WSMACT_TECHNO = (int)NormeLin.Plm.WsMacro.MacroHelper.GetMacroTechnoId(torch);
                    t.WSMACT_PARAMS = macroParameters;
                    t.WSMACT_IMG = img;
                    t.WSMACT_ENABLED = 1;
                    if (!defaultAdded)
                    {
                        t.WSMACT_DEFAULT = 1;
                        defaultAdded = true;
                    }
                    else
                    {
                        t.WSMACT_DEFAULT = 0;
                    }
                    technologies.Add(t);
                    this.macroImageFileList.Add((t, bmpFilePath));
                }
            }

            return technologies.ToArray();
        }

        /// <summary>
        /// Charge les informations du fichier ini d'une macro dans une row de la table MacroDef
        /// </summary>
        /// <param name="macroIni"></param>
        /// <returns></returns>
        private MacroDef_Row AssignInMacroDefRow(MacroIniLine macroIni)
        {
            MacroDef_Row q = null;
            Func<MacroDef_Row, bool> f = delegate (MacroDef_Row def)
            {
                return ((object)def.MACF_NAM).ToString() == macroIni.MacroName;
            };

            q = this.macroDefTable.FirstOrDefault(f);
            if (q == null)
            {
                q = this.CreateNewRowFromMacroIniLine(macroIni);
                // Added to the table so later lines with the same macro name reuse it within the
                // same run.
                this.macroDefTable.NewRow(q);
            }

            return q;
        }

        /// <summary>
        /// Links the macro definition to the workstation details row that becomes its default, with
        /// the given profile category.
        /// </summary>
        private MacroDetails_Row CreateNewRowFromMacroProfileDetailsRow(MacroDef_Row macroDefRow, WsMacroDetails_Row wsMacroDetailsRow, string macroProfileCategory, string macroVersion = null)
        {
            MacroDetails_Row q = new NormeLin.Plm.WsMacro.MacroDetails_Row(this.macroDetailTable.GetDataTable());
            q.MACF_ID = macroDefRow.MACF_ID;
            q.WSMACD_ID_DEFAULT = wsMacroDetailsRow.WSMACD_ID;
            q.MACD_CAT = macroProfileCategory;
            q.MACD_VER = macroVersion;
            q.MACD_VER = wsMacroDetailsRow.WSMACD_VER;

            return q;
        }

        private MacroDef_Row CreateNewRowFromMacroIniLine(MacroIniLine macroIni)
        {
            if (macroIni == null)
            {
                throw new ArgumentNullException("macroIni");
            }

            return new NormeLin.Plm.WsMacro.MacroDef_Row(this.macroDefTable.GetDataTable())
            {
                MACF_GRP = macroIni.Group,
                MACF_NAM = macroIni.MacroName,
                MACF_NUM = NormeLin.Plm.WsMacro.MacroHelper.GetMacfPosNumFromMacro(macroIni),
                MACF_POS_NUM = NormeLin.Plm.WsMacro.MacroHelper.MacroPositionGetMacfNumFromMacro(macroIni),
            };
        }

        /// <summary>
        /// Throws when the workstation id is still -1 or there is no definition to link.
        /// </summary>
        private WsMacro_Row CreateNewRowFromWsMacro_Row(MacroDef_Row macroDefRow, int workstationId)
        {
            if (workstationId == -1 || macroDefRow == null)
            {
                throw new ArgumentException("createWsMacroOnInexistence");
            }

            return new NormeLin.Plm.WsMacro.WsMacro_Row(this.wsMacroTable.GetDataTable())
            {
                MACF_ID = macroDefRow.MACF_ID,
                WS_ID = workstationId,
            };
        }

        /// <summary>
        /// The version is kept as a single character, or null when the macro has no image variant.
        /// </summary>
        private WsMacroDetails_Row CreateRowFromMacroProfileDetailsRow(WsMacro_Row wsMacroRow, MacroIniLine macroIni, string macroProfileCategory, char? imageVersion = null)
        {
            return new NormeLin.Plm.WsMacro.WsMacroDetails_Row(this.macroDetailsTable.GetDataTable())
            {
                WSMAC_ID = wsMacroRow.WSMAC_ID,
                WSMACD_CAT = macroProfileCategory,
                WSMACD_IMG_COD = macroIni.BmpFileName,
                WSMACD_VER = imageVersion,
            };
        }

        /// <summary>
        /// The side value is derived from the details row's version text, so rows for different
        /// image versions can get different sides.
        /// </summary>
        private WsMacroPosition_Row CreateRowFromWsMacroPositionRow(WsMacroDetails_Row wsMacroDetailsRow, MacroIniLine macroIni)
        {
            return new NormeLin.Plm.WsMacro.WsMacroPosition_Row(this.technologieWsMacroPositionTable.GetDataTable())
            {
                WSMACD_ID = wsMacroDetailsRow.WSMACD_ID,
                WSMACP_NAM = macroIni.MacroName,
                WSMACP_VX = (Int32)macroIni.Vx,
                WSMACP_VY = NormeLin.Plm.WsMacro.MacroHelper.GetMacroWsmacpVy(macroIni),
                WSMACP_SIDE = NormeLin.Plm.WsMacro.MacroHelper.GetMacroSideValue(macroIni, ((object)wsMacroDetailsRow.WSMACD_VER).ToString()),
            };
        }

        /// <summary>
        /// Charge une row de MacroDetails
        /// </summary>
        /// <param name="macroIni"></param>
        /// <param name="macroDefRow"></param>
        /// <param name="wsMacroDetailsRow"></param>
        /// <param name="macroProfileCategory"></param>
        private MacroDetails_Row CreateDataInMacroDetailsRow(MacroIniLine macroIni, MacroDef_Row macroDefRow, WsMacroDetails_Row wsMacroDetailsRow, string macroProfileCategory)
        {
            MacroDetails_Row q = this.CreateNewRowFromMacroProfileDetailsRow(macroDefRow, wsMacroDetailsRow, macroProfileCategory, null);
            this.macroDetailTable.NewRow(q);
            return q;
        }

        /// <summary>
        /// Charge une row de WsMacro
        /// </summary>
        /// <param name="macroDefRow"></param>
        /// <returns></returns>
        private WsMacro_Row CreateMacroRowIfNotExist(MacroDef_Row macroDefRow)
        {
            WsMacro_Row q = null;
            Func<WsMacro_Row, bool> f = delegate (WsMacro_Row row)
            {
                return row.WS_ID.ToInt32() == this.wsId && row.MACF_ID.ToInt32() == macroDefRow.MACF_ID.ToInt32();
            };

            q = this.wsMacroTable.FirstOrDefault(f);
            if (q == null)
            {
                q = this.CreateNewRowFromWsMacro_Row(macroDefRow, this.wsId);
                this.wsMacroTable.NewRow(q);
            }

            return q;
        }

        /// <summary>
        /// Charge une row de MacroProfileDetails qui stock l'image de la macro
        /// </summary>
        /// <param name="macroIni"></param>
        /// <param name="macroDefRow"></param>
        /// <param name="wsMacroRow"></param>
        /// <param name="macroProfileCategory"></param>
        /// <returns></returns>
        private WsMacroDetails_Row CreateDataInMacroProfileDetailsRow(MacroIniLine macroIni, MacroDef_Row macroDefRow, WsMacro_Row wsMacroRow, string macroProfileCategory)
        {
            string macroText;
            string imageVersion;
            WsMacroDetails_Row wsMacroDetailsRow;

            // on utilise les specificité des macro pour mettre l'identifiant de version de l'image
            macroText = ((object)macroIni).ToString();
            imageVersion = null;
            if (macroText.Contains("HPRXD"))
            {
                if (macroText.Contains("LHF"))
                {
                    imageVersion = "BLUE";
                }
                else if (macroText.Contains("GOLD"))
                {
                    imageVersion = "GOLD";
                }
            }

            if (imageVersion == null)
            {
                wsMacroDetailsRow = this.CreateRowFromMacroProfileDetailsRow(wsMacroRow, macroIni, macroProfileCategory, default(char?));
            }
            else
            {
                wsMacroDetailsRow = this.CreateRowFromMacroProfileDetailsRow(wsMacroRow, macroIni, macroProfileCategory, imageVersion[0]);
            }

            // si on a un nouveau row on l'ajoute à la table
            var existingWsMacroDetailsRow = this.FindExistingWsMacroDetailsRow(wsMacroDetailsRow, wsMacroRow, macroProfileCategory);
            // Only a new row gets technology and MacroDetails rows; a reused row keeps the ones
            // made when it was first stored.
            if (existingWsMacroDetailsRow == null)
            {
                this.StoreWsMacroDetailsRow(wsMacroDetailsRow, macroDefRow, macroIni, macroProfileCategory);
            }
            else
            {
                wsMacroDetailsRow = existingWsMacroDetailsRow;
            }

            return wsMacroDetailsRow;
        }

        /// <summary>
        /// Rows match when category, workstation macro id, image code and version all compare equal
        /// as text, so null versions match each other.
        /// </summary>
        private WsMacroDetails_Row FindExistingWsMacroDetailsRow(WsMacroDetails_Row wsMacroDetailsRow, WsMacro_Row wsMacroRow, string macroProfileCategory)
        {
            Func<WsMacroDetails_Row, bool> f = delegate (WsMacroDetails_Row r)
            {
                return ((object)r.WSMACD_CAT).ToString() == macroProfileCategory
                    && r.WSMAC_ID.ToInt32(0) == wsMacroRow.WSMAC_ID.ToInt32(0)
                    && ((object)r.WSMACD_IMG_COD).ToString() == ((object)wsMacroDetailsRow.WSMACD_IMG_COD).ToString()
                    && ((object)wsMacroDetailsRow.WSMACD_VER).ToString() == ((object)r.WSMACD_VER).ToString();
            };

            return this.macroDetailsTable.FirstOrDefault(f);
        }

        /// <summary>
        /// The details row is added first, because the technology and MacroDetails rows created
        /// next take its WSMACD_ID.
        /// </summary>
        private void StoreWsMacroDetailsRow(WsMacroDetails_Row newWsMacroDetailsRowRef, MacroDef_Row macroDefRow, MacroIniLine macroIni, string macroProfileCategory)
        {
            this.macroDetailsTable.NewRow(newWsMacroDetailsRowRef);

            // Association des details avec la technologie de coupe
            this.HandleMacroWorkstationConfigTechnology(macroIni, newWsMacroDetailsRowRef);

            // Association des details avec la definition de la macro
            this.CreateDataInMacroDetailsRow(macroIni, macroDefRow, newWsMacroDetailsRowRef, macroProfileCategory);
        }

        /// <summary>
        /// Reinitialiser les compteur et les tables, pour les ws ID
        /// </summary>
        private void ClearDatabaseWorkstationInformationTableWithTransaction(NormeLin.SP_Database db)
        {
            // On recupere les tables
            this.macroDefTable = MacroDef_Factory.GetAll();
            this.macroDetailTable = MacroDetails_Factory.GetEmptyTable();
            this.wsMacroTable = WsMacro_Factory.GetEmptyTable();
            this.macroDetailsTable = WsMacroDetails_Factory.GetEmptyTable();
            this.technologieWsMacroPositionTable = WsMacroPosition_Factory.GetEmptyTable();
            this.technologieWsMacroTechnologyTable = WsMacroTechnology_Factory.GetEmptyTable();

            db.Add(this.macroDefTable);
            db.Add(this.wsMacroTable);
            db.Add(this.macroDetailsTable);
            db.Add(this.technologieWsMacroPositionTable);
            db.Add(this.technologieWsMacroTechnologyTable);
            db.Add(this.macroDetailTable);

            db.AddDependency(this.wsMacroTable, new string[] { "MACF_ID" }, this.macroDefTable, new string[] { "MACF_ID" });
            db.AddDependency(this.macroDetailTable, new string[] { "MACF_ID" }, this.macroDefTable, new string[] { "MACF_ID" });
            db.AddDependency(this.macroDetailsTable, new string[] { "WSMAC_ID" }, this.wsMacroTable, new string[] { "WSMAC_ID" });
            db.AddDependency(this.technologieWsMacroPositionTable, new string[] { "WSMACD_ID" }, this.macroDetailsTable, new string[] { "WSMACD_ID" });
            db.AddDependency(this.technologieWsMacroTechnologyTable, new string[] { "WSMACD_ID" }, this.macroDetailsTable, new string[] { "WSMACD_ID" });
            db.AddDependency(this.macroDetailTable, new string[] { "WSMACD_ID_DEFAULT" }, this.macroDetailsTable, new string[] { "WSMACD_ID" });
        }

        /// <summary>
        /// Ajout des informations sur les macro(s) dans les database.
        /// </summary>
        private void AddMacroInformationInToDatabaseTablesWithTransaction(MacroFileReference macroFileReference)
        {
            using (var macroIniLinesList = macroFileReference.MacroFileData.MacroByProfile.GetEnumerator())
            {
                while (macroIniLinesList.MoveNext())
                {
                    var macroIni = macroIniLinesList.Current;

                    if (this.excludedCategories.Contains(macroIni.Key))
                    {
                        continue;
                    }

                    // The inner check only leaves the line loop; this one stops the group loop on
                    // the next pass.
                    if (this.cancelRequested)
                    {
                        break;
                    }

                    // Ajout des informations sur une macro si elles n'existent pas encore
                    using (var macroIniFileLines = macroIni.Value.GetEnumerator())
                    {
                        while (macroIniFileLines.MoveNext())
                        {
                            var currentLine = macroIniFileLines.Current;

                            if (macroFileReference.EnableNotch != null)
                            {
                                // Machine autorisées dans Notch.
                                if (macroFileReference.EnableNotch.Contains(currentLine.MacroName) == false)
                                {
                                    continue;
                                }
                            }

                            if (this.cancelRequested)
                            {
                                break;
                            }

                            // Recuperer la ligne macro
                            this.macroIniLine = currentLine;

                            try
                            {
                                // The category is the key's first character, so a key "AB" gives
                                // "A"; an empty key throws here and is logged like any other
                                // failing line.
                                this.AddMacroInformationToInMacroFileInfo(this.macroIniLine, macroIni.Key.Substring(0, 1));
                            }
                            catch (Exception ex)
                            {
                                this.Log(LogEventType.Exception, Traduction.TradWord("Macro courante") + " : " + this.macroIniLine.MacroName);
                                this.Log(LogEventType.Exception, this.macroIniLine.MacroName + " : " + ex.Message);
                            }
                        }
                    }
                }
            }

            // Raised after the loops so a cancellation stops the caller before Save and Commit.
            if (this.cancelRequested)
            {
                throw new UserCanceledOperationException();
            }
        }

        /// <summary>
        /// Copie les images des macros dans le dossier ressource local du poste client
        /// </summary>
        private void CopyAllFilesWhichDontAlreadyExistInVmFolder()
        {
            string finalBaseFolderDestination;

            finalBaseFolderDestination = MacroProcessHelper.BaseMacroImageFolderPath;

            // Creating an existing directory is not an error, so this also covers later runs.
            Directory.CreateDirectory(finalBaseFolderDestination);

            // Copier chaque image récemment récupérée dans le dossier ressource du poste client
            this.Log(LogEventType.Info, Traduction.TradWord("Copie des images de machines dans le dossier") + " " + finalBaseFolderDestination);

            Parallel.ForEach(this.macroImageFileList, macroImageFileListEntry =>
            {
                var (macroImageFile, macroImageFilePath) = macroImageFileListEntry;

                if (!File.Exists(macroImageFilePath))
                {
                    // Ici on peut traiter le cas d'un image introuvable
                    this.Log(LogEventType.Info, string.Concat(Traduction.TradWord("IMG MACRO introuvable!!"), ": ", macroImageFilePath));
                    return;
                }

                string nameFileDestination = Path.Combine(finalBaseFolderDestination, Math.Abs(macroImageFile.WSMACT_ID.ToInt32(0)).ToString());
                File.Copy(macroImageFilePath, nameFileDestination, true);
            });

        }

        /// <summary>
        /// Creates a position row for every line, including lines that reused an existing details
        /// row.
        /// </summary>
        private WsMacroPosition_Row InitWsMacroPositionRow(MacroIniLine macroIni, WsMacroDetails_Row wsMacroDetailsRow)
        {
            var macroPositionRow = this.CreateRowFromWsMacroPositionRow(wsMacroDetailsRow, macroIni);
            this.technologieWsMacroPositionTable.NewRow(macroPositionRow);
            return macroPositionRow;
        }

        /// <summary>
        /// Builds the technology rows for the details row and adds each to the technology table in
        /// order.
        /// </summary>
        private WsMacroTechnology_Row[] HandleMacroWorkstationConfigTechnology(MacroIniLine macroIni, WsMacroDetails_Row wsMacroDetailsRow)
        {
            var machinesTechnologies = new List<WsMacroTechnology_Row>();
            var technologies = this.AssignInWsMacroTechnologyRow(wsMacroDetailsRow, macroIni);

            for (var iTech = 0; iTech < technologies.Length; iTech++)
            {

                var t = technologies[iTech];
                machinesTechnologies.Add(t);
                this.technologieWsMacroTechnologyTable.NewRow(t);
            }

            return machinesTechnologies.ToArray();
        }


        /// <summary>
        /// Sends the message to the process log with a trailing newline; only Error and Exception
        /// messages are also kept for WarningAndErrorMessages.
        /// </summary>
        private void Log(LogEventType type, string message, bool force = false)
        {
            // Log classique
            this.OnLog(type, message + Environment.NewLine);

            // Garder en memoire les erreurs
            if (type == LogEventType.Error || type == LogEventType.Exception)
            {
                this.errorMessages.Add(message);
            }
        }



    }
}
