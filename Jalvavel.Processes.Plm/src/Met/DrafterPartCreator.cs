using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nestwspart;
using System.Collections.Generic;
using System.IO;

namespace Jalvavel.Processes.Plm.Met
{
    /// <summary>
    /// Classe de creation de fichiers pieces 
    /// </summary>
    public class DrafterPartCreator : ApplicationProcess
    {
        #region Private Field

        /// <summary>
        /// Process 
        /// </summary>
        DrafterDprFileCreator _process;

        /// <summary>
        /// Process
        /// </summary>
        DrafterSolrozoCamPartCreator _processSolrozoCam;

        #endregion

        #region Public Attributes

        /// <summary>
        /// Nom du process à afficher dans les oppérations
        /// </summary>
        public override string Name { get { return GetType().Name; } }

        /// <summary>
        /// Liste des exceptions rencontré lors de la création des pieces
        /// </summary>
        public List<System.Exception> RunExceptions
        {
            // Both back ends are chosen by DetectedVersion, so this getter assumes the version is
            // unchanged since construction; otherwise it reads the back end that was never
            // created.
            get
            {
                if (ActcutManager.DetectedVersion == ValvoNia.Base.Enums.ActcutVersion.SolrozoCam)
                {
                    return _processSolrozoCam.RunExceptions;
                }
                else
                {
                    return _process.RunExceptions;
                }
            }
        }

        /// <summary>
        /// Mode de création de la piece 
        /// </summary>
        public FileCreationMode Mode
        {
            get
            {
                if (ActcutManager.DetectedVersion == ValvoNia.Base.Enums.ActcutVersion.SolrozoCam)
                {
                    return _processSolrozoCam.Mode;
                }
                else
                {
                    return _process.Mode;
                }
            }
            set
            {
                if (ActcutManager.DetectedVersion == ValvoNia.Base.Enums.ActcutVersion.SolrozoCam)
                {
                    _processSolrozoCam.Mode = value;
                }
                else
                {
                    _process.Mode = value;
                }
            }
        }

        /// <summary>
        /// Ecraser le fichier
        /// </summary>
        public bool Overwrite
        {
            get
            {
                if (ActcutManager.DetectedVersion == ValvoNia.Base.Enums.ActcutVersion.SolrozoCam)
                {
                    return _processSolrozoCam.Overwrite;
                }
                else
                {
                    return _process.Overwrite;
                }
            }
            set
            {
                if (ActcutManager.DetectedVersion == ValvoNia.Base.Enums.ActcutVersion.SolrozoCam)
                {
                    _processSolrozoCam.Overwrite = value;
                }
                else
                {
                    _process.Overwrite = value;
                }
            }
        }

        /// <summary>
        /// Write-only: the uids reach the active back end only, and cannot be read back through
        /// this wrapper.
        /// </summary>
        public string[] NestdetUids
        {
            set
            {
                if (ActcutManager.DetectedVersion == ValvoNia.Base.Enums.ActcutVersion.SolrozoCam)
                {
                    _processSolrozoCam.NestdetUids = value;
                }
                else
                {
                    _process.NestdetUids = value;
                }
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructeur permettant de creer une piece planedecoupe a partir fichier source actws_cad
        /// </summary>
        /// <param name="mefId">Identifiant de la matiere  </param>
        /// <param name="nestingId">Identifiant de la nappe </param>
        /// <param name="nestItemIdList">Liste des identifiants de lignes de decoupe </param>
        /// <param name="nestdetTable">Jeu de donnés de ligne de decoupe</param>
        /// <param name="nestwspartTable">Jeu de donnés des fichier actws_cad autre</param>
        /// <param name="fabjobRow">Jeu de donnés d'un ordre de fabrication</param>
        public DrafterPartCreator(int mefId
            , int nestingId
            , List<int> nestItemIdList
            , Nestdet_Table nestdetTable = null
            , Nestwspart_Table nestwspartTable = null
            , Fabjob_Row fabjobRow = null
            , bool forcePartSubDir = false
            , bool newNest = false)
        {
            // Only one back end is built, the SolrozoCam one for ActcutForgeDotNet and the DPR one
            // otherwise. Every later member picks its field by the same test, so the other field
            // stays null.
            if (ActcutManager.DetectedVersion == ValvoNia.Base.Enums.ActcutVersion.SolrozoCam)
            {
                // The SolrozoCam path takes neither nestwspartTable, forcePartSubDir nor newNest;
                // those arguments are dropped here.
                _processSolrozoCam = CreateProcessAlmacam(mefId, nestingId, nestdetTable, fabjobRow, nestItemIdList);
            }
            else
            {
                _process = CreateProcess(mefId, nestingId, nestItemIdList, nestdetTable, nestwspartTable, fabjobRow, forcePartSubDir, newNest);
            }

        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Créé un objet (processus) avec SolrozoCam
        /// </summary>
        /// <param name="mefId"></param>
        /// <param name="nestingId"></param>
        /// <param name="nestdetTable"></param>
        /// <param name="fabjobRow"></param>
        /// <param name="nestItemIdList"></param>
        /// <returns></returns>
        private DrafterSolrozoCamPartCreator CreateProcessAlmacam(int mefId
            , int nestingId            
            , Nestdet_Table nestdetTable = null
            , Fabjob_Row fabjobRow = null
            , List<int> nestItemIdList = null)
        {
            // NestedItemIdList is set after construction, so the SolrozoCam creator receives the cut
            // line ids even though its constructor has no parameter for them.
            var processAlmacam = new DrafterSolrozoCamPartCreator(mefId, nestingId, nestdetTable, fabjobRow)
            {
                NestedItemIdList = nestItemIdList
            };
            // All four events are forwarded so callers watching this wrapper see the back end's
            // lifecycle as their own.
            processAlmacam.Started += OnProcessStarted;
            processAlmacam.ProgressChanged += OnProcessProgressChanged;
            processAlmacam.Completed += OnProcessCompleted;
            processAlmacam.Aborted += OnProcessAborted;

            return processAlmacam;
        }

        /// <summary>
        /// Créé un objet (processus)
        /// </summary>
        /// <param name="mefId"></param>
        /// <param name="nestingId"></param>
        /// <param name="nestItemIdList"></param>
        /// <param name="nestdetTable"></param>
        /// <param name="nestwspartTable"></param>
        /// <param name="fabjobRow"></param>
        /// <returns></returns>
        private DrafterDprFileCreator CreateProcess(int mefId
            , int nestingId            
            , List<int> nestItemIdList
            , Nestdet_Table nestdetTable = null            
            , Nestwspart_Table nestwspartTable = null
            , Fabjob_Row fabjobRow = null
            , bool forcePartSubDir = false
            , bool newNest = false)
        {
            // With no nesting (id 0), or when forced, a per-material sub folder named by mefId is
            // created under the base parts and ini paths (index 0), before the creator is handed
            // the mefId paths.
            if (nestingId == 0 || forcePartSubDir)
            {
                string currentDir = Path.Combine(SolrozoPathHelper.GetMetPartsPath(0), mefId.ToString());

                // Checking first keeps a folder that already exists untouched.
                if (!System.IO.Directory.Exists(currentDir)) System.IO.Directory.CreateDirectory(currentDir);

                currentDir = Path.Combine(SolrozoPathHelper.GetMetIniPath(0), mefId.ToString());

                if (!System.IO.Directory.Exists(currentDir)) System.IO.Directory.CreateDirectory(currentDir);
            }

            // The paths come from GetMetIniPath(mefId) and GetMetPartsPath(mefId), not the folders
            // built above, so both forms must stay consistent in SolrozoPathHelper.
            var process = new DrafterDprFileCreator(mefId
                , nestingId
                , SolrozoPathHelper.GetMetIniPath(mefId)
                , SolrozoPathHelper.GetMetPartsPath(mefId)               
                , nestdetTable
                , nestwspartTable
            , fabjobRow
                , nestItemIdList
                , newNest);
            process.Started += OnProcessStarted;
            process.ProgressChanged += OnProcessProgressChanged;
            process.Completed += OnProcessCompleted;
            process.Aborted += OnProcessAborted;

            return process;
        }

        /// <summary>
        /// Methode appelé à la fin du processus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnProcessCompleted(object sender, CompletedEventArgs e)
        {
            OnCompleted(e.StatusText);
        }

        /// <summary>
        /// Methode appelé lors d'une abortion de processus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnProcessAborted(object sender, AbortedEventArgs e)
        {
            OnAborted(e.Exception);
        }

        /// <summary>
        /// Methode appelé lors de l'avancement des processus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnProcessProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The counters are copied from the active back end before the event is raised, so
            // listeners read current NbProcessed and NbTotal values.
            if (ActcutManager.DetectedVersion == ValvoNia.Base.Enums.ActcutVersion.SolrozoCam)
            {
                NbProcessed = _processSolrozoCam.NbProcessed;
                NbTotal = _processSolrozoCam.NbTotal;

            }
            else
            {
                NbProcessed = _process.NbProcessed;
                NbTotal = _process.NbTotal;
            }
            // -1 is passed instead of a percentage, leaving progress to the counters just copied.
            OnProgressChanged(-1, e.StatusText);
        }

        /// <summary>
        /// Methode appelé lors du démarrage des processus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnProcessStarted(object sender, StartedEventArgs e)
        {
            OnStarted(e.StatusText);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Methode de lancement du processus 
        /// </summary>
        /// <param name="param"></param>
        protected override void OnRun(RunParam<object, object> param)
        {
            if (ActcutManager.DetectedVersion == ValvoNia.Base.Enums.ActcutVersion.SolrozoCam)
            {
                _processSolrozoCam.Run(param);
            }
            else
            {
                _process.Run(param);
            }
        }

        /// <summary>
        /// Nettoye les objets en mémoire
        /// </summary>
        public override void Dispose()
        {
            // Both fields are checked because only one was ever created; each is set to null after
            // disposal so a second Dispose does nothing.
            if (_process != null)
            {
                _process.Dispose();
                _process = null;
            }

            if (_processSolrozoCam != null)
            {
                _processSolrozoCam.Dispose();
                _processSolrozoCam = null;
            }

            // The base is disposed last, after the back ends that report through it.
            base.Dispose();
        }

        /// <summary>
        /// Execution du nettoyage des fichiers de pièces avec le process
        /// </summary>
        /// <param name="nestdetUids"></param>
        public void Clean(string[] nestdetUids, FileCreationMode? mode = null)
        {
            if (ActcutManager.DetectedVersion == ValvoNia.Base.Enums.ActcutVersion.SolrozoCam)
            {
                _processSolrozoCam.Clean(nestdetUids, mode);
            }
            else
            {
                _process.Clean(nestdetUids, mode);
            }
        }

        /// <summary>
        /// Execution du nettoyage des fichiers de pièces avec le process dans les actws_cad dans le client
        /// </summary>
        /// <param name="listGuid"></param>
        public void CleanListFilesFromGuid(List<string> listGuid)
        {
            // On ActcutForgeDotNet this does nothing; the list of guids is ignored.
            if (ActcutManager.DetectedVersion == ValvoNia.Base.Enums.ActcutVersion.SolrozoCam)
            {
            }
            else
            {
                _process.CleanListFilesFromGuid(listGuid);
            }
        }

        /// <summary>
        /// Execution du keep des fichiers de pièces avec le process
        /// </summary>
        /// <param name="nestdetUids"></param>
        public void Keep(string[] nestdetUids, FileCreationMode? mode = null)
        {
            if (ActcutManager.DetectedVersion == ValvoNia.Base.Enums.ActcutVersion.SolrozoCam)
            {
                _processSolrozoCam.Keep(nestdetUids, mode);
            }
            else
            {
                _process.Keep(nestdetUids, mode);
            }
        }

        /// <summary>
        /// Efface tous les parametres dans le fichier buffer Ws_param
        /// </summary>
        public void ClearWsParam()
        {
            if (ActcutManager.DetectedVersion == ValvoNia.Base.Enums.ActcutVersion.SolrozoCam)
            {
                _processSolrozoCam.ClearWsParam();
            }
            else
            {
                _process.ClearWsParam();
            }
        }

        /// <summary>
        /// Effectuer les opérations de base de données
        /// </summary>
        public void Commit()
        {
            if (ActcutManager.DetectedVersion == ValvoNia.Base.Enums.ActcutVersion.SolrozoCam)
            {
                _processSolrozoCam.Commit();
            }
            else
            {
                _process.Commit();
            }
        }

        /// <summary>
        /// Recupère le chemin du fichier DPR à partir d'une ligne de decoupe
        /// </summary>
        /// <param name="nestdetRow"></param>
        /// <returns></returns>
        public string GetDprFilePath(Nestdet_Row nestdetRow)
        {
            if (ActcutManager.DetectedVersion == ValvoNia.Base.Enums.ActcutVersion.SolrozoCam)
            {
                return _processSolrozoCam.GetDprFilePath(nestdetRow);
            }
            else
            {
                return _process.GetDprFilePath(nestdetRow);
            }
        }

        /// <summary>
        /// Recupère le chemin du fichier ini à partir d'une ligne de decoupe
        /// </summary>
        /// <param name="nestdetRow"></param>
        /// <returns></returns>
        public string GetIniFilePath(Nestdet_Row nestdetRow)
        {
            if (ActcutManager.DetectedVersion == ValvoNia.Base.Enums.ActcutVersion.SolrozoCam)
            {
                return _processSolrozoCam.GetIniFilePath(nestdetRow);
            }
            else
            {
                return _process.GetIniFilePath(nestdetRow);
            }
        }

        /// <summary>
        /// Retourne la dictionnaire contenant la liste des fichiers parties générés 
        /// clé = Uid de la liste de découpe de la partie principale 
        /// valeur = chemin des fichiers parties générés
        /// </summary>
        /// <param name="nestdetUids">Permet de spécifier la liste des uids de lignes de découpes concernées (toutes par défaut)</param>
        /// <returns></returns>
        public Dictionary<string, string> GetPartListGenerated(string[] nestdetUids = null)
        {
            if (ActcutManager.DetectedVersion == ValvoNia.Base.Enums.ActcutVersion.SolrozoCam)
            {
                return _processSolrozoCam.GetPartListGenerated(nestdetUids);
            }
            else
            {
                return _process.GetPartListGenerated(nestdetUids);
            }
        }

        /// <summary>
        /// Retourne les outils utilisés par les pièces générées
        /// clé = Uid de la liste de découpe de la partie principale 
        /// valeur = Liste des outils de la pièce
        /// </summary>
        /// <param name="nestDetGuid"></param>
        /// <returns></returns>
        public Dictionary<string, List<RemoteTool>> GetPartTools(string[] nestDetGuid)
        {
            // Only the SolrozoCam back end reports tools; the DPR path returns null, so callers must
            // handle null rather than an empty dictionary.
            if (ActcutManager.DetectedVersion == ValvoNia.Base.Enums.ActcutVersion.SolrozoCam)
            {
                return _processSolrozoCam.GetPartListTools(nestDetGuid);
            }
            else {
                return null;
            }
        }
        #endregion
    }
}
