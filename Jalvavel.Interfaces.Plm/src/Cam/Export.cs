/*
 * Splits a CAM cutting file from the temporary directory into one or more .cn files in a
 * destination folder. Run opens the file with CCam and works out the effective grouping from the
 * options, the number of palette entities and ForceCuttingSheet. It then copies the file whole,
 * streams every entity into one file, or sends each entity to a file named after its project,
 * project and drawing, part, or cutting sheet. For each entity it can rewrite the component header
 * with a drawing prefix, copy grugeage files through SetGrugage, and apply WinCN6 compatibility
 * before writing. Run stores the export folder before calling any helper that builds a path from
 * it.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Api.Link;
using VelviLor;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Processes.Plm.Production;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Licensing = VelviLor;
using Directory = System.IO.Directory;
using Math = System.Math;

namespace Jalvavel.Interfaces.Plm.Cam
{
    /// <summary>
    /// Link export that turns the temporary CAM file into .cn files. Run reports progress,
    /// cancellation checks and logged errors through the threading manager it receives. The options
    /// are read and replaced through SetOptions, GetOptions, the serialization pair and
    /// ShowDialogOptions.
    /// </summary>
    [ValvoNia.Base.Attributes.LinkObjectInfo(LinkImportOrExport.Export)]
    public class Export : Processes.Base.Link.IProjectExport
    {
        #region Modifieurs d'accès

        /// <summary>
        /// Settings read by Run: the grouping, the drawing prefix and its separator, and WinCN6
        /// compatibility. The constructor creates this object. SetOptions ignores null, and
        /// DeserializeOptions falls back to a new instance, so the field is never null.
        /// </summary>
        private ExportOptions _options;

        #endregion

        #region Propriétés

        /// <summary>
        /// Returns true; the options are edited through ShowDialogOptions.
        /// </summary>
        public bool HasOptions
        {
            get
            {
                return true;
            }
        }

        public string Name
        {
            get
            {
                return Traductions._3DCUT;
            }
        }

        /// <summary>
        /// Returns null rather than a list of workstation types.
        /// </summary>
        public List<WsType> Workstations
        {
            get
            {
                return null;
            }
        }

        public bool CreateCAM => true;

        /// <summary>
        /// Destination folder, stored by Run at the start of each export. SetGrugage,
        /// GetManualStuff, FrmOnCheckFileName and GetAutoStuff all build paths from it, so they
        /// depend on Run having set it first.
        /// </summary>
        private string _exportPath;
        /// <summary>
        /// Set only through SetReadOnly, and passed to the options form by ShowDialogOptions.
        /// </summary>
        private bool _readOnly;

        /// <summary>
        /// Used only when the options ask for CuttingSheet grouping and the file has no palette
        /// entities. In that case Run keeps CuttingSheet only if this is true; otherwise it falls
        /// back to a single output file (Any).
        /// </summary>
        public bool ForceCuttingSheet { set; get; }
        /// <summary>
        /// Sheet numbers left out of a CuttingSheet export. A palette entity whose number is in
        /// this list produces no file and adds nothing to the grouping maps. Null excludes nothing.
        /// </summary>
        public List<int> BradavanNestBonPlate { set; get; }
        public bool IsMixedWSType
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Starts with default options, so Run and GetOptions never see a null options object, even
        /// if no options are ever loaded.
        /// </summary>
        public Export()
        {
            this._options = new ExportOptions();
        }

        #endregion

        #region Méthodes
        /// <summary>
        ///         ''' Start process
        ///         ''' </summary>
        public void Run(ILinkData linkData, Processes.Base.Link.IExportThreadingManager exportThreading, String exportFolderPath, ILinkExportParameters parameters)
        {
            // camReader stays null until the CCam is built inside the try. The catch blocks test
            // it, so a failure before the file is opened does not try to close a reader.
            CCam camReader = null;
            string fileName = null;
            // Effective grouping, worked out below. It can differ from _options.DataGrouping.
            GroupType groupement;

            // The license check and the missing-file check sit before the try block. Their
            // exceptions therefore reach the caller directly instead of being logged by the catch
            // at the end of Run.
            if (!CheckLicense())
            {
                throw new ProtectException();
            }
            //test si le fichier existe
            String tempFile = Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileName);
            ProjectExportParameters param = parameters as ProjectExportParameters;
            // The grouped temporary file is chosen only when the parameters are
            // ProjectExportParameters with a positive SubContractorId and a positive MefId, and
            // the threading manager is an ExportToProductionProcess. For example, a MefId of 0
            // keeps the default temporary file.
            if (param != null && param.SubContractorId > 0 && param.MefId > 0 && exportThreading is ExportToProductionProcess)
            {
                tempFile = Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileNameGrouped); // on sous-traite: le fichier 3dcut est grouped
            }
            if (!File.Exists(tempFile))
            {
                throw new FileNotFoundException();
            }

            // Stored before anything else because SetGrugage, GetAutoStuff and GetManualStuff
            // build paths from it during this export.
            this._exportPath = exportFolderPath;
            // Grugeage copying depends on the _3DCutting authorization, not on an export option.
            // When it is granted, it also forces entity-by-entity streaming in Any mode instead of
            // a plain file copy.
            Boolean setGrugeage = Licensing.Manager.HaveAutorisation(Features._3DCutting);
            try
            {
                camReader = new CCam(tempFile);
                camReader.Encoder = null;
                // Total entity count. It is the progress denominator; the CuttingSheet branch
                // doubles it because that branch reads the file twice.
                Int32 nbItems = camReader.Compte_Entites();
                Int32 index = 0;
                Int32 percent = 0;
                // Reports 0 percent before any entity is read.
                exportThreading.ReportProgress(percent);

                // traitement des blocs avant
                Int32 excluOperationCount = camReader.Compte_Entites(CamEntitee.ENT_PALETTE);
                // Examples: Project with three palette entities becomes Any. CuttingSheet with
                // palette entities stays CuttingSheet. CuttingSheet with no palette entities
                // becomes Any unless ForceCuttingSheet is true. Drawing and Part are never changed
                // here.
                groupement = (GroupType)_options.DataGrouping;
                // s'il y a des entites palette dans le fichier, on ne travaille pas par projet mais en bloc
                if (excluOperationCount > 0)
                {
                    if (groupement == GroupType.Project)
                    {
                        groupement = GroupType.Any;
                    }
                }
                // cas du plaquetage
                else if (groupement == GroupType.CuttingSheet)
                {
                    if (ForceCuttingSheet == false)
                    {
                        groupement = GroupType.Any;
                    }
                }

                // Rewinds to position 0 and opens the reader. The CuttingSheet branch repeats this
                // SetPos then Open sequence, after CloseFile, for its second pass.
                camReader.SetPos(0);
                camReader.Open();

                // Shared by every output file in the run. Only the very first
                // Ecrire_Entite_In_File call gets false as its second argument; every later call
                // gets true, whichever file it targets.
                Boolean firstHead = true;

                // Option nommage automatique fichier ou nommage manuel?
                if (groupement == GroupType.Any || groupement == GroupType.AnyWithRename)
                {
                    fileName = null;
                    // Manual naming happens only for AnyWithRename outside server mode. Any, or
                    // AnyWithRename on a server, falls through to automatic naming.
                    if (groupement == GroupType.AnyWithRename && Variables.ExecutionMode != ExecutionMode.Server)
                    {
                        if (exportThreading != null)
                        {
                            // When a threading manager exists, the dialog call goes through
                            // InvokMethod, and the anonymous method writes the chosen path back
                            // into fileName. A cancelled dialog throws
                            // UserCanceledOperationException, which the cancellation catch below
                            // rethrows.
                            exportThreading.InvokMethod(delegate { fileName = GetManualStuff(); });
                        }
                        else
                        {
                            fileName = GetManualStuff();
                        }
                    }
                    else
                    {
                        // Starts from the automatic name from CamHelper. It is replaced by
                        // <MefName>.cn in the export folder when the parameters carry a MefName
                        // that is still non-empty after invalid file characters are replaced. For
                        // example, a MefName of LOT12 gives LOT12.cn in the export folder.
                        fileName = GetAutoStuff();
                        ProjectExportParameters p = parameters as ProjectExportParameters;
                        if (p != null)
                        {
                            string t2 = StringFunctions.ReplaceInvalidFileChars(Convert.ToString(p.MefName));
                            if (!string.IsNullOrEmpty(t2))
                            {
                                fileName = Path.Combine(_exportPath, t2 + ".cn");
                            }
                        }
                    }

                    // deplacement du fichier d'export?
                    if (!(_options.DrawingPrefixEnabled | setGrugeage | _options.OldWinCN))
                    {
                        try
                        {
                            // If the temporary file has vanished since the check at the top, the
                            // failure is logged, the reader is closed and Run returns without
                            // writing.
                            if (File.Exists(tempFile) == false)
                            {
                                exportThreading.AddLogMessage(new ApplicationException(Traduction.TradWord(Traductions.CANNOT_ACCESS_EXPORT_FILE)));
                                camReader.CloseFile();
                                camReader = null;
                                return;
                            }

                            // Overwrites an existing file of the same name. A failed copy is
                            // logged below, and Run still goes on to report 100 percent and close
                            // the reader.
                            File.Copy(tempFile, fileName, true);
                        }
                        catch (Exception)
                        {
                            exportThreading.AddLogMessage(new ApplicationException(Traduction.TradWord(Traductions.EXPORT_FILE_ERROR_CANNOT_MOVE_3DCUT)));
                        }
                    }
                    else
                    {
                        // traitement au fil de l'eau
                        while (camReader.LitNextEntite())
                        {
                            // gestion annulation du traitement
                            if (exportThreading.CancellationPending)
                            {
                                throw new UserCanceledOperationException();
                            }
                            // Reports the percentage reached after the previous entity, before
                            // this one is processed.
                            exportThreading.ReportProgress(percent);

                            // traitement des prefixes? passage avant le drapeau de protection pour gerer le 
                            // tug de plate-forme
                            if (_options.DrawingPrefixEnabled)
                            {
                                // traitement prefixage headers
                                string val1 = camReader.ReadHead(Variables.TabDrawingHdr);
                                // The component header becomes drawing, separator, then component.
                                // For example, drawing D1, separator "-" and component P7 give
                                // D1-P7, which is written back before grugeage and writing.
                                string val2 = camReader.ReadHead(Variables.TabComponentHdr);
                                string val3 = string.Format("{0}{1}{2}", val1, _options.DrawingPrefixSeparator, val2);
                                camReader.WriteHead(Variables.TabComponentHdr, val3);
                            }

                            // Cleared for each entity before the optional SetGrugage call, so its
                            // contents do not carry over from the previous entity.
                            camReader.Grugeage.Clear();
                            if (setGrugeage)
                            {
                                SetGrugage(camReader);
                            }

                            if (_options.OldWinCN)
                            {
                                camReader.Compatibility_WinCN6();
                            }

                            // ecriture dans le dossier de destination equivalent a l'ecriture par blocs
                            // mais plus simple (moins de traitement)
                            camReader.Ecrire_Entite_In_File(fileName, !firstHead);
                            if (firstHead)
                            {
                                firstHead = false;
                            }

                            index = index + 1;
                            // Example: after entity 3 of 8, 3/8*100 = 37.5, which Math.Round
                            // rounds to the even value 38.
                            percent = (Int32)(Math.Round(index / (double)nbItems * 100));
                            exportThreading.ReportProgress(percent);

                            // traitement suivant
                        }
                    }

                    // The final 100 percent also covers the copy path, which reports nothing per
                    // entity.
                    if (exportThreading != null)
                    {
                        exportThreading.ReportProgress(100);
                    }
                }
                else
                {
                    // Gestion du File.Delete pour ne pas avoir a supprimer les fichiers existants.
                    var deleteFile = new Dictionary<string, String>();

                    /// Traitement des Projets
                    if (groupement == GroupType.Project)
                    {
                        // Project mode writes header blocks, ENT_BLOC_PALETTE blocks and machining
                        // blocks to <project>.cn, using the trimmed, upper-cased project header.
                        // For example, project " ab12 " goes to AB12.cn. Other entity types are
                        // logged as unknown and skipped, but they still count toward progress.
                        while (camReader.LitNextEntite())
                        {
                            // gestion annulation du traitement
                            if (exportThreading.CancellationPending)
                            {
                                throw new UserCanceledOperationException();
                            }

                            string val = null;

                            // Bloc entete tole/piece: noter le nom project
                            if (camReader.type == CamEntitee.ENT_BLOC_ENTETE)
                            {
                                // Only header blocks get grugeage and WinCN6 handling in this
                                // mode. Palette and machining blocks are written without them.
                                val = camReader.ReadHead(Variables.TabProjectHdr).ToString().Trim().ToUpper();
                                camReader.Grugeage.Clear();
                                if (setGrugeage)
                                {
                                    SetGrugage(camReader);
                                }

                                if (_options.OldWinCN)
                                {
                                    camReader.Compatibility_WinCN6();
                                }
                            }
                            // Bloc entete palette de debit: noter le nom project
                            else if (camReader.type == CamEntitee.ENT_BLOC_PALETTE)
                            {
                                val = camReader.ReadHead(Variables.TabProjectHdr).ToString().Trim().ToUpper();
                            }
                            // Bloc entete d'usinages: noter le nom project
                            else if (camReader.type == CamEntitee.ENT_USINAGE)
                            {
                                val = camReader.ReadHead(Variables.TabProjectHdr).ToString().Trim().ToUpper();
                            }
                            else
                            {
                                // The message inserts the enum name of the entity type; the loop
                                // then goes on with the next entity.
                                string msg = String.Format(Traductions.FIL_GEN_EXPORT_ENTITE_INCONNUE, Enum.GetName(typeof(CamEntitee), camReader.type));
                                exportThreading.AddLogMessage(new ApplicationException(msg));
                            }

                            if (val != null)
                            {
                                // Calcul de nom de fichier de sortie
                                var fullName = Path.Combine(_exportPath, StringFunctions.ReplaceInvalidFileChars(val, "_") + ".cn");
                                // deleteFile maps each output key to its full path. An existing
                                // file is deleted the first time its key is met in this run, so
                                // output from an earlier export is replaced, while later entities
                                // with the same key are added to the new file. The file name is
                                // the key with invalid characters replaced by "_".
                                if (deleteFile.ContainsKey(val) == false)
                                {
                                    if (File.Exists(fullName))
                                    {
                                        File.Delete(fullName);
                                    }
                                    deleteFile.Add(val, fullName);
                                }

                                // Traitement des prefixes? passage avant le drapeau de protection pour gerer le tug de plate-forme
                                if (_options.DrawingPrefixEnabled)
                                {
                                    // Traitement prefixage headers
                                    var val1 = camReader.ReadHead(Variables.TabDrawingHdr);
                                    var val2 = camReader.ReadHead(Variables.TabComponentHdr);
                                    // ecriture dans le component
                                    var val3 = string.Format("{0}{1}{2}", val1, _options.DrawingPrefixSeparator, val2);

                                    // The prefix is applied after the file name is chosen, so in
                                    // Project mode it changes the header content but not the file
                                    // name.
                                    camReader.WriteHead(Variables.TabComponentHdr, val3);
                                }

                                // ecriture dans le dossier de destination

                                camReader.Ecrire_Entite_In_File(fullName, !firstHead);
                                if (firstHead)
                                {
                                    firstHead = false;
                                }
                            }

                            index = index + 1;
                            percent = (Int32)(Math.Round((index / (double)nbItems) * 100));
                            exportThreading.ReportProgress(percent);
                        }
                    }
                    else if (groupement == GroupType.Drawing)
                    {
                        // Drawing mode writes only header blocks and machining blocks, to
                        // <project>_<drawing>.cn. For example, project PRJ and drawing D1 give
                        // PRJ_D1.cn. All other entity types are skipped without a log message,
                        // unlike Project mode.
                        while (camReader.LitNextEntite())
                        {
                            // gestion annulation du traitement
                            if (exportThreading.CancellationPending)
                            {
                                throw new UserCanceledOperationException();
                            }

                            String nomProj = null;
                            String nomDrawing = null;

                            // Bloc entete tole/piece ou bloc d'usinage crée un fichier
                            if (camReader.type == CamEntitee.ENT_BLOC_ENTETE || camReader.type == CamEntitee.ENT_USINAGE)
                            {
                                // Both names are set together, so the nomDrawing test below always
                                // gives the same result as the nomProj test.
                                nomProj = camReader.ReadHead(Variables.TabProjectHdr).ToString().Trim().ToUpper();
                                nomDrawing = camReader.ReadHead(Variables.TabDrawingHdr).ToString().Trim().ToUpper();
                                camReader.Grugeage.Clear();
                                if (setGrugeage)
                                {
                                    SetGrugage(camReader);
                                }

                                if (_options.OldWinCN)
                                {
                                    camReader.Compatibility_WinCN6();
                                }
                            }

                            if (nomProj != null)
                            {
                                if (nomDrawing != null)
                                {
                                    // The combined value, for example PRJ_D1, is both the
                                    // deleteFile key and the base of the file name.
                                    var val = string.Format("{0}_{1}", nomProj, nomDrawing);
                                    // Calcul de nom de fichier de sortie
                                    var fullName = Path.Combine(_exportPath, StringFunctions.ReplaceInvalidFileChars(val, "_") + ".cn");
                                    if (deleteFile.ContainsKey(val) == false)
                                    {
                                        if (File.Exists(fullName))
                                        {
                                            File.Delete(fullName);
                                        }
                                        deleteFile.Add(val, fullName);
                                    }

                                    // Traitement des prefixes? passage avant le drapeau de protection pour gerer le tug de plate-forme
                                    if (_options.DrawingPrefixEnabled)
                                    {
                                        // traitement prefixage headers
                                        var val1 = camReader.ReadHead(Variables.TabDrawingHdr);
                                        var val2 = camReader.ReadHead(Variables.TabComponentHdr);
                                        // ecriture dans le component
                                        var val3 = string.Format("{0}{1}{2}", val1, _options.DrawingPrefixSeparator, val2);
                                        camReader.WriteHead(Variables.TabComponentHdr, val3);
                                    }

                                    // ecriture dans le dossier de destination

                                    camReader.Ecrire_Entite_In_File(fullName, !firstHead);
                                    if (firstHead)
                                    {
                                        firstHead = false;
                                    }
                                }
                            }

                            index = index + 1;
                            percent = (Int32)(Math.Round((index / (double)nbItems) * 100));
                            if (exportThreading != null)
                            {
                                exportThreading.ReportProgress(percent);
                            }
                        }
                    }
                    else if (groupement == GroupType.Part)
                    {
                        // Part mode creates output only from header blocks, one file per component
                        // name. Other entity types are skipped silently but still count toward
                        // progress.
                        while (camReader.LitNextEntite())
                        {
                            // gestion annulation du traitement
                            if (exportThreading.CancellationPending)
                            {
                                throw new UserCanceledOperationException();
                            }

                            string val = null;

                            // Bloc entete tole/piece crée un fichier
                            if (camReader.type == CamEntitee.ENT_BLOC_ENTETE)
                            {
                                val = camReader.ReadHead(Variables.TabComponentHdr).ToString().Trim().ToUpper();
                                camReader.Grugeage.Clear();
                                if (setGrugeage)
                                {
                                    SetGrugage(camReader);
                                }

                                if (_options.OldWinCN)
                                {
                                    camReader.Compatibility_WinCN6();
                                }
                            }

                            if (val != null)
                            {
                                // Traitement des prefixes? passage avant le drapeau de protection pour gerer le tug de plate-forme
                                if (_options.DrawingPrefixEnabled)
                                {
                                    // Traitement prefixage headers
                                    var val1 = camReader.ReadHead(Variables.TabDrawingHdr);
                                    var val2 = camReader.ReadHead(Variables.TabComponentHdr);
                                    // ecriture dans le component
                                    val = string.Format("{0}{1}{2}", val1, _options.DrawingPrefixSeparator, val2);
                                    camReader.WriteHead(Variables.TabComponentHdr, val);
                                }

                                // ecriture dans le dossier de destination
                                var nomFichier = StringFunctions.ReplaceInvalidFileChars(val, "_");
                                var fullName = Path.Combine(_exportPath, nomFichier + ".cn");
                                if (deleteFile.ContainsKey(val) == false)
                                {
                                    if (File.Exists(fullName))
                                    {
                                        File.Delete(fullName);
                                    }
                                    deleteFile.Add(val, fullName);
                                }

                                camReader.Ecrire_Entite_In_File(fullName, !firstHead);
                                if (firstHead)
                                {
                                    firstHead = false;
                                }
                            }

                            index = index + 1;
                            percent = (Int32)(Math.Round((index / (double)nbItems) * 100));

                            if (exportThreading != null)
                            {
                                exportThreading.ReportProgress(percent);
                            }
                        }
                    }
                    else if (groupement == GroupType.CuttingSheet)
                    {
                        // Filled in pass 1 from the items of each kept sheet. tolesParBlocEntete
                        // keys are "project_drawing_assembly_component"; tolesParPalette keys are
                        // "FasNam_JobNam". Each maps to the sheet numbers holding items with those
                        // names, without duplicates.
                        Dictionary<String, List<String>> tolesParBlocEntete = new Dictionary<String, List<String>>();
                        Dictionary<String, List<String>> tolesParPalette = new Dictionary<String, List<String>>();

                        // Premiere passe: trier les pieces par blocs entetes
                        while (camReader.LitNextEntite())
                        {
                            // Bloc entete tole piece crée un fichier
                            if (camReader.type == CamEntitee.ENT_BLOC_ENTETE)
                            {
                                // In pass 1, header blocks get grugeage and WinCN6 handling but
                                // are not written. Pass 2 writes them into the sheet files that
                                // use them. Types other than headers and palettes are ignored in
                                // this pass.
                                camReader.Grugeage.Clear();
                                if (setGrugeage)
                                {
                                    SetGrugage(camReader);
                                }

                                if (_options.OldWinCN)
                                {
                                    camReader.Compatibility_WinCN6();
                                }
                            }
                            // Bloc palette
                            else if (camReader.type == CamEntitee.ENT_PALETTE)
                            {
                                // Trimmed, upper-cased sheet number. It is the deleteFile key and
                                // the file name; for example, sheet 12 goes to 12.cn.
                                String numPalette = camReader.ReadHead(Variables.TabPalett).ToString().Trim().ToUpper();

                                // A sheet is skipped when its number appears in BradavanNestBonPlate.
                                // Convert.ToInt32 throws on a non-numeric sheet number; the
                                // general catch below logs that and ends the export.
                                if (BradavanNestBonPlate == null || BradavanNestBonPlate.IndexOf(Convert.ToInt32(numPalette)) < 0)
                                {
                                    // Calcul de nom de fichier de sortie
                                    var fullName = Path.Combine(_exportPath, StringFunctions.ReplaceInvalidFileChars(numPalette, "_") + ".cn");
                                    if (deleteFile.ContainsKey(numPalette) == false)
                                    {
                                        if (File.Exists(fullName))
                                        {
                                            File.Delete(fullName);
                                        }
                                        deleteFile.Add(numPalette, fullName);
                                    }

                                    // Each item on the sheet records which sheet it lies on. Null
                                    // names become empty strings, so an item with project prj,
                                    // drawing d1, no assembly and component p7 gives the key
                                    // PRJ_D1__P7.
                                    foreach (CamItem bp in camReader.Item)
                                    {
                                        var nomProj = string.Empty;
                                        if (bp.ComNam != null)
                                        {
                                            nomProj = bp.ComNam.Trim().ToUpper();
                                        }

                                        var nomDrawing = string.Empty;
                                        if (bp.DwgNam != null)
                                        {
                                            nomDrawing = bp.DwgNam.Trim().ToUpper();
                                        }

                                        var nomAssembly = string.Empty;
                                        if (bp.AssNam != null)
                                        {
                                            nomAssembly = bp.AssNam.Trim().ToUpper();
                                        }

                                        var nomComponent = string.Empty;
                                        if (bp.PceNam != null)
                                        {
                                            nomComponent = bp.PceNam.Trim().ToUpper();
                                        }

                                        var nomfasicon = string.Empty;
                                        if (bp.FasNam != null)
                                        {
                                            nomfasicon = bp.FasNam.Trim().ToUpper();
                                        }

                                        var nomJob = string.Empty;
                                        if (bp.JobNam != null)
                                        {
                                            nomJob = bp.JobNam.Trim().ToUpper();
                                        }

                                        // On regroupe les pieces dont les elements d'entetes de tôle sont identiques
                                        var keych = string.Format("{0}_{1}_{2}_{3}", nomProj, nomDrawing, nomAssembly, nomComponent);
                                        var lsttole = new List<String>();
                                        if (tolesParBlocEntete.ContainsKey(keych))
                                        {
                                            lsttole = tolesParBlocEntete[keych];
                                        }
                                        else
                                        {
                                            lsttole = new List<String>();
                                            tolesParBlocEntete.Add(keych, lsttole);
                                        }

                                        // A sheet is added once per key, so two items of the same
                                        // part on sheet 12 leave the list as just 12.
                                        if (lsttole.Contains(numPalette) == false)
                                        {
                                            lsttole.Add(numPalette);
                                        }



                                        // On regroupe les tôles par palettes
                                        var keypal = string.Format("{0}_{1}", nomfasicon, nomJob);

                                        // Built from FasNam and JobNam. In pass 2 it is matched
                                        // against the palette and job headers of ENT_BLOC_PALETTE
                                        // entities.
                                        var lsttp = new List<String>();
                                        if (tolesParPalette.ContainsKey(keypal))
                                        {
                                            lsttp = tolesParPalette[keypal];
                                        }
                                        else
                                        {
                                            lsttp = new List<String>();
                                            tolesParPalette.Add(keypal, lsttp);
                                        }


                                        if (lsttp.Contains(numPalette) == false)
                                        {
                                            lsttp.Add(numPalette);
                                        }
                                    }

                                    // Ecriture dans le dossier de destination
                                    camReader.Ecrire_Entite_In_File(fullName, !firstHead);
                                    // The palette entity has just been written to its own sheet
                                    // file. Pass 2 ignores ENT_PALETTE, so it appears there only
                                    // once.
                                    if (firstHead)
                                    {
                                        firstHead = false;
                                    }
                                }
                            }

                            index = index + 1;
                            // The denominator is doubled: with 10 entities, pass 1 ends at 10/20 =
                            // 50 percent. Pass 2 continues from index 10 and reaches 100 percent
                            // if it reads the same number of entities.
                            percent = (Int32)(Math.Round((index / ((double)(2 * nbItems))) * 100));
                            exportThreading.ReportProgress(percent);
                        }

                        // si on a des recouvrement à écrire on referme le fichier pour refaire une seconde passe
                        if (tolesParBlocEntete.Count > 0 || tolesParPalette.Count > 0)
                        {
                            // Pass 2 runs only when some kept sheet had items. The reader is
                            // closed and reopened at position 0 so the file is read again from its
                            // start.
                            camReader.CloseFile();

                            // 2° Passe; Traiter les tôles par blocs entêtes ou par palette
                            // Calcul le nom de fichier de sortie pour les pieces qui le veulent
                            camReader.SetPos(0);
                            camReader.Open();

                            while (camReader.LitNextEntite())
                            {
                                // Bloc entete tole piece crée un fichier
                                if (camReader.type == CamEntitee.ENT_BLOC_ENTETE)
                                {
                                    camReader.Grugeage.Clear();
                                    if (setGrugeage)
                                    {
                                        SetGrugage(camReader);
                                    }

                                    if (_options.OldWinCN)
                                    {
                                        camReader.Compatibility_WinCN6();
                                    }

                                    // Names are trimmed and upper-cased like the pass-1 item
                                    // names, so the composed keys can match.
                                    String nameP = camReader.ReadHead(Variables.TabProjectHdr).Trim().ToUpper();
                                    String nameD = camReader.ReadHead(Variables.TabDrawingHdr).Trim().ToUpper();
                                    String nameC = camReader.ReadHead(Variables.TabComponentHdr).Trim().ToUpper();
                                    String nameA = camReader.ReadHead(Variables.TabAssemblyHdr).Trim().ToUpper();

                                    // Calcul du nom de destination suivant l'option de regroupement pratiquée
                                    String destinationList = string.Format("{0}_{1}_{2}_{3}", nameP, nameD, nameA, nameC);
                                    // Un bloc entete peut (avec les unions) être associé à plusieurs palettes...
                                    String target = string.Empty;
                                    // Keys are tried in the order P_D_A_C, P_C, P_A_C, P_D_C, and
                                    // the first one present wins. For example, a header with PRJ,
                                    // D1, no assembly and P7 tries PRJ_D1__P7 first. That matches
                                    // the pass-1 key of such an item, so the header is written
                                    // into every sheet file listed for it, such as 12.cn and
                                    // 15.cn.
                                    if (tolesParBlocEntete.ContainsKey(destinationList))
                                    {
                                        target = destinationList;
                                    }
                                    else
                                    {
                                        destinationList = string.Format("{0}_{1}", nameP, nameC);
                                        if (tolesParBlocEntete.ContainsKey(destinationList))
                                        {
                                            target = destinationList;
                                        }
                                        else
                                        {
                                            destinationList = string.Format("{0}_{1}_{2}", nameP, nameA, nameC);
                                            if (tolesParBlocEntete.ContainsKey(destinationList))
                                            {
                                                target = destinationList;
                                            }
                                            else
                                            {
                                                destinationList = string.Format("{0}_{1}_{2}", nameP, nameD, nameC);
                                                if (tolesParBlocEntete.ContainsKey(destinationList))
                                                {
                                                    target = destinationList;
                                                }
                                            }
                                        }
                                    }


                                    // An empty target means no kept sheet uses this header, so it
                                    // is written nowhere. Every listed sheet number has a
                                    // deleteFile entry, because pass 1 adds it to the lists only
                                    // after adding that entry.
                                    if (target != string.Empty)
                                    {
                                        // Ecriture du grugeage en enregistrant les déplacements de noms
                                        foreach (String nm in tolesParBlocEntete[target])
                                        {
                                            camReader.Ecrire_Entite_In_File(deleteFile[nm], !firstHead);
                                            if (firstHead)
                                            {
                                                firstHead = false;
                                            }
                                        }
                                    }
                                }
                                else if (camReader.type == CamEntitee.ENT_BLOC_PALETTE)
                                {
                                    // Ecriture detail de palettes
                                    String cumPal = camReader.ReadHead(Variables.TabPalett).Trim().ToUpper();
                                    // The destination "palette_job" from this block's headers is
                                    // compared with the pass-1 keys "FasNam_JobNam". On a match,
                                    // the block is copied into each listed sheet file.
                                    String jobNm = camReader.ReadHead(Variables.TabJob).Trim().ToUpper();

                                    // Calcul du nom de destination
                                    String destination = string.Format("{0}_{1}", cumPal, jobNm);
                                    if (tolesParPalette.ContainsKey(destination))
                                    {
                                        // Ecriture du grugeage en enregistrant les déplacements de noms
                                        foreach (String nm in tolesParPalette[destination])
                                        {
                                            camReader.Ecrire_Entite_In_File(deleteFile[nm], !firstHead);
                                            if (firstHead)
                                            {
                                                firstHead = false;
                                            }
                                        }
                                    }
                                }
                                else if (camReader.type == CamEntitee.ENT_OPERATION)
                                {
                                    // Rien de plus a faire, c'est le nom de drawing qui est utilise
                                    if (camReader.Revision.Count == 1)
                                    {
                                        // An operation entity is written only when it has exactly
                                        // one revision entry, whose Aff equals the drawing header
                                        // tab and whose Key is a kept sheet number in deleteFile.
                                        // Otherwise it is dropped.
                                        if (camReader.Revision[0].Aff == Variables.TabDrawingHdr)
                                        {
                                            if (deleteFile.ContainsKey(camReader.Revision[0].Key))
                                            {
                                                camReader.Ecrire_Entite_In_File(deleteFile[camReader.Revision[0].Key], !firstHead);
                                                if (firstHead)
                                                {
                                                    firstHead = false;
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (camReader.type == CamEntitee.ENT_PALETTE)
                                {
                                }
                                else
                                {
                                    // Types not handled in pass 2 are logged with their enum name
                                    // and skipped.
                                    String msg = String.Format(Traductions.FIL_GEN_EXPORT_ENTITE_INCONNUE, Enum.GetName(typeof(CamEntitee), camReader.type));
                                    exportThreading.AddLogMessage(new ApplicationException(msg));
                                }

                                index = index + 1;
                                percent = (Int32)(Math.Round((index / ((double)(2 * nbItems))) * 100));
                                exportThreading.ReportProgress(percent);
                            }
                        }
                    }
                    else
                    {
                        // Any grouping value not handled above throws here. The general catch logs
                        // it, so the caller sees no exception.
                        throw new InvalidOperationException();
                    }
                }

                // Normal completion closes the reader. The catch blocks close it on failure; their
                // null test relies on camReader being set to null after every close.
                camReader.CloseFile();
                camReader = null;
            }
            catch (UserCanceledOperationException)
            {
                // Libere le lecteur
                if (camReader != null)
                {
                    // Cancellation, from a loop or from the manual naming dialog, closes the
                    // reader and is rethrown so the caller can stop the export.
                    camReader.CloseFile();
                    camReader = null;
                }

                throw;
            }
            catch (Exception ex)
            {
                // Libere le lecteur
                if (camReader != null)
                {
                    // Any other failure, such as an IO error or a non-numeric sheet number, is
                    // logged through the threading manager when one is present and is not
                    // rethrown. Run then returns normally, and files already written stay in the
                    // export folder.
                    camReader.CloseFile();
                    camReader = null;
                }

                if (exportThreading != null)
                {
                    exportThreading.AddLogMessage(ex);
                }
            }
        }

        /// <summary>
        /// Copies the two grugeage files named in the entity's headers into the OPTION_TUG_FOLDER
        /// subfolder of the export folder, but only when the grugeage header reads as 1. Copies are
        /// named drawing_component plus the OPTION_TUGC or OPTION_TUG suffix, with each non-word
        /// character replaced by "_". For example, drawing A-12 and component P 7 give A_12_P_7.
        /// </summary>
        private void SetGrugage(CCam camReader)
        {
            if (camReader.ReadHead(Variables.TabGrugeage).ToInt32(0) == 1)
            {
                Regex reg = new Regex(@"\W");
                String val = reg.Replace(camReader.ReadHead(Variables.TabDrawingHdr).ToString().Trim(), "_");
                String com = reg.Replace(camReader.ReadHead(Variables.TabComponentHdr).ToString().Trim(), "_");
                // Full source path taken from the entity header. Nothing is copied when no file
                // exists there.
                String svrFile = camReader.ReadHead(Variables.TabGrugeageFile).ToString();
                if ((File.Exists(svrFile)))
                {
                    try
                    {
                        String destTugPath = Path.Combine(this._exportPath, Variables.OPTION_TUG_FOLDER);
                        // The subfolder is created the first time it is needed; later calls reuse
                        // it.
                        if ((!Directory.Exists(destTugPath)))
                        {
                            Directory.CreateDirectory(destTugPath);
                        }
                        var grufile = Path.Combine(destTugPath, val + "_" + com + Variables.OPTION_TUGC);
                        File.Copy(svrFile, grufile, true);
                        // The second source path is the first with OPTION_TUGC replaced by
                        // OPTION_TUG. If that file is missing, the copy throws and the empty catch
                        // swallows it, leaving only the first copy and letting the export
                        // continue.
                        String tugFile = svrFile.Replace(Variables.OPTION_TUGC, Variables.OPTION_TUG);
                        grufile = Path.Combine(destTugPath, val + "_" + com + Variables.OPTION_TUG);
                        File.Copy(tugFile, grufile, true);
                    }
                    catch (Exception)
                    {
                        // ne pas relancer l'erreur
                    }
                }
            }
        }

        /// <summary>
        ///         ''' Traitement du nommage manuel de fichiers
        ///         ''' </summary>
        private string GetManualStuff()
        {
            // Shows the automatic file name (file part only) in a dialog and returns the chosen
            // name joined to the export folder. Any result other than OK throws
            // UserCanceledOperationException, which Run rethrows after closing the reader.
            DialogResult resDlg = DialogResult.None;
            var ret = string.Empty;
            // Creation puis lancement du menu d'affichage
            using (var frm = new FormAskFileNameManager())
            {
                frm.Load();
                frm.SelectedFileName = Path.GetFileName(GetAutoStuff());
                // The name check is attached only while the dialog is shown and is detached before
                // the form is disposed.
                frm.CheckFileName += FrmOnCheckFileName;
                resDlg = frm.ShowDialog();
                ret = frm.SelectedFileName;
                frm.CheckFileName -= FrmOnCheckFileName;
            }
            // Affiche le dialogue et analyse le resultat
            if (resDlg == DialogResult.OK)
            {
                return Path.Combine(this._exportPath, ret);
            }
            else
            {
                throw new UserCanceledOperationException();
            }
        }

        private void FrmOnCheckFileName(object sender, CheckFileNameEventArgs e)
        {
            // The name is valid when no file exists at that path in the export folder. An existing
            // file is accepted only if the user answers Yes to the overwrite question; for
            // example, an existing LOT12.cn with No leaves Valid false.
            var fullName = Path.Combine(_exportPath, e.FileName);

            e.Valid = File.Exists(fullName) == false;
            if (e.Valid == false)
            {
                if (ElnoRa.MessageBox.Show(Traduction.TradWord(ValvoNia.Base.Traductions.FIL_EXPORT_FILE_EXISTS) + Environment.NewLine + Environment.NewLine + Traduction.TradWord(ValvoNia.Base.Traductions.FIL_GEN_CONFIRM_OVERWRITE), "", ValvoNia.Base.Enums.SP_Message_Image.Question, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    e.Valid = true;
                }
            }
        }

        private string GetAutoStuff()
        {
            // Returns a full path in the export folder. Run uses it as the copy or write target,
            // while GetManualStuff keeps only its file name part.
            return ValvoNia.Cad.Cam.CamHelper.GetExportFileName(_exportPath);
        }

        public DialogResult ShowDialogOptions()
        {
            // Opens the options form on the current options and the read-only flag, and returns
            // the dialog result. The _options field itself is not reassigned here.
            DialogResult resDlg = DialogResult.None;
            using (var frm = new FormExportOptionsManager(_options, _readOnly))
            {
                frm.Load();
                resDlg = frm.ShowDialog();
            }
            return resDlg;
        }

        public void SetOptions(LinkOptions options)
        {
            // A null argument is ignored and keeps the current options. Any type other than
            // ExportOptions throws ArgumentOutOfRangeException, so the field never receives a null
            // or foreign object.
            if (options != null)
            {
                var opts = options as ExportOptions;
                if ((opts == null))
                {
                    throw new ArgumentOutOfRangeException();
                }
                this._options = opts;
            }
        }

        public LinkOptions GetOptions()
        {
            // Returns the same object that Run reads, not a new instance.
            return _options;
        }

        public string SerializeOptions()
        {
            // DeserializeOptions reads the same format back through LinkDllLoader.
            return LinkDllLoader.Serialize(this._options);
        }

        public void DeserializeOptions(string xml)
        {
            // The as cast yields null both for a null result and for a different type; either case
            // is replaced by default options.
            this._options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (_options == null)
                _options = new ExportOptions();
        }

        #endregion

        /// <summary>
        /// Run throws ProtectException when this returns false; this implementation returns true.
        /// </summary>
        public bool CheckLicense()
        {
            return true;
        }

        /// <summary>
        /// Stored until ShowDialogOptions passes it to the options form.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            _readOnly = value;
        }
    }
}
