using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Base.Material;
using NormeLin.Base.Param;
using NormeLin.Base.Profile;
using NormeLin.Plm;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.Part;
using NormeLin.Plm.ToolStd;

namespace Jalvavel.Processes.Plm
{
    #region CheckProfileGroup
    /// <summary>
    /// Classe <see cref="CheckProfileGroup"/> de recalcul du profil regroupé
    /// </summary>
    public class CheckProfileGroup : ApplicationProcess
    {
        #region Enums

        /// <summary>
        /// General processes every part of the current company whose group is not forced. Selection
        /// processes only the parts returned by a query or an id list.
        /// </summary>
        private enum UsageMode
        {
            General = 0,

            Selection = 1
        }
        #endregion

        #region Constructeurs

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CheckProfileGroup"/>
        /// </summary>
        /// <param name="dsGroupeProfil">Dataset des groupes de profil</param>
        public CheckProfileGroup(DataSet dsGroupeProfil)
        {
            // This constructor leaves mode at its default value, General (0), so a run through it
            // locks the documents and may reset @CHECKPRF afterwards.
            base.TradStatus = false;
            groupeProfilDataSet = dsGroupeProfil;
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CheckProfileGroup"/>
        /// </summary>
        /// <param name="table">Table contenant la colonne</param>
        /// <param name="column">Colonne contenant les identifiants</param>
        /// <param name="bradavan">Liste des identifiants</param>
        /// <param name="usinageStandard">Flag usinage standard</param>
        public CheckProfileGroup(string table, string column, List<int> bradavan, bool? usinageStandard = null)
        {
            base.CanCancel = false;
            base.TradStatus = false;
            this.tableName = table;
            this.columnName = column;
            this.idList = bradavan;
            this.mode = UsageMode.Selection;
            this.groupeProfilDataSet = GrpFab_Factory.GetDataSetGrpFab(GrpFab_Factory.GetForCompany_OrderByNam(CurrentCompany.ID).GetTable(), CurrentCompany.ID);
            this.usinageStandardValue = usinageStandard;
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CheckProfileGroup"/>
        /// </summary>
        /// <param name="queryId">Query pour récupérer les données</param>
        /// <param name="usinageStandard">Flag usinage standard</param>
        public CheckProfileGroup(string queryId, bool usinageStandard)
        {
            base.CanCancel = false;
            base.TradStatus = false;
            this.queryId = queryId;
            this.mode = UsageMode.Selection;
            this.groupeProfilDataSet = GrpFab_Factory.GetDataSetGrpFab(GrpFab_Factory.GetForCompany_OrderByNam(CurrentCompany.ID).GetTable(), CurrentCompany.ID);
            this.usinageStandardValue = usinageStandard;
        }
        #endregion

        #region Attributs

        /// <summary>
        /// Dataset groupe fabrication
        /// </summary>
        private DataSet groupeProfilDataSet;

        /// <summary>
        /// Verrou global dans la base de données qui bloque tous les autres utilisateurs.
        /// </summary>
        private LockRequete verrou;

        /// <summary>
        /// <value>True</value> si le verrou a bien été pris, sinon false.
        /// </summary>
        private bool verrouPris;

        /// <summary>
        /// Mode d'utilisation de la classe.
        /// </summary>
        private UsageMode mode;

        /// <summary>
        /// Nom de la table pour la requête.
        /// </summary>
        private string tableName;

        /// <summary>
        /// Nom de la colonne pour la requête.
        /// </summary>
        private string columnName;

        /// <summary>
        /// Liste de valeurs pour la requete.
        /// </summary>
        private List<int> idList;

        /// <summary>
        /// Identifiant de la requête pour récupérer les pièces.
        /// </summary>
        private string queryId;
        /// <summary>
        /// Null until first read of usinageStandard, which then queries ToolStd_Factory.HasRow once
        /// for the current company and caches the result, so later batches reuse it instead of
        /// querying again.
        /// </summary>
        private bool? usinageStandardValue;


        /// <summary>
        /// Détermine si le calcul se fera par rapport aux usinages standards.
        /// </summary>
        private bool usinageStandard => usinageStandardValue ?? (usinageStandardValue = ToolStd_Factory.HasRow(CurrentCompany.ID)).Value;
        #endregion

        #region Propriétés

        /// <summary>
        /// Obtient le nom de l'opération.
        /// </summary>
        public override string Name => "CheckProfileGroupException";

        /// <summary>
        /// Obtient le libellé de l'opération.
        /// </summary>
        public override string Text => "Groupe de profil";
        #endregion

        /// <summary>
        /// Lance l'évènement <see cref="Started"/> puis recalcule les groupes de profil des pièces concernées, enfin, l'évènement <see cref="Finished"/> est levé.
        /// </summary>
        /// <param name="param">Paramètres d'exécution.</param>
        protected override void OnRun(RunParam<object, object> param)
        {
            Material_Table materials = null;
            Profile_Table profiles = null;
            OnStarted();
            try
            {
                OnInitializing();

                #region Initialisation

                List<Exception> errors = new List<Exception>();

                // Sets the thread culture to the application culture so that values formatted or
                // parsed during the run follow it.
                if (System.Threading.Thread.CurrentThread.CurrentCulture != Variables.Culture)
                    Thread.CurrentThread.CurrentCulture = Variables.Culture;

                if (mode == UsageMode.General)
                {
                    // verrou global pour un calcul général
                    this.verrou = new LockRequete("Verrou pour le recalcule groupe profil", Part_Factory.sRequetePartNoForceForCompanyCourante(), this.Name);
                    // If the lock cannot be taken, the exception below goes to the outer catch, so
                    // the run is logged and aborted before any part is read.
                    this.verrouPris = this.verrou.Add(false);
                    if (!this.verrouPris)
                        throw new Exception("Impossible de bloquer les documents pour la vérification des groupes de fabrication, veuillez vous rapprochez de votre administrateur.");
                }

                // s'il s'agit d'une sélection de pièces ou d'un groupe de fabrication
                string str = string.Empty;
                if (this.mode == UsageMode.Selection)
                {
                    // A query identifier takes precedence, and table, column and id list are
                    // ignored when it is set. The second constructor never sets it, so that path
                    // always builds the query from the list.
                    if (!string.IsNullOrWhiteSpace(this.queryId))
                        str = this.queryId;
                    else
                        str = Part_Factory.sRequeteVerifGrpSelection(this.tableName, this.columnName, this.idList);
                }
                else
                    str = Part_Factory.sRequetePartGrpPrfNotForce(CurrentCompany.ID);
                
                // récupération de la liste des ids des pièces concernées. 
                HashSet<int> bradavan = Part_Factory.GetPartVerifGrpList(str);

                #endregion
                
                bool bGroupeFabOk = true;//Flag permettant de savoir si tous les groupes ont été traités sans erreur, si c'est le cas on met le paramètre de vérification à 0.
                
                base.NbTotal = bradavan.Count;
                base.NbProcessed = 0;
                
                //batch pour éviter que la clause in ne dépasse les 1000 id
                foreach (IReadOnlyCollection<int> batch in bradavan.SplitBy(100))
                {
                    //Convert a list to array
                    HashSet<int> distinctList = new HashSet<int>(batch);
                    int[] ids = new int[distinctList.Count];
                    // CopyTo is skipped for an empty batch, which leaves ids as a zero-length
                    // array.
                    if (distinctList.Count > 0) 
                        distinctList.CopyTo(ids);

                    // Each batch holds at most 100 ids, which keeps the IN clause of the query
                    // short.
                    Part_Table table = Part_Factory.GetByIdList(ids);

                    //Setter ce flag permet d'utiliser une agrégation de données pour la récupération des groupes de profils
                    table.UsinageStandard = this.usinageStandard;
                    SP_Database db = new SP_Database();
                    db.Add(table);

                    //charge le groupe profil pour tous les ids
                    Part_Factory.GetDataSetPartGrpPrf(table.GetTable(), distinctList);
                    
                    // Materials and profiles are loaded once, on the first batch that has rows,
                    // and shared by all later batches. If no batch has rows, they stay null, but
                    // Analyse is never reached in that case.
                    if (table.Count > 0)
                    {
                        //NOTE : Pour les groupes de profils la recherche de la matière est coûteuse, on la charge une seule fois
                        if (materials == null)
                            materials = Material_Factory.GetAll();
                        if (profiles == null)
                            profiles = Profile_Factory.GetAll();
                    }

                    foreach (Part_Row row in table)
                    {
                        // Returning here skips the save of the current batch and the @CHECKPRF
                        // reset below. Batches already saved stay saved.
                        if (this.Cancel)
                        {
                            OnLog(LogEventType.Warning, $"{this.Text} interrompu", string.Empty);
                            OnCancelled();
                            return;
                        }

                        // Counts every row reached, including rows whose analysis fails, against
                        // NbTotal, which is the number of distinct ids found.
                        base.NbProcessed++;
                        OnProgressChanged(-1, string.Empty);
                        try
                        {
                            this.Analyse(row, materials, profiles);
                        }
                        catch (Exception ex)
                        {
                            // A failing part is recorded and the loop moves on, so one bad part
                            // does not stop the rest. Changes already made to other rows of the
                            // batch are still saved below.
                            errors.Add(ex);
                        }
                    }

                    // Each batch is saved on its own database object. A failed save is recorded
                    // and the next batch still runs, but the run then no longer counts as fully
                    // successful.
                    try
                    {
                        db.Save();
                    }
                    catch (Exception ex)
                    {
                        bGroupeFabOk = false;
                        errors.Add(ex);
                    }

                    // Forces a collection after each batch so that the batch's table and database
                    // object can be reclaimed before the next batch is loaded.
                    System.GC.Collect();
                    System.GC.Collect();
                }

                #region On réinitialise l'appel pour la prochaine fois.

                // Only a general run resets @CHECKPRF to 0, and only when every batch saved.
                // Errors from Analyse do not clear bGroupeFabOk, so parts that failed analysis
                // still let the setting be reset.
                if (this.mode != UsageMode.Selection)
                {
                    if (bGroupeFabOk)
                    {
                        Param_Table paramTable = Param_Factory.GetParam(CurrentCompany.ID, "@CHECKPRF");
                        paramTable.GetFirst().SetValParam(0);
                        paramTable.FactorySave();
                    }
                }

                if (this.verrouPris)
                {
                    if (this.verrou != null)
                        this.verrou.Delete();
                    this.verrouPris = false;
                }

                if (errors.Count > 0)
                {
                    // The collected errors are thrown together so the outer catch logs them and
                    // aborts the run, even though the other parts were processed and saved.
                    throw new AggregateException(errors);
                }
                #endregion
            }
            catch (Exception ex)
            {
                OnLog(ex, "Erreur lors du recalcul du groupe de profil");
                OnAborted(ex);
            }
            finally
            {
                if (this.verrouPris)
                {
                    if (this.verrou != null)
                        this.verrou.Delete();
                    this.verrouPris = false;
                }
            }
        }

        /// <summary>
        /// Analyse les données pour voir si le groupe profil doit être modifié.
        /// </summary>
        /// <param name="row">Ligne à analyser.</param>
        /// <param name="material_Table">Tables des matières.</param>
        /// <param name="profile_Table">Table des profiles.</param>
        private void Analyse(Part_Row row, Material_Table material_Table, Profile_Table profile_Table)
        {
            if (row == null)
                throw new ArgumentNullException(nameof(row));

            if (material_Table == null)
                throw new ArgumentNullException(nameof(material_Table));

            if (profile_Table == null)
                throw new ArgumentNullException(nameof(profile_Table));

            // Both lists are replaced on every call, so tasks from an earlier analysis of the same
            // row are never carried over.
            row.BradavanUsi = new List<int>();
            row.BradavanUsiNotMachine = new List<int>();

            DataRow[] temp = row.DataRow.GetChildRows("PartTask");
            for (int i = 0; i < temp.Length; i++)
            {
                DataRow task = temp[i];
                // Every task goes into BradavanUsi. Tasks with RmpTss equal to 1 are also added to
                // BradavanUsiNotMachine. A missing RmpTss value reads as 0.
                if (task["RmpTss"].ToInt32(0) == 1)
                    row.BradavanUsiNotMachine.Add(Convert.ToInt32(task["UsiId"]));

                row.BradavanUsi.Add(Convert.ToInt32(task["UsiId"]));
            }

            try
            {
                // The profile group is computed from the part's profile row and its weight, both
                // looked up in the shared tables.
                row.SetGrpProfil(groupeProfilDataSet, profile_Table.FindPrimaryKey(row.PRF_ID), row.GetWeightForProfilGroup(profile_Table, material_Table), false, true);
            }
            catch (Exception ex)
            {
                // The part's code and name are wrapped with the original exception, so the
                // aggregated report shows which part failed.
                string a = string.Format("Impossible de dterminer le groupe profil.\r\nCode Fab : {1} - {2}", Traduction.TradWord("Erreur a"), row.COM_NAM, row.PCE_NAM);
                throw new CheckProfileGroupException(this.Text, a, ex);
            }
            finally
            {
                // Runs whether the group was set or not, so every analysed row has its manager
                // disposed.
                row.DisposeManager();
            }
        }
    }

    /// <summary>
    /// <see cref="Exception"/> déterminant l'état de la pièce en cours de calcul du groupe de profils
    /// </summary>
    public class CheckProfileGroupException : BaseException
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CheckProfileGroupException"/>
        /// </summary>
        /// <param name="title">Titre de l'erreur</param>
        /// <param name="message">Message de l'erreur</param>
        /// <param name="innerException">Exception d'origine</param>
        public CheckProfileGroupException(string title, string message, Exception innerException) : base(title, message, null, ExceptionType.Error, innerException) 
            //TradMessage : false --> Message non traduit.
            //TradMessageTitle : true --> Titre de l'erreur traduit.
            => (base.TradMessageTitle, base.TradMessage) = (true, false);
    }
    #endregion
}
