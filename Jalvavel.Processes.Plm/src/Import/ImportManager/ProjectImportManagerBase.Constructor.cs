using System;
using System.Collections.Generic;

using System.Windows.Forms;
using Jalvavel.Processes.ProgramManager;
using Jalvavel.Processes.ProgramManager.Params;
using ValvoNia.Base.Collections;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.GrpFab;
using ElnoRa.Graphics;
using ValvoNia.Cad;
using System.ComponentModel;
using ValvoNia.Base.Tools;
using NormeLin.Base.Tooling;
using NormeLin;
using ElnoRa;
using Jalvavel.Processes.Plm.Import.Objects;
using System.Collections.Concurrent;
using Newtonsoft.Json;
using NormeLin.Base.Treatment;
using DevComponents.AdvTree;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam;
using Jalvavel.Processes.Plm.PostImport;
using System.Linq.Expressions;
using NormeLin.Plm.Part;
using devDept.Eyeshot.Entities;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    /// <summary>
    /// Base class qui réalise les traitements d'import en fonction des paramètres d'import utilisateur et qui renvoi des events relié à l'import
    /// </summary>
    public partial class ProjectImportManagerBase
    {
        private int lnkId2 = -1;
        private List<Base_Key> profileThrough = new List<Base_Key>();
        private List<Base_Key> profileThroughMerge = new List<Base_Key>();
        private List<Base_Key> profileThroughUpdate = new List<Base_Key>();
        private List<Base_Key> volumeThrough = new List<Base_Key>();
        private List<Base_Key> volumeThroughUpdate = new List<Base_Key>();
        private List<Base_Key> volumeThroughMerge = new List<Base_Key>();
        private List<Base_Key> profileImportPurge = new List<Base_Key>();
        private List<Base_Key> volumeImportPurge = new List<Base_Key>();
        private List<Base_Key> materialPurge = new List<Base_Key>();
        private List<Base_Key> profilePurge = new List<Base_Key>();
        private List<Base_Key> treatmentPurge = new List<Base_Key>();
        private List<Base_Key> paintingPurge = new List<Base_Key>();
        private List<int> ImpIdsToReturnFromPart2DUpdate = new List<int>();

        /// <summary>
        /// Liste des drills en erreur
        /// </summary>
        private HashSet<string> mListPartHoleError = new HashSet<string>();
        /// <summary>
        /// Liste des Mark en erreur
        /// </summary>
        private HashSet<string> mListPartMarkError = new HashSet<string>();
        /// <summary>
        /// Liste des AssemblyLevelNames en erreur : on arrete l'import des assemblages si cette liste est non vide!
        /// </summary>
        private HashSet<string> mListAssemblyError = new HashSet<string>();
        /// <summary>
        /// correspond au nom du projet à créer ou mettre a jour
        /// </summary>
        private Dictionary<string, System.Tuple<string, string>> projectInfo = new Dictionary<string, System.Tuple<string, string>>();
        /// <summary>
        /// correspond aux informations sur le client/affaire qu'il faut créer ou mettre a jour
        /// </summary>
        private Dictionary<string, string> customerOrderInfo = new Dictionary<string, string>();
        /// <summary>
        /// MultipleMarkNumber Project Reference List
        /// </summary>
        private List<string> mDicFirstProjectReference = new List<string>();
        /// <summary>
        /// EP ID indiquant qu'il est nécessaire de refaire un cutplan
        /// </summary>
        private int mCpl_ID = 2;
        // Dictionnaire des unités de longueur
        private ValvoNia.Base.Element mOriginalLenghUnit = new ValvoNia.Base.Element();
        // Dictionnaire des unités de longueur
        private ValvoNia.Base.Element mFinalLenghUnit = new ValvoNia.Base.Element();

        /// <summary>
        /// Liste des volume3Ds définitif de l'import dans le cas d export de type shell solid
        /// </summary>
        private Dictionary<string, int> p3ds = new Dictionary<string, int>();

        /// <summary>
        /// Init d'un process d'import
        /// </summary>
        /// <param name="lnkId">Numéro du projet à importer</param>
        /// <param name="options">Options d'importation</param>
        /// <param name="result">Si renseignée, utilisée pour appeler l'import en ligne de commande sans la fenêtre d'import. ATTENTION, doit être renseignée en 3D impérativement</param>
        public ProjectImportManagerBase(int lnkId, ProjectImportOptions options, Jalvavel.Processes.Api.Model.Link.ILinkImportResult result = null)
        {
            // Fails before anything is written, so no import record is created without options.
            if (options == null)
                throw new ArgumentNullException("options");

            // -1 means no link; it is stored as DBNull in LNK_ID and later turns off drawing
            // dispatching and the data comparison.
            lnkId2 = lnkId;
            this.options = options;
            linkImportResult = result;
            // Loading by id -1 gives an empty table that keeps the schema, so the new row can be
            // built from it without reading existing records.
            NormeLin.Base.Link_Data.Link_Data_Table linkDataTable = NormeLin.Base.Link_Data.Link_Data_Factory.GetById(-1);
            NormeLin.Base.Link_Data.Link_Data_Row newRow = new NormeLin.Base.Link_Data.Link_Data_Row(linkDataTable.GetTable());
            if (lnkId2 == -1)
                newRow.LNK_ID = DBNull.Value;
            else
                newRow.LNK_ID = lnkId2;
            // The restitution mode is copied here so the filling manager gets it in StartImport
            // without reading the options again.
            flag4 = options.Restitution;
            linkDataTable.NewRow(newRow);
            linkDataTable.BeginSave();
            NormeLin.Base.Link_Data.Link_Data_Factory.Save(linkDataTable);
            // The import number is read only after Save, because BRIDADOR_ID is filled in by the
            // database; every later step of this import is keyed on it.
            noImport = (int)newRow.BRIDADOR_ID;
        }

        /// <summary>
        /// Action associée à la méthode RunStartImport
        /// </summary>
        public void StartImport()
        {
            OnBeginProcess();
            try
            {
                // Sets the culture for the whole import thread, so numbers in the file and in the
                // log are read and written in the application culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = Variables.Culture;

                // Definition du fichier log
                if (linkImportResult != null && linkImportResult.HasCam3D)
                    logFile = new ProjectImportLogFile();

                start();

                //ENAVANT/RETOUR : on overwrite le code CP
                encoder = null;
                // A code page of -1 in the options, or the global default flag, falls back to the
                // company code page.
                if (Param.DefaultCodePage || (int)options.CodePage == -1)
                {
                    encoder = new ImportEncoder(ValvoNia.Base.Param.CodePage);
                }
                else
                {
                    encoder = new ImportEncoder(options.CodePage);
                }

                profileTable = NormeLin.Base.Profile.Profile_Factory.GetAll();
                // The profile table is keyed on PRF_GUID here; SetProfileStrict may re-key a
                // reloaded table on PRF_ID.
                profileTable.SetPrimaryKey("PRF_GUID");

                grpFabTable = NormeLin.Plm.GrpFab.GrpFab_Factory.GetForCompany_OrderByNam(CurrentCompany.ID);
                grpFabTable.SetPrimaryKey("GRP_GUID");

                macroTechnologies = NormeLin.Plm.WsMacro.WsMacro_Factory.GetMacroTechnologies(CurrentCompany.ID);

                // Execution classes are loaded only when EN1090 handling is on; otherwise executionClassTable
                // keeps its earlier value.
                if (Param.GestionNormeEN1090)
                {
                    executionClassTable = NormeLin.Base.ExecutionClass.ExecutionClass_Factory.GetByCpyId(ValvoNia.Base.CurrentCompany.ID);

                }

                // Drawing dispatching needs an existing link, so a -1 link turns it off even when
                // the option asks for it.
                bool RunDrawingDispatching = ((lnkId2 > -1) && options.DrawingDispatching);
                // Initialisation du gestionnaire de vérification
                importFillingManager = new ImportFillingManager(RunDrawingDispatching, options.DrillChecking, options.DrillCheckingGap);
                // All handlers are attached before ReportProgress(0) so the first progress value
                // reaches the caller.
                importFillingManager.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(Import_ProgressChanged);
                importFillingManager.DrawingDispatchingLoad += new DrawingDispatchingEventHandler(ImportDrawingDispatchingLoad);
                importFillingManager.SelectProfileUnit += new SelectProfileUnitEventHandler(profileAutoUnit);
                importFillingManager.LogMessageAdded += new LogMessageAddedEventHandler(AddImportLogMessage);
                importFillingManager.ReportProgress(0);

                importFillingManager.BridadorProjectTable = NormeLin.Plm.Import.Bridador_Project.Bridador_Project_Factory.GetByImportId(NoImport);
                importFillingManager.BridadorProjectTable.SetPrimaryKey("BRIDADOR_PROJECT_ID");
                importFillingManager.FlatStdTable = NormeLin.Plm.FlatStd.FlatStd_Factory.GetCheckedForCompany(CurrentCompany.ID);
                // The filling manager writes its rows under the import number created by the
                // constructor.
                importFillingManager.NoImport = noImport;
                importFillingManager.Encoder = encoder;
                importFillingManager.Restitution = flag4;

                ValvoNia.Cad.Cam.FlatStdConverterParams cvParams = ValvoNia.Cad.Cam.FlatStdConverterParams.FromParams();
                // Table mode makes the converter work from the FlatStd table passed in rather than
                // reading it again.
                cvParams.Table = true;
                cvParams.FlatStdTable = importFillingManager.FlatStdTable;
                importFillingManager.FlatStdConverter = new FlatStdConverter(cvParams);
                importFillingManager.FlatStdConverter.ProfileFlatStdPlatRequired += OnProfileFlatStdRequired;

                importFillingManager.ToolingTable = NormeLin.Base.Tooling.Tooling_Factory.GetToolingForCompany(CurrentCompany.ID);
                importFillingManager.ToolingTable.SetPrimaryKey("TOL_ID");
                importFillingManager.Prefixe = flag1;

                // Assembly groups are fetched only when the company has at least one group;
                // otherwise dataSet is not loaded.
                flag3 = grpFabTable.Count > 0;

                // Recup de la table des grps
                if (flag3)
                {
                    dataSet = NormeLin.Plm.GrpFab.GrpFab_Factory.GetDataSetGrpFab(grpFabTable.GetTable(), CurrentCompany.ID);
                }

                // Infos d'import contenues dans le Link
                if (lnkId2 > -1)
                {
                    // Comparison with earlier data needs an existing link; with no link it is
                    // never started.
                    if (options.DataCompare != ProjectCompareMode.None)
                    {
                        compareMode = options.DataCompare;
                        OnInitCompare();
                    }
                }

                // The link row gives the part process; a missing link or an empty PRC_ID gives -1
                // and the company default is used.
                NormeLin.Base.Link.Link_Row linkRow = NormeLin.Base.Link.Link_Factory.GetById(lnkId2).GetFirst();
                int ProcessId = -1;
                if (linkRow != null)
                    ProcessId = linkRow["PRC_ID"].ToInt32(-1);

                int androCutDefaultPartProcessesId = ValvoNia.Base.Param.PartImportProcesses.ToInt32(-1);

                int partProcessId = ProcessId;
                if (ProcessId == -1) partProcessId = androCutDefaultPartProcessesId;
                partProcessesRow = NormeLin.Plm.PartProcesses.PartProcesses_Factory.GetById(partProcessId).GetFirst();

                Jalvavel.Processes.Plm.AutoProcessing.AutoProcessingConfiguration conf = null;
                // No part process found leaves conf null, and the import managers get no
                // auto-processing configuration.
                if (partProcessesRow != null)
                {
                    conf = Jalvavel.Processes.Plm.AutoProcessing.AutoProcessingConfiguration.Deserialize(partProcessesRow.PRC_OPT.ToString());
                }

                if (linkImportResult != null)
                {
                    // Only a 3D result is read and analysed here, before RunImport; the other
                    // manager reads during RunImport.
                    if (linkImportResult.HasCam3D)
                    {
                        fileImportManager = new Cam3DProjectImportManager(importFillingManager, linkImportResult as ElnoRa.Link.ILinkImportResultWithCam3D, logFile, macroTechnologies, conf);
                        fileImportManager.RunReading();
                        fileImportManager.RunAnalysis();
                    }
                    else
                    {
                        fileImportManager = new CamProjectImportManager(importFillingManager, macroTechnologies, conf);
                    }
                }
                else
                {
                    fileImportManager = new CamProjectImportManager(importFillingManager, macroTechnologies, conf);
                }

                bool ret = fileImportManager.RunImport();

                // The hole and mark errors are taken whatever RunImport returned, so they are
                // known even after a read failure.
                mListPartHoleError = fileImportManager.GetListPartHoleError();
                mListPartMarkError = fileImportManager.GetListPartMarkError();
                // The progress handler is removed before OnFillProject so its progress no longer
                // goes through this handler.
                importFillingManager.ProgressChanged -= new System.ComponentModel.ProgressChangedEventHandler(Import_ProgressChanged);

                // The end-of-import steps run only after a good read; a failed read logs a file
                // error and sets needRefresh3D to false.
                if (ret == true)
                {
                    ret = OnFillProject();
                }
                else
                {
                    OnLogMessageAdded(Traduction.TradWord("Erreur de lecture de fichier") + Environment.NewLine);
                    needRefresh3D = false;
                }
                OnEndRunImport();
                // The FlatStd handler is removed once the import has ended, whether or not it
                // succeeded.
                importFillingManager.FlatStdConverter.ProfileFlatStdPlatRequired -= new ProfileFlatStdPlatRequiredEventHandler(OnProfileFlatStdRequired);

                if (ret == true)
                {
                    // gestion des massifs et plaques
                    if (Param.ComplexPartManagement && NoImport > -1)
                    {
                        OnLogMessageAdded(Environment.NewLine);
                        OnLogMessageAdded("[MASSIF / PLAQUE]" + Traduction.TradWord("Gestion des massifs et/ou plaques assemblées") + " ..." + Environment.NewLine);
                        SetComplexParts();
                    }

                    if (importFillingManager != null)
                    {
                        // on lance le postimportprocess
                        RunAfterImportArgs = new PostImportProcessArgs();
                        RunAfterImportArgs.NoImport = NoImport;
                        RunAfterImportArgs.HaveResult = linkImportResult != null;

                        // A 3D rebuild is asked for only when the import needs it and the recalc
                        // setting is on.
                        RunAfterImportArgs.NeedRefresh3D = NeedRefresh3D && Param.ImportRecalc3D;
                        RunAfterImportArgs.CpyId = CurrentCompany.ID;
                        RunAfterImportArgs.LnkId = lnkId2;
                        RunAfterImportArgs.Restitution = options.Restitution;
                        // The process options go through as text so the post-import step can read
                        // the configuration again; with no process it gets null.
                        RunAfterImportArgs.AutoProcessingConfiguration = partProcessesRow != null ? partProcessesRow.PRC_OPT.ToString() : null;
                        RunAfterImportArgs.UsiStandard = HasToolStd;

                        // With asynchronous post-import the arguments are only stored in
                        // RunAfterImportArgs and nothing runs here.
                        if (Param.PostImportAsync == false)
                        {
                            // Execute PostImport
                            PostImportProcess b = new PostImportProcess();
                            b.Log += __logMessageAdded;
                            b.ProgressChanged += __progress;
                            b.Run(RunAfterImportArgs);
                        }
                    }
                }

                // -1 is sent before 100, so the end message is sent twice with two progress
                // values.
                ImportProgressChanged(-1, Traduction.TradWord("Fin de l'import"));
                ImportProgressChanged(100, Traduction.TradWord("Fin de l'import"));
                OnLogMessageAdded(Environment.NewLine);
                OnLogMessageAdded("[FIN IMPORT " + Traduction.TradWord("Import") + "]" + Environment.NewLine);

                // The log file is written only after the end-of-import messages, so they are in
                // it.
                if (logFile != null)
                    logFile.Write();
            }
            catch (Exception ex)
            {
                OnLogMessageAdded(Traduction.TradWord("Erreur") + " : [ImportManagerPart]" + ex.Message + Environment.NewLine);
            }
            OnEndProcess();
        }

        /// <summary>
        /// Méthode appelée pour l'enregistrement d'une ligne dans le fichier de compte-rendu d'import
        /// </summary>
        /// <param name="logMessage">String correspondant au texte à écrire dans le fichier</param>
        protected void AddImportLogMessage(object sender, LogMessageAddedEventArgs e)
        {
            OnLogMessageAdded(e.LogMessage);
        }

        /// <summary>
        /// Méthode intermédiaire appelée juste avant l'appel d'un événement de type MessageAdded
        /// </summary>
        /// <param name="logMessage">String correspondant au texte à logger</param>
        protected void OnLogMessageAdded(string logMessage)
        {
            // With no subscriber the message is dropped.
            if (LogMessageAdded != null)
            {
                // Lancement de l'event
                LogMessageAdded(this, new LogMessageAddedEventArgs(logMessage));
            }
        }

        /// <summary>
        /// Controle haut niveau de l'entrée sur le DrawingDispatching
        /// </summary>
        /// <param name="e">Argument unique de l'event</param>
        /// <returns>true ok false pas ok</returns>
        protected bool ImportDrawingDispatchingLoad(object sender, DrawingDispatchingEventArgs e)
        {
            return OnDrawingDispatching(importFillingManager, e);
        }

        /// <summary>
        /// Fonction de restitution de la liste des profils.
        /// Retourne true lorsq'une selection c'est correctement déroulée
        /// </summary>
        /// <param name="a">Liste des profils à restituer</param>
        private bool profileAutoUnit(object a, SelectProfileUnitEventArgs b)
        {
            return SetProfileAutoUnit(b.List);
        }

        /// <summary>
        /// Méthode de l'event DrawingDispatchingLoad à redéfinir dans les classes filles, lancé à la fin du processus d'import
        /// autorisant la restitution de l'affichage de vérification de l'assemblage
        /// </summary>
        /// <remarks>
        /// Fonction permettant de donner le temps aux datatables définitives de charger les infos dont elles ont besoin
        /// </remarks>
        /// <param name="import">Classe ImportManagerPart en fin de traitement</param>
        /// <returns>Résultat de l'intervention</returns>
        protected virtual bool OnDrawingDispatching(ImportFillingManager import, DrawingDispatchingEventArgs e)
        {
            // The default accepts dispatching; subclasses that show the check screen override
            // this.
            return true;
        }

        /// <summary>
        /// Méthode appelée pour l'envoi d'un pourcentage d'avancement de traitement
        /// </summary>
        /// <param name="percentProgress">Pourcentage d'avancement</param>
        /// <param name="userState">Libellé associé à l'avancement du traitement</param>
        private void ImportProgressChanged(int percentProgress, object userState)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(this, new System.ComponentModel.ProgressChangedEventArgs(percentProgress, userState));
            }
        }

        /// <summary>
        /// Méthode appelée au début de l'exécution du process
        /// </summary>
        private void OnBeginProcess()
        {
            if (ImportStarted != null)
            {
                ImportStarted(this, new EventArgs());
            }
        }

        /// <summary>
        /// Méthode appelée à la fin de l'exécution du process
        /// </summary>
        private void OnEndProcess()
        {
            if (ImportFinished != null)
            {
                ImportFinished(this, new EventArgs());
            }
        }

        /// <summary>
        /// Asks the user to resolve unknown treatments; returns false when the user cancels, and
        /// then the add count is left unchanged.
        /// </summary>
        private bool SetTreatmentStrict(ValvoNia.Base.Collections.SortableBindingList<Treatment_Strict> treatmentCollection)
        {
            TreatmentStrictManager TreatmentStrictM;
            bool ret = false;
            try
            {
                // The selects run on the saving connection while the dialog is open; the finally
                // always switches this back, even after an exception.
                NormeLin.ConnexionManager.Default.StartSelectOnSavingConnexion();

                // Appel de l'analyse complexe du treatment
                TreatmentStrictM = new TreatmentStrictManager(treatmentTable, profileThroughMerge, treatmentCollection);
                // Appel de l'event Enterprise de restitution de la liste des treatment
                if (OnTreatmentStrict(TreatmentStrictM) == true)
                {
                    // counter1 is shared by all the resolve steps and holds only the count of the
                    // latest one.
                    counter1 = TreatmentStrictM.NbAdd;
                    ret = true;
                }
            }
            finally
            {
                NormeLin.ConnexionManager.Default.StopSelectOnSavingConnexion();
            }
            return ret;
        }

        /// <summary>
        /// Shows the child-part update on the saving connection and returns what the handler
        /// returns.
        /// </summary>
        private bool SetChildPart(Node[] nodes)
        {
            bool ret = false;
            try
            {
                NormeLin.ConnexionManager.Default.StartSelectOnSavingConnexion();
                ret = OnChildPartUpdate(nodes);
            }
            finally
            {
                NormeLin.ConnexionManager.Default.StopSelectOnSavingConnexion();
            }
            return ret;
        }

        /// <summary>
        /// Same flow as for treatments, for paints, using the list of profiles to update.
        /// </summary>
        private bool SetPaintingStrict(ValvoNia.Base.Collections.SortableBindingList<Painting_Strict> paintCollection)
        {
            PaintingStrictManager PaintingStrictM;
            bool ret = false;
            try
            {
                NormeLin.ConnexionManager.Default.StartSelectOnSavingConnexion();
                // Appel de l'analyse complexe du paint
                PaintingStrictM = new PaintingStrictManager(paintingTable, profileThroughUpdate, paintCollection);
                // Appel de l'event Enterprise de restitution de la liste des paints
                if (OnPaintingStrict(PaintingStrictM) == true)
                {
                    counter1 = PaintingStrictM.NbAdd;
                    ret = true;
                }
            }
            finally
            {
                NormeLin.ConnexionManager.Default.StopSelectOnSavingConnexion();
            }
            return ret;
        }

        private bool SetProfileAutoUnit(SelectProfileUnitList profilList)
        {
            return OnProfileAutoUnit(profilList);
        }

        /// <summary>
        /// Asks the user to resolve unknown profiles; accepting it may reload the profile table.
        /// </summary>
        private bool SetProfileStrict(ValvoNia.Base.Collections.SortableBindingList<Profile_Strict> profileCollection)
        {
            ProfileStrictManager profileStrictM;
            bool ret = false;
            try
            {
                NormeLin.ConnexionManager.Default.StartSelectOnSavingConnexion();

                // Appel de l'analyse complexe du treatment
                profileStrictM = new ProfileStrictManager(profileTable, volumeThrough, profileCollection);
                // Appel de l'event Enterprise de restitution de la liste des profiles
                if (OnProfileStrict(profileStrictM) == true)
                {
                    counter1 = profileStrictM.NbAdd;

                    // Profiles added in the dialog are only in the reloaded table, so profileTable is
                    // replaced to keep later lookups finding them.
                    if (profileStrictM.ProfileTableReloaded == true)
                    {
                        // on re attribue ceux potentiellement ajoutés maladroitement
                        profileTable = profileStrictM.ProfileTable;
                        // After a reload the table is keyed on PRF_ID, not on the PRF_GUID set in
                        // StartImport, so later lookups must use the id.
                        profileTable.SetPrimaryKey("PRF_ID");
                    }

                    ret = true;
                }
            }
            finally
            {
                NormeLin.ConnexionManager.Default.StopSelectOnSavingConnexion();
            }
            return ret;
        }

        /// <summary>
        /// Same flow as for treatments, for materials, with the list of profiles passed through.
        /// </summary>
        private bool SetMaterialStrict(ValvoNia.Base.Collections.SortableBindingList<Material_Strict> materialCollection)
        {
            MaterialStrictManager MaterialStrictM;
            bool ret = false;
            try
            {
                NormeLin.ConnexionManager.Default.StartSelectOnSavingConnexion();

                // Appel de l'analyse complexe du treatment
                MaterialStrictM = new MaterialStrictManager(materialTable, profileThrough, materialCollection);
                // Appel de l'event Enterprise de restitution de la liste des materials
                if (OnMaterialStrict(MaterialStrictM) == true)
                {
                    counter1 = MaterialStrictM.NbAdd;
                    ret = true;
                }
            }
            finally
            {
                NormeLin.ConnexionManager.Default.StopSelectOnSavingConnexion();
            }
            return ret;
        }
    }
}
