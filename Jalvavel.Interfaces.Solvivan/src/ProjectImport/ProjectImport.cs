using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Interfaces.Solvivan.Base;
using Jalvavel.Interfaces.Solvivan.Base.Constantes;
using Jalvavel.Interfaces.Solvivan.JobImport;
using VelviLor;
using Jalvavel.Pni;
using Jalvavel.Pni.Serialization;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm.Pni;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Solvivan.ProjectImport
{
    /// <summary>
    /// Classe d'importation des chantiers
    /// </summary>
    public class ProjectImport : IProjectImport, IBackGroundWorkerForm, IMethodInvoker, SOLVEVANReadOnly
    {
        #region Field
        private Boolean cancel;
        private BackGroundWorkerForm bgwImport;
        private DoWorkEventArgs doWorkEventArgs;
        private String[] filePath;
        private FeatureInfo softProtect;
        private Boolean readOnly;
        private ImportOptions options;
        private PniPartsImporterResult importResult;
        private Exception ei;
        #endregion

        #region Properties
        /// <summary>
        /// Dernière erreur (nullable)
        /// </summary>
        public Exception LastException
        {
            get { return ei; }
            private set { ei = value; }
        }

        /// <summary>
        /// Indique si la fonction possède une fonction d'initialisation des options
        /// </summary>
        public Boolean HasOptions
        {
            get { return true; }
        }

        /// <summary>
        /// Données de lien source
        /// </summary>
        public ILinkData LinkData { get; set; }

        /// <summary>
        /// Ligne de la table source
        /// </summary>
        private NormeLin.Base.Link.Link_Row LinkRow
        {
            get
            {
                // The link data must be the concrete Link_Row type; any other implementation, or
                // null, throws, including when it is read for the Completed event at the end of a
                // background run.
                if (LinkData != null && LinkData is NormeLin.Base.Link.Link_Row)
                {
                    return (NormeLin.Base.Link.Link_Row)LinkData;
                }
                throw new ArgumentNullException(TradWordStatic.LinkDataCanNotBeNull);
            }
        }

        /// <summary>
        /// Nom public
        /// </summary>
        public String Name
        {
            get { return TradWordStatic.ProjectsImport; }
        }

        /// <summary>
        /// Indique si la fonction manipule un seul fichier
        /// </summary>
        public Boolean SingleFile
        {
            get { return false; }
        }

        /// <summary>
        /// Indique si la fonction dois aller chercher les sous dossiers
        /// </summary>
        public Boolean LookInSubFolders
        {
            get { return false; }
        }
        #endregion

        #region Event
        /// <summary>
        /// Evénement de fin
        /// </summary>
        public event EventHandler Completed;
        #endregion
        #region Constructor
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public ProjectImport()
        {
            // Without an initialised licence manager softProtect stays null, which makes
            // CheckLicense return false and Run and ShowDialogOptions throw.
            if (Manager.Initialized)
            {
                softProtect = Manager.CompleteFeatureInfoList[Features.PNIImport];
            }
            options = new ImportOptions();
            options.SetProperties(true, false);
        }
        #endregion

        #region BackGroundWorker
        /// <summary>
        /// Options de log en fin d'import
        /// </summary>
        public Boolean LogModeAutoClose
        {
            get { return bgwImport != null && bgwImport.LogModeAutoClose; }
            set
            {
                if (bgwImport != null)
                {
                    bgwImport.LogModeAutoClose = value;
                }
            }
        }

        private void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            // The worker thread does not inherit the application culture, so it is set here before
            // any formatting or parsing.
            Thread.CurrentThread.CurrentCulture = Variables.Culture;
            doWorkEventArgs = e;
            DoImport();
        }

        /// <summary>
        /// Retour de méthode asynchrone
        /// </summary>
        /// <param name="sender">Objet appelant l'évènement</param>
        /// <param name="e">Objet de paramètre de l'évènement</param>
        private void BgwImportRunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            if (Completed != null)
            {
                // In background mode the sender is the link row, while the synchronous path in Run
                // passes this instance, so handlers must not assume one sender type.
                Completed.Invoke(LinkRow, e);
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// Execution du traitement
        /// </summary>
        private void DoImport()
        {
            if (filePath != null && filePath.Length > 0)
            {
                String pathFileTmp = Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName);
                // A leftover temporary CAM file from an earlier run is removed; a failure to
                // delete it is deliberately ignored so the import still runs.
                if (File.Exists(pathFileTmp))
                {
                    try
                    {
                        File.Delete(pathFileTmp);
                    }
                    catch
                    {
                    }
                }
                // The temporary CAM file is deleted once before the loop and this flag then tells
                // each per-file import not to delete it again, so the parts of every file in the
                // batch accumulate rather than each file wiping the previous one's output.
                options.NoDeleteTmpCamFileBefore = true;
                for (Int32 i = 0; i < filePath.Length; i++)
                {
                    if (CancellationPending) return;
                    Jalvavel.Pni.ProductionNestingIntegration projInfo = null;
                    try
                    {
                        Boolean unused = false;
                        AddLogMessage("");
                        AddLogMessage(String.Format(TradWordStatic.CurrentFile, TradWordStatic.ProjectV3, filePath[i]));
                        projInfo = PniSerializer.Open(filePath[i], ref unused);
                        // Clearing the CNC parts before the import removes machined parts from
                        // this project only; the options object itself is left unchanged.
                        if (options.IgnoreCNCPart)
                        {
                            projInfo.CNCParts.Clear();
                        }
                        PniPartsImporterResult result = Commons.ImportParts(projInfo, options, this);
                        if (result != null && result.Cam3D != null)
                        {
                            // The aggregate result is created lazily on the first file that yields
                            // 3D parts, so it stays null when nothing was imported and GetResult
                            // then returns null.
                            if (importResult == null) importResult = new PniPartsImporterResult(null, new List<Cam3D>(), false, 0, null, null);
                            importResult.Cam3D.AddRange(result.Cam3D);
                        }

                        // The opened project is disposed here on success; if an exception is
                        // thrown earlier, the catch below disposes it.
                        if (projInfo != null)
                        {
                            projInfo.Dispose();
                            projInfo = null;
                        }

                        if (CancellationPending) return;
                        // Progress is reported per finished file as i * 100 / count, using integer
                        // division; with 4 files the steps are 0, 25, 50, 75, and the final 100
                        // comes from the call after the loop. Progress is skipped when there is no
                        // worker form.
                        ReportProgress(i * 100 / filePath.Length, new BackgroundWorkerUserState("", false, eProgressBarItemColor.Normal));
                        try
                        {
                            // Deletion happens only after a successful import and its own failure
                            // is just logged, so an undeletable file never marks the import as
                            // failed.
                            if (options.DeleteImportedFiles)
                            {
                                File.Delete(filePath[i]);
                            }
                        }
                        catch (Exception eD)
                        {
                            AddLogMessage(eD);
                        }
                    }
                    catch (Exception eW)
                    {
                        if (projInfo != null)
                        {
                            projInfo.Dispose();
                            projInfo = null;
                        }
                        AddLogMessage(eW);
                        AddLogMessage(TradWordStatic.ImportError);
                        LogModeAutoClose = false;
                        ReportProgress(i * 100 / filePath.Length, new BackgroundWorkerUserState(TradWordStatic.ImportError, true, eProgressBarItemColor.Error));
                        AddLogMessage(string.Empty);
                        continue;
                    }
                }
            }
            ReportProgress(100);
        }

        /// <summary>
        /// Indique si une demande d'annulation est signalée
        /// </summary>
        public Boolean CancellationPending
        {
            get
            {
                Boolean cp = false;
                if (bgwImport != null)
                {
                    cp = bgwImport.CancellationPending;
                }
                else
                {
                    cp = cancel;
                }
                // Reading this property has a side effect: when cancellation is seen inside the
                // worker, the DoWork arguments are flagged as cancelled so the completion event
                // reports a cancelled run. Callers that only poll it still set the flag.
                if (cp && doWorkEventArgs != null)
                {
                    doWorkEventArgs.Cancel = true;
                }
                return cp;
            }
        }

        /// <summary>
        /// Formulaire sur lequel peut s'exécuter le BackGroundWorker
        /// </summary>
        public Control Control
        {
            get
            {
                if (bgwImport != null)
                {
                    return bgwImport.Form;
                }
                return null;
            }
        }

        /// <summary>
        /// Ajoute un message au formulaire
        /// </summary>
        /// <param name="message">Message à ajouter</param>
        public void AddLogMessage(String message)
        {
            if (bgwImport != null)
            {
                bgwImport.AddLogMessage(message);
            }
            else
            {
                Log.WriteLog(LogEventType.Information, message, "", "");
            }
        }

        /// <summary>
        /// Ajoute un message au formulaire
        /// </summary>
        /// <param name="exception">Exception d'où récupérer le message à ajouter</param>
        public void AddLogMessage(Exception exception)
        {
            if (bgwImport != null)
            {
                bgwImport.AddLogMessage(exception);
            }
            else
            {
                // Without a worker form, inner exceptions are logged recursively so that the whole
                // chain reaches the log.
                Log.WriteLog(exception, "", "", false);
                if (exception.InnerException != null)
                {
                    AddLogMessage(exception.InnerException);
                }
            }
        }

        /// <summary>
        /// Appelle ReportProgress de BackGroundWorker
        /// </summary>
        /// <param name="percentProgress">Avancement en pourcents</param>
        /// <param name="userState">Objet à passer à WorkerReport dans les arguments de l'évènement</param>
        public void ReportProgress(Int32 percentProgress, Object userState = null)
        {
            if (bgwImport != null)
            {
                bgwImport.ReportProgress(percentProgress, userState);
            }
        }

        /// <summary>
        /// Permet l'invokation de méthode depuis un autre Thread
        /// </summary>
        /// <param name="methodInvoker">Méthode à exécuter</param>
        public void InvokMethod(System.Windows.Forms.MethodInvoker methodInvoker)
        {
            if (bgwImport != null)
            {
                bgwImport.InvokMethod(methodInvoker);
            }
            else
            {
                // Without a worker form there is no UI thread to marshal to, so the method runs
                // directly on the current thread.
                methodInvoker.Invoke();
            }
        }

        /// <summary>
        /// Obtenir le filtre de fichier
        /// </summary>
        /// <returns></returns>
        public String GetFileFilter()
        {
            return TradWordStatic.FileFilterDxfProj;
        }

        /// <summary>
        /// Execution de la fonction
        /// </summary>
        /// <param name="filePath">Dossier ou fichier à exécuter</param>
        /// <param name="parameters">Paramètre passé à la fonction d'import</param>
        public void Run(String[] filePath, ILinkImportParameters parameters)
        {
            if (!CheckLicense())
            {
                throw new ProtectException();
            }
            this.filePath = filePath;
            importResult = null;
            // In the UI execution mode the import runs on a background worker form that is created
            // once and reused for later runs; in other modes it runs synchronously on the calling
            // thread.
            if (Variables.ExecutionMode == ExecutionMode.Application)
            {
                if (bgwImport == null)
                {
                    bgwImport = new BackGroundWorkerForm(false, false, false);
                    bgwImport.Text = TradWordStatic.Import3D;
                    bgwImport.TradStatusText = false;
                    bgwImport.DoWork += BgwImportDoWork;
                    bgwImport.WorkerReportsProgress = true;
                    // Cancellation is not supported by the worker form, so CancellationPending is
                    // normally false in UI mode.
                    bgwImport.WorkerSupportsCancellation = false;
                    bgwImport.RunWorkerCompleted += BgwImportRunWorkerCompleted;
                    bgwImport.StartLogMode(true);
                }
                bgwImport.RunWorkerAsync();
            }
            else
            {
                try
                {
                    DoImport();
                }
                catch
                {
                    throw;
                }
                finally
                {
                    if (Completed != null)
                    {
                        Completed.Invoke(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Affichage de l'IHM options
        /// </summary>
        /// <returns>Résultat de la boîte de dialogue</returns>
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
            {
                throw new ProtectException();
            }
            DialogResult result = DialogResult.None;
            using (FormImportOptionsManager fmImportOptions = new FormImportOptionsManager(options, readOnly))
            {
                fmImportOptions.Load();
                result = fmImportOptions.ShowDialog();
            }
            return result;
        }

        /// <summary>
        /// Définition des options
        /// </summary>
        /// <param name="options">Options d'importation</param>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ImportOptions io = options as ImportOptions;
                if (io == null)
                {
                    // Only ImportOptions are accepted; a null argument is ignored and keeps the
                    // current options.
                    throw new ArgumentOutOfRangeException();
                }
                this.options = io;
                // When the default unit setting is on, it overrides the unit stored in the
                // supplied options.
                if (Param.UniteDefaut)
                {
                    this.options.Unit = Param.Unite;
                }
            }
        }

        /// <summary>
        /// Obtenir les options d'exécution
        /// </summary>
        /// <returns></returns>
        public LinkOptions GetOptions()
        {
            return options;
        }

        /// <summary>
        /// Sérialisation des options
        /// </summary>
        /// <returns>Option sérialisé en xml</returns>
        public String SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        /// <summary>
        /// Désérialisation des options
        /// </summary>
        /// <param name="xml">Option sérialisé en xml</param>
        public void DeserializeOptions(String xml)
        {
            options = (LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions);
            // Falls back to default options when the XML cannot be turned into ImportOptions.
            if (options == null)
            {
                options = new ImportOptions();
            }
            if (Param.UniteDefaut)
            {
                options.Unit = Param.Unite;
            }
            // The same SetProperties call as in the constructor is applied so that deserialised
            // options match the defaults.
            options.SetProperties(true, false);
        }

        /// <summary>
        /// Indique si la fonction est licencié pour l'utilisateur
        /// </summary>
        /// <returns>Vrai si la licence est validé, faux sinon</returns>
        public Boolean CheckLicense()
        {
            return softProtect != null && softProtect.IsValid;
        }

        /// <summary>
        /// Indique si les paramètres du lien sont en lecture seule
        /// </summary>
        /// <param name="value">Valeur</param>
        public void SetReadOnly(Boolean value)
        {
            readOnly = value;
        }

        /// <summary>
        /// Indique si l'import Pni est une restitution
        /// </summary>
        public Boolean Restitution { get { return false; } }
        /// <summary>
        /// Donnée résultat
        /// </summary>
        public ILinkImportResult GetResult()
        {
            if (importResult != null && importResult.Cam3D != null)
            {
                return importResult;
            }
            return null;
        }
        #endregion
    }
}
