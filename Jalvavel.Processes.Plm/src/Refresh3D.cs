using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.SqlServer.Server;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Lock;
using NormeLin;
using NormeLin.Base.Param;
using NormeLin.Base.Profile;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Part;

using ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.Plm
{
    public class Refresh3D : ApplicationProcess
    {
        #region Variables

        #region Private

        /// <summary>
        /// Taille par défaut des données qui sont transmisent vers la BDD.
        /// </summary>
        private const int DefaultChunkSize = 100;

        /// <summary>
        /// Niveau à rafraichir en 3D.
        /// </summary>
        private Refresh3DPartLevel m_Level;

        /// <summary>
        /// Liste des ids à rafraichir en 3D.
        /// </summary>
        private int[] m_Ids;

        /// <summary>
        /// Liste des ids des éléments à rafrichir en 3D.
        /// </summary>
        private DataTable m_PartIds;

        /// <summary>
        /// Gestionnaire des données Cam3D des pièces et des profilés.
        /// </summary>
        private Cam3DPartTableManager m_Cam3DPartTableManager;

        /// <summary>
        /// Entités à mettre à jour lors du processus de génération des 3D.
        /// </summary>
        private Cam3DUpdateToolingsSource m_Source;

        /// <summary>
        /// Table de profilés à exporter.
        /// </summary>
        private Profile_Table m_Profiles;

        /// <summary>
        /// Demande de verrou.
        /// </summary>
        private LockRequete m_LockRequest;

        /// <summary>
        /// Gestionnaire de la base de données.
        /// </summary>
        private SP_Database m_Database;

        /// <summary>
        /// Indique si seules les pièces non calculées sont rafraichies.
        /// </summary>
        private bool m_UnComputedOnly;

        /// <summary>
        /// Taille des données qui sont transmisent vers la BDD.
        /// </summary>
        private int m_ChunkSize = DefaultChunkSize;

        #endregion

        #region Public

        /// <summary>
        /// Accesseur en lecture seule Name.
        /// </summary>
        public override string Name
        {
            get { return "Refresh3D"; }
        }

        /// <summary>
        /// Accesseur en lecture seule Text.
        /// </summary>
        public override string Text
        {
            get { return "Reconstruction 3D"; }
        }

        /// <summary>
        /// Accesseur en lecture et écriture sur ChunkSize.
        /// </summary>
        public int ChunkSize
        {
            get { return m_ChunkSize; }
            set { m_ChunkSize = value; }
        }

        /// <summary>
        /// The count of parts skipped because their batch could not be locked. It is reset at the
        /// start of each run.
        /// </summary>
        public int NbLocked { get; set; } = 0;

        /// <summary>
        /// The count of parts whose update threw or left PCE_GRAPHICS other than 1.
        /// </summary>
        public int NbError { get; set; } = 0;

        #endregion

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur.
        /// </summary>
        public Refresh3D(Refresh3DPartLevel level, int[] ids, Cam3DUpdateToolingsSource toolingsSource = Cam3DUpdateToolingsSource.Undefined, bool unComputedOnly = false)
        {
            m_UnComputedOnly = unComputedOnly;

            // Initialisation des membres
            m_Source = toolingsSource;
            m_Level = level;
            m_Ids = ids;

            switch (m_Level)
            {
                case Refresh3DPartLevel.ImportedAssemblies:
                case Refresh3DPartLevel.Project:
                case Refresh3DPartLevel.Drawing:
                case Refresh3DPartLevel.Assembly:
                case Refresh3DPartLevel.Part:
                case Refresh3DPartLevel.Import:

                    // These levels use the ids as their scope, so an empty array is rejected up
                    // front. Application and any other level do not read m_Ids for scope and pass with
                    // any array. A null array throws here for the listed levels.
                    if (m_Ids.Length == 0)
                    {
                        throw new ArgumentException("Aucun code de refresh envoyé.");
                    }
                    break;
            }

            // Configure runs after m_Source and m_Level are set because it reads both to settle
            // which tooling source is used.
            Configure();
        }

        #endregion

        #region Méthodes autorisées

        /// <summary>
        /// Traitement général du processus pour effectuer le Refresh des 3D des pièces.
        /// </summary>
        protected override void OnRun(RunParam<object, object> param)
        {
            OnLog(LogEventType.Trace, "Demarrage du run", "");
            OnLog(LogEventType.Trace, "Level", m_Level.ToString());

            OnStarted(Traduction.TradWord("Démarrage du refresh 3D"));

            try
            {
                OnInitializing(Traduction.TradWord("Initialisation du processus de génération 3D"));

                // Récuper de la liste des pièces à Refresh   en fonction des paramètres passés
                if (GetIdsFromPartLevel())
                {
                    // Génération des éléments nécessaires en fonction du niveau des pièces à Refresh 
                    if (m_Level == Refresh3DPartLevel.Application)
                    {
                        // On génère le profil Cam3D des profilés à partir du profil déjà existant
                        GetPartProfile();
                    }

                    // On intialise la progression pour laisser l'utilisateur savoir combien de temps va prendre le traitement.
                    NbTotal = m_PartIds.Rows.Count;

                    // Réinit des variables de debug
                    NbLocked = 0;
                    NbProcessed = 0;
                    NbError = 0;
                    List<SqlDataRecord> IdList = new List<SqlDataRecord>();

                    OnInitialized(Traduction.TradWord("Initialisation du processus de génération 3D terminée"));

                    for (int i = 0; i < NbTotal; i++)
                    {
                        // Génération de l'objet de demande de refresh 3D dans la base de données
                        SqlDataRecord record = new SqlDataRecord(
                            new SqlMetaData("PCE_ID", SqlDbType.Int));
                        record.SetInt32(0, m_PartIds.Rows[i][0].ToInt32(0));
                        IdList.Add(record);

                        // Flushes a batch when it reaches m_ChunkSize records or on the last row,
                        // so with 250 parts and a chunk size of 100 the batches hold 100, 100 and
                        // 50 ids. The modulo needs ChunkSize above zero, or it throws at the first
                        // row.
                        if (IdList.Count % m_ChunkSize == 0 || i + 1 == NbTotal)
                        {
                            DoStuff(IdList);
                            // Starts a new list rather than clearing the old one, so each batch
                            // passed to DoStuff keeps its own records.
                            IdList = new List<SqlDataRecord>();
                        }

                        // Cancel is checked only after each row, and a cancel seen inside DoStuff
                        // also returns here. Either way OnCompleted is skipped for a cancelled
                        // run.
                        if (this.Cancel)
                        {
                            return;
                        }
                    }
                }

                OnLog(LogEventType.Trace, "Fin de refresh 3D", "");
                OnCompleted(Traduction.TradWord("Refresh 3D de la séquence sélectionnée terminé"));
            }
            catch (Exception x)
            {
                OnLog(x, "Unexpected error");
                // A batch that throws leaves its parts locked, so the lock taken for that batch is
                // released here before the run is reported as aborted.
                if (m_LockRequest != null)
                {
                    if (m_LockRequest.IsSet)
                    {
                        OnLog(LogEventType.Trace, "Suppression des locks", "");

                        m_LockRequest.Delete();
                    }
                }

                OnAborted(x);
            }
        }

        public override void Dispose()
        {
            // On détruie le gestionnaire de données Cam3D
            if (m_Cam3DPartTableManager != null)
            {
                m_Cam3DPartTableManager.Dispose();
                m_Cam3DPartTableManager = null;
            }

            m_PartIds = null;
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Configure le processus du refresh 3D.
        /// </summary>
        private void Configure()
        {
            // Initialisations
            m_Profiles = null;
            TradStatus = false;
            CloseOnEnd = false;
            m_PartIds = null;
            m_Cam3DPartTableManager = null;
            m_LockRequest = null;
            m_Database = null;

            // The enterprise parameter is read only when the caller gave no tooling source. A
            // non-zero PRM_N selects ProfileTable, and zero or a missing row selects
            // ProfileIndividualFlag.
            if (m_Source == Cam3DUpdateToolingsSource.Undefined)
            {
                try
                {
                    // On récupère les paramètres de l'entreprise
                    Param_Table e = Param_Factory.GetParam(CurrentCompany.ID, "PLM_3D_UTILISER_TABLEAU_PERCAGE_TOOLING");

                    // Si les percages sur les toolings seront construit à partir du tableau de percage des profiles ou du flag sur chaque percage individuel.
                    m_Source = (e.Count > 0 && Convert.ToBoolean(Convert.ToInt32((e.GetFirst().PRM_N).ToString()))) ? Cam3DUpdateToolingsSource.ProfileTable : Cam3DUpdateToolingsSource.ProfileIndividualFlag;
                }
                catch
                {
                    // Les paramètres n'existe pas dans l'eneterprise on passe par la méthode la plus autorisante.
                    m_Source = Cam3DUpdateToolingsSource.ProfileIndividualFlag;
                }
            }

            // Si le niveau des pièces à Refresh  est la sélection de pièces, on force la méthode de construction des percages.
            if (m_Level == Refresh3DPartLevel.Import)
            {
                // Import always uses per-drilling flags, and this overrides even a source
                // given explicitly by the caller.
                m_Source = Cam3DUpdateToolingsSource.ProfileIndividualFlag;
            }
        }

        /// <summary>
        /// Récupère la liste des pièces à Refresh  en fonction des paramètres passé au processus.
        /// Result   : Liste des pièces à mettre à jour.
        /// </summary>
        private bool GetIdsFromPartLevel()
        {
            OnLog(LogEventType.Trace, "Récupération de la liste des pièces à Refresh ", "");

            // En fonction du niveau des pièces à Refresh  on a pas les mêmes méthodes pour récupérer les données
            switch (m_Level)
            {
                case Refresh3DPartLevel.Application:

                    // On récupère les pièces de l'application
                    return GetAllPartIds();

                case Refresh3DPartLevel.Import:

                    // On récupère les pièces sélectionnées
                    return GetSelectedPartIds();

                case Refresh3DPartLevel.ImportedAssemblies:
                case Refresh3DPartLevel.Project:
                case Refresh3DPartLevel.Drawing:
                case Refresh3DPartLevel.Assembly:
                case Refresh3DPartLevel.Part:

                    // On reconstruit un niveau des pièces sélectionné
                    return GetSelectedLevelPartIds();
            }

            // Levels with no case here find no parts, so the run goes straight to completion and
            // nothing is refreshed.
            return false;
        }

        /// <summary>
        /// Récupère l'intégralité des pièces de l'application.
        /// </summary>
        private bool GetAllPartIds()
        {
            // On récupère toutes les pièces.
            m_PartIds = Part_Factory.GetApplicationPartIdsForRefresh3D();

            if (m_PartIds.Rows != null && m_PartIds.Rows.Count > 0)
            {
                OnLog(LogEventType.Trace, "Nb de pièces qui seront reconstruites: " + m_PartIds.Rows.Count.ToString(), "");
                return true;
            }
            else
            {
                OnLog(LogEventType.Trace, "Aucune pièce trouvée pour l'application vide", "");
                return false;
            }
        }

        /// <summary>
        /// Récupère la liste des pièces sélectionnées.
        /// </summary>
        private bool GetSelectedPartIds()
        {
            // Initialisations
            int count = m_Ids[0];
            // For Import the ids array is read by position: entry 0 is passed as the count
            // and entry 1 as the part level. The constructor only checks that the array is not
            // empty, so a one-element array throws here.
            int partLevel = m_Ids[1];

            OnLog(LogEventType.Trace, "Projet : " + count.ToString(), "");

            // A count of zero or less means nothing is selected, and no query is made.
            if (count > 0)
            {
                m_PartIds = Part_Factory.GetImportedPartIdsForRefresh3D(partLevel, count, m_UnComputedOnly);

                if (m_PartIds.Rows != null && m_PartIds.Rows.Count > 0)
                {
                    OnLog(LogEventType.Trace, "Nb de pièces qui seront reconstruites: " + m_PartIds.Rows.Count.ToString(), "");
                    return true;
                }
            }

            OnLog(LogEventType.Trace, "Aucune pièce trouvée pour la séquence sélectionnée", "");
            return false;
        }

        /// <summary>
        /// Récupère la liste des pièces sélectionnées.
        /// </summary>
        private bool GetSelectedLevelPartIds()
        {
            // Initialisations
            SqlDataRecord sqlRecord;

            OnLog(LogEventType.Trace, "Récupération de " + m_Ids.Length.ToString(), "");

            switch (m_Level)
            {
                case Refresh3DPartLevel.Project:

                    // On génère la liste d'objet pour récupérer les pièces des projets
                    List<SqlDataRecord> IdListProject = new List<SqlDataRecord>();

                    // Each id becomes a single-column PCE_ID record so the list can be sent to the
                    // database as a table-valued parameter. The same pattern repeats for each
                    // level below.
                    for (int i = 0; i < m_Ids.Length; i++)
                    {
                        OnLog(LogEventType.Trace, "Ajout des niveau de pièce considérés comme étant des projets " + m_Ids[i].ToString(), "");

                        sqlRecord = new SqlDataRecord(new SqlMetaData("PCE_ID", SqlDbType.Int));
                        sqlRecord.SetInt32(0, m_Ids[i]);
                        IdListProject.Add(sqlRecord);
                    }

                    // On récupère les pièces des projets sélectionnées
                    m_PartIds = Part_Factory.GetProjectsPartIdsForRefresh3D(IdListProject, m_UnComputedOnly);
                    break;

                case Refresh3DPartLevel.Drawing:

                    // On génère la liste d'objet pour récupérer les pièces des projets
                    List<SqlDataRecord> IdListDrawing = new List<SqlDataRecord>();

                    for (int i = 0; i < m_Ids.Length; i++)
                    {
                        OnLog(LogEventType.Trace, "Ajout des niveau de pièce considérés comme étant des dessin " + m_Ids[i].ToString(), "");

                        sqlRecord = new SqlDataRecord(new SqlMetaData("PCE_ID", SqlDbType.Int));
                        sqlRecord.SetInt32(0, m_Ids[i]);
                        IdListDrawing.Add(sqlRecord);
                    }

                    // On récupère les pièces des dessin sélectionnées
                    m_PartIds = Part_Factory.GetDrawingsPartIdsForRefresh3D(IdListDrawing, m_UnComputedOnly);
                    break;

                case Refresh3DPartLevel.Assembly:

                    // On génère la liste d'objet pour récupérer les pièces des assemblages
                    List<SqlDataRecord> IdListAssemblies = new List<SqlDataRecord>();

                    for (int i = 0; i < m_Ids.Length; i++)
                    {
                        OnLog(LogEventType.Trace, "Ajout des niveau de pièce considérés comme étant des assemblages " + m_Ids[i].ToString(), "");

                        sqlRecord = new SqlDataRecord(new SqlMetaData("PCE_ID", SqlDbType.Int));
                        sqlRecord.SetInt32(0, m_Ids[i]);
                        IdListAssemblies.Add(sqlRecord);
                    }

                    // On récupère les pièces des assemblages sélectionnées
                    m_PartIds = Part_Factory.GetAssembliesPartIdsForRefresh3D(IdListAssemblies, m_UnComputedOnly);
                    break;

                case Refresh3DPartLevel.Part:

                    // On génère la liste d'objet pour récupérer toutes les pièces
                    List<SqlDataRecord> IdListParts = new List<SqlDataRecord>();

                    for (int i = 0; i < m_Ids.Length; i++)
                    {
                        OnLog(LogEventType.Trace, "Ajout des niveau de pièce considérés comme tout type de pièces " + m_Ids[i].ToString(), "");

                        sqlRecord = new SqlDataRecord(new SqlMetaData("PCE_ID", SqlDbType.Int));
                        sqlRecord.SetInt32(0, m_Ids[i]);
                        IdListParts.Add(sqlRecord);
                    }

                    // On récupère l'intégralité des parties pièces sélectionnées
                    m_PartIds = Part_Factory.GetPartsPartIdsForRefresh3D(IdListParts, m_UnComputedOnly);
                    break;
            }

            // The level switch above has no case for ImportedAssemblies, so for that level
            // m_PartIds keeps the null set by Configure and this line throws.
            if (m_PartIds.Rows != null && m_PartIds.Rows.Count > 0)
            {
                OnLog(LogEventType.Trace, "Nb de pièces qui seront reconstruites: " + m_PartIds.Rows.Count.ToString(), "");
                return true;
            }
            else
            {
                OnLog(LogEventType.Trace, "Aucune pièce trouvée pour les paramètres sélectionnés", "");
                return false;
            }
        }

        /// <summary>
        /// Récupération des données de profilés dont les pièces ont été sélectionnées
        /// </summary>
        /// <param name="idList"> Liste d'objet avec les ids des pièces dont il faut récupérer les profilés</param>
        private void GetPartProfile(List<SqlDataRecord> idList = null)
        {
            // Profiles are loaded once, for the Application level only, and DoStuff reuses them in every
            // batch.
            if (m_Level == Refresh3DPartLevel.Application && idList == null)
            {
                // On génère le profil Cam3D des profilés à partir du profil déjà existant
                m_Profiles = Profile_Factory.GetAll();
            }
        }

        /// <summary>
        /// Opération de refresh 3D des pièces en fonction de la liste des pièces à Refresh  et des paramètres saisies pour le processus de refesh 3D
        /// </summary>
        /// <param name="idList">Liste d'objet avec les id des pièces à Refresh </param>
        private void DoStuff(List<SqlDataRecord> idList)
        {
            OnLog(LogEventType.Trace, "Opération de refresh 3D des pièces " + idList.Count.ToString(), "");

            if (idList != null && idList.Count > 0)
            {
                OnWorking(Traduction.TradWord("Demande de verrouillage des pièces"));

                OnLog(LogEventType.Trace, "Demande d'un verrou sur PART", "");

                // One lock request covers the whole batch. If the lock is refused, the batch is
                // skipped entirely and no part is recomputed.
                m_LockRequest = new LockRequete("PART_$MULTI", idList, Name);       //"$MULTI" pour signaler un cas particulier lors du lock (fonction Lock_$MULTI_Add)

                // A refused lock counts every part in the batch as both locked and processed. This
                // keeps NbProcessed in step with NbTotal, so progress still reaches the total.
                if (!m_LockRequest.Add(false))
                {
                    int partId = idList[0][0].ToInt32(0);
                    int lastId = idList[idList.Count - 1][0].ToInt32(0);

                    // Only the first and last ids of the batch are logged, not every id.
                    OnLog(LogEventType.Warning, Traduction.TradWord("Les pièces sont toujours en modification ou en création"), "Ids : " + partId + " à " + lastId);

                    NbLocked += idList.Count;

                    NbProcessed += idList.Count;

                    OnWorking(Traduction.TradWord("Elément(s) en création ou modification"));

                    return;
                }

                OnWorking(Traduction.TradWord("Génération des caractéristiques 3D"));

                OnLog(LogEventType.Trace, "Chargement des pièces à mettre à jour", "");

                // Existing refresh data for the batch is deleted before the parts are loaded and
                // recomputed. A failure after this point leaves those parts without the data until
                // a later run.
                NormeLin.Plm.Part.Part_Factory.DeleteRefresh3D(idList, m_Source);

                OnWorking(Traduction.TradWord("Mise à jour des percages d'assemblage"));

                OnLog(LogEventType.Trace, "On met à jour les liaisons d'assemblages", "");

                // On charge les pièces dont on aura besoin pour les mettre à jour
                Part_Table parts = NormeLin.Plm.Part.Part_Factory.GetPartsForRefresh3D(idList);

                m_Database = new SP_Database();
                // The parts are registered with the database manager so that Save writes every row
                // changed by Update. They are removed after saving so the next batch starts from a
                // new manager.
                m_Database.Add(parts);

                m_Cam3DPartTableManager = new Cam3DPartTableManager(parts, null);

                OnLog(LogEventType.Trace, "Chargement des informations des pièces et liaison", "");

                m_Cam3DPartTableManager.Context.Level = Cam3DUpdateLevel.All;

                // On met à jour les informations en fonction de la source choisi par l'utilisateur
                m_Cam3DPartTableManager.Context.ToolingsSource = m_Source;

                m_Cam3DPartTableManager.Context.Mode = NormeLin.Cam3DUpdateMode.Refresh3D;

                OnLog(LogEventType.Trace, "Génération des données Cam3D", "");

                // Profiles are added as a table loaded on demand, and only if the context does not
                // already hold one, so the table is never registered twice.
                if (m_Level == Refresh3DPartLevel.Application && m_Profiles != null && !m_Cam3DPartTableManager.Context.ContainTable(Cam3DUpdateContextSource.Profile))
                {
                    m_Cam3DPartTableManager.Context.AddLoadingTable(Cam3DUpdateContextSource.Profile, LoadProfileTable);
                }

                OnLog(LogEventType.Trace, "Mise à jour des caractéristique de géometrie des pièces", "");

                m_Cam3DPartTableManager.Load();

                // Part and weld updates are turned on only for Import. For every other
                // level both flags are false.
                bool part = m_Level == Refresh3DPartLevel.Import ? true : false;
                bool weld = m_Level == Refresh3DPartLevel.Import ? true : false;

                // Rows[i] is assumed to line up with idList[i], and the manager is assumed to hold
                // at least as many rows as the batch.
                for (int i = 0; i < idList.Count; i++)
                {
                    // On vérifie si l'utilisateur ne veut pas annuler
                    if (this.Cancel)
                    {
                        break;
                    }

                    // On met à jour notre barre d'avancement
                    NbProcessed++;

                    OnProgressChanged(-1, Traduction.TradWord("Traitement") + " " + NbProcessed + "/" + NbTotal + ")", null);

                    // On met à jour les machines/toolings/du lien entre les pièces via les assemblages
                    try
                    {
                        OnLog(LogEventType.Trace, "Mise à jour de la pièce", "PCE_ID : " + m_Cam3DPartTableManager.Rows[i].PartBaseRow.PCE_ID + ", PCE_NAM : " + m_Cam3DPartTableManager.Rows[i].PartBaseRow.PCE_NAM);

                        m_Cam3DPartTableManager.Rows[i].Update(true, part, weld);

                        // A part that throws nothing still counts as an error unless PCE_GRAPHICS
                        // reads 1 after the update. A null value converts to 0 and so counts as a
                        // failure.
                        if (m_Cam3DPartTableManager.Rows[i].PartBaseRow.PCE_GRAPHICS.ToInt32(0) == 1)
                        {
                            OnLog(LogEventType.Trace, "La pièce est calculée.", "");
                        }
                        else
                        {
                            NbError++;

                            OnLog(LogEventType.Warning, "Echec génération 3D : ", "PCE_ID : " + m_Cam3DPartTableManager.Rows[i].PartBaseRow.PCE_ID + ", PCE_NAM : " + m_Cam3DPartTableManager.Rows[i].PartBaseRow.PCE_NAM + ")");
                        }
                    }
                    catch (Exception e)
                    {
                        NbError++;

                        OnLog(LogEventType.Error, "Echec génération 3D : ", "PCE_ID : " + m_Cam3DPartTableManager.Rows[i].PartBaseRow.PCE_ID + ", PCE_NAM : " + m_Cam3DPartTableManager.Rows[i].PartBaseRow.PCE_NAM + ")");
                        OnLog(e, "");
                    }
                }

                OnLog(LogEventType.Trace, "Sauvegarde des éléments générés", "");

                OnWorking(Traduction.TradWord("Sauvegarde des caractéristiques 3D"));

                OnLog(LogEventType.Trace, "Demarrage de la sauvegarde", "");

                // The batch is saved before its lock is released, so other users never see the
                // parts unlocked while their data is half written.
                m_Database.Save();
                m_Database.Remove(parts);

                OnLog(LogEventType.Trace, "Fin de la sauvegarde", "");

                if (m_LockRequest.IsSet)
                {
                    OnWorking(Traduction.TradWord("Déverrouillage des pièces"));

                    OnLog(LogEventType.Trace, "Lift du verrou", "");

                    m_LockRequest.Delete();
                }

                // A cancel raised during the save leaves the manager undisposed here. It is
                // released later in Dispose.
                if (this.Cancel)
                {
                    OnLog(LogEventType.Trace, Name + " : Exited prior to completion (cancelled)", "");
                    OnCancelled("");
                    return;
                }

                OnLog(LogEventType.Trace, "Suppression des informations en mémoire", "");

                // The manager is disposed after each batch because the next batch creates a new
                // one.
                m_Cam3DPartTableManager.Dispose();
                m_Cam3DPartTableManager = null;
            }
        }

        /// <summary>
        /// This is the loader the context calls for the PartProfile table, and it returns the table
        /// loaded once in GetPartProfile.
        /// </summary>
        private Profile_Table LoadProfileTable()
        {
            return m_Profiles;
        }

        #endregion
    }
}
