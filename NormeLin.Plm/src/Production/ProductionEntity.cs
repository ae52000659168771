namespace NormeLin.Plm.Production
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Cad;
    using NormeLin.Plm.Grp_Ws_Way;
    using NormeLin.Plm.NestBar;
    using NormeLin.Plm.Nestdet;
    using NormeLin.Plm.Neststk;
    using NormeLin.Plm.WsPath;
    using NormeLin.Plm.WSPARAM;

    /// <summary>
    /// Classe abstraite gérant une entité de production (Tube/Tole/NestBar/Assemblage/CarrierHelper)
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("DisplayName={this.DisplayName}")]
    public abstract partial class ProductionEntity : IDisposable
    {
        #region Membres privés

        /// <summary>
        /// Type d'entité à afficher à l'utilisateur
        /// Champs affecté par la propriété DisplayType
        /// </summary>
        protected string displayType = string.Empty;

        /// <summary>
        /// Champs affecté par la propriété <see cref="DisplayName"/>
        /// </summary>
        private string displayName = string.Empty;

        #endregion Membres privés

        /// <summary>
        /// Gestionnaire de calcul et d'affectation de temps de production pour cet objet et ses enfants
        /// </summary>
        private static IProcessingTimeCalculation timeCalculator;

        /// <summary>
        /// Indique qu'il est temporairement nécessaire de ne pas affecter le temps 
        /// calculé à cet objet ou ses enfants et laisser la valeur antérieure affectée
        /// </summary>
        private static bool suspendTimeCalc;

        /// <summary>
        /// Temps à envoyer au gestionnaire présentement ignoré
        /// Item1 = Args à passer au gestionnaire
        /// Item2 = Gestionnaire
        /// </summary>
        private static List<Tuple<ProcessingTimeCalculationArgs, IProcessingTimeCalculation>> lastArgs;

        #region Membres protegés

        /// <summary>
        /// Ligne de PRODUCTION_ENTITY
        /// </summary>
        protected Production_Entity_Row productionEntityRow;

        /// <summary>
        /// Table des itinéraires valides
        /// </summary>
        protected WayValid_Table wayValidTable;

        /// <summary>
        /// Table des itinéraires valides en mode simulateur
        /// </summary>
        protected WayValid_Table wayValidTable4Sim;

        /// <summary>
        /// Ligne attachée
        /// Ligne nestdetRowAttached correspondant à l'objet ProductionEntity
        /// </summary>
        protected Row rowAttached;

        /// <summary>
        /// Facade vers conteneur de données
        /// </summary>
        protected ProcessProductionData processProductionData;

        /// <summary>
        /// Lignes PeNestdet corespondant à cette entité
        /// </summary>
        protected List<PENestdetRow> bradavanPeNestdetRow;

        /// <summary>
        /// Liste des clés assemblage de la pièce
        /// </summary>
        protected List<NestdetGuid> bradavanKeyAssGuid;

        /// <summary>
        /// Liste des ws_id sur lesquels la pièce peut voyager
        /// </summary>
        protected List<int> wayFull;

        /// <summary>
        /// Liste des itinéraires avec erreur, le type <see cref="WayErrorMessage"/> contient le messgae d'erreur
        /// </summary>
        protected List<WayErrorMessage> wayError;

        /// <summary>
        /// Gamme réelle (sans substitution)
        /// </summary>
        protected List<int> bradavanActuallyWsPart;

        /// <summary>
        /// Ne pas prendre en compte l'affectation de rowAttached
        /// </summary>
        protected bool suspendAttachedChange;

        /// <summary>
        /// Liste des TOL_ID ayant exécuté une operation de Sous-Traitance seulement
        /// </summary>
        protected List<int> bradavanSubContractToolOnly;
        #endregion Membres protegés

        #region Constructeurs

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductionEntity"/> class.
        /// </summary>
        /// <param name="productionEntityRow">
        /// Row à partir de laquelle est créé la ProductionEntity
        /// </param>
        /// <param name="processProductionData">
        /// Référence vers le conteneur de données
        /// </param>
        public ProductionEntity(Production_Entity_Row productionEntityRow, ProcessProductionData processProductionData)
        {
            this.productionEntityRow = productionEntityRow;
            this.processProductionData = processProductionData;
            // Links the row back to this entity, so the row can reach its owning object.
            this.productionEntityRow.ProductionEntity = this;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductionEntity"/> class.
        /// </summary>
        /// <param name="productionEntityRow">
        /// Row à partir de laquelle est créé la ProductionEntity
        /// </param>
        /// <param name="row">
        /// Ligne de DataTable à affecter à l'objet.
        /// </param>
        /// <param name="processProductionData">
        /// Reférence vers le conteneur de données
        /// </param>
        public ProductionEntity(Production_Entity_Row productionEntityRow, Row row, ProcessProductionData processProductionData)
            : this(productionEntityRow, processProductionData)
        {
            // Assigned before SetDefaultValue, which may read the attached row to fill PDE_QTY,
            // PDE_NB_PART_UNI and PDE_BOO_NEED_CHECK.
            this.rowAttached = row;

            // A virtual call from the constructor: the derived override runs before the derived
            // constructor body.
            this.SetDefaultValue();
        }

        #endregion Constructeurs

        #region Méthodes abstraites

        /// <summary>
        /// Récupérer les valeur par défaut des champs PDE_QTY, PDE_NB_PART_UNI, PDE_BOO_NEED_CHECK
        /// </summary>
        protected abstract void SetDefaultValue();

        /// <summary>
        /// créer une opération de production pour une procédure
        /// </summary>
        /// <param name="processingRow">
        /// Ligne de Procédure Pour laquelle l'itinéraire est a tester
        /// </param>
        /// <param name="check">
        /// la procédure est elle accessible (opération à cocher)
        /// </param>
        /// <param name="way">
        /// itinéraire
        /// </param>
        /// <param name="bradavanToolingAlreadyDo">
        /// List of tooling already do
        /// </param>
        /// <returns>
        /// WsPath is valid if no error message 
        /// </returns>
        protected abstract bool CreateProcessingProdEntityForProcess(Processing_Row processingRow, bool check, int way, List<int> bradavanToolingAlreadyDo);

        /// <summary>
        /// Retourne la ligne attachée.
        /// </summary>
        /// <returns>
        /// Ligne attachée
        /// </returns>
        public abstract Row GetRowAttached();

        /// <summary>
        /// Permet de savoir si le fait d'aller sur la cellule destination necessite un
        /// changement d'itinéraire au niveau de l'objet ProductionEntity courant
        /// </summary>
        /// <param name="wsIdSrc">
        /// ws_id de la cellule de départ
        /// </param>
        /// <param name="wsIdDest">
        /// ws_id de la cellule de destination
        /// </param>
        /// <returns>
        /// </returns>
        public abstract bool NeedChangeWay(int wsIdSrc, int wsIdDest);

        /// <summary>
        /// Recupérer et créer les PE_NESTDET liés à l'objet.
        /// </summary>
        public abstract void GetListNestdetRow();

        /// <summary>
        /// Retourne le nom affichable de la ProductionEntity courant
        /// </summary>
        /// <returns>
        /// Nom affichable
        /// </returns>
        protected abstract string GetDisplayName();

        /// <summary>
        /// Retourner la longueur de l'objet
        /// </summary>
        /// <returns>
        /// Longuer de l'objet
        /// </returns>
        public abstract double GetLength();

        /// <summary>
        /// Retourner le poids de l'objet
        /// </summary>
        /// <returns>
        /// Poids de l'objet
        /// </returns>
        public abstract double GetWeight();

        #endregion Méthodes abstraites

        #region Propriétés

        /// <summary>
        /// Retourner le PDE_ID, ligne de PRODUCTION_ENTITY
        /// </summary>
        public object PDE_ID
        {
            get
            {
                return this.productionEntityRow.PDE_ID;
            }

        }

        /// <summary>
        /// Retourner le PDE_TYP, ligne de PRODUCTION_ENTITY
        /// </summary>
        public object PDE_TYP
        {
            get
            {
                return this.productionEntityRow.PDE_TYP;
            }

        }

        /// <summary>
        /// Retourner le PDE_KEY_1, ligne de PRODUCTION_ENTITY
        /// </summary>
        public object PDE_KEY_1
        {
            get
            {
                return this.productionEntityRow.PDE_KEY_1;
            }

        }

        /// <summary>
        /// Retourner le PDE_KEY_2, ligne de PRODUCTION_ENTITY
        /// </summary>
        public object PDE_KEY_2
        {
            get
            {
                return this.productionEntityRow.PDE_KEY_2;
            }

        }

        /// <summary>
        /// Lire la quantité de la production entity
        /// </summary>
        public object PDE_QTY
        {
            get
            {
                return this.productionEntityRow.PDE_QTY;
            }

            set
            {
                this.productionEntityRow.PDE_QTY = value;
            }
        }

        /// <summary>
        /// Lire le nombre de pièce sur l'unité
        /// </summary>
        public object PDE_NB_PART_UNI
        {
            get
            {
                return this.productionEntityRow.PDE_NB_PART_UNI;
            }

            set
            {
                this.productionEntityRow.PDE_NB_PART_UNI = value;
            }
        }

        /// <summary>
        /// Lire la si la production Entity nécessite un controle
        /// </summary>
        public virtual object PDE_BOO_NEED_CHECK
        {
            get
            {
                return this.productionEntityRow.PDE_BOO_NEED_CHECK;
            }

            set
            {
                this.productionEntityRow.PDE_BOO_NEED_CHECK = value;
            }
        }

        /// <summary>
        /// Lire le poids
        /// </summary>
        public object PDE_PDS
        {
            get
            {
                return this.productionEntityRow.PDE_PDS;
            }

            set
            {
                this.productionEntityRow.PDE_PDS = value;
            }
        }

        /// <summary>
        /// Retourner le type de ProductionEntity sous format affichable
        /// </summary>
        public string DisplayType
        {
            get
            {
                return this.displayType;
            }
        }

        /// <summary>
        /// Gets or sets Flag
        /// </summary>
        public bool Check
        {
            get
            {
                return this.productionEntityRow.Check;
            }

            set
            {
                this.productionEntityRow.Check = value;
            }
        }

        /// <summary>
        /// Retourner le nom de la pièce sous format affichable
        /// </summary>
        public string DisplayName
        {
            get
            {
                // GetDisplayName is called again on each read while it returns an empty string.
                if (this.displayName == string.Empty)
                {
                    this.displayName = this.GetDisplayName();
                }

                return this.displayName;
            }
        }

        /// <summary>
        /// Identifiant du poste de valeur CUT
        /// </summary>
        public virtual int WsIdCut
        {
            get
            {
                return this.wsIdCut;
            }

            set
            {
            }
        }

        /// <summary>
        /// Gets the production entity type.
        /// </summary>
        /// <value>The production entity type.</value>
        public ProductionEntityType ProductionEntityType
        {
            get
            {
                // A null or non-numeric PDE_TYP maps to the enum value 0.
                return (ProductionEntityType)this.productionEntityRow.PDE_TYP.ToInt32(0);
            }
        }

        /// <summary>
        /// Gets les itinéraires valide pour les postes de travails présent dans la gamme réelle de l'entité
        /// </summary>
        public WayValid_Table WayValidTable
        {
            get
            {
                // Built lazily once; in the new production mode only the first way is loaded and
                // no error codes are set here.
                if (this.wayValidTable == null)
                {
                    if (Param.NewProdMod)
                    {
                        this.LoadFirstWay();
                    }
                    else
                    {
                        // Construire la table wayValidTable contenant les chemins existants en origine si wayValidTableEmpty n'est pas null
                        this.BuildWayValidTable();

                        // Affecter le message d'erreur sur les itinéraires pour lesquels une erreur existe.
                        this.SetErrorWayValidTable();
                    }
                }

                return this.wayValidTable;
            }
        }

        /// <summary>
        /// Liste des itinéraire utilisable sur mode simulateur
        /// </summary>
        public WayValid_Table WayValidTable4Sim
        {
            get
            {
                // In the new production mode this table is never built here and may stay null.
                if (this.wayValidTable4Sim == null && !Param.NewProdMod)
                {
                    this.SetErrors4Sim();
                }

                return this.wayValidTable4Sim;
            }
        }

        /// <summary>
        /// Lister les ws_id de la route la plus courte de la production entité
        /// </summary>
        public List<int> BradavanActuallyWsPart
        {
            get
            {
                if (this.bradavanActuallyWsPart == null)
                {
                    this.bradavanActuallyWsPart = this.GetActuallyWsPart();
                }

                return this.bradavanActuallyWsPart;
            }

            set
            {
                this.bradavanActuallyWsPart = value;
            }
        }
        /// <summary>
        /// Gets BradavanSubContractTool
        /// </summary>
        public List<int> BradavanSubContractTool
        {
            get
            {
                return this.bradavanSubContractTool;
            }

            set
            {
                this.bradavanSubContractTool = value;
            }
        }
        /// <summary>
        /// Gets or sets Liste des itinéraire valide
        /// </summary>
        public List<int> WayFull
        {
            get
            {
                // In the new production mode the way lists are rebuilt on every read whenever
                // WayTestIsRequired says so; otherwise they are built once.
                if (this.wayError == null || (Param.NewProdMod && this.WayTestIsRequired()))
                {
                    this.BuildWayErrorFull();
                }

                return this.wayFull;
            }
        }

        /// <summary>
        /// Liste des itinéraires comprenant des messages d'erreur
        /// </summary>
        public List<WayErrorMessage> WayError
        {
            get
            {
                if (this.wayError == null || (Param.NewProdMod && this.WayTestIsRequired()))
                {
                    this.BuildWayErrorFull();
                }

                return this.wayError;
            }
        }

        /// <summary>
        /// Retourner la ligne PRODUCTION_ENTITY courante
        /// </summary>
        public Production_Entity_Row ProductionEntityRow
        {
            get
            {
                return this.productionEntityRow;
            }
        }

        /// <summary>
        /// Retourner la ligne de table attaché à l'objet production entity.
        /// Cela correspond à la ligne de table contenant les données spécifiques à cet objet.
        /// </summary>
        public Row RowAttached
        {
            get
            {
                if (this.rowAttached == null)
                {
                    this.rowAttached = this.GetRowAttached();
                }

                return this.rowAttached;
            }

            set
            {
                this.rowAttached = value;
            }
        }

        /// <summary>
        /// Retourner les lignes de PENestdet liés à l'objet
        /// </summary>
        public List<PENestdetRow> BradavanPENestdetRow
        {
            get
            {
                if (this.bradavanPeNestdetRow == null)
                {
                    this.GetListNestdetRow();
                }

                return this.bradavanPeNestdetRow;
            }
        }

        /// <summary>
        /// Lister les clés assemblage supportées par la production entity
        /// </summary>
        public List<NestdetGuid> BradavanKeyAssGUID
        {
            get
            {
                if (this.bradavanKeyAssGuid == null)
                {
                    this.GetListKeyAssGuid();
                }

                return this.bradavanKeyAssGuid;
            }
        }

        /// <summary>
        /// Lister les itinéraires indetique les substitution du production entity.
        /// </summary>
        public List<ProductionEntity> BradavanSubstitute
        {
            get
            {
                // An empty list triggers a new lookup on each read, so an entity with no
                // substitutes queries again every time.
                if (this.bradavanSubstitute.Count == 0)
                {
                    this.bradavanSubstitute = this.GetSubstitute();
                }

                return this.bradavanSubstitute;
            }
        }

        /// <summary>
        /// Retourner la longeur de l'objet
        /// </summary>
        public double Length
        {
            get
            {
                return this.GetLength();
            }
        }

        /// <summary>
        /// Retourner le poids de l'objet
        /// </summary>
        public double Weight
        {
            get
            {
                return this.GetWeight();
            }
        }
        #region Ajout champs en fonction des besoins

        /// <summary>
        /// Gets a value indicating whether le sens d'usinage
        /// A supprimer apres la mise à jour de la base de données (neststk / nestbar)
        /// </summary>
        public virtual int PDE_EXP
        {
            get
            {
                return 0;
            }

            set
            {
            }
        }
        #endregion Ajout champs en fonction des besoins

        /// <summary>
        /// Gets or sets un gestionnaire pour le calcul de temps
        /// </summary>
        public static IProcessingTimeCalculation TimeCalculator
        {
            get
            {
                return timeCalculator;
            }

            set
            {
                timeCalculator = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether less le temps calculé est affecté au gestionnaire courant
        /// </summary>
        public static bool SuspendTimeCalc
        {
            get
            {
                return suspendTimeCalc;
            }

            set
            {
                // Setting the same value again does nothing, so repeated resumes never replay
                // twice.
                if (suspendTimeCalc != value)
                {
                    suspendTimeCalc = value;
                    // On resume, every request queued while suspended is replayed in arrival order
                    // against the calculator that was current when it was queued, not the current
                    // one.
                    if (!suspendTimeCalc && lastArgs.Count > 0)
                    {
                        foreach (var posi in lastArgs)
                        {
                            posi.Item2.Calculate(posi.Item1);
                        }

                        // The queue is cleared only after all replays; if a Calculate call throws,
                        // the remaining and already replayed entries stay queued.
                        lastArgs.Clear();
                    }
                }
            }
        }

        /// <summary>
        /// Réception du message de demande de calcul de temps
        /// </summary>
        /// <param name="args">
        /// Argument à passer au gestionnaire
        /// </param>
        public static void CalculateTime(ProcessingTimeCalculationArgs args)
        {
            // With no calculator set, requests are dropped, not queued, even while suspended.
            if (TimeCalculator != null)
                if (suspendTimeCalc)
                    lastArgs.Add(new Tuple<ProcessingTimeCalculationArgs, IProcessingTimeCalculation>(args, TimeCalculator));
                else
                    TimeCalculator.Calculate(args);
        }
        #endregion Proprietés

        #region Méthodes publics

        /// <summary>
        /// Retourner la gamme réelle de la production entité
        /// </summary>
        public List<WayQuantity> ActuallyWay
        {
            get
            {
                return this.bradavanActuallyWay;
            }
        }

        /// <summary>
        /// Liste des TOL_ID ayant exécuté une operation de Sous-Traitance seulement
        /// </summary>
        public List<int> BradavanSubContractToolOnly
        {
            get
            {
                if (this.bradavanSubContractToolOnly == null)
                {
                    this.GetListSubContractToolOnly();
                }

                return this.bradavanSubContractToolOnly;
            }
        }

        #region Champs substituto

        /// <summary>
        /// Champs affecté par la propriété <see cref="ActuallyWay"/>
        /// </summary>
        protected List<WayQuantity> bradavanActuallyWay = new List<WayQuantity>();
        /// <summary>
        /// Poste de travail cup
        /// </summary>
        protected int wsIdCut = -1;
        /// <summary>
        /// Liste des itinéraires permettant la substituation.
        /// </summary>
        protected List<ProductionEntity> bradavanSubstitute = new List<ProductionEntity>();

        /// <summary>
        /// Liste des postes de travail
        /// </summary>
        protected List<int> bradavanWsWay = new List<int>();

        /// <summary>
        /// Liste des itinéraires des queues du TOL_ID => (WaySubContract) => BradavanSubContractTool
        /// </summary>
        protected List<int> bradavanSubContractTool = new List<int>();

        /// <summary>
        /// Confrontation d'objets chemins valides avec les itinéraires existant pour mise au point
        /// des chemins pouvant effectivement être affecté à l'objet.
        /// </summary>
        protected List<int> bradavanWayFull = new List<int>();
        #endregion Champs substituto
        #region Methodes ( Virtuals )

        /// <summary>
        /// Construire la liste des itinéraires valides et affecter les itinéraires origine
        /// à la table si cette dernière n'est pas null.
        /// </summary>
        protected virtual void BuildWayValidTable()
        {
            this.wayValidTable = new WayValid_Table(processProductionData.WayValidTableEmpty);
        }

        /// <summary>
        /// Charger la première route.
        /// </summary>
        /// <param name="wsId">
        /// Poste de travail par lequel le chemin doit passer en étant le premier
        /// </param>
        /// <param name="oneWay">
        /// Seul les chemins passant par le wsId demandé sont sélectionnés
        /// </param>
        protected virtual void LoadWayWs(string wsId, bool oneWay = false)
        {
        }
        /// <summary>
        /// Lister les marches finales ayant subi une sous-traitance
        /// </summary>
        protected virtual void GetListSubContractToolOnly()
        {
        }

        /// <summary>
        /// Charger la première route.
        /// </summary>
        protected virtual void LoadFirstWay()
        {
        }

        /// <summary>
        /// Supprimer les itinéraires ayant le message d'erreur
        /// </summary>
        public virtual void DeleteWayNotValid()
        {
        }

        /// <summary>
        /// Retourner la liste des clés assemblage
        /// </summary>
        protected virtual void GetListKeyAssGuid()
        {
            this.bradavanKeyAssGuid = new List<NestdetGuid>();
        }

        /// <summary>
        /// Creer le WayError
        /// </summary>
        protected virtual void BuildWayErrorFull()
        {
            this.wayError = new List<WayErrorMessage>();
            // Cleared rather than replaced, so callers holding the list see the rebuilt content.
            this.bradavanWayFull.Clear();

            if (this.wayValidTable != null)
            {
                // The full way list is the distinct GWW_WAY values of the valid table; with no
                // table built yet, it stays empty.
                foreach (var v in ((from n in this.wayValidTable select n.GWW_WAY).Distinct()).ToList())
                {
                    this.bradavanWayFull.Add(v.ToInt32());
                }
            }
        }

        /// <summary>
        /// Retourner la telle des itinéraires maximum pour un Production Entity
        /// </summary>
        /// <param name="wayListFilter">
        /// Liste d'itnéraires de filtrage ( Ex: itinéraire origine de l'élément contenant le production entity )
        /// </param>
        /// <param name="firstToolingIsCutAndMustBeInWay">
        /// Flag to indicate that if the first tooling is never a cutting indication saw etc that it must be in way
        /// Flag
        /// </param>
        /// <returns>
        /// Liste de liaison Itinéraire => NestdetRow
        /// </returns>
        public virtual HashSet<int> GetWayListMax(HashSet<int> wayListFilter, bool firstToolingIsCutAndMustBeInWay = true)
        {
            return null;
        }

        /// <summary>
        /// Retourner la liste des itinéraires
        /// </summary>
        /// <param name="wayListFilter">
        /// Vérifier que les itinéraires dans la DataTable soit de cette liste
        /// </param>
        /// <returns>
        /// Retourner la liste des itineraires
        /// </returns>
        public virtual HashSet<int> GetWayListMax4Sim(HashSet<int> wayListFilter)
        {
            return null;
        }

        /// <summary>
        /// Retourner le ProductionEntity correspondant à un CUT à un poste de travail
        /// </summary>
        /// <param name="wsIdCut">
        /// ws_id du poste de travail sur lequel l'opération de coupe va être faite
        /// </param>
        /// <param name="qty">
        /// quantité de ProductionEntityRow nécessitant une coupe separée
        /// autrement dit, une nouvelle liaison går ProductionEntityRow et pe_nestdetRow avec même nestdetRow
        /// </param>
        /// <param name="suspendComputing">
        /// Pour ne pas recalculer le mode de coupe en tenant compte des autres pe_nestdet existants
        /// </param>
        /// <param name="way">
        /// Identifier the itinerary to delete wsPath.
        /// </param>
        /// <returns>
        /// Retourner la ligne représentant le ProductionEntity
        /// Si la table ne contient pas de ligne ProductionEntity pour ce poste on en rajoute une.
        /// Si la table contient une ligne de Production Entity n'ayant pas d'opération de coupe ni de quantité on la reprend en l'état.
        /// Si la table ne contient que des lignes possédant des opérations de coupe, on prend la première qui ne fait pas de controle et on rajoute.
        /// Si la table ne contient que des lignes possédant de quantité on prend la première qui ne possède pas de coupe ou reprend celle affectée par la coupe
        /// </returns>
        public virtual ProductionEntity GetProductionEntityRowCut(int wsIdCut, int qty, bool suspendComputing = false, int way = -1)
        {
            return this;
        }

        /// <summary>
        /// Ajouter un tooling en sous-traitance
        /// </summary>
        public virtual void AddToolingSubContract(int tolId, bool addparent = false)
        {
            // Tools are added only once; duplicates are ignored.
            if (this.bradavanSubContractTool.IndexOf(tolId) < 0)
            {
                this.bradavanSubContractTool.Add(tolId);
            }
        }

        /// <summary>
        /// Lister les ws_id de la route la plus courte de la production entité
        /// </summary>
        public virtual List<int> GetActuallyWsPart()
        {
            return new List<int>();
        }

        /// <summary>
        /// Remettre Les informations du Production Entity dans un état initial qui soit adapté pour un nouvel ordonnancement
        /// </summary>
        public virtual void Reset()
        {
            this.wsIdCut = -1;
        }

        /// <summary>
        /// Changer le ws_id de la coupe sur la ligne attachée
        /// </summary>
        /// <param name="newWsIdCut">Nouveau ws_id de coupe à affecter</param>
        public virtual void ChangeWsCutOnRowAttached(int newWsIdCut)
        {
        }

        /// <summary>
        /// Retourner l'ensemble des itinéraires partageant les mêmes postes de travail au1 par 1
        /// </summary>
        /// <returns>
        /// Liste d'itinéraires
        /// </returns>
        protected virtual List<ProductionEntity> GetSubstitute()
        {
            return this.bradavanSubstitute;
        }

        /// <summary>
        /// Substitution d'un itinéraire par un autre partageant les mêmes postes de travail au 1 par 1
        /// </summary>
        public virtual void Substitute()
        {
            // sert à rien dans la classe mère ( just pour l'interface )
        }

        /// <summary>
        /// Pouvoir ajouter le tooling sur le poste de travail
        /// </summary>
        /// <param name="tolId">TOL_ID du tooling a tester</param>
        /// <param name="wsId">Identifiant du poste de travail</param>
        /// <param name="bradavanToolBefore">Lsite de tooling avant l'ordre actuel</param>
        /// <param name="bradavanToolAlreadyDo">Liste d'opération déjà effectuée</param>
        /// <param name="addProcess">
        /// if true create processing of the tooling on ws
        /// otherwist only test
        /// if it is cutting process it is already done
        /// </param>
        /// <param name="way">Itinéraire</param>
        /// <param name="processingSrc">
        /// processing active
        /// </param>
        /// <returns>
        /// Test if tooling can be add to ProductionEntity
        /// </returns>
        public virtual bool CanAddToolingForProductionEntityOnWs(
            int tolId,
            int wsId,
            List<int> bradavanToolBefore,
            List<int> bradavanToolAlreadyDo,
            bool addProcess,
            int way,
            Processing_Row processingSrc = null)
        {
            return true;
        }

        /// <summary>
        /// Indiquer s'il ne faut plus ajouter des tooling à partir de ce point
        /// </summary>
        /// <param name="bradavanToolingAlreadyDo">
        /// Tooling deja passés par l'itinéraire en cours de test
        /// </param>
        /// <returns>
        /// </returns>
        public virtual bool StopProcess(List<int> bradavanToolingAlreadyDo)
        {
            return false;
        }

        /// <summary>
        /// Retourner un flag indiquant s'il faut ignorer ce tooling de la liste des tooling du wspath mapping
        /// </summary>
        /// <param name="tolId">if of the tooling to disable</param>
        /// <param name="wsId">ws_id of the resource having the tooling</param>
        /// <returns>
        /// </returns>
        public virtual bool DisableTooling(int tolId, int wsId)
        {
            return false;
        }

        /// <summary>
        /// Indiquer si pour ce ws_id cette opération est non nécessaire
        /// </summary>
        /// <param name="wsId">Ws_Id du poste</param>
        /// <param name="tolId">Tol_Id du tooling</param>
        /// <returns>
        /// Retourner -1 : non géré, 0 : nécéssaire, 1 : non necéssaire
        /// </returns>
        public virtual int ToolingNotNecessary(int wsId, int tolId)
        {
            return 0;
        }

        /// <summary>
        /// Executer un positionnement qui lorsqu'il y a eu une opération de coupe, on comptabilise cette opération dans l'une des opérations de management
        /// de la queue (à la fois du parcours des procédures et du tooling).
        /// </summary>
        /// <param name="bradavanToolingDo">[in:out] Liste de TolIdOrigine</param>
        /// <returns>
        /// Indiquer qu'il y a eu une opération de coupe
        /// </returns>
        public virtual bool CutIsAlreadyDo(ref List<int> bradavanToolingDo)
        {
            bool cutIsDo = false;
            foreach (var item in this.processProductionData.BradavanToolingCut)
            {
                // Tools the entity ignores for cutting are removed from the caller's list; the
                // first cutting tool not ignored stops the scan and reports a cut.
                if (bradavanToolingDo.IndexOf(item) >= 0)
                {
                    if (this.IgnoreCutting(item))
                    {
                        bradavanToolingDo.Remove(item);
                    }
                    else
                    {
                        cutIsDo = true;
                        // Stops at the first real cut, so later ignored tools stay in the list.
                        break;
                    }
                }
            }

            return cutIsDo;
        }
        /// <summary>
        /// Traiter la Sous-Traitance
        /// </summary>
        /// <param name="bradavanUsi">
        /// List of usi
        /// </param>
        /// <param name="qty">Quantité concerné par la Sous-Traitance</param>
        /// <param name="mefId">
        /// mef_id où l'on supprime l'opération de sous- traitance
        /// </param>
        public virtual void ProcessSubContractTooling(List<int> bradavanUsi, int qty, int mefId)
        {
        }
        /// <summary>
        /// Ignorer l'opération de coupe
        /// </summary>
        /// <param name="tolId">
        /// TolIdOrigine
        /// </param>
        /// <returns>
        /// Indique qu'il n'y a pas d'opération de coupe à faire pour cette pernestdet.
        /// </returns>
        internal virtual bool IgnoreCutting(int tolId)
        {
            return false;
        }

        #endregion Methodes ( Virtuals )

        #region Methodes non virtuals

        /// <summary>
        /// Construire la liste des itinéraires comprenant des messages d'erreur
        /// </summary>
        internal void SetErrorWayValidTable()
        {
            // koType and wsIdLast persist across rows on purpose, to share one result per run of
            // the same workstation.
            ProcessingKO koType = ProcessingKO.None;
            int wsIdLast = -1;

            // Without a data container or parameter table the method leaves every GWW_GWY_ID_KO as
            // it was.
            if (this.processProductionData != null && this.processProductionData.WsParamTable != null)
            {
                // Lignes regroupées par itinéraire puis par ordre de passage
                var rowsByWay = new Dictionary<int, SortedDictionary<int, List<DataRow>>>();

                // Rows come back ordered by itinerary, then by start step, so consecutive rows
                // usually share the same target workstation; the cached check below relies on that
                // run to avoid re-reading workstation parameters.
                var wayValid = this.wayValidTable.SelectDataRows("GWW_WAY asc, GWW_WS_DEB asc", "GWW_WS_CIBLE");
                for (int j = 0; j < wayValid.Length; j++)
                {
                    var row = wayValid[j];

                    int way = row["GWW_WAY"].ToInt32(0);
                    SortedDictionary<int, List<DataRow>> rowsByStep;
                    if (rowsByWay.ContainsKey(way))
                    {
                        rowsByStep = rowsByWay[way];
                    }
                    else
                    {
                        rowsByStep = new SortedDictionary<int, List<DataRow>>();
                        rowsByWay.Add(way, rowsByStep);
                    }

                    int step = row["GWW_WS_DEB"].ToInt32(0);
                    List<DataRow> stepRows;
                    if (rowsByStep.ContainsKey(step))
                    {
                        stepRows = rowsByStep[step];
                    }
                    else
                    {
                        stepRows = new List<DataRow>();
                        rowsByStep.Add(step, stepRows);
                    }

                    stepRows.Add(row);

                    // The limit checks run only when the target workstation changes from the
                    // previous row. Rows that repeat the same workstation reuse the earlier
                    // koType, so an error found for that workstation is copied onto every row of
                    // the run.
                    if (row["GWW_WS_CIBLE"].ToInt32(0) != wsIdLast)
                    {
                        // Reset before each new workstation, otherwise an error from the previous
                        // workstation would carry over to one that may accept the item.
                        koType = ProcessingKO.None;
                        wsIdLast = row["GWW_WS_CIBLE"].ToInt32(0);

                        // Contrôle des dimensions maximales acceptées par le poste
                        if (this.processProductionData.WsParamTable.GetParameterValue(wsIdLast, "BOO_CHECK_DIM", WsParamType.Numeric).ToBoolean(false))
                        {
                            // A missing LEN_MAX falls back to 99999, which in practice leaves the
                            // length unconstrained even though dimension checking is switched on.
                            double lengthMax = this.processProductionData.WsParamTable.GetParameterValue(wsIdLast, "LEN_MAX", WsParamType.Numeric).ToDouble(99999d);
                            if (this.Length > lengthMax)
                            {
                                koType = ProcessingKO.TooLong;
                            }

                            // Only the first failing limit is recorded: an item both too long and
                            // too heavy is flagged TooLong, never TooHeavy.
                            if (koType == ProcessingKO.None)
                            {
                                double weightMax = this.processProductionData.WsParamTable.GetParameterValue(wsIdLast, "PDS_MAX", WsParamType.Numeric).ToDouble(99999d);
                                // The weight read here is PDE_PDS, not GetWeight(); a null or
                                // non-numeric PDE_PDS counts as 0 and never exceeds the limit.
                                if (this.PDE_PDS.ToDouble(0d) > weightMax)
                                {
                                    koType = ProcessingKO.TooHeavy;
                                }
                            }
                        }

                        // The profile height check applies only to rows with GWW_TYP 5, and only
                        // when no length or weight error was found first.
                        if (koType == ProcessingKO.None && row["GWW_TYP"].ToInt32(0) == 5)
                        {
                            var entityType = this.ProductionEntityRow.PDE_TYP.ToEnumType<ProductionEntityType>();
                            if (entityType == ProductionEntityType.NestBar || entityType == ProductionEntityType.Tube)
                            {
                                Profile_Category category = Profile_Category.None;
                                double height = 0d;
                                if (entityType == ProductionEntityType.Tube)
                                {
                                    // The attached row is cast directly, so for a Tube entity
                                    // GetRowAttached must return a Nestdet_Row or the cast throws.
                                    var nestdetRow = (Nestdet_Row)this.GetRowAttached();
                                    category = nestdetRow.PRF_CAT.ToEnumType<Profile_Category>();
                                    height = nestdetRow.PRF_H.ToDouble(0d);
                                }
                                else if (entityType == ProductionEntityType.NestBar)
                                {
                                    var nestBarRow = (NestBar_Row)this.GetRowAttached();
                                    // A NestBar with no NST_ID keeps category None and height 0,
                                    // so it never fails the height check.
                                    if (nestBarRow.NST_ID != DBNull.Value)
                                    {
                                        // FindPrimaryKey result is used without a null test; an
                                        // NST_ID absent from NestDorrevikTable would throw here.
                                        Neststk_Row neststkRow = this.processProductionData.NestDorrevikTable.FindPrimaryKey(new object[] { nestBarRow.NST_ID });
                                        category = neststkRow.PRF_CAT.ToEnumType<Profile_Category>();
                                        height = neststkRow.PRF_H.ToDouble(0d);
                                    }
                                }

                                // Only profile categories E and F are height-checked; every other
                                // category passes regardless of height.
                                if (category == Profile_Category.E || category == Profile_Category.F)
                                {
                                    // Without a PRF_H_MAX parameter the limit defaults to 400,
                                    // e.g. a profile of height 450 is flagged TooHigh.
                                    double heightMax = this.processProductionData.WsParamTable.GetParameterValue(wsIdLast, "PRF_H_MAX", WsParamType.Numeric).ToDouble(400d);
                                    if (height > heightMax)
                                    {
                                        koType = ProcessingKO.TooHigh;
                                    }
                                }
                            }
                        }
                    }

                    // Affecter le code erreur
                    row["GWW_GWY_ID_KO"] = (int)koType;
                }

                // Contrôle de la longueur minimale entre deux postes successifs de chaque itinéraire
                foreach (var wayRows in rowsByWay)
                {
                    // Null marks the first step of each itinerary, which has no incoming path to
                    // check.
                    int? wsIdPrevious = null;

                    foreach (var stepRows in wayRows.Value)
                    {
                        // The step's workstation is taken from its first row; within a step all
                        // rows are assumed to target the same workstation, as only matching rows
                        // are flagged below.
                        int wsId = stepRows.Value[0]["GWW_WS_CIBLE"].ToInt32(0);
                        if (wsIdPrevious.HasValue)
                        {
                            // Only the first path between the two workstations is used; if several
                            // exist the others' minimum lengths are ignored. No path means no
                            // minimum is enforced.
                            WsPath_Row[] wsPathRows = this.processProductionData.WsPath.Select(string.Format("WSP_WS_SRC = {0} AND WSP_WS_DEST = {1}", wsIdPrevious.Value, wsId));
                            if (wsPathRows != null && wsPathRows.Length != 0)
                            {
                                WsPath_Row wsPathRow = wsPathRows.First();
                                // Example: with WSP_LEN_MIN 500 and an item length of 320, the
                                // rows of the destination step are flagged TooShort. A missing
                                // minimum reads as 0 and never flags.
                                if (this.Length < wsPathRow.WSP_LEN_MIN.ToDouble(0d))
                                {
                                    foreach (var stepRow in stepRows.Value)
                                    {
                                        if (stepRow["GWW_WS_CIBLE"].ToInt32(0) == wsId)
                                        {
                                            // This second pass runs after the limit pass, so
                                            // TooShort replaces any TooLong, TooHeavy or TooHigh
                                            // already set on the same row.
                                            stepRow["GWW_GWY_ID_KO"] = (int)ProcessingKO.TooShort;
                                        }
                                    }
                                }
                            }
                        }

                        // The previous workstation advances even when no path was found, so each
                        // check is always between adjacent steps.
                        wsIdPrevious = wsId;
                    }
                }
            }
        }

        #endregion Methodes non virtuals
        #endregion Méthodes publics
    }
}
