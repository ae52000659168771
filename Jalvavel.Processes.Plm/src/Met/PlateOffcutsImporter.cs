namespace Jalvavel.Processes.Plm.Met
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using Solrozo.Base.Model;
    using NormeLin.Base.Equivalence;
    using NormeLin.Base.MaterialEquality;
    using NormeLin.Base.PlateScrap;
    using NormeLin.Base.Profile;
    using NormeLin.Plm.NestBar;
    using NormeLin.Plm.Nestdet;
    using NormeLin.Plm.Neststk;
    using NormeLin.Plm.Plate_Offcut;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Tools;
    using NormeLin.Base.Lock;

    /// <summary>
    ///     Processus d'import de l'intitulé de chutes.
    /// </summary>
    public partial class PlateOffcutsImporter : ApplicationProcess
    {
        /// <summary>
        /// Table des dimensions de chutes réutilisables
        /// </summary>
        private PlateScrap_Table plateScrapTable;

        /// <summary>
        ///     Stocks de chutes existants
        /// </summary>
        private Neststk_Table plateOffcutStocks;

        /// <summary>
        ///     Table des pièces du débit
        /// </summary>
        private NestBar_Table nestBarTable;

        /// <summary>
        ///     Export link
        /// </summary>
        private int lnkIdExport;

        /// <summary>
        ///     The DT geststock
        /// </summary>
        private DataTable dtGestStock;

        /// <summary>
        ///     Table des équivalences platines
        /// </summary>
        private Equivalence_Table materialEquivalences;

        /// <summary>
        ///     Table des équivalences profilés
        /// </summary>
        private Equivalence_Table profileEquivalences;

        /// <summary>
        ///     Chutes à importer
        /// </summary>
        private PlateOffcut_Table plateOffcutsToImport;

        /// <summary>
        ///     Liste complète des profilés
        /// </summary>
        private Profile_Table profiles;

        /// <summary>
        ///     Indique si le multi-matière est utilisé côté MET
        /// </summary>
        private bool isMultiMaterial;

        /// <summary>
        ///     Catégories des profilés à charger
        /// </summary>
        private Profile_Category[] profileCategories;

        /// <summary>
        ///     Numéro du fabjob
        /// </summary>
        private int nestingId;

        /// <summary>
        ///     Numéro du bon de nesting
        /// </summary>
        private int nesBon;

        /// <summary>
        ///     Matières des chutes à importer
        /// </summary>
        private List<MaterialData> materialDataToProcess;

        /// <summary>
        ///     Table des pièces originelles
        /// </summary>
        private Nestdet_Table nestdetTable;

        /// <summary>
        ///     Table des stocks d'un bon de nesting
        /// </summary>
        private Neststk_Table nestDorrevikTable;

        /// <summary>
        ///     Indique si l'on doit prendre les chutes de soi même ?
        /// </summary>
        private bool canImportSelfOffcuts;

        /// <summary>
        ///     Liste des équivalences de matières
        /// </summary>
        private readonly NormeLin.Base.MaterialEquality.MaterialEqualityList bradavanMaterialEquality = new NormeLin.Base.MaterialEquality.MaterialEqualityList(null);

        /// <summary>
        /// Code du fabjob
        /// </summary>
        private int mefId;

        /// <summary>
        ///     Contient la liste des stocks lockées
        /// </summary>
        private LockRequete lockRequete;

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public override string Name
        {
            get
            {
                return "PlateOffcutsImporter";
            }
        }

        /// <summary>
        /// Gets the text.
        /// </summary>
        public override string Text
        {
            get
            {
                return "Met Offcut Importer Process";
            }
        }

        /// <summary>
        ///     Gets or sets the ID du nesting.
        /// </summary>
        public int NestingId
        {
            get
            {
                return this.nestingId;
            }

            private set
            {
                this.nestingId = value;
            }
        }

        /// <summary>
        ///     Gets or sets the N° Bon de nesting.
        /// </summary>
        public int NesBon { get { return this.nesBon; } private set { this.nesBon = value; } }

        /// <summary>
        ///     Gets or sets the material data to process.
        /// </summary>
        /// <value>The material data to process.</value>
        public List<MaterialData> MaterialDataToProcess
        {
            get
            {
                return this.materialDataToProcess;
            }

            private set
            {
                this.materialDataToProcess = value;
            }
        }

        /// <summary>
        ///     Gets or sets the nestdet table.
        /// </summary>
        /// <value>The nestdet table.</value>
        public Nestdet_Table NestdetTable
        {
            get
            {
                return this.nestdetTable;
            }

            private set
            {
                this.nestdetTable = value;
            }
        }

        /// <summary>
        ///     Gets or sets the neststk table.
        /// </summary>
        /// <value>The neststk table.</value>
        public Neststk_Table NestDorrevikTable
        {
            get
            {
                return this.nestDorrevikTable;
            }

            private set
            {
                this.nestDorrevikTable = value;
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether this instance can import self offcuts.
        /// </summary>
        /// <value><c>true</c> if this instance can import self offcuts; otherwise, <c>false</c>.</value>
        public bool CanImportSelfOffcuts { get { return this.canImportSelfOffcuts; } set { this.canImportSelfOffcuts = value; } }

        /// <summary>
        ///     Gets les matières.
        /// </summary>
        public MaterialEqualityList BradavanMaterialEquality
        {
            get
            {
                return this.bradavanMaterialEquality;
            }
        }

        /// <summary>
        ///     Gets or sets the export LNK id.
        /// </summary>
        public int LnkIdExport
        {
            get
            {
                return this.lnkIdExport;
            }

            set
            {
                this.lnkIdExport = value;
            }
        }

        /// <summary>
        ///     Gets or sets the gest stock.
        /// </summary>
        /// <value>The dt gest stock.</value>
        public DataTable DtGestStock
        {
            get
            {
                return this.dtGestStock;
            }

            set
            {
                this.dtGestStock = value;
            }
        }

        /// <summary>
        ///     Gets the fabjob identifier.
        /// </summary>
        /// <value>The fabjob identifier.</value>
        public int MefId
        {
            get
            {
                return this.mefId;
            }

            private set
            {
                this.mefId = value;
            }
        }

        /// <summary>
        /// Permet de recevoir les stocks vérouillés en écriture
        /// </summary>
        public LockRequete LockRequete
        {
            get
            {
                return this.lockRequete;
            }

            private set
            {
                this.lockRequete = value;
            }
        }

        /// <summary>
        ///     Importe la chute dans les stocks du nesting
        /// </summary>
        /// <param name="row">Chute à importer</param>
        private void ImportOffcut(PlateOffcut_Row row)
        {
            var infosStock = default(Neststk_Row);

            infosStock = new Neststk_Row(this.NestDorrevikTable.GetTable());

            infosStock.NES_ID = this.NestingId;
            infosStock.MAT_ID = row.MAT_ID;

            // A PLO_REUSABLE value above 1 makes the line type 3 unless multi-material is on;
            // otherwise it is type 9. The type set here affects the duplicate check below.
            if (row.PLO_REUSABLE.ToInt32() > 1 && !this.isMultiMaterial)
            {
                infosStock.NST_TYP = 3;
            }
            else
            {
                infosStock.NST_TYP = 9;
            }

            infosStock.NST_QTY = row.AVAILABLE_QTY;
            infosStock.NST_FILENAME = row.PLO_NAM + ".sl";
            infosStock.NST_CST = row.PLO_CST;
            infosStock.NST_WDT = row.PLO_WDT;
            infosStock.NST_GUID = row.PLO_NAM;
            infosStock.PLO_PDS = row.PLO_PDS;
            infosStock.NST_LEN = row.PLO_LEN;
            infosStock.PLO_ID = row.PLO_ID;
            infosStock.PRF_A = row.PRF_A;
            infosStock.TRT_ID = row.TRT_ID;
            infosStock.NST_UNI = (int)Param.Unite;
            infosStock.PRF_ID = row.PRF_ID;

            // A material id of 0 skips the compatibility check, so an offcut without a material is
            // always kept.
            if (infosStock.MAT_ID.ToInt32() != 0 && !this.IsMaterialCompatible(infosStock.MAT_ID.ToInt32()))
            {
                this.OnLog(LogEventType.Debug, "La matière de la chute n'est pas compatible avec le nesting, elle n'est pas importée.", "");
                return;
            }

            // When the offcut is linked to a bar already on this nesting, details from that bar
            // are copied onto the new stock line. Quantities the bar already holds in stock are
            // handled depending on the multi-material setting.
            if (this.nestBarTable is object && this.nestBarTable.Count > 0)
            {
                if (row["BAR_ID"].IsNullOrDbNull() == false && row["BAR_ID"].ToInt32() > 0)
                {
                    var matchFound = (from p in this.nestBarTable
                                      where p.BAR_ID.ToInt32() == row["BAR_ID"].ToInt32()
                                      select p).FirstOrDefault();

                    if (matchFound is object)
                    {
                        // Il existe une pièce sur ce plan
                        if (matchFound.ContainProperty("GES_DORREVIK_QTY") && matchFound["GES_DORREVIK_QTY"].ToInt32() > 0)
                        {
                            // Vérification des stocks existants
                            if (this.isMultiMaterial == false)
                            {
                                // Without multi-material, the quantity is not reduced here; the
                                // line is forced to type 3 instead, which lets the duplicate check
                                // below drop it.
                                infosStock.NST_TYP = 3;
                            }
                            else
                            {
                                // With multi-material, the quantity already held in stock for this
                                // bar is deducted. The result can be negative if GES_DORREVIK_QTY
                                // exceeds AVAILABLE_QTY.
                                infosStock.NST_QTY = infosStock.NST_QTY.ToInt32() - matchFound["GES_DORREVIK_QTY"].ToInt32();
                            }
                        }

                        // The bar's CST is only a fallback, used when the offcut's own CST is
                        // blank or whitespace.
                        if (row.PLO_CST.ToString().Trim() == string.Empty)
                        {
                            infosStock.NST_CST = matchFound["CST"];
                        }

                        infosStock.NST_CMT1 = matchFound["PIE_SUP"];
                        infosStock.NST_CMT2 = matchFound["PIE_INF"];
                        infosStock.NST_CMT3 = matchFound["PIE_MAT"];
                        infosStock.NST_ORD = matchFound["ORD"];
                    }
                }
            }

            // Type 9 lines are always added. A duplicate found by the profile and material lookup
            // only blocks lines of other types.
            if (this.IsDuplicateOffCut(infosStock.PRF_ID.ToInt32(), infosStock.MAT_ID.ToInt32()) && infosStock.NST_TYP.ToInt32() != 9)
            {
                this.OnLog(LogEventType.Debug, "La chute existe déjà dans les stocks : " + row.PLO_NAM.ToString(), "");
            }
            else
            {
                this.NestDorrevikTable.NewRow(infosStock);
                this.OnLog(LogEventType.Debug, "La chute a été importée : " + row.PLO_NAM.ToString(), "");
            }
        }

        /// <summary>
        ///     Vérifie si la matière de la chute est compatible avec les matières du nesting.
        /// </summary>
        /// <param name="matId">Id de la matière</param>
        /// <returns><c>true</c> if the material is compatible, <c>false</c> otherwise.</returns>
        private bool IsMaterialCompatible(long matId)
        {
            bool distinctMatId = default(bool);
            bool distinctMaterials = true;

            if (Param.MetDistinctMaterial)
            {
                // A material already used by a part of the nesting is accepted at once. Otherwise
                // the check falls through to the equivalence tables, material by material.
                if (this.NestdetTable.Select("MAT_ID = " + matId.ToString()).Length == 0)
                {
                    distinctMaterials = false;

                    foreach (int row in (from m in this.NestdetTable
                                         select m.MAT_ID.ToInt32()).Distinct())
                    {
                        // The filter matches any equivalence row where either the nesting material
                        // is the equivalent or the offcut material is the source. The two ids are
                        // not required to be on the same row.
                        string expressionString = string.Format("(MAT_EQUIV_ID = {0} OR MAT_ID = {1})", row, matId);

                        if (this.materialEquivalences.Select(expressionString).Length > 0)
                        {
                            // Matières equivalentes ok
                            distinctMatId = true;
                            return distinctMatId;
                        }
                        else if (this.BradavanMaterialEquality is object)
                        {
                            var bradavan = this.BradavanMaterialEquality.Find(row.ToInt32());

                            if (bradavan.BradavanMaterialId.IndexOf(matId.ToInt32()) < 0)
                            {
                                // When the equality list has no entry containing this material,
                                // the next nesting material is tried. If every material fails,
                                // false is returned.
                                continue;
                            }
                            else
                            {
                                // Equiv ok
                                distinctMatId = true;
                                return distinctMatId;
                            }
                        }
                    }
                }
            }

            // With Param.MetDistinctMaterial off, every material is compatible.
            return distinctMaterials;
        }

        /// <summary>
        ///     Vérifie la demande d'arret du processus.
        /// </summary>
        /// <returns>
        ///     La valeur de la propriété Cancel si aucun appel à OnCancelled n'a été
        ///     effectué, False sinon.
        /// </returns>
        private bool IsCancelled()
        {
            // OnCancelled is raised every time this is called while Cancel is set. Callers must
            // therefore stop right after the first true result.
            if (!this.Cancel)
            {
                return false;
            }
            else
            {
                this.OnLog(LogEventType.Warning, this.Text + " Process canceled.", "");
                this.OnCancelled("");
                return true;
            }
        }

        /// <summary>
        ///     Vérifie si la chute à importer existe déjà
        /// </summary>
        /// <param name="prfId">Id du profilé</param>
        /// <param name="matId">Id de la matière</param>
        /// <returns><c>true</c> if the offcut already exists; otherwise, <c>false</c>.</returns>
        private bool IsDuplicateOffCut(int prfId, int matId)
        {
            // With multi-material on, every offcut counts as a duplicate, since the same stock may
            // exist under several materials. Otherwise the stock management table is only searched
            // when an export link is set.
            bool isDuplicateOffCut = this.isMultiMaterial;         // N'a plus aucun sens en matière multiple  on peut avoir le meme stock sur plusieurs matières !

            if (isDuplicateOffCut == false && this.LnkIdExport > 0)
            {
                if (this.DtGestStock is object)
                {
                    isDuplicateOffCut = this.DtGestStock.Select("PRF_ID = " + prfId.ToString() + " AND MAT_ID=" + matId.ToString()).Length > 0;
                }
            }

            return isDuplicateOffCut;
        }

        /// <summary>
        ///     Charge les données.
        /// </summary>
        private void LoadData()
        {
            int fabJobId = default;
            this.NbProcessed = 0;
            this.materialEquivalences = Equivalence_Factory.GetEquivMaterialForFabjob(this.MefId);
            this.profileEquivalences = Equivalence_Factory.GetEquivProfileForFabjob(this.MefId);
            this.profiles = Profile_Factory.GetByCategories(this.profileCategories);
            this.plateScrapTable = PlateScrap_Factory.GetByCpyId(CurrentCompany.ID);
            fabJobId = NestingId;
            // Stock lines from other nestings are loaded here so that offcut quantities already
            // used elsewhere can be deducted during the run.
            this.plateOffcutStocks = Neststk_Factory.GetAllPlateOffcuts(CurrentCompany.ID, true, fabJobId);
            this.nestBarTable = NestBar_Factory.GetPlatesWithDorrevikInfos(CurrentCompany.ID, fabJobId);
        }

        /// <summary>
        ///     Méthode permettant d'importer les chutes existantes
        /// </summary>
        /// <param name="param">Paramètres RUN</param>
        protected override void OnRun(RunParam<object, object> param)
        {
            this.OnLog(LogEventType.Information, this.Text + " Process Start.", "");
            this.OnStarted(Traduction.TradWord("Démarrage du processus..."));

            try
            {
                this.OnInitializing(Traduction.TradWord("Initialisation du processus..."));

                this.LoadData();

                // An empty list only logs a warning and returns without calling OnCompleted. A
                // null list throws, which the catch below turns into OnAborted.
                if (this.MaterialDataToProcess is object)
                {
                    if (this.MaterialDataToProcess.Count == 0)
                    {
                        this.OnLog(LogEventType.Warning, "Matériaux à importer non renseignés.", "");
                        return;
                    }
                    else
                    {
                        this.OnLog(LogEventType.Debug, "Matériaux à importer : " + string.Join("\r\n", from md in this.MaterialDataToProcess
                                                                                                       select string.Format("{0}", md)), "");
                    }
                }
                else
                {
                    // This exception is caught by the handler below, so it ends the run as aborted
                    // rather than propagating.
                    throw new ArgumentNullException("Matériau(x) à importer non renseigné(s)");
                }

                // With no offcuts to import, the run still completes normally.
                if (this.plateOffcutsToImport is object && this.plateOffcutsToImport.Count > 0)
                {
                    this.NbProcessed = 0;
                    this.OnProgressChanged(-1, Traduction.TradWord(this.Text), null);
                    this.NbTotal = this.plateOffcutsToImport.Count;
                    var transfertedList = new List<PlateOffcut_Row>();

                    foreach (PlateOffcut_Row row in this.plateOffcutsToImport)
                    {
                        if (this.IsCancelled())
                        {
                            return;
                        }

                        // Chute réutilisable
                        if (PlateScrap_Factory.IsReusableScrap(this.plateScrapTable, row.PLO_LEN.ToDouble(), row.PLO_WDT.ToDouble(), row.PRF_A.ToDouble()))
                        {
                            // Liste des épaisseurs de profilés de la chute
                            var profileThicknesses = new List<double>();

                            profileThicknesses.Add(row.PRF_A.ToDouble());

                            // Profiles declared equivalent to the offcut's profile add their own
                            // thickness as candidates. The offcut's own thickness stays first, so
                            // it wins when several candidates match.
                            foreach (int prf_id in this.profileEquivalences.Where(p => p.PRF_ID_EQUIV.ToInt32() == row.PRF_ID.ToInt32()).Select(p => p.PRF_ID.ToInt32()))
                            {
                                if (this.profiles.Any(p => p.PRF_ID.ToInt32() == prf_id))
                                {
                                    profileThicknesses.Add(this.profiles.First(p => p.PRF_ID.ToInt32() == prf_id).PRF_A.ToDouble());
                                }
                            }

                            // Recherche de toutes les chutes qu'on doit sortir du stock Avail_Qty
                            foreach (double prf_A in profileThicknesses)
                            {
                                // A thickness is kept when it lies strictly within
                                // Param.ProfileThicknessTolerance of one of the requested material
                                // thicknesses. If no thickness matches, the offcut is neither
                                // updated nor queued.
                                if (MaterialDataToProcess.Exists(md => System.Math.Abs(prf_A - md.Thickness) < Param.ProfileThicknessTolerance))
                                {
                                    // Comptabilisation des stocks déjà utilisés
                                    var entities = this.plateOffcutStocks.Where(po => po.PLO_ID.ToInt32() == row.PLO_ID.ToInt32() && po.NST_GUID.ToStringValue() == row.PLO_NAM.ToString() && System.Math.Round(po.PRF_A.ToDouble() - row.PRF_A.ToDouble()) < Param.ProfileThicknessTolerance && po.NST_LEN.ToDouble() == row.PLO_LEN.ToDouble() && po.NST_WDT.ToDouble() == row.PLO_WDT.ToDouble() && po.NES_ID.ToInt32() != this.NestingId).ToList();

                                    if (entities.Count > 0)
                                    {
                                        // When earlier uses exist, their NST_USED_QTY values are
                                        // summed and taken from PLO_QTY with no floor at zero. For
                                        // example, PLO_QTY 5 with uses of 3 and 4 gives -2.
                                        // PLO_USED_QTY is ignored in this branch.
                                        row.AVAILABLE_QTY = row.PLO_QTY.ToDouble() - entities.Sum(po => po.NST_USED_QTY.ToInt32());
                                    }
                                    else
                                    {
                                        // With no earlier use in another nesting, the offcut's own
                                        // used quantity is deducted and the result is clamped at
                                        // zero. For example, 5 - 7 gives 0.
                                        row.AVAILABLE_QTY = System.Math.Max(0, row.PLO_QTY.ToDouble() - row.PLO_USED_QTY.ToDouble());
                                    }

                                    var stockType = StockType.Remnant;

                                    if (!this.isMultiMaterial && row.PLO_REUSABLE.ToInt32() > 1)
                                    {
                                        stockType = StockType.Scrap;
                                    }

                                    // The format string uses only placeholders 0 to 3, so the last
                                    // argument (the offcut width) is never used. Placeholder 2
                                    // receives the matched thickness and is compared with NST_WDT.
                                    // The file name is matched with a leading '*' wildcard so that
                                    // the ".sl" suffix set by ImportOffcut is not part of the
                                    // pattern.
                                    string filterExpression = string.Format("NST_TYP = {0} AND NST_FILENAME = '*{1}' AND NST_WDT = {2} AND NST_LEN = {3}", (int)stockType, StringFunctions.StringToRowFilter(row.PLO_NAM.ToString()), prf_A, row.PLO_LEN.ToDouble(), row.PLO_WDT.ToDouble());

                                    Neststk_Row[] array = this.NestDorrevikTable.Select(filterExpression);
                                    this.OnLog(LogEventType.Information, "Filtre de recherche du stock : {0}", filterExpression);

                                    if (array is null || array.Length == 0)
                                    {
                                        transfertedList.Add(row);
                                    }
                                    else
                                    {
                                        // Update
                                        if (array[0].NST_QTY.ToInt32() < row.PLO_QTY.ToInt32())
                                        {
                                            array[0].NST_QTY = row.AVAILABLE_QTY.ToInt32();
                                            this.OnLog(LogEventType.Debug, "Le stock " + row.PLO_NAM.ToString() + " est déjà présent dans les stocks, il est mis à jour au total : " + row.AVAILABLE_QTY.ToInt32(), "");
                                        }
                                    }

                                    // Only the first thickness that matches a wanted material is
                                    // processed. Later equivalent thicknesses for the same offcut
                                    // are skipped, so an offcut is never queued twice.
                                    break;
                                }
                            }
                        }
                        else
                        {
                            this.OnLog(LogEventType.Debug, "Le stock n'a pas les dimensions requises, il n'est pas importé : " + row.PLO_NAM.ToString(), "");
                        }

                        // NbProcessed is increased inside the message, so the status shows 1-based
                        // progress out of NbTotal.
                        this.OnProgressChanged(
                            -1,
                            string.Format("Création des chutes en cours... {0} Statut : [{1}/{2}]", row.PLO_NAM.ToString(), ++this.NbProcessed, this.NbTotal),
                            null);
                    }

                    // Only offcuts with no matching stock line are locked, and they are imported
                    // only if the lock succeeds. If the lock fails, none of them are imported and
                    // nothing is logged about it.
                    this.LockRequete = new LockRequete("PlateOffcut", transfertedList.Select(plate => plate.PLO_ID.ToInt32()), this.Name);

                    if (this.LockRequete.Add(true))
                    {
                        transfertedList.ForEach(plate => this.ImportOffcut(plate));
                    }
                }

                this.OnLog(LogEventType.Information, this.Text + " Process End.", "");
                this.OnCompleted(Traduction.TradWord("Terminé"));
            }
            catch (Exception ex)
            {
                this.OnLog(ex, "An error has occurred during " + this.Text + " process.");
                this.OnAborted(ex);
            }
        }
    }
}
