/*
 * Imports cut lists from an external fabrication system into nesting jobs as a background import.
 * The options (connection, credentials, unit, part-import flag) come from the constructor,
 * SetOptions or DeserializeOptions, and both the options dialog and the work method require a
 * valid license first. The work method logs in, lets the user pick cut lists, and builds one
 * MefEntity per cut list holding bars and their part entities. Alongside, it gathers parsed CAM
 * parts and per-cut-list quantities in a dictionary nested by project, drawing, assembly and
 * piece. It then optionally writes those parts to a temp file and imports them, updates bars from
 * a part info table, moves bars with certain generation modes to stock bars, and passes everything
 * to FabjobCreator.
 */
using Fabtrol.AutomaticDataCapture.Core.ViewModel;
using Fabtrol.AutomaticDataCapture.Stock.ViewModel;
using Fabtrol.McKenzie.DataAbstraction.WorkCompletion.SupportClasses;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.Part;
using Jalvavel.Forms;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Interfaces.Plm.PartImport;
using VelviLor;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.Nesting;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PrivoVik = ValvoNia.Cad.Cam;
using Tuple = System.Tuple;

namespace Jalvavel.Interfaces.FabtrolPro.Job
{
    #region module Variable
    public class Import : BackgroundImport, Jalvavel.Processes.Api.Model.Link.IFabricationJobImport
    {
        #region Variable
        /// <summary>
        /// Set only after the assembly manager loads successfully in DeserializeOptions. Because it
        /// is static and Manager is per instance, an instance created after a successful load skips
        /// loading and keeps Manager null, so its work method logs the directory-not-found message.
        /// </summary>
        private static bool Resolved = false;
        /// <summary>
        /// Assigned only in DeserializeOptions; the work method reads it only to log the installed
        /// directory.
        /// </summary>
        private FabtrolProAssemblyManager Manager = null;
        /// <summary>
        /// Set through SetReadOnly and passed to the options form when ShowDialogOptions opens it.
        /// </summary>
        private bool m_readOnly = false;
        /// <summary>
        /// Filled in the constructor only when the license manager is initialized; while it stays
        /// null, CheckLicense returns false.
        /// </summary>
        private VelviLor.FeatureInfo m_FeatureInfo = null;
        /// <summary>
        /// Created in the constructor and only ever replaced by a non-null object, so members can
        /// read it without a null check.
        /// </summary>
        private ImportOptions _Options;

        /// <summary>
        /// Copies a manifest resource of the executing assembly to filename, creating or
        /// overwriting the file. The whole stream is read into one byte array sized from the
        /// stream's Length and then written. Any exception is swallowed, so callers get no signal
        /// when the copy fails.
        /// </summary>
        public static void ExtractResourceToFile(string resourceName, string filename)
        {
            try
            {
                using (Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
                {
                    using (FileStream fs = new FileStream(filename, FileMode.Create))
                    {
                        var bytes = new byte[(int)s.Length];
                        s.Read(bytes, 0, bytes.Length);
                        fs.Write(bytes, 0, bytes.Length);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds both names from name. For example, name Foo reads the resource ending in
        /// Resources.Foo.dll under the fixed namespace prefix and writes it to path\Foo.dll.
        /// </summary>
        public static void ExtractEmbeddedAssemblyToFile(string path, string name)
        {
            ExtractResourceToFile(String.Format(@"Jalvavel.Interfaces.FabtrolPro.Resources.{0}.dll", name), Path.Combine(path, String.Format(@"{0}.dll", name)));
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor initializes the license information and the options.
        /// </summary>
        public Import()
        {
            // When the license manager is not initialized, the feature info stays null and every
            // later license check fails.
            if (VelviLor.Manager.Initialized)
            {
                m_FeatureInfo = VelviLor.Manager.CompleteFeatureInfoList[Features.FABTROLInterface];
            }

            _Options = new ImportOptions();
            // Logging is switched on again at the start of each run through LogEnabled in the work
            // method.
            bgwImport.StartLogMode(false);
        }
        #endregion

        #region BackgroundImport
        #region Variable
        /// <summary>
        /// Construit la fenêtre de filtre de fichier.
        /// </summary>
        /// <returns>Retourne la chaine du filtre de fichier</returns>
        public override string GetFileFilter() { return null; }

        /// <summary>
        /// Has options to select.
        /// </summary>
        public override bool HasOptions
        {
            // Tells the host that ShowDialogOptions has a dialog to offer.
            get { return true; }
        }

        /// <summary>
        /// Name display on import combobox
        /// </summary>
        public override string Name
        {
            get
            {
                return @"Fabtrol Pro";
            }
        }

        /// <summary>
        /// Returns false, like LookInSubFolders and the null file filter, because the work method
        /// reads its input over the connector and not from selected files.
        /// </summary>
        public override bool SingleFile
        {
            get
            {
                return false;
            }
        }

        public override bool LookInSubFolders
        {
            get
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Runs the whole import in two passes. The first pass reads the chosen cut lists and fills
        /// mefsByProjects, ccamDic and the bars. The second pass flattens ccamDic into per-cut-list
        /// entities and optional part files. Part info then drives the final bar and stock-bar
        /// split before FabjobCreator runs.
        /// </summary>
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            bgwImport.LogEnabled = true;

            // The license check sits outside the try block, so ProtectException reaches the caller
            // instead of being written to the log.
            if (!CheckLicense())
            {
                throw new VelviLor.ProtectException((string)null);
            }

            #region Logique de connection, importation de différents fichiers, algorythme, etc...
            try
            {
                // Keys are project name, then drawing (part phase identification), then assembly
                // mark, then piece identification. The value pairs the parsed CAM part, which is
                // null when parts are not imported or conversion failed, with a map from cut list
                // key to summed quantity. Each distinct piece is therefore converted once, even
                // when it appears on many bars or cut lists.
                var ccamDic = new Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, Tuple<PrivoVik.CCam, Dictionary<string, int>>>>>>();
                // One MefEntity per cut list, keyed by the cut list key as a string; the second
                // pass relies on these keys to place entities.
                var mefsByProjects = new Dictionary<string, MefEntity>();
                // Despite its name, this is keyed by project name and holds the set of piece
                // identifications seen in that project; it is the input of the part info lookup.
                Dictionary<string, HashSet<string>> ccamCounterByAssemblyName = new Dictionary<string, HashSet<string>>();

                bgwImport.AddLogMessage(string.Format("{0}", ""));
                bgwImport.AddLogMessage(string.Format(@"Importation des CN"));
                bgwImport.AddLogMessage(string.Format("{0}", ""));
                bgwImport.AddLogMessage(string.Format(@"Connexion à {0}", ValvoNia.Base.Traduction.TradWord(@"Fabtrol Pro")));

                if (Manager != null)
                {
                    bgwImport.AddLogMessage(string.Format(@"{0} {1}", ValvoNia.Base.Traduction.TradWord(@"Répertoire"), Manager.InstalledDirectory));
                }
                else
                {
                    bgwImport.AddLogMessage(@"Répertoire non trouvé");
                }

                // Login must precede every fetch. Logout runs only when the loop completes; on an
                // exception, only disposal of the connector runs.
                using (var connect = new FabtrolProConnector(_Options.GetFabtrolConnectionInfo()))
                {
                    bgwImport.AddLogMessage(string.Format(@"{0} {1}", ValvoNia.Base.Traduction.TradWord(@"Connecté à Fabtrol Pro avec l'utilisateur"), _Options.UserName));

                    connect.Login(_Options.UserName, _Options.Password);

                    bgwImport.AddLogMessage(string.Format(@"{0} {1}", ValvoNia.Base.Traduction.TradWord(@"Fabtrol Pro"), ValvoNia.Base.Traduction.TradWord(@"connecté")));

                    var cutListDetailList = connect.GetCutLists();

                    // The selection dialog runs through InvokMethod, and cutListDetailList is
                    // replaced by the user's selection, so only the chosen cut lists are processed
                    // below.
                    bgwImport.InvokMethod(() =>
                    {
                        using (var selectCutListViewer = new FormSelectCutListManager(cutListDetailList))
                        {
                            selectCutListViewer.Load();
                            selectCutListViewer.ShowDialog();
                            cutListDetailList = selectCutListViewer.SelectedCutList;
                        }
                    });

                    foreach (var item in cutListDetailList)
                    {
                        // For example, number 12 and name Frame give 12.Frame, used in the log and
                        // as the MEF description.
                        var cutListName = string.Format(@"{0}.{1}", item.CutlistNumber, item.CutlistName);

                        bgwImport.AddLogMessage(string.Format(@"Début de l'analyse de la projection {0}", cutListName));

                        var projectGuid = item.CutlistKey;
                        var projectKey = projectGuid.ToString();

                        Jalvavel.Processes.Base.Nesting.MefEntity mef = null;

                        // A cut list key seen again reuses its MefEntity, so bars from both
                        // entries land in one job.
                        if (mefsByProjects.ContainsKey(projectKey))
                        {
                            mef = mefsByProjects[projectKey];
                        }
                        else
                        {
                            mef = new Jalvavel.Processes.Base.Nesting.MefEntity();
                            // The description is cut with SP_Substring(0, 31), while the full
                            // number and name are kept in Comment1 and Comment2.
                            mef.Description = cutListName.SP_Substring(0, 31);
                            mef.Comment1 = item.CutlistNumber.ToString();
                            mef.Comment2 = item.CutlistName.ToString();
                            mefsByProjects.Add(projectKey, mef);
                        }

                        bgwImport.AddLogMessage(string.Format(@"{0} {1}", ValvoNia.Base.Traduction.TradWord(@"Importation de des"), ValvoNia.Base.Traduction.TradWord(@"Barres")));

                        var barDetails = connect.GetBarDetailsForCutList(item.CutlistKey);


                        foreach (var barDetail in barDetails)
                        {
                            var bd = barDetail.BarDetail;

                            // Bars with no parts or with an empty key are skipped entirely, so
                            // every bar added to mef.Bars carries at least one entity.
                            if (barDetail.PartDetails.Count > 0)
                            {
                                if (bd.BarKey != Guid.Empty)
                                {
                                    var bar = new Jalvavel.Processes.Base.Nesting.BarEntity();
                                    bar.NeedRecalc = 1;
                                    // Material and profile from the bar detail are trimmed, and
                                    // the profile has the fixed substring removed. Both values are
                                    // provisional: the part info row replaces them later when one
                                    // is found.
                                    bar.MaterialName = bd.SteelQuality.Trim();
                                    bar.ProfileName = bd.ProfileType.Trim().Replace(@" Flans Brut ", string.Empty);
                                    bar.Quantity = bd.Quantity;
                                    bar.Length = (double)bd.Length;

                                    // Width is copied only when the trimmed ProgarlaVel value
                                    // equals the code compared here; otherwise it is left unset.
                                    if (bd.ProgarlaVel.Trim() == @"B3L")
                                    {
                                        bar.Width = (double?)bd.Width;
                                    }

                                    mef.Bars.Add(bar);

                                    // Each part occurrence on the bar adds its own ProjectEntity
                                    // with quantity 1, separate from the summed entities built in
                                    // the second pass.
                                    foreach (var part in barDetail.PartDetails)
                                    {
                                        // The connector is queried once per part occurrence, even
                                        // when the same assembly instance repeats.
                                        var assemblyInstance = connect.GetAssemblyInstance(part.AssemblyInstanceGUID);
                                        var projectName = part.ProjectName;
                                        var drawingName = part.PartPhaseIdentification;
                                        var assemblyName = assemblyInstance.AssemblyMark;
                                        var fileName = part.PieceIdentification;

                                        var barEntity = new ProjectEntity();
                                        barEntity.ProjectName = projectName;
                                        barEntity.DrawingName = drawingName;
                                        barEntity.AssemblyName = assemblyName;
                                        barEntity.PartName = fileName;
                                        barEntity.NestedQuantity = 1;
                                        barEntity.Quantity = 1;
                                        bar.Entities.Add(barEntity);

                                        // A missing key leaves the out value null, so each level
                                        // of ccamDic is created on first use and found again
                                        // afterwards.
                                        ccamDic.TryGetValue(projectName, out var ccams);

                                        if (ccams == null)
                                        {
                                            ccams = new Dictionary<string, Dictionary<string, Dictionary<string, Tuple<PrivoVik.CCam, Dictionary<string, int>>>>>();
                                            ccamDic.Add(projectName, ccams);
                                        }

                                        ccams.TryGetValue(drawingName, out var assemblyNames);

                                        if (assemblyNames == null)
                                        {
                                            assemblyNames = new Dictionary<string, Dictionary<string, Tuple<PrivoVik.CCam, Dictionary<string, int>>>>();
                                            ccams.Add(drawingName, assemblyNames);
                                        }

                                        assemblyNames.TryGetValue(assemblyName, out var fileNames);

                                        if (fileNames == null)
                                        {
                                            fileNames = new Dictionary<string, Tuple<PrivoVik.CCam, Dictionary<string, int>>>();
                                            assemblyNames.Add(assemblyName, fileNames);
                                        }

                                        fileNames.TryGetValue(fileName, out Tuple<PrivoVik.CCam, Dictionary<string, int>> ccamCounter);

                                        if (ccamCounter == null)
                                        {
                                            PrivoVik.CCam ccam = null;

                                            // CNC data is converted only when parts are imported
                                            // and only the first time this piece is met. Only the
                                            // first CAM of the converted list is kept.
                                            if (_Options.ImportParts)
                                            {
                                                var camList = ValvoNia.Cad.Dstv.DstvConverter.ToCam(part.CNCData, _Options.dstvOptions);

                                                if (camList != null && camList.Count > 0)
                                                {
                                                    ccam = camList[0];
                                                    ccam.Shape.Unit = _Options.Unit;
                                                    // Header values come from the part and from the
                                                    // current bar, which is the first bar the piece was
                                                    // found on. Later bars holding the same piece do not
                                                    // change them.
                                                    ccam.WriteHead(@"FILE_NAME", @"MAR");
                                                    ccam.WriteHead(@"PROJECT", projectName);
                                                    ccam.WriteHead(@"NAME", drawingName);
                                                    ccam.WriteHead(@"DRAWING_NAME", assemblyName);
                                                    ccam.WriteHead(@"PART_NAME", fileName);
                                                    ccam.WriteHead(@"PROFILE", bar.ProfileName);
                                                    ccam.WriteHead(@"FLLBASENAME", bar.MaterialName);
                                                }
                                                else
                                                {
                                                    // When conversion yields nothing, the error is
                                                    // logged and a tuple with a null CAM is still
                                                    // stored. The piece is not converted again, its
                                                    // quantities are still counted, and no file entry is
                                                    // written for it.
                                                    bgwImport.AddLogMessage(string.Format(@"{0} {1} ", ValvoNia.Base.Traduction.TradWord(@"Y'avait une erreur dans la pièce"), fileName));
                                                }
                                            }

                                            ccamCounter = new Tuple<PrivoVik.CCam, Dictionary<string, int>>(ccam, new Dictionary<string, int>());
                                            fileNames.Add(fileName, ccamCounter);
                                        }

                                        if (ccamCounter != null)
                                        {
                                            // The bar's quantity is added once per occurrence, per
                                            // cut list. For example, a piece on two bars of cut
                                            // list K with quantities 3 and 2 gives K = 5, and the
                                            // same piece twice on one bar of quantity 3 adds 6.
                                            if (ccamCounter.Item2.ContainsKey(projectKey))
                                            {
                                                ccamCounter.Item2[projectKey] = ccamCounter.Item2[projectKey] + bd.Quantity;
                                            }
                                            else
                                            {
                                                ccamCounter.Item2.Add(projectKey, bd.Quantity);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    connect.Logout();
                }

                // Cancellation is only checked here, after every selected cut list has been read.
                if (bgwImport.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                var targetTmpPath = System.IO.Path.Combine(ValvoNia.Base.Variables.TempDirectory, ValvoNia.Base.Variables.TempImportCamFileName);

                if (_Options.ImportParts)
                {
                    // The temp file is cleared before parts are written, so it holds only this
                    // run's parts.
                    File.Delete(targetTmpPath);
                }

                foreach (var ccam in ccamDic)
                {
                    HashSet<string> ccamCounter;

                    if (ccamCounterByAssemblyName.ContainsKey(ccam.Key))
                    {
                        ccamCounter = ccamCounterByAssemblyName[ccam.Key];
                    }
                    else
                    {
                        ccamCounter = new HashSet<string>();
                        ccamCounterByAssemblyName.Add(ccam.Key, ccamCounter);
                    }

                    foreach (var drawing in ccam.Value)
                    {
                        foreach (var bar in drawing.Value)
                        {

                            foreach (var folder in bar.Value)
                            {
                                // Records each piece once per project for the part info lookup.
                                if (!ccamCounter.Contains(folder.Key))
                                {
                                    ccamCounter.Add(folder.Key);
                                }

                                var quantity = 0;

                                // One summed entity is added per piece and cut list, holding the
                                // total quantity that cut list needs.
                                foreach (var counter in folder.Value.Item2)
                                {
                                    var entity = new ProjectEntity();
                                    entity.ProjectName = ccam.Key;
                                    entity.DrawingName = drawing.Key;
                                    entity.AssemblyName = bar.Key;
                                    entity.PartName = folder.Key;
                                    entity.Quantity = counter.Value;
                                    entity.NestedQuantity = counter.Value;
                                    // The lookup cannot miss, because every counter key is a cut
                                    // list key that was added to mefsByProjects in the first pass.
                                    mefsByProjects[counter.Key].Entities.Add(entity);

                                    if (_Options.ImportParts)
                                    {
                                        // Totals the piece's quantity over all cut lists. For
                                        // example, K1 = 5 and K2 = 2 give PART_QT 7.
                                        quantity = quantity + counter.Value;
                                    }
                                }

                                if (_Options.ImportParts)
                                {
                                    if (folder.Value != null)
                                    {
                                        if (folder.Value.Item1 != null)
                                        {
                                            folder.Value.Item1.WriteHead(@"PART_QT", quantity.ToString());
                                            // Pieces whose CAM is null are left out of the file
                                            // and therefore out of the part import.
                                            folder.Value.Item1.Ecrire_Entite_In_File(targetTmpPath, true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (_Options.ImportParts)
                {
                    if (bgwImport.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Runs the part import for this link, passing -1 as the fallback for a link id
                    // that cannot be converted. It returns early when that import sets e.Cancel.
                    PartImportHelper.ImportPartAndRefreshGeometries(bgwImport, LinkRow.LNK_ID.ToInt32(-1), e, null);

                    if (e.Cancel)
                    {
                        return;
                    }
                }

                bgwImport.AddLogMessage(string.Format("{0}", ""));
                bgwImport.AddLogMessage(string.Format(@"{0}", ValvoNia.Base.Traduction.TradWord(@"Importation des Repères")));
                bgwImport.AddLogMessage(string.Format("{0}", ""));

                if (bgwImport.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // Rows.Find is called below with a project name and piece pair, so this table must
                // have a primary key on those two columns.
                var partInfoTable = NormeLin.Plm.Part.Part_Factory.GetPartInfoForFabtrolImport(ccamCounterByAssemblyName);
                // Maps group id to workstation id; a bar whose group is missing from this table
                // keeps its workstation unset.
                var grpBySpaceName = NormeLin.Plm.GrpFab.GrpFab_Factory.GetAll().ToDictionary(g => g.GRP_ID.ToString(), w => w.WS_ID.ToString());

                using (var creator = new FabjobCreator())
                {
                    // Nesting numbers are not assigned automatically, and saving continues despite
                    // exceptions. Plate and beam nesting are allowed only when their modules are
                    // available.
                    var creatorArgs = new
                     FabjobCreatorArgs()
                     {
                         AutoSetNestingNumber = false,
                         SaveWithException = true,
                         CreateBars = true,
                         CanCreatePlateNesting = ModuleManager.Manager.HaveModule(Features.PlateNesting),
                         CanCreateBeamNesting = ModuleManager.Manager.HaveModule(Features.SectionNesting),
                     };

                    // Progress is forwarded to the worker. While cancellation is pending, the
                    // handler sets e.Cancel and returns before logging the status text.
                    creator.ProgressChanged += (obj, args) =>
                    {
                        bgwImport.ReportProgress(args.Percent, args.StatusText);

                        if (bgwImport.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        bgwImport.AddLogMessage(string.Format(@"> {0}", args.StatusText));
                    };
                    var mefsByProject = new List<MefEntity>();

                    foreach (var value in mefsByProjects.Values)
                    {
                        var toAdd = new List<BarEntity>();

                        foreach (var bar in value.Bars)
                        {
                            // The first entity identifies the bar; it always exists, since only
                            // bars with parts were added.
                            var row = partInfoTable.Rows.Find(new object[] { bar.Entities[0].ProjectName, bar.Entities[0].PartName });

                            if (row != null)
                            {
                                if (grpBySpaceName.TryGetValue(row[@"Fab_grpId"].ToString(), out var workstationId))
                                {
                                    bar.WorkstationId = workstationId;
                                }
                                // Profile and material from the part row replace the bar-detail
                                // values, even for bars that later stay in Bars.
                                bar.ProfileName = row[@"Part_CncProfilename"].ToString();
                                bar.MaterialName = row[@"Mat_name"].ToString();

                                // Only these three generation modes move the bar to stock. Other
                                // bars stay in Bars with their updated fields.
                                if (row[@"Part_CncGenerationModeCode"].ToString() != @"PartAssembly"
                                    && row[@"Part_CncGenerationModeCode"].ToString() != @"Part"
                                    && row[@"Part_CncGenerationModeCode"].ToString() != @"PartList")
                                {
                                    continue;
                                }

                                toAdd.Add(bar);
                            }
                            else
                            {
                                // A bar whose project and piece pair is not found is logged and
                                // left unchanged in Bars.
                                bgwImport.AddLogMessage(string.Format(@"{0} {1} ne peut pas être importé parce qu'il n'existe pas dans le projet!", bar.Entities[0].ProjectName, bar.Entities[0].PartName));
                            }
                        }

                        // Bars are moved in a separate loop after the scan, so Bars is not changed
                        // while it is being enumerated.
                        foreach (var bar in toAdd)
                        {
                            value.Bars.Remove(bar);

                            // The stock bar copies quantity, material, profile, length and width;
                            // the bar's entities and workstation id are not carried over.
                            var stockBar = new Jalvavel.Processes.Base.Nesting.StockBarEntity();
                            stockBar.Quantity = bar.Quantity;
                            stockBar.MaterialName = bar.MaterialName;
                            stockBar.ProfileName = bar.ProfileName;
                            stockBar.Length = bar.Length;
                            stockBar.Width = bar.Width;
                            value.StockBars.Add(stockBar);
                        }

                        mefsByProject.Add(value);
                    }

                    if (bgwImport.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    // Without a link row or with a null USR_ID, UserId is computed from DBNull
                    // with a fallback argument of 0.
                    object userValue = DBNull.Value;

                    if (LinkRow != null)
                    {
                        if (!this.LinkRow.USR_ID.IsNullOrDbNull())
                        {
                            userValue = this.LinkRow.USR_ID.ToInt32(0);
                        }
                    }

                    creatorArgs.MefList = mefsByProject;
                    creatorArgs.UserId = userValue.ToInt32(0);

                    // Because SaveWithException is set, errors come back in result.Exceptions, and
                    // each message is logged.
                    var result = creator.Run(creatorArgs);

                    if (result.Exceptions != null && result.Exceptions.Count > 0)
                    {
                        bgwImport.AddLogMessage(@"");

                        foreach (var exception in result.Exceptions)
                        {
                            bgwImport.AddLogMessage(string.Format(@"Exception: {0}", exception.Message));
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure inside the try block is logged, and the run still ends by reporting
                // 100 percent. Early returns on cancellation skip that report.
                bgwImport.AddLogMessage(ex);
            }

            // Reached only when the run was not cancelled.
            bgwImport.ReportProgress(100);
        }

        #region Method
        #region Method Public
        /// <summary>
        /// Open window for options.
        /// </summary>
        public override DialogResult ShowDialogOptions()
        {
            // Like the work method, the dialog refuses to open without a valid license and throws
            // ProtectException.
            if (!CheckLicense())
            {
                throw new VelviLor.ProtectException((string)null);
            }

            var color = DialogResult.None;

            // The form receives the current options object and the read-only flag, and its dialog
            // result is returned unchanged.
            using (var db = new Jalvavel.Interfaces.FabtrolPro.Job.FormImportOptionsManager(_Options, m_readOnly))
            {
                db.Load();
                color = db.ShowDialog();
            }

            return color;
        }

        /// <summary>
        /// A null argument leaves the current options in place, and any other type than
        /// ImportOptions throws ArgumentOutOfRangeException. When the global default-unit flag is
        /// set, the unit is overridden with the global unit.
        /// </summary>
        public override void SetOptions(Jalvavel.Processes.Api.Model.Link.LinkOptions options)
        {
            if (options != null)
            {
                var reqOptions = options as ImportOptions;

                if (reqOptions == null)
                {
                    throw new ArgumentOutOfRangeException();
                }

                _Options = reqOptions;

                if (ValvoNia.Base.Param.UniteDefaut)
                {
                    _Options.Unit = ValvoNia.Base.Param.Unite;
                }
            }
        }

        public override LinkOptions GetOptions()
        {
            return _Options;
        }

        /// <summary>
        /// Serializes the current options through the link loader; DeserializeOptions reverses it.
        /// </summary>
        public override string SerializeOptions()
        {
            return Jalvavel.Processes.Api.Link.LinkDllLoader.Serialize(_Options);
        }

        /// <summary>
        /// Deserialization that yields null or another type falls back to default options, and the
        /// global unit override applies as in SetOptions. The assembly manager is then loaded from
        /// the installed directory, once per process. A failed load is swallowed and leaves
        /// Resolved false, so the next call tries again.
        /// </summary>
        public override void DeserializeOptions(string xml)
        {
            _Options = Jalvavel.Processes.Api.Link.LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;

            if (_Options == null)
                _Options = new ImportOptions();

            if (ValvoNia.Base.Param.UniteDefaut)
            {
                _Options.Unit = ValvoNia.Base.Param.Unite;
            }

            if (!Resolved)
            {
                try
                {
                    Manager = new FabtrolProAssemblyManager(_Options.InstalledDirectory);
                    Manager.Load();
                    Resolved = true;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Valid only when the feature info was found at construction and reports itself valid.
        /// </summary>
        public override bool CheckLicense()
        {
            return m_FeatureInfo != null && m_FeatureInfo.IsValid;
        }
        #endregion
        #endregion

        #region ILinkObject
        /// <summary>
        /// Takes effect the next time ShowDialogOptions creates the form.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            m_readOnly = value;
        }

        /// <summary>
        /// Returns null; the work method reports through the log and FabjobCreator instead of a
        /// stored result.
        /// </summary>
        public Jalvavel.Processes.Api.Model.Link.ILinkImportResult GetResult()
        {
            return null;
        }


        #endregion
        #endregion
    }
    #endregion
}
