using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Part;
using ValvoNia.Cad.Cam;

namespace Jalvavel.Processes.Plm.DataChecker.Parts
{
    /// <summary>
    /// Re-calcul les profil des pièce en fonction du champ PRF_ID
    /// </summary>
    [ApplicationProcessDescription("Pieces", "Profil", true, true, null, null)]
    public class PartProfileChecker : DataCheckerProcess
    {
        #region Public Read/Write properties

        /// <summary>
        /// Nom de base de ce process
        /// </summary>
        public override string Name
        {
            get { return 96642.LCH(); }
        }

        /// <summary>
        /// Texte de ce process
        /// </summary>
        public override string Text
        {
            get { return 96661.LCH(); }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructeur
        /// </summary>
        public PartProfileChecker()
            : base()
        {

        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Wording d'analyse en cours
        /// </summary>
        private string GetWordingAnalysing()
        {
            return String.Format(96403.LCH(), this.NbProcessed, this.NbTotal);
        }

        #endregion

        #region OnRun

        /// <summary>
        /// Execute la procédure
        /// </summary>
        /// <param name="param">les paramètre du traitement</param>
        protected override void OnRun(RunParam<object, object> param)
        {
            #region Local

            // Description
            ApplicationProcessDescriptionAttribute description
                = ApplicationProcessTools.GetDescription(this.GetType());

            // Notifier que le traitement démarre
            OnStarted(String.Format(96417.LCH(),
                Traduction.TradWord(description.Category),
                Traduction.TradWord(description.DisplayName)));

            #endregion

            try
            {
                #region Local

                // Every numeric check below treats a difference of up to 0.01 as equal, so 12.004
                // against 12.0 passes while 12.02 against 12.0 is reported.
                double epsilon = .01;

                // Counts parts with at least one differing dimension, in both modes; it is the
                // figure shown in the analysis-only summary.
                int nbResultOk = 0;
                // Counts only parts rebuilt in update mode; always equals the parts counted in
                // nbResultOk when the mode is Update.
                int nbPartToFix = 0;
                // Never incremented here, so the update summary always shows zero for this
                // counter.
                int nbContourToFix = 0;

                //
                // Profil cache
                //
                Profile_Table profileTable = null;

                // Liste textuelle des anomalies trouvées
                List<string> compareInfoCollection;

                #endregion

                // Notifier que l'inisialisation démarre
                OnInitializing(Traduction.TradWord(96446.LCH()));

                // Liste de pièces à analyser
                PartList partList = PartList.GetBatchList(50);

                // Reccueillir le nombre de candidats
                base.NbTotal = partList.PartCount;

                // Passer en traitement
                foreach (PartIdBatch partIdBatch in partList)
                {
                    // On souhaite sortir du traitement?
                    if (this.Cancel)
                    {   // Log
                        this.OnLog(LogEventType.Warn,
                            ((ApplicationProcess<object, object>)this).Text + 
                            96325.LCH());

                        // Cancelled
                        this.OnCancelled(String.Empty);

                        // Sortir de suite
                        return;
                    }

                    // Les données à corriger
                    Part_Table partTable = Part_Factory.GetByIdList(partIdBatch);

                    // Une base pour contenir la table des pièce à corriger
                    SP_Database dataBase = null;

                    // Mode mise à jour?
                    if (this.Mode == DataCheckerMode.Update)
                    {   // Créer et charger la base avec la table à corriger
                        // The batch's part table is registered in this database so that saving the
                        // database at the end of the batch writes the rebuilt rows.
                        dataBase = new SP_Database();
                        dataBase.Add(partTable);
                    }
                    else
                    {   // Préparation de la cache des profils
                        // Reloaded for every batch, so each batch compares against the profile
                        // table as it stands at that moment; a null result stops the whole run
                        // through the catch below.
                        profileTable = Profile_Factory.GetAll();

                        // Contrôleur...
                        if (profileTable == null) throw new ArgumentNullException(96360.LCH());
                    }

                    //
                    // Preparation du Cam3D
                    // - La table Part
                    // - Niveau Limit car normalement on ne doit travailler que sur les profilées
                    // - Origine de la table des outils = ToolingsSource.Database
                    // - Mode = De base. Les pièces du lots sont les pièces à traiter.
                    //
                    Cam3DPartTableManager Cam3DPartTable = new Cam3DPartTableManager(partTable);

                    // Pour la mise à jour uniquement
                    if (this.Mode == DataCheckerMode.Update)
                        Cam3DPartTable.Context.Level = Cam3DUpdateLevel.Cam2DOuterContourCreation;
                    else    // En simple analyse
                        Cam3DPartTable.Context.Level = Cam3DUpdateLevel.Limit;

                    // Tooling data is taken from the database rather than from elsewhere, and only
                    // the parts of this batch are handled as the subset to process.
                    Cam3DPartTable.Context.ToolingsSource = Cam3DUpdateToolingsSource.Database;
                    Cam3DPartTable.Context.Mode = Cam3DUpdateMode.Subset;

                    // Charger les éléments nécessaires
                    Cam3DPartTable.Load();

                    // Boucler sur les pièces présentes dans la table chargée
                    foreach (Part_Row partRow in partTable)
                    {
                        // In update mode the profile comes from the Cam3D context so the rebuild
                        // works on the same row the context will write; in analysis mode it comes
                        // from the cache loaded for this batch.
                        Profile_Row profileRow;
                        if (this.Mode == DataCheckerMode.Update)
                        {   // Récupérer le profil de la pièce via le contexte Cam3D
                            // If the part's profile id is not in the context table, the result is
                            // expected to be null and the part is skipped, but it still counts as
                            // processed.
                            profileRow = Cam3DPartTable
                                .Context.GetTable(Cam3DUpdateContextSource.Profile)
                                .Rows.Find(partRow.PRF_ID).ToSpRow<Profile_Row>();
                        }
                        else
                        {   // Reccueillir le contour présent dans la cache
                            // A part whose profile id is not in the cache gives null here and is
                            // skipped without being reported as out of date.
                            profileRow = profileTable.FindPrimaryKey(partRow.PRF_ID);
                        }

                        // Before checking, the profile must exist!
                        if (profileRow != null)
                        {
                            #region Profile vs. CAM

                            // Reccueillir le contour CAM
                            CCam cam = partRow.GetManager(false).Cam;

                            // Doit être un CAM à Croupière dont le Profil est bien trouvé
                            if (cam != null && 
                                cam.type == CamEntitee.ProfileCroupiere)
                            {
                                // Liste des choses à comparer
                                List<CompareInfo> compareInfoList = new List<CompareInfo>();

                                // La liste des choses à comparer
                                #region CompareInfo List
                                compareInfoList.Add(new CompareInfo(96357.LCH(),
                                    () =>
                                    {
                                        // Category is compared directly with no tolerance, so any
                                        // category change counts as an anomaly.
                                        return cam.Shape.Category ==
                                            profileRow.PRF_CAT.ToProfileCategory();
                                    }));
                                compareInfoList.Add(new CompareInfo(96377.LCH(),
                                    () =>
                                    {
                                        // A missing profile value is read as 0, so a CAM dimension
                                        // above 0.01 paired with an empty profile field is
                                        // reported.
                                        return Math.Abs(cam.Shape.H - profileRow.PRF_H.ToDouble(0)) <= epsilon;
                                    }));
                                compareInfoList.Add(new CompareInfo(96379.LCH(),
                                    () =>
                                    {
                                        return Math.Abs(cam.Shape.B - profileRow.PRF_B.ToDouble(0)) <= epsilon; ;
                                    }));
                                compareInfoList.Add(new CompareInfo(96381.LCH(),
                                    () =>
                                    {
                                        return Math.Abs(cam.Shape.C - profileRow.PRF_C.ToDouble(0)) <= epsilon; ;
                                    }));
                                compareInfoList.Add(new CompareInfo(96383.LCH(),
                                    () =>
                                    {
                                        // This dimension A check appears twice in the list with
                                        // the same label, so a mismatch on A adds that label twice
                                        // to the anomaly text.
                                        return Math.Abs(cam.Shape.A - profileRow.PRF_A.ToDouble(0)) <= epsilon;
                                    }));
                                compareInfoList.Add(new CompareInfo(96369.LCH(),
                                    () =>
                                    {
                                        // An E of 0 in the profile means "same as A": with PRF_A =
                                        // 8 and PRF_E empty, the CAM E is expected to be 8.
                                        var e = profileRow.PRF_E.ToDouble(0);
                                        if (e == 0)
                                            e = profileRow.PRF_A.ToDouble(0);

                                        return Math.Abs(cam.Shape.E - e) <= epsilon;
                                    }));
                                compareInfoList.Add(new CompareInfo(96371.LCH(),
                                    () =>
                                    {
                                        return Math.Abs(cam.Shape.R - profileRow.PRF_R.ToDouble(0)) <= epsilon;
                                    }));
                                compareInfoList.Add(new CompareInfo(96274.LCH(),
                                    () =>
                                    {
                                        return Math.Abs(cam.Shape.H1 - profileRow.PRF_H1.ToDouble(0)) <= epsilon;
                                    }));
                                compareInfoList.Add(new CompareInfo(98164.LCH(),
                                    () =>
                                    {
                                        return Math.Abs(cam.Shape.B1 - profileRow.PRF_B1.ToDouble(0)) <= epsilon;
                                    }));
                                compareInfoList.Add(new CompareInfo(98073.LCH(),
                                    () =>
                                    {
                                        return Math.Abs(cam.Shape.C1 - profileRow.PRF_C1.ToDouble(0)) <= epsilon;
                                    }));
                                compareInfoList.Add(new CompareInfo(97282.LCH(),
                                    () =>
                                    {
                                        return Math.Abs(cam.Shape.A1 - profileRow.PRF_A1.ToDouble(0)) <= epsilon;
                                    }));
                                compareInfoList.Add(new CompareInfo(97304.LCH(),
                                    () =>
                                    {
                                        return Math.Abs(cam.Shape.E1 - profileRow.PRF_E1.ToDouble(0)) <= epsilon;
                                    }));
                                compareInfoList.Add(new CompareInfo(95170.LCH(),
                                    () =>
                                    {
                                        return Math.Abs(cam.Shape.R1 - profileRow.PRF_R1.ToDouble(0)) <= epsilon;
                                    }));
                                compareInfoList.Add(new CompareInfo(95173.LCH(),
                                    () =>
                                    {
                                        return Math.Abs(cam.Shape.R2 - profileRow.PRF_R2.ToDouble(0)) <= epsilon;
                                    }));
                                compareInfoList.Add(new CompareInfo(95192.LCH(),
                                    () =>
                                    {
                                        return Math.Abs(cam.Shape.Ex - profileRow.PRF_EX.ToDouble(0)) <= epsilon;
                                    }));
                                compareInfoList.Add(new CompareInfo(95195.LCH(),
                                    () =>
                                    {
                                        return Math.Abs(cam.Shape.Ey - profileRow.PRF_EY.ToDouble(0)) <= epsilon;
                                    }));
                                compareInfoList.Add(new CompareInfo(95198.LCH(),
                                    () =>
                                    {
                                        return Math.Abs(cam.Shape.Tr - profileRow.PRF_TR.ToDouble(0)) <= epsilon;
                                    }));
                                compareInfoList.Add(new CompareInfo(95185.LCH(),
                                    () =>
                                    {
                                        return Math.Abs(cam.Shape.Tr1 - profileRow.PRF_TR1.ToDouble(0)) <= epsilon;
                                    }));
                                compareInfoList.Add(new CompareInfo(95189.LCH(),
                                    () =>
                                    {
                                        return Math.Abs(cam.Shape.Prc - profileRow.PRF_PRC.ToDouble(0)) <= epsilon;
                                    }));
                                compareInfoList.Add(new CompareInfo(95206.LCH(),
                                    () =>
                                    {
                                        return Math.Abs(cam.Shape.Prc1 - profileRow.PRF_PRC1.ToDouble(0)) <= epsilon;
                                    }));
                                compareInfoList.Add(new CompareInfo(94859.LCH(),
                                    () =>
                                    {
                                        // Length and width are checked against the part row, not
                                        // the profile, because they belong to the part.
                                        return Math.Abs(cam.Shape.Length - partRow.PCE_LEN.ToDouble(0)) <= epsilon;
                                    }));
                                compareInfoList.Add(new CompareInfo(94850.LCH(),
                                    () =>
                                    {
                                        return Math.Abs(cam.Shape.Width - partRow.PCE_WDT.ToDouble(0)) <= epsilon;
                                    }));
                                compareInfoList.Add(new CompareInfo(96383.LCH(),
                                    () =>
                                    {
                                        return Math.Abs(cam.Shape.A - profileRow.PRF_A.ToDouble(0)) <= epsilon;
                                    }));
                                compareInfoList.Add(new CompareInfo(94855.LCH(),
                                    () =>
                                    {
                                        return Math.Abs(cam.Shape.Sect - profileRow.PRF_SEC.ToDouble(0)) <= epsilon;
                                    }));
                                compareInfoList.Add(new CompareInfo(94876.LCH(),
                                    () =>
                                    {
                                        // Unit is an exact enum comparison with the part's stored
                                        // unit.
                                        return cam.Shape.Unit ==
                                            partRow.PCE_UNI.ToEnumType<Unite>();
                                    }));
                                compareInfoList.Add(new CompareInfo(94864.LCH(),
                                    () =>
                                    {
                                        // Thickness is checked against the profile's A value, so
                                        // changing A affects both this check and the A check
                                        // above.
                                        return Math.Abs(cam.Shape.Thickness- profileRow.PRF_A.ToDouble(0)) <= epsilon;
                                    }));
                                #endregion CompareInfo List

                                // Anomalies trouvées
                                compareInfoCollection = new List<string>();

                                // Boucler pour comparer...
                                foreach (CompareInfo info in compareInfoList)
                                {
                                    // Every check runs even after a failure, so the log lists all
                                    // differing fields, not just the first.
                                    if (!info.Compare())
                                    {   // Archiver le nom de la info d'anomalie trouvée
                                        compareInfoCollection.Add(info.Name);
                                    }
                                }

                                // Compte rendu du log
                                if (compareInfoCollection.Count > 0)
                                {
                                    // Archiver le id
                                    nbResultOk++;

                                    // Mode update?
                                    if (Mode == DataCheckerMode.Update)
                                    {   // Mise à jour des info d'un profil dans les pièces
                                        // Material is looked up only in update mode, because the
                                        // weight rebuild needs it.
                                        Material_Row materialRow = Cam3DPartTable
                                            .Context.GetTable(Cam3DUpdateContextSource.Material)
                                            .Rows.Find(partRow.MAT_ID).ToSpRow<Material_Row>();

                                        // Info du profil
                                        cam.InitCam(profileRow.ToProfileCam(),
                                            Convert.ToDouble(partRow.PCE_LEN),
                                            Convert.ToDouble(partRow.PCE_WDT),
                                            (Unite)Convert.ToInt32(partRow.PCE_UNI), false);

                                        // Contour du profil
                                        cam.GenereContour(true);

                                        // Mettre à jour la table des pièces
                                        partRow.UpdateCam3DWithCam(cam, false);

                                        // Mise à jour des poids et des coût
                                        partRow.UpdateNetAndGrossWeight(profileRow, materialRow, null, false);

                                        // Périmètre des profils...
                                        if (profileRow != null)
                                        {
                                            // The perimeter is recomputed only for the one profile
                                            // category named by this key; the other categories
                                            // keep their stored perimeter.
                                            if (profileRow.PRF_CAT.ToString() == 94870.LCH())
                                            {
                                                partRow.CalcPerimetre();
                                            }
                                        }

                                        // Archiver
                                        nbPartToFix++;

                                        // Quelques détails
                                        OnWorking(String.Format(94888.LCH(),
                                            partRow.PCE_NAM.ToString().Trim(),
                                            94883.LCH()));
                                    }
                                    else
                                    {   // La pièce est fausse.
                                        // Analysis mode only reports the part; nothing is changed
                                        // and nothing is saved for it.
                                        OnLog(LogEventType.Info,
                                            String.Format(94887.LCH(),
                                            partRow.PCE_NAM.ToString().Trim(),
                                            Traduction.TradWord(94798.LCH()),
                                            String.Join(94807.LCH(), compareInfoCollection)));
                                    }
                                }
                            }
                            #endregion
                        }

                        // Notifier l'utilisateur de l'avancement
                        base.NbProcessed++;
                        // The total is not used as a percentage here; the message shows processed
                        // and total counts instead.
                        base.OnProgressChanged(-1, GetWordingAnalysing());

                    }
                    // La mise à jour
                    Cam3DPartTable.Update(true, true, false);

                    //Sauvegarder la table
                    if (this.Mode == DataCheckerMode.Update)
                    {
                        // dataBase is created only in update mode, so this save must stay guarded
                        // by the same mode test.
                        dataBase.Save();
                    }

                    // Disposed and metadata cleared per batch so memory stays bounded to one batch
                    // of parts at a time.
                    Cam3DPartTable.Dispose();

                    // Efface les tableau créés dans la boucle (pour éviter d'utiliser trop de mémoire)
                    partTable.ClearMetaData();

                }


                // Compte rendu
                if (base.Mode == DataCheckerMode.Update)
                {
                    // Reports the rebuilt part count and the outline counter alongside their
                    // translated labels.
                    base.OnWorking(string.Format(96110.LCH(),
                        nbPartToFix, Traduction.TradWord(96116.LCH()), nbContourToFix, Traduction.TradWord(96006.LCH())));
                }
                else
                {   // Uniquement ID
                    // In analysis mode only the count of out-of-date parts is reported.
                    base.OnWorking(String.Format(94818.LCH(),
                        nbResultOk, Traduction.TradWord(94657.LCH())));
                }

                // Notifier que le traitement est terminé
                this.OnCompleted(Traduction.TradWord(96017.LCH()));
            }
            catch (Exception ex)
            {   // Log
                // Any failure in any batch stops the rest of the run; batches already saved in
                // update mode stay saved.
                OnLog(ex, 96021.LCH() + this.Name + 96061.LCH());

                // Traitement non concluant
                OnAborted(ex);
            }
        }
        #endregion

        #region Classes

        /// <summary>
        /// Batch
        /// </summary>
        class PartIdBatch : HashSet<int> { }

        /// <summary>
        /// Classe de support qui va concrétiser la décomposition de la table des pièces à analyser en plusieurs batch,
        /// pelermettant ainsi d'alléger les contraintes mémoire lors de la création
        /// en même temps du CAM 2d et du Cam3d
        /// </summary>
        class PartList : List<PartIdBatch>
        {
            #region Public Read/Write properties

            /// <summary>
            /// Nombre total de pièce
            /// </summary>
            public int PartCount { get; private set; }

            #endregion

            #region Constructor

            /// <summary>
            /// Constructeur privé
            /// </summary>
            private PartList() : base() { }
            #endregion

            #region BatchList

            /// <summary>
            /// Reccueillir la liste des batchs
            /// </summary>
            /// <param name="maxBatchCount">Nombre maximum de ligne par batch</param>
            /// <returns>La liste des batch</returns>
            public static PartList GetBatchList(int maxBatchCount)
            {
                // Résultat
                PartList result = new PartList();

                // Ouverture de la query
                using (System.Data.Common.DbDataReader dataReader = Part_Factory.DataReaderGetPartForCurrentCompany())
                {
                    // Compter...
                    result.PartCount = 0;

                    // Manipulation des batch
                    PartIdBatch batch = null;

                    // Boucler...
                    while (dataReader.Read())
                    {   // On en arrive au batch
                        // A batch is opened lazily, so an empty reader gives an empty list and no
                        // empty trailing batch is ever added.
                        if (batch == null)
                        {   // Prépare un nouveau batch
                            batch = new PartIdBatch();

                            // Ajouter à la collection
                            result.Add(batch);
                        }

                        // Ajouter le id
                        batch.Add(dataReader[95411.LCH()].ToInt32(-1));

                        // Controleur pour le batch actuel
                        if (batch.Count >= maxBatchCount)
                        {   // Le batch actuel est fini
                            // Once a batch reaches the maximum it is closed; with 120 ids and a
                            // maximum of 50 the batches hold 50, 50 and 20.
                            batch = null;
                        }

                        // Pièce suivante...
                        result.PartCount++;
                    }
                }

                // ok
                return result;
            }

            #endregion
        }

        /// <summary>
        /// Classe pour représenter une paire de méthodes
        /// </summary>
        class CompareInfo
        {
            #region Public

            /// <summary>
            /// Delegate de la méthode
            /// </summary>
            /// <returns></returns>
            public delegate bool CopareHandler();

            #endregion Public

            #region Read-Only properties

            /// <summary>
            /// The method that "describe" and "unleash"
            /// </summary>
            private CopareHandler _compareHandler;

            /// <summary>
            /// Public read-only access to private cache field
            /// </summary>
            public string Name
            {
                get { return _name; }
            }
            private string _name = string.Empty;

            #endregion Read-Only properties

            #region Constructor

            /// <summary>
            /// Constructeur
            /// </summary>
            /// <param name="name">Nom de la chose à comparer</param>
            /// <param name="handler">Delegate de la methode</param>
            public CompareInfo(string name, CopareHandler handler)
            {
                // Static info
                if (String.IsNullOrWhiteSpace(name))
                    throw new ArgumentNullException(95338.LCH());

                // Name and handler are both required so every anomaly reported has a label and a
                // check to run.
                if (handler == null)
                    throw new ArgumentNullException(95349.LCH());

                // Cache
                _name = name;

                // Delegate
                _compareHandler = handler;
            }
            #endregion

            #region Public Methods

            /// <summary>
            /// Comparer les dimensions
            /// </summary>
            /// <returns>true si identiques</returns>
            public bool Compare()
            {
                // Call the method
                return _compareHandler();
            }
            #endregion Public Methods
        }
        #endregion
    }
}
