using ValvoNia.Base.Attributes;
using System;
using System.ComponentModel;
using System.Xml.Serialization;



namespace ValvoNia.Base.Enums
{
    /// <summary> 
    /// Type de processus pour l'outil contre percage  
    /// </summary>
    public enum CounterboreProcess
    {
        [TradKeyWord("Fraisage")]
        Milling = 0,
        [TradKeyWord("Percage")]
        Drilling = 1,
        // Other-version member that 116's DSTV import tests (counterbores in two steps); own value (chosen).
        TwoSteps = 2
    }

    /// <summary>
    /// Type de coupe
    /// </summary>
    [Serializable]
    public enum CutLineType
    {
        ExtraCut = 1,    // Coupe hors profil
        CutLine = 2,     // Ligne de coupe
        // Other-version members that NormeLin.Plm (CutLine) names; own value (chosen).
        ContourFormList = 3
    }

    /// <summary>
    /// Valeur d'arrondi
    /// </summary>
    [Serializable]
    public enum CutRound
    {
        [TradKeyWord("Aucun")]
        None = 0,
        [TradKeyWord("1°")]
        R1 = 1,
        [TradKeyWord("1/10°")]
        R10 = 2,
        [TradKeyWord("1/100°")]
        R100 = 3
    }

    /// <summary>
    /// Methode de traitement des substitutions d'angle opposées
    /// </summary>
    [Serializable]
    public enum CutSubstitutionPriority
    {
        [TradKeyWord("Macro")]
        Macro = 0,
        [TradKeyWord("Coupe")]
        Cut = 1,
        // Other-version member that ElnoRa.Data's AnalysisParamsOptions (111) sets by default; own value (chosen).
        DecoupesFusionnees = 2
    };

    /// <summary>
    /// Mode de contrôle :
    /// - Analyse, listage des anomalies
    /// - Correctrion des anomlaies
    /// </summary>
    public enum DataCheckerMode
    {
        /// <summary>
        /// Fix takes the implicit value 1.
        /// </summary>
        Analyze = 0,
        Fix,
        // The names the data checkers of other versions (082's DataChecker) give the two modes: listing the anomalies, or correcting them.
        Analysis = Analyze, Check = Analyze, Checking = Analyze, Control = Analyze, Test = Analyze, Verification = Analyze, ReportOnly = Analyze,
        Apply = Fix, Calculate = Fix, Clean = Fix, Correct = Fix, Correction = Fix, Corrector = Fix, FixErrors = Fix, Repair = Fix, Update = Fix
    };


    /// <summary>
    /// Niveau de précision des debug à afficher
    /// </summary>
    public enum DebugLevel
    {
        /// <summary>
        /// The values are implicit: Debug is 1 and DebugTech is 2.
        /// </summary>
        None = 0,
        Debug,
        DebugTech,
        // The level NormeLin's database traces (119) are written at.
        IO,
        // The name Jalvavel.Forms.Data's AutoUpdateHelper (143) gives the highest debug level.
        MaxDebug = DebugTech
    };
    /// <summary>
    /// Separateur utilisé pour les nombres decimaux
    /// </summary>
    public enum DecimalSeparator
    {
        Dot = 0,
        Comma = 1,
        Point = Dot
    }

    /// <summary>
    /// Type par defaut des pièces
    /// </summary>
    public enum DefaultPartType
    {
        /// <summary>
        /// Plate, Beam and Column take the values 1, 2 and 3.
        /// </summary>
        Undefined = 0,
        Plate,
        Beam,
        Column
    }


    public enum DefaultPhaseStatus
    {
        NotManaged = 0,
        Creation = 1,
        ToProduce = 2,
        // Other-version member: the default phase status under which 053's job grid (BuildViewColumns.Job) leaves out its status column; own value (chosen).
        Waiting = 3,
        // Other-version member: internal management of the phase status, under which the affair screen refuses its phase-status button; own value (chosen).
        GestionInterne = 4,
    }

    /// <summary>
    /// Définit le sens des cotes
    /// - Position des cotes or/sur(sur bord haut/inf / axe)
    /// </summary>
    [Serializable]
    public enum DimensionReference
    {
        /// <summary>
        /// These values are implicit and start at Unknown = 0.
        /// </summary>
        Unknown,
        TopEdge,
        Previous,
        Axis,
        BottomEdge
    }


    /// <summary>
    /// Status des dessins 
    /// </summary>
    public enum DrawingStatus
    {
        /// <summary>
        /// Aucun statut renseigné 
        /// </summary>
        [TradKeyWord("Aucun")]
        [Description("Aucun")]
        Null = -1,

        /// <summary>
        /// Le dessin a été créé, mais pas encore traité dans l'agence 
        /// </summary>
        [TradKeyWord("Creation")]
        [Description("Creation")]
        Creation = 0,

        /// <summary>
        /// Le dessin a été traité mais n'est pas rattaché à une MEF 
        /// </summary>
        [TradKeyWord("Estimation")]
        [Description("Estimation")]
        Estimation = 10,

        /// <summary>
        /// Le dessin a disparu (il a été supprimé par l'émetteur) 
        /// </summary>
        [TradKeyWord("Abandonne")]
        [Description("Abandonne")]
        Abandonne = 20,

        /// <summary>
        /// Une MEF à été créée à partir de ce dessin 
        /// </summary>
        [TradKeyWord("Approvisionnement")]
        [Description("Approvisionnement")]
        Approvisionnement = 30,

        /// <summary>
        /// La mef a été lancée en prod 
        /// </summary>
        [TradKeyWord("A produire")]
        [Description("A produire")]
        AProduire = 40,

        /// <summary>
        /// La MEF est en cours de production (au moins une pièce remontée a une mvt) 
        /// </summary>
        [TradKeyWord("Production")]
        [Description("Production")]
        Enproduction = 50,

        /// <summary>
        ///  toutes les pièces de la MEF ont été produite (toutes ses barres ont été coupées) 
        /// </summary>
        [TradKeyWord("Termine")]
        [Description("Termine")]
        Termine = 60,

        /// <summary>
        /// Le statut termine n'est pas nécessaire ; le dessin est archivé directement 
        /// </summary>
        [TradKeyWord("Archive")]
        [Description("Archive")]
        Archive = 70,
        /// <summary>Drawing status read from a row that holds none (NormeLin.Base ProjectMapper); named by NormeLin.Base (another version); no part gives its value.</summary>
        Unknown = 80,
        /// <summary>The status a new project's drawings take when drawing statuses are not managed (NormeLin.Base Project_Row); named by NormeLin.Base (another version); no part gives its value.</summary>
        ToBeAccepted = 90,
        // Other-version member that NormeLin.Plm's Nesting_Factory (ReopenNestingsForMef) names; own value (chosen).
        DrawnFinalRelease = 100,
        // Other-version members that NormeLin.Plm's Fabjob_Row names (default status, locked statuses); own values (chosen).
        ToBuild = 110,
        Calculing = 120,
        Nested = 130,
        // Other-version names that NormeLin.Plm (030: Part_Factory.GetShippingSubContractingVentilation.cs, Part_Factory.GetLoadingItemsFromTreeQuery.cs) reads; no part gives their values: chosen.
        AllStatus = 131,
        Assembled = 132,
        AtWorks = 133,
        BPE = 134,
        Deleted = 135,
        OnSiteAssembled = 136,
        // Other-version members that NormeLin.Plm's MefBuilderView_Factory names; own values (chosen).
        CONCEPTION = 137,
        QUOTATION = 138,
        DRAWING = 139,
        CHECKING = 140,
        // Other-version members that NormeLin.Plm's ShipExtensions counts as shipping drawing statuses; own values (chosen).
        Created = 141,
        Updated = 142,
        // Other-version members that 194's Garledor web API export reads (projects to send) and writes (projects sent); own values (chosen).
        Validated = 143,
        Exported = 144,
        // Other-version members: the project states that 141's ProjectManagerStateFilterSelector offers as filter buttons; own values (chosen).
        Alert = 145,
        Pending = 146,
        Expedition = 147,
        Czar = 148,
        Stop = 149,
        Pause = 150,
        Start = 151,
        // Other-version members: the drawing states that 053's MefBuilder screen offers in its status filter; own values (chosen).
        NoDrawing = 152,
        PreliminaryDrawing = 153,
        Approved = 154,
        OldProduction = 155,
        // Other-version members that Jalvavel.Logic's DashboardService maps to card statuses; own values (chosen).
        Frequency = 156,
        Available = 157,
        TechCnt = 158,
        Delivered = 159,
        // Other-version members: the drawing statuses for which 082's ExportToProductionProcess reports a nesting's shop drawing as not up to date; own values (chosen).
        InProgress = 160,
        Terminated = 161,
        // Other-version members: the drawing statuses in which 053's drawing screen asks before a save and then locks the form; own values (chosen).
        Fabrication = 162,
        Preparation = 163,
        Final = 164,
        // Other-version members: the drawing statuses that 093's PLM web API action PlmActPrjStatus reads and writes by name; own values (chosen).
        Verified = 165,
        RetourCommentaire = 166,
        Work = 167,
        Released = 168,
        InForge = 169,
        WeldingInProgress = 170,
        CuttingInProgress = 171,
        // Other-version members: the project statuses under which 053's project screen (FormProjectManager) reopens the form for editing, and the
        // statuses it names a drawing by (GetDrawingStatusText); own values (chosen).
        Draw = 172,
        EntreepriseValidated = 173,
        CompanyValidated = 174,
        StudyInProgress = 175,
        ReadyToDelivery = 176,
        Standing = 177,
        // Other-version status: the highest drawing status under which 053's base nesting manager still sets the screen read-only by the nesting's status; own value (chosen).
        Pli = 178,
        // Other-version statuses of 053's bar nesting screen (FormImbricationManager): the job statuses from which it declares a job
        // terminated or archived (to authorise, prepared, sent, application finished), the quality control after production, the two statuses it
        // counts as one (in forming, operated) and the job statuses its terminate/unlock/archive buttons show for; own values (chosen).
        Authorization = 179,
        PreparationOk = 180,
        Sent = 181,
        ApplicationFinished = 182,
        InProductionQualityControl = 183,
        InForming = 184,
        Operated = 185,
        FabJob_New = 186,
        FabJob_PartiallyLanched = 187,
        FabJob_PartiallyDeliverable = 188,
        FabJob_Ending = 189
    }

    /// <summary>
    /// Profile code used in the dstv import file
    /// </summary>
    [Serializable]
    public enum DstvProgarlaVel
    {
        I = 0,
        L = 1,
        U = 2,
        B = 3,
        RU = 4,
        RO = 5,
        M = 6,
        C = 7,
        T = 8,
        SO = 9,
        // Other-version member that 082's PsrCreator tests a bar's profile code against; no part gives its value (chosen).
        Q = 10,
        // Other-version member: the code 082's Pni job export gives plate stock and plate parts (apart from the DSTV codes); own value (chosen).
        BP = 11,
        // Other-version member: the flat-stock code for which 194's Garledor stock export sends width and thickness; own value (chosen).
        FLT = 12,
        // Other-version member: the DSTV code whose parts 082's Pni parts import reads as drawings; own value (chosen).
        IDWG = 13,
        // Other-version member: the code of the plate stock that 082's Pni nestings import builds plate bars from; own value (chosen).
        Pla = 14,
    }


    /// <summary>
    /// Type de contact pour les emails :
    /// To : l'email sera envoyé aux destinataires (A)
    /// Cc : les destinaires recevront une copie du mail(Cpy)
    /// Cci : les destinaires recevront une copie du mail sans que les autres le soit au courant(Ccý)
    /// </summary>
    public enum EmailContactType
    {
        [TradKeyWord("A")]
        To = 0,
        [TradKeyWord("Cc")]
        Cc = 1,
        [TradKeyWord("Cci")]
        Cci = 2
    }

    /// <summary>
    /// Employee's function
    /// </summary>
    [Flags]
    public enum EmployeeFunction : UInt16
    {
        /// <summary>
        /// EmployeeFunction is a [Flags] enum, so one employee can hold several functions. For
        /// example, AccountManager | Shipper gives 0x5, and Undefined (0) means no function is set.
        /// </summary>
        [TradKeyWord("Undefined")]
        Undefined = 0,
        [TradKeyWord("Charge affaires")]
        AccountManager = 0x1,
        [TradKeyWord("Agent commercial")]
        SalesRepresentative = 0x2,
        [TradKeyWord("Expediteur")]
        Shipper = 0x4,
        [TradKeyWord("Utilisation du Stock")]
        StockManager = 0x8,
        // The name 082's employee mapper (another version) gives the stock function.
        Stocker = StockManager
    }

    /// <summary>
    /// Valeur de l'encodage depuis le fichier avec code de traduction
    /// </summary>
    public enum EnumEncoding
    {
        Unicode = 0,

        UTF8 = 1,
        UTF8NoBom = 2,

        ASCII = 3
    }

    /// <summary>
    /// Mode de lancement du programme
    /// </summary>
    public enum ExecutionMode
    {
        Unknown = 0,
        Application = 1,
        Service = 2,
        Process = 3,
        Interface = 4,
        Programmation = 5,
        // Other-version modes: 156's LinkHelper refuses an export without a threading manager in Server mode, 153's transmission export writes its debug copy and starts no converter in Debug mode; own values (chosen).
        Server = 6,
        Debug = 7,
        // Other-version mode in which 166's Ralnenex export asks no file name; own value (chosen).
        Basic_Mode = 8,
        // Other-version modes that 082's PartImportProcess runs its import in (its own manager, or one that its
        // ProjectImportManagerRequired event hands in); own values (chosen).
        Synchro = 9,
        Asynchro = 10,
        // Other-version mode in which 082's PNI job import has its nesting import check the production; own value (chosen).
        Production = 11,
        // Other-version mode of a run through the web API, in which 093's job import leaves the articles' dimensions alone; own value (chosen).
        API = 12
    }

    /// <summary>
    /// Level of expiration
    /// </summary>
    public enum ExpiryLevel
    {
        None = 0,
        DueToExpire = 1,
        Expired = 2
    }

    /// <summary>
    /// Type de colonne dans le fichier Excel d'import de mise en fab
    /// </summary>
    public enum FabJobPiType
    {
        /// <summary>
        /// Non déterminé
        /// </summary>
        Indeterminate = 0,

        /// <summary>
        /// Productivité
        /// </summary>
        Productivity = 1,

        /// <summary>
        /// Temps total
        /// </summary>
        TotalTime = 2,

        /// <summary>
        /// Volume fabriqué
        /// </summary>
        WorkedVolume = 3,

        /// <summary>
        /// Composants faits
        /// </summary>
        WorkedComponents = 4,

        /// <summary>
        /// Pièces faites
        /// </summary>
        WorkedPieces = 5,

        /// <summary>
        /// Addition des temps de prepa
        /// </summary>
        Saturation = 6,

        // Other-version members: the simulator's indicator names that 079's PIHelper maps (FPI_KIND); own values (chosen).
        wippeakls = 7,
        clock_time = 8,
        cost_value = 9,
        avg_processing = 10,
        avg_loss_value = 11,
        tkt_makespan_total = 12,
        cost_unit_tu = 13,
        tkt_throughput_tu = 14,
    }


    /// <summary>
    /// Mode de comptage qui a impacté la ligne :
    /// 0-Tous 
    /// 1-Modification (filtre) or Update (base)
    /// 2-Suppression
    /// 3-quantité (filtre) or UpdateQPF (base)
    /// </summary>
    public enum FabdetMod
    {
        /// <summary>
        /// These values are implicit. Any is 0 and UpdateAndUpdateQuantity is 4.
        /// </summary>
        Any,    // Tous
        Update, // Modification (filtre), modification ou ajout (base)
        Delete, // Suppression
        UpdateQuantity, // quantité (filtre) or UpdateQPF (base)
        UpdateAndUpdateQuantity,
        // Other-version member: the kanban fabdets that 082's ProcessProcessingFabdet tells apart; own value (chosen).
        Kanban = 5
    }

    /// <summary>
    ///  type de format de fichier pour l'import de mises en fabrication avec template Fabtrol
    /// </summary> 
    public enum FabtrolJobImportFileFormat
    {
        Excel = 0,
        /// <summary>
        /// XML takes the implicit value 1.
        /// </summary>
        XML
    }

    /// <summary>
    /// Type de macro Fabtrol à consolider/déconsolider d'un coup
    /// </summary>
    [Flags]
    public enum FbkConsolKind : UInt16
    {
        /// <summary>
        /// Rien
        /// </summary>
        None = 0,

        /// <summary>
        /// Affaire
        /// </summary>
        Project = 1,

        /// <summary>
        /// Dessin
        /// </summary>
        Drawing = 2,

        /// <summary>
        /// Ensemble
        /// </summary>
        Assembly = 4,

        /// <summary>
        /// Pièce
        /// </summary>
        Part = 8,

        /// <summary>
        /// Profile
        /// </summary>
        Profile = 16,

        /// <summary>
        /// Material
        /// </summary>
        Material = 32,

        /// <summary>
        /// Traitement
        /// </summary>
        Treatment = 64,

        /// <summary>
        /// Poste
        /// </summary>
        Workstation = 128,

        /// <summary>
        /// MEF
        /// </summary>
        Mef = 256,

        /// <summary>
        /// Barre
        /// </summary>
        Bar = 512,

        /// <summary>
        /// Opérateur
        /// </summary>
        Employee = 1024,

        /// <summary>
        /// Paquet
        /// </summary>
        Packet = 2048,

        /// <summary>
        /// Tout
        /// </summary>
        All = 4095

    }

    /// <summary>
    /// Enum de Saisie en fabrication 
    /// </summary>
    public enum FbkInputOption
    {
        Disable = 0, // Désactivé
        Enable = 1,  // Activé
        Needed = 2,   // Obligatoire
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        Scanner = 3, 
        // Other-version member: the serial feedback input that 011's handling screen tests; own value (chosen).
        Serial = 4,
        // Other-version member: the casting chosen from a list, which 085's feedback screen (FormFeedbackManager) asks, beside
        // the scanned casting (Scanner), for the casting traceability; own value (chosen).
        SelectCasting = 5,
    }

    /// <summary>
    ///  Code pour le filtre des postes précédentes
    /// </summary>
    public enum FbkPreviousWsFilter
    {
        NotActive = 0,
        Active = 1,
        Mandatory = 2,
        // Other-version member that NormeLin.Plm (WsParamGetter) gives as the default filter; own value (chosen).
        ALL = 3,
        // Other-version member: the previous-workstation filters that only a supervisor may change (085's feedback screen
        // resets them for the others); own value (chosen).
        SupervisorOnly = 4
    }

    /// <summary>
    /// Codes des postes de coupe pour la feedback
    /// </summary>
    public enum FbkWsExecCode
    {
        /// <summary>
        /// Poste standard sans action particuliere
        /// </summary>
        Zero = 0,
        /// <summary>
        /// Poste de coupe
        /// </summary>
        Cut = 95,
        /// <summary>
        /// Poste de coupe simulée
        /// </summary>
        SimulatedCut = 96,
        /// <summary>
        /// Poste de coupe à longueur
        /// </summary>
        CutToLength = 97,
        // Cut modes that the bar builder of another version offers (NormeLin.Plm BuildBarData); values chosen.
        CutBar = 1001,
        CutPlmBar = 1002,
        // Bundle states that the feedback rows of another version name (NormeLin.Plm FeedbackHMasterRow); values chosen.
        Unbundled = 1003,
        Bundled = 1004,
        // The mirror cut mode that 053's mismatch screen offers its bar builder (another version); value chosen.
        FbkCutMirror = 1005
    }
    /// <summary>
    ///  Codes des états de consolidation des feedbacks
    /// </summary>
    public enum FeedbackFbkCslStatus
    {
        Awainting = 0,
        Ok = 1,
        Ignore = 2,
        Error = 3,
        ArchivedMef = 4,
        NotConsolidated = 5,
        // Other-version states that Jalvavel.Processes.Plm's FeedbackProcess (082) sets and tests; own values (chosen).
        Archived = 6,
        Ignored = 7,
        Exported = 8,
        Imported = 9
    }

    /// <summary>
    /// Statut du path pour msg de synchronisation d'un object 
    /// </summary>
    public enum FileWMPathStatus
    {
        /// <summary>
        /// Envoi du 1er msg
        /// </summary>
        Initializing = 0,

        /// <summary>
        /// Envoi des paths
        /// </summary> 
        SendingPath = 1,

        /// <summary>
        /// Dernier msg envoyé
        /// </summary>
        Ended = 2
    }

    /// <summary>
    /// la face de l'ame
    /// </summary>
    [Serializable]
    public enum Flange
    {
        /// <summary>
        /// The XmlEnum names set the text written to XML, so these members can be renamed without
        /// breaking serialized files, but the Name strings must stay as they are.
        /// </summary>
        [XmlEnum(Name = "BottomFlange")]
        Inf,
        [XmlEnum(Name = "TopFlange")]
        Sup,
        /// <summary>The flange a new nesting part (Jalvavel.Processes.Base ProjectEntity, another version) starts with; own value.</summary>
        None,
        // Other-version members that NormeLin.Plm's OptimizeCutting names; own values (chosen).
        DX,
        Web,
        // Other-version members that NormeLin.Plm's LinearNesting and LinearAuto pieces name; own values (chosen).
        Left = 5,
        Right = 6,
        Lower = 7,
        Inside = 8,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        BarToPut = 9,
        NotDefined = 10,
        Yes = 11,
        // Other-version member: the flange a nested tube of 082's Pni job export falls back to; own value (chosen).
        Sided = 12,
    }


    /// <summary>
    /// Preference lors de l'obtention ou d'export en tôle pour un brut à largeur fixe
    /// </summary>
    public enum FlatStdWidthPreference
    {
        /// <summary>
        /// Utilisition du minimum
        /// </summary>
        [TradKeyWord("Minimum")]
        Minimum = 0,

        /// <summary>
        /// Utilisition du maximum
        /// </summary>
        [TradKeyWord("Maximum")]
        Maximum = 1,

        /// <summary>Named only by AngleConverter, a piece of another version; nothing else in this version sets it.</summary>
        ToMm = 2
    }

    /// <summary>
    /// Type de pliage
    /// </summary>
    public enum FoldType
    {
        /// <summary>
        /// Resultat de pliage à arretes vives
        /// </summary>
        Sharp = 0,
        /// <summary>
        /// Resultat de pliage à arretes arrondies
        /// </summary>
        Rounded = 1
    }

    /// <summary>
    /// Format de lecture de fichier d'import etiquette GarraNix
    /// </summary>
    public enum GarraNixImportFileFormat
    {

        CSV = 0,

        /// <summary>
        /// TXT takes the implicit value 1.
        /// </summary>
        TXT,

        // A name that GarraNix's (020) job export gives a format it writes; own value (chosen).
        /// <summary>The Easnest 1.7 file the job export writes (a .csv).</summary>
        Easnest_1_7 = 2

    }


    /// <summary>
    /// Enumeration pour le paramètrage des alarmes temporaires
    /// </summary>
    public enum FuncFamSys
    {
        /// <summary>
        /// Pas utilisé comme tag
        /// </summary>
        Aucun = 0,

        /// <summary>
        /// Tag "Boulon"
        /// </summary>
        Boulon = 1,

        /// <summary>
        /// Tag "Boulon descendant"
        /// </summary>
        BoulonDescendant = 2
    }

    /// <summary>
    /// Options for comparison on feedback gadgets
    /// </summary>
    public enum GadgetComparison
    {
        None,
        PreviousPeriod,
        PreviousYear,
        // Other-version members that NormeLin.Plm's Analysis gadgets name; own values (chosen).
        Greater = 100,
        // The default comparison of 141's GadgetSetting.AddFilterValue (a period filter); own value (chosen).
        Equal = 101
    }

    /// <summary>
    /// Filter date type
    /// </summary>
    public enum GadgetDateTimeFilterType
    {
        /// <summary>
        /// There is no member for 0, so an unset field of this type holds a value that no member
        /// names.
        /// </summary>
        StartDate = 1,
        EndDate = 2,
        // The name 141's GadgetControl gives the start of a start-end filter, as StartDate.
        Start = StartDate
    }


    public enum GadgetDefaultFilter
    {
        /// <summary>
        /// Undefined,
        /// </summary>
        Undefined = 0,

        StartDate = 1,
        EndDate = 2,
        Workstation = 3,
        Project = 4,
        Drawing = 5,
        FeedbackType = 6,
        Period = 7,
        Operator = 8,
        ProfilesGroup = 9,
        // The internal-company filter that 141's GadgetSetting.SetDefaultFilters adds; own value (chosen).
        ItlId = 10
    };

    public enum GadgetDefaultType
    {
        /// <summary>
        /// These values are implicit and depend on declaration order.
        /// </summary>
        Standard,
        ProducedWeight,
        TimesWidget,
        TimesIndicator,
        // Other-version members that NormeLin.Plm's Analysis gadgets name; own values (chosen).
        None = 100,
        TimesPerDay = 101
    }

    public enum GadgetDefaultValue
    {
        ProducedWeight = 1,
        ProjectWeight = 2,
        RMT1 = 3,
        RMT2 = 4,
        RMT3 = 5,
        RMT4 = 6,
        RMT5 = 7,
        RMT6 = 8,
        RMT7 = 9,
        RMT8 = 10,
        RMT9 = 11,
        RMT10 = 12,
        RMT11 = 13,
        RMT12 = 14,
        RMT13 = 15,
        RMT14 = 16,
        RMT15 = 17,
        RMT16 = 18,
        RMT17 = 19,
        RMT18 = 20,
        RMT19 = 21,
        RMT20 = 22,
        AlarmsCount = 23,
        MessagesCount = 24
    }


    /// <summary>
    /// Type de filtre à applique
    /// </summary>
    public enum GadgetFilterType
    {
        IdList = 0,
        StartDate = 1,
        EndDate = 2,
        StringList = 3,
        Period = 4,
        // Other-version members that NormeLin.Plm's Analysis gadgets name; own values (chosen).
        Company = 100,
        Machine = 101,
        Material = 102,
        Page = 103,
        // The name Jalvavel.Processes.Plm's GadgetLoader (082) reads a GadgetStringListFilter under.
        String = StringList,
        // The names 141's GadgetSetting reads a filter's type under: an id list, and the two kinds that GadgetDateTimeFilter gives.
        List = IdList,
        Date = StartDate,
        DateTime = EndDate,
        // Other-version members that 053's gadget screen counts as a ratio gadget's filters (include, exclude, or one select); own values (chosen).
        Including = 104,
        Excluding = 105,
        Select = 106
    }

    /// <summary>
    /// Periods predefined types
    /// </summary>
    public enum GadgetPeriodType
    {
        /// <summary>
        /// These values are implicit and depend on declaration order.
        /// </summary>
        CurrentDay,
        PreviousDay,
        CurrentWeek,
        PreviousWeek,
        CurrentMonth,
        PreviousMonth,
        CurrentYear,
        PreviousYear,
        // Other-version member: the default period that 141's GadgetControl gives an indicator tile (its dates fall back to today's period); own value (chosen).
        XPeriods = 100
    }

    /// <summary>
    /// Regroupe type
    /// </summary>
    public enum GadgetRegroupType
    {
        Undefined = 0,
        Workstation = 1,
        Project = 2,
        Drawing = 3,
        Day = 4,
        Week = 5,
        Month = 6,
        Year = 7,
        // Other-version members that NormeLin.Plm's Analysis gadgets name; own values (chosen).
        FulfilledDate = 100
    }

    /// <summary>
    /// Type of gadget
    /// </summary>
    public enum GadgetType
    {
        BarChart = 0,
        PieChart = 1,
        Spline = 2,

        /// <summary>
        /// Indicator has no explicit value and takes 3, following Spline.
        /// </summary>
        Indicator,
        // Other-version members that NormeLin.Plm's Analysis gadgets name; own values (chosen).
        Digit = 100,
        Line = 101,
        // The name Jalvavel.Processes.Plm's GadgetLoader (082) casts to a PieChart for.
        Pie = PieChart,
        // Other-version member that GadgetLoader (082) draws as a staircase series; own value (chosen).
        Staircase = 102,
        // The name 141's GadgetControl gives the gadget it shows as indicators (GadgetLoader's Indicator), as Indicator.
        Histogram = Indicator,
        // Other-version member that 141's GadgetControl adds no comparison series to; own value (chosen).
        StandardList = 103,
        // Other-version member that 053's gadget screen checks for its two compared filters; own value (chosen).
        Ratio = 104
    }

    public enum GrpFabCutToLength
    {
        /// <summary>
        /// Null has an empty keyword, so it is shown with no label.
        /// </summary>
        [TradKeyWord("")]
        Null = 0,

        [TradKeyWord("Obligatoire")]
        Mandatory = 1,

        [TradKeyWord("Interdit")]
        Forbidden = 2
    }

    /// <summary>
    /// Type des guid utilisés
    /// </summary>
    public enum GuidType
    {
        /// <summary>
        /// Guid hexa FLXXXXXXXX
        /// </summary>
        Hexa = 0,

        /// <summary>
        /// Guid int simple entier
        /// </summary>
        Int = 1,

        /// <summary>
        /// Guid alphanumérique Base64 xL2ENIN_mkSblhITG05ZaA
        /// </summary>
        Alpha = 2,

        // Other-version member that NormeLin.Plm's CamBuilder compares against ("a GUID type other than none"); own value below the others (chosen).
        AucuneGestion = -1,
    }

    /// <summary>
    /// Type de jours fériés ou non travaillés
    /// </summary>
    public enum HolidayKind
    {
        /// <summary>
        /// There is no member for 0, so default(HolidayKind) matches neither kind.
        /// </summary>
        BankHoliday = 1,
        Vacation = 2
    }

    /// <summary>
    /// Fraction d'unités imperial
    /// </summary>
    public enum ImperialRound
    {
        None = 0,
        Eighth = 1,
        Sixteenth = 2,
        ThirtySecond = 3,
        Sixtyfourth = 4,
        // The names the mobile REST service (145) gives the same roundings (Float: no imperial rounding, its "FracturedRound").
        Float = None,
        Eight = Eighth,
        Sixteen = Sixteenth,
        Thirtytwo = ThirtySecond,
        SixtyFour = Sixtyfourth,
    }


    /// <summary>
    /// Source de l'information (automatique ou manuelle) (non persité)
    /// </summary>
    public enum InformationSourceType
    {
        [Description("Automatique")]
        Automatic = 0,
        [Description("Manual")]
        Manual = 1,
        // The source the workshop assistant (085) records its badge feedback under (another version); own value (chosen).
        Sp = 2
    }



    /// <summary>
    /// Mode de fonctionnement :
    /// FTP
    /// HTTP
    /// </summary>
    public enum InternetMode
    {
        FTP = 0,
        HTTP = 1,
        /// <summary>
        /// None is 2, so default(InternetMode) is FTP (0).
        /// </summary>
        None = 2,
        // Another version's members, read by the customer file-transfer screen (values chosen).
        Azure = 3,
        Envoy = 4,
        VPN = 5,
        // The names Jalvavel.Forms' updater (120 src/Update) uses: the download way (Ftp, Http) and the result of its
        // version-file check (Internet: reached by FTP, HttpOnly: by HTTP only, NoInternet: neither) as the same modes.
        Ftp = FTP,
        Http = HTTP,
        Internet = FTP,
        HttpOnly = HTTP,
        NoInternet = None,
        // Other-version member: the updater's mode before its check has run or when it failed; a value of its own.
        Error = 6,
        // Other-version members that BackupToSteelProcess (156) switches on: no internet (as NoInternet), and a test
        // mode of its own (chosen).
        NotInternet = None,
        Test = 7
    }

    /// <summary>
    /// Type de lancement (Plan, assemblage ou pièce)
    /// </summary>
    public enum JobType
    {
        Drawing = 0,
        Assembly = 1,
        Part = 2,
        /// <summary>
        /// Null is 3, so default(JobType) is Drawing (0).
        /// </summary>
        Null = 3,
        // Members of another version that NormeLin.Plm's job detail files name (launch kinds, inventories, no selection); own values (chosen).
        Job = 4,
        Purchase = 5,
        PartInventory = 6,
        AssemblyInventory = 7,
        DrawingInventory = 8,
        NO_SELECT = 9
    }


    /// <summary>
    /// Langues gérées par Spirit
    /// </summary>
    public enum Langue
    {
        [LanguageCode("fr", null), Description("FRA")]
        FRANCAIS = 0,
        [LanguageCode("en", null), Description("ING")]
        ANGLAIS = 1,
        [LanguageCode("it", null), Description("ITA")]
        ITALIEN = 2,
        [LanguageCode("de", null), Description("TED")]
        ALLEMAND = 3,
        [LanguageCode("es", null), Description("SPA")]
        ESPAGNOL = 4,
        [LanguageCode("nl", null), Description("OLA")]
        HOLLANDAIS = 5,
        [LanguageCode("pt", null), Description("POR")]
        PORTUGAIS = 6,
        [LanguageCode("ru", null), Description("RUS")]
        RUSSE = 7,
        /// <summary>
        /// ANGLAIS_US shares the "en" language code with ANGLAIS and is told apart by its "us"
        /// region.
        /// </summary>
        [LanguageCode("en", "us"), Description("USA")]
        ANGLAIS_US = 8,
        [LanguageCode("zh", null), Description("CIN")]
        CHINOIS = 9,
        [LanguageCode("pl", null), Description("POL")]
        POLONAIS = 10,
        [LanguageCode("ko", null), Description("COR")]
        COREEN = 11,
        [LanguageCode("tr", null), Description("TUR")]
        TURQUE = 12,
        [LanguageCode("ja", null), Description("JAP")]
        JAPONAIS = 13,
        /// <summary>
        /// CHINOIS_TRADITION shares the description "CIN" with CHINOIS. A lookup by description
        /// alone cannot tell the two apart, so it needs the "hant" script code as well.
        /// </summary>
        [LanguageCode("zh", "hant"), Description("CIN")]
        CHINOIS_TRADITION = 14,
        [LanguageCode("sk", null), Description("SVK")]
        SLOVAQUE = 15,

    };


    /// <summary>
    /// Type de type de coupe sur pattern
    /// </summary>
    [Serializable]
    public enum Leadcut
    {
        [TradKeyWord("Aucun")]
        None = 0,
        [TradKeyWord("Leadcut")]
        Leadcut = 1,                   //  Coupe d'ange ("Leadcut)
        [TradKeyWord("Scribing")]
        Scribing = 2,                  //  Scribing

        /// <summary>Lead-cut modes named only by Cam pieces of another version (CCam.CheckScribings/18/19, CamHelper, AngleConverter); nothing in this version sets them outside those pieces.</summary>
        Robot = 3,
        With = 4,
        Dissociated = 5,
        Purge = 6,
        Prog = 7,
        FlangeRightMinus = 8,

        /// <summary>Named only by CMacro.intersection_coupe (LeadCutTest), a piece of another version; nothing in this version sets it.</summary>
        FermerPasIncrementNumBloc = 9,

        /// <summary>Lead cut on the highest length, which NormeLin.Base Param_Factory (another version) saves when contour analysis is off; no part gives its value.</summary>
        HighestLength = 10,

        /// <summary>Adjustable lead cuts, the mode under which ElnoRa.Data's AnalysisParamsOptions (111, another version) applies its lead-cut settings; own value (chosen).</summary>
        Reglables = 11
    }

    /// <summary>
    /// Level identification of a command
    /// </summary>
    public enum Level
    {
        /// <summary>
        /// PhaseEx is 61 and sits outside the 0 to 8 run. Code that loops over a contiguous range
        /// of Level values will skip it.
        /// </summary>
        Null = -1,
        Contract = 0,
        Project = 1,
        Drawing = 2,
        Assembly = 3,
        Part = 4,
        SubAssembly = 5, // Not used anymore
        Phase = 6,
        Job = 7,
        JobDet = 8,
        PhaseEx = 61,
        /// <summary>Lock level of another version (NormeLin.Base Lock): no level given (an existing lock supplies its own); no part gives its value.</summary>
        Unknown = 100,
        /// <summary>Lock level of another version (NormeLin.Base Lock): a task; no part gives its value.</summary>
        Task = 101,
        /// <summary>Lock level of another version (NormeLin.Base Lock): a contract of the structure tree; no part gives its value.</summary>
        ContractStructure = 102,
        /// <summary>Lock level of another version (NormeLin.Base Lock): a component of the structure tree; no part gives its value.</summary>
        ComponentStructure = 103,
        /// <summary>Lock level of another version (NormeLin.Base Lock): a design (drawing) of the structure tree; no part gives its value.</summary>
        DesignStructure = 104,
        /// <summary>Lock level of another version (NormeLin.Base Lock): an assembly of the structure tree; no part gives its value.</summary>
        AssemblyStructure = 105,
        /// <summary>Lock level of another version (NormeLin.Base Lock): a part of the structure tree; no part gives its value.</summary>
        PartStructure = 106,
        /// <summary>Lock level of another version (NormeLin.Base Lock): a phase of the structure tree; no part gives its value.</summary>
        PhaseStructure = 107,
        /// <summary>Lock level of another version (NormeLin.Base Lock): a piece of the structure tree; no part gives its value.</summary>
        PieceStructure = 108,
        /// <summary>Lock level of another version (NormeLin.Base Lock): contract (table Contract); no part gives its value.</summary>
        CNT = 109,
        /// <summary>Lock level of another version (NormeLin.Base Lock): commitment (table Committal); no part gives its value.</summary>
        COM = 110,
        /// <summary>Lock level of another version (NormeLin.Base Lock): document (table Document); no part gives its value.</summary>
        DWG = 111,
        /// <summary>Lock level of another version (NormeLin.Base Lock): assembly (table Assembly); no part gives its value.</summary>
        ASS = 112,
        /// <summary>Lock level of another version (NormeLin.Base Lock): piece (table Piece); no part gives its value.</summary>
        PCE = 113,
        /// <summary>Lock level of another version (NormeLin.Base Lock): ENT level; no part gives its value.</summary>
        ENT = 114,
        /// <summary>Lock level of another version (NormeLin.Base Lock): NET level; no part gives its value.</summary>
        NET = 115,
        /// <summary>Lock level of another version (NormeLin.Base Lock): LAN phase-type level; no part gives its value.</summary>
        LAN = 116,
        /// <summary>Lock level of another version (NormeLin.Base Lock): JOB phase-type level; no part gives its value.</summary>
        JOB = 117,
        /// <summary>Lock level of another version (NormeLin.Base Lock): FAS phase-type level; no part gives its value.</summary>
        FAS = 118,
        /// <summary>Lock level of another version (NormeLin.Base Lock): ACP phase-type level; no part gives its value.</summary>
        ACP = 119,
        /// <summary>Lock level of another version (NormeLin.Base Lock): ALD phase-type level; no part gives its value.</summary>
        ALD = 120,
        /// <summary>Lock level of another version (NormeLin.Base Lock): ALJ phase-type level; no part gives its value.</summary>
        ALJ = 121,
        /// <summary>Lock level of another version (NormeLin.Base Lock): AVI phase-type level; no part gives its value.</summary>
        AVI = 122,
        /// <summary>Lock level of another version (NormeLin.Base Lock): OST level; no part gives its value.</summary>
        OST = 123,
        /// <summary>Lock level of another version (NormeLin.Base Lock): LOT level; no part gives its value.</summary>
        LOT = 124,
        /// <summary>Level of another version (ElnoRa.Data SpNodeLevel: its nodes show no expand button); no part gives its value.</summary>
        Element_0 = 125,
        /// <summary>Level of another version (NormeLin.Plm): the fabrication job of a shop (UpdateFabjobNeedRecalcUsi and UpdateFabjobNeedCheckProduction match fabjob_id_parent); no part gives its value, chosen.</summary>
        FABJOB_SHOP = 126,
        /// <summary>Level of another version (NormeLin.Plm): the fabrication job of an assembly (Fabjob_Factory matches fabjob_id_assembly); no part gives its value, chosen.</summary>
        FABJOB_NASMETAL = 127,
        /// <summary>Level of another version (NormeLin.Plm): a fabrication detail (AssemblyTool_Table); no part gives its value, chosen.</summary>
        Fabdet = 128,
        /// <summary>Level of another version (NormeLin.Plm): logistics (Part_Table, Fabdet_Factory.UpdateFabdetModify); no part gives its value, chosen.</summary>
        Logistic = 129,
        /// <summary>Level of another version (NormeLin.Plm): a profile (Fabdet_Factory); no part gives its value, chosen.</summary>
        Profile = 130,
        // Levels of another version that NormeLin.Plm's job detail and sub-assembly tables name (the selection, the assembly key); own values (chosen).
        Selection = 131,
        KeyAss = 132,
        // Other-version names that NormeLin.Plm (030: Assembly_Factory.GetAssemblyPreparationDegree.cs, Assembly_Table.cs, Part.Factory.Part.cs, Part.Factory.cs, Part_Factory.GetPlatesByProject.cs, Part_Factory.GetAddingFabJobQuery.cs, Part_Factory.GetVentilationWithGuids.cs, Part_Row.ConvertDoubleCutsToSawMacro.cs) reads; no part gives their values: chosen.
        ASSEMBLY = 133,
        ASSEMBLY1 = 134,
        ASSEMBLY2 = 135,
        ASSEMBLY3 = 136,
        ASSEMBLY4 = 137,
        Assy = 138,
        Contour2D = 139,
        CymerelSystem = 140,
        FabPart = 141,
        IMMEDIAT = 142,
        Item = 143,
        LaserPart = 144,
        Level1 = 145,
        Level2 = 146,
        Level3 = 147,
        Level4 = 148,
        Level5 = 149,
        PartSs = 150,
        PartSsAss = 151,
        Plan = 152,
        Planitem = 153,
        Tooling = 154,
        WeldingPart = 155,
        // Other-version level that NormeLin.Plm's KeyDwg_Table reports drawing-assembly key changes under; own value (chosen).
        Cmp = 156,
        // Other-version levels that NormeLin.Plm's drawing, assembly-key and shipping interaction code reports under; own values (chosen).
        Sql = 157,
        Production = 158,
        DwgPart = 159,
        Member = 160,
        // Other-version members that NormeLin.Plm (Nestdet_Row) names; own value (chosen).
        PCE_LIST = 161,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        Direct = 162,
        // GED levels of another version that Jalvavel.Processes' GedImportDescription (172) accepts and maps to its note tables (cpyfile, cpydptnote, itemnote, stocknote); own values (chosen).
        COMPANY = 163,
        DEPARTMENT = 164,
        ITEM = 165,
        STOCK = 166,
        // Other-version level that Jalvavel.Processes.Plm's AssemblyActionBase (082) runs on when assembly-view rows (AssemblyView_Row) are selected; own value (chosen).
        View = 167,
        // Other-version levels that Jalvavel.Forms.Base's compare screens (112: FormCompareImportManager builds its rows at Niveau0; CompareGraphicsControl previews Files nodes); own values (chosen).
        Niveau0 = 168,
        Files = 169,
        // Other-version levels that 141's contract copy dialog (FrmContractCopie) tests its source elements for; own values (chosen).
        None = 170,
        Undefine = 171,
        Package = 172,
        Collective = 173,
        Greenware = 174,
        // Other-version member: the level of a project's contract element in 082's GenerateReportPartMonitor; own value.
        Position = 175, // chosen
        // Other-version levels of the part-selection control's updates (053 SelectionPart.UpdateSelection: a pre-process element, an export and its operation); own values (chosen).
        PreProcess = 176,
        Exportation = 177,
        Operation = 178,
        ContractTested = 179, // chosen
        // Other-version levels that 053's affair screen uses as their own keys beside the readable ones (the context it saves and reloads: .GetSavedSize's switch on the contract level, the nominal (phase) context, .Events.FormGestionAffaireManager's SaveContext/SaveNominalContext keys); own values.
        Affaire = 180, // chosen
        Ensemble = 181, // chosen
        Piece = 182, // chosen
        SousEnsemble = 183, // chosen
        SousPhase = 184, // chosen
        Tache = 185, // chosen
        Program = 186, // chosen
        Order = 187, // chosen
        Lot = 188, // chosen
        NominalContract = 189, // chosen
        NominalOrder = 190, // chosen
        NominalLot = 191, // chosen
        // Other-version level that 053's affair screen (FormGestionAffaireManager.dgvPart_ProcessEnded's end-of-CAM switch on the contract tab) keys beside Base; own value.
        Edition = 192, // chosen
        Base = 193, // chosen
        // Other-version levels the affair screen keeps as their own case labels beside the readable ones (.SelectJob's drag-drop Plain/Model, .OnOpenFormLoad's AssemblySet: a join would repeat a label; .PrViewSelection's Construct/Grade, no geometry); own values.
        Plain = 194, // chosen
        Model = 195, // chosen
        AssemblySet = 196, // chosen
        Construct = 197, // chosen
        Grade = 198, // chosen
        // Other-version level: the first level of the contract element 053's base nesting manager builds for a part row; own value.
        ALL = 199, // chosen
        Down = 300, // chosen: the levels below, which the affair screen's project status menu refreshes
        DocLink = 301, // chosen: the document-link level 082's document import (GedImportProcess) sorts its files under
    };

    /// <summary>
    /// Technique utilisée pour trouver l'optimum de nesting linéaire
    /// </summary>
    public enum LinearNestingTec
    {
        PincherScrap = 0,
        /// <summary>
        /// LeadingEdgeScrap takes the implicit value 1.
        /// </summary>
        LeadingEdgeScrap,
        // Other-version names that NormeLin.Plm (030: Cam3DNestBarRowManager.cs) reads; no part gives their values: chosen.
        Standard = 2,
        // Other-version members that NormeLin.Plm's CamBuilder and LinearNesting pieces name; own values (chosen).
        Simple = 3,
        TwoCuts = 4,
        ASL = 5,
        ASW = 6,
        LeftToRight = 7,
        RightToLeft = 8,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        Bundle = 9,
        CreationBackLost = 10,
        CreationFrontLost = 11,
        LinearCuttings = 12,
        None = 13,
        Oxycutting = 14,
        RecoveryScraps = 15,
        SwiftWithOptimization = 16,
        Unknown = 17,
        // Other-version members that Jalvavel.Processes.Plm's Minosse checking and time calculation (082) read a bar's technology as; own values (chosen).
        Technology108 = 18,
        Technology110 = 19,
        Rotation_ONLY = 20,
    };

    /// <summary>
    /// Type de fichier BOM pour l'import/export
    /// EXCEL
    /// TXT
    /// CSV
    /// </summary>
    public enum LinkBomType
    {
        [TradKeyWord("EXCEL")]
        Excel = 0,
        [TradKeyWord("CSV")]
        Csv = 1,
        [TradKeyWord("TEXTE")]
        Text = 2,
        // Other-version BOM file types whose file filters 116's Excel BOM import picks; own values (chosen).
        Ont = 3,
        Pco = 4,
        // Other-version BOM file type that 116's Excel BOM options screen gives its XML file filter; own value (chosen).
        Xml = 5
    }

    /// <summary>
    /// Type of link
    /// </summary>
    public enum LinkType
    {
        /// <summary>
        /// The LinkTypeKind attribute on each member records whether the link is an import or an
        /// export. A new member should carry it too.
        /// </summary>
        [LinkTypeKind(LinkTypeKind.Import)]
        ProjectImport = 0,
        [LinkTypeKind(LinkTypeKind.Export)]
        ProjectExport = 1,
        [LinkTypeKind(LinkTypeKind.Import)]
        NestingStockImport = 2,
        [LinkTypeKind(LinkTypeKind.Export)]
        NestingStockExport = 3,
        [LinkTypeKind(LinkTypeKind.Import)]
        PlmWorkstationImport = 4,
        [LinkTypeKind(LinkTypeKind.Export)]
        PlmWorkstationExport = 5,
        /// <summary>
        /// This is the only link type that carries a translation keyword.
        /// </summary>
        [LinkTypeKind(LinkTypeKind.Import), TradKeyWord("IMPORT MISE EN FABRICATION")]
        FabricationJobImport = 6,
        [LinkTypeKind(LinkTypeKind.Export)]
        FabricationJobExport = 7,
        [LinkTypeKind(LinkTypeKind.Import)]
        FeedbackDataImport = 8,
        [LinkTypeKind(LinkTypeKind.Export)]
        FeedbackDataExport = 9,
        [LinkTypeKind(LinkTypeKind.Import)]
        FabJobSimulationImport = 10,
        [LinkTypeKind(LinkTypeKind.Export)]
        FabJobSimulationExport = 11,
        [LinkTypeKind(LinkTypeKind.Export)]
        ProjectExportInterface = 12,
        [LinkTypeKind(LinkTypeKind.Import)]
        FabJobProductionImport = 13,
        [LinkTypeKind(LinkTypeKind.Import)]
        DataImport = 14,
        [LinkTypeKind(LinkTypeKind.Import)]
        StockInfoImport = 15,
        [LinkTypeKind(LinkTypeKind.Export)]
        WebApi = 16,
        [LinkTypeKind(LinkTypeKind.Export)]
        PostPro = 17,
        [LinkTypeKind(LinkTypeKind.Export)]
        Transmission = 18,
        [LinkTypeKind(LinkTypeKind.Export)]
        StockDataExport = 19,
        /// <summary>No link type (a new link row, or no type filter); named by NormeLin.Base Link_Row and 172/116 (another version); no part gives its value.</summary>
        None = 20,
        /// <summary>Process import links; named by NormeLin.Base Link_Factory (another version); no part gives its value.</summary>
        [LinkTypeKind(LinkTypeKind.Import)]
        ImportProcesses = 21,
        /// <summary>Specification export links; named by NormeLin.Base Link_Factory (another version); no part gives its value.</summary>
        [LinkTypeKind(LinkTypeKind.Export)]
        ExportSpecification = 22,
        /// <summary>Cloud export links; named by NormeLin.Base Link_Factory (another version); no part gives its value.</summary>
        [LinkTypeKind(LinkTypeKind.Export)]
        ExportCloud = 23,
        /// <summary>File-dll data import links that Jalvavel.Processes.Plm's FeedbackImportProcess (082, another version) runs; own value (chosen).</summary>
        [LinkTypeKind(LinkTypeKind.Import)]
        LinkFileDllDataImport = 24,
        /// <summary>The fallback type that Jalvavel.Processes.Plm's FeedbackExportProcess (082, another version) gives an unreadable LNK_TYP; own value (chosen).</summary>
        PPGM = 25,
        /// <summary>The fallback type that Jalvavel.Processes.Plm's Analysis/GenerateTracabilityFolder (082) gives an unreadable LNK_TYP; own value (chosen).</summary>
        PRODUCTION = 26,
        // Other-version import that Jalvavel.Forms.Data's SpFormRibbonDroitManager (143) refreshes its import button with; own value (chosen).
        [LinkTypeKind(LinkTypeKind.Import)]
        ImportAlm = 27,
        // Other-version kinds that ElnoRa.Data's ButtonImport (111) fills its drop-down with (Any is its default); own values (chosen).
        Any = 28,
        Function = 29,
        Document = 30,
        Report = 31,
        Template = 32,
        Mail = 33,
        Chart = 34,
        Module = 35,
        // Other-version kinds: the fallback types that 156's LinkHelper gives an unreadable LNK_TYP (Import, Export), and the custom export that its LinkManager runs like Export; own values (chosen).
        [LinkTypeKind(LinkTypeKind.Import)]
        Import = 36,
        [LinkTypeKind(LinkTypeKind.Export)]
        Export = 37,
        [LinkTypeKind(LinkTypeKind.Export)]
        CustomExport = 38,
        // Other-version export kind that Jalvavel.Forms.Data's ExportSelectManager (143) lists by default and reads an
        // unreadable LNK_TYP as; own value (chosen).
        [LinkTypeKind(LinkTypeKind.Export)]
        Diffusion = 39,
        // Other-version export kinds that ElnoRa.Data's ButtonExport (111) lists links for; own values (chosen).
        [LinkTypeKind(LinkTypeKind.Export)]
        Connection_Profil = 40,
        [LinkTypeKind(LinkTypeKind.Export)]
        Facade_Panel = 41,
        // Other-version kinds: the process-and-method and workstation export links that 082's ExportToProductionProcess runs; own values (chosen).
        [LinkTypeKind(LinkTypeKind.Export)]
        ProcessAndMethod = 42,
        [LinkTypeKind(LinkTypeKind.Export)]
        WorkStation = 43,
        // Other-version kind that the PLM main window (184's SelbeRelPlm) refreshes its import button with; own value (chosen).
        Local = 44,
        // Other-version link type whose company links 082's message checkers (MessageCheckers) list; own value (chosen).
        StampManager = 45,
        // Other-version link types whose configuration screen Jalvavel.Forms.Base's FormConfigManager (112) sets up; own values (chosen).
        [LinkTypeKind(LinkTypeKind.Import)]
        ProjectSync = 46,
        [LinkTypeKind(LinkTypeKind.Import)]
        ProjectImportExtended = 47,
        Configuration = 48,
        [LinkTypeKind(LinkTypeKind.Export)]
        NestingStockExportThirdParty = 49,
        // Other-version link type for which 023's interface service runs its process in the machine-to-machine context; own value (chosen).
        ManualFilmingStation = 50,
        // Other-version members the workstation screen (053 FormWorkstationManager) names; no part gives their values (chosen).
        TimeNCost = 51,
        // Other-version export kinds that the part-selection control (053 SelectionPart) opens its CAM export with; own values (chosen).
        [LinkTypeKind(LinkTypeKind.Export)]
        Cam = 52,
        [LinkTypeKind(LinkTypeKind.Export)]
        CamSelect = 53,
        // Other-version kinds of 053's bar nesting screen: the CNC and machine export links its export to production
        // lists, and the links its import button lists; own values (chosen).
        [LinkTypeKind(LinkTypeKind.Export)]
        Cnc = 54,
        [LinkTypeKind(LinkTypeKind.Export)]
        Machine = 55,
        [LinkTypeKind(LinkTypeKind.Import)]
        Nesting = 56
    };

    /// <summary>
    /// Sens du type de lien (import/export)
    /// </summary>
    public enum LinkTypeKind
    {
        Import = 0,
        Export = 1
    }

    /// <summary>
    /// Type du verrou :
    /// standard, requete
    /// </summary>
    public enum LockFlag
    {
        Standard = 0,
        Requete = 1,
    }

    /// <summary>
    /// Status du verrou :
    /// état vérouillé ou non
    /// </summary>
    public enum
        LockState
    {
        Unlock = 0,
        LockStandard = 1,
        LockSuppression = 2,
        LockTableGlobal = 3,
        AlreadyLocked = 4,
        LockVisualisation = 5,
        // The names NormeLin.Base's LockFonction gives the same states.
        NoLock = Unlock,
        Allowed = LockStandard,
        VerrouInterdit = LockSuppression,
        Locked = LockTableGlobal,
        LockedOnPrgFromWorkingSession = AlreadyLocked,
        Visualization = LockVisualisation
    }

    /// <summary>
    /// Types de lock
    /// </summary>
    public enum LockType
    {
        Standard = 0,
        Suppression = 1,
        Visualisation = 2,
        // The names NormeLin.Base's lock code uses for the same stored types (LCK_TYP 0 allows, 1 forbids, 2 visualization).
        Modification = Standard,
        Block = Suppression,
        Visualization = Visualisation,
        /// <summary>A lock on one object, taken by LockManager.Add(key, out state).</summary>
        Object = 3,
        /// <summary>The type LockRequete.Add takes by default.</summary>
        None = 4,
        /// <summary>Releases a query lock; LockRequete.Add refuses it.</summary>
        Unlock = 5,
        /// <summary>A lock taken while a record is being created (Lock_Factory LCK_TYPE_CREATE).</summary>
        Create = 6,
        /// <summary>Software lock (NormeLin.Base LockProvider); named by NormeLin.Base (another version); no part gives its value.</summary>
        Logiciel = 7,
        // The names Jalvavel.Forms.Data's FormStandardManager (143) locks with: a view-only lock, and a lock that leaves
        // others a view of the record (non-blocking, as Standard).
        View = Visualisation,
        Shared = Standard,
        // The names 117's stock import (Bit IxveNia) takes its whole-database lock under (the service run and the
        // options screen's inventory run), so that a second run is refused while one is under way: a blocking lock.
        DB = Block,
        BASE = Block,
        // Other-version lock kinds 053's main shipping manager takes and releases; own values (chosen).
        Check = 8,
        CarriageAndPackage = 9,
        NotCarriageAndPackage = 10,
        // Other-version lock kind 053's affair screen sets on the assembly lock once an assembly is edited; own value (chosen).
        SetDirty = 11,
        // Other-version lock kinds 053's base nesting manager takes: a lock on a table's counter, a lock on one part's plan; own values (chosen).
        Table = 12,
        Unique = 13,
        // Other-version lock kind 053's bar nesting screen takes on a job before its row is deleted; own value (chosen).
        Automatic = 14,
        // Other-version lock kind 053's plate nesting manager takes on each material before its offcuts are imported; own value (chosen).
        Production = 340
    }

    /// <summary>
    /// Type d'event du log
    /// </summary>
    public enum LogEventType
    {
        None = 0,
        Debug = 1,
        Error = 2,
        Fatal = 3,
        Info = 4,
        Trace = 5,
        Warning = 6,
        Success = 7,
        // The names the callers use for the same levels.
        Information = Info,
        // The name the 4.0.1 CAM wrapper (123) logs its information lines with (this enum names its levels' other spellings so).
        Inform = Info,
        Message = Info,
        ErrorMessage = Error,
        Sender = Info,
        ActionUser = Info,
        Verbose = Trace,
        Enter = Trace,
        Exception = Error,
        DebugInformation = Debug,
        Client = Info,
        // A progress report carried by MessageEventArgs.Percent, not a log level: WriteLog skips it.
        Percent = 8,
        // The names NormeLin (119) uses for the same levels.
        Ordre_Sql = Trace,
        DbCommand = Trace,
        Traces_Serveur = Trace,
        TRACE = Trace,
        Ne_Pas_Afficher = Debug,
        DebugLog = Debug,
        // The name the 4.1.3 CAM wrapper's (042) user interface logs its shown lines with (chosen: Info).
        DISPLAY = Info,
        // The name 082's EmployeeReader uses for the same level.
        DevDebugMessage = Debug,
        // The name the 4.1.3 CAM wrapper (042) traces its routines' starts with.
        TraceFunction = Trace,
        // The name the mobile REST service (145) uses for a start-up information line.
        Launch = Info,
        // The name VelviLor's EMS5 helper uses for the line its EMS 5.3 twin logs as Error.
        eLicensingError = Error,
        InformationLog = Info,
        WarningLog = Warning,
        // The name the 4.1.2 R2 CAM wrapper's tube manager (102) logs a material-to-quality mapping failure with (chosen: Warning).
        W = Warning,
        // The name the 4.1.0 CAM wrapper's resource editor (067) logs a turret speed fault with (Error, as 102 logs at the same place).
        ToCheck = Error,
        /// <summary>Same as Trace.</summary>
        LOG_TRACE = Trace,
        /// <summary>Connection parameters log entry (NormeLin.Base ConnectionProvider); named by NormeLin.Base (another version); no part gives its value.</summary>
        Parameters = 9,
        // The name the PLM main window (184's SelbeRelPlm) logs its start-up steps with.
        ApplicationAction = Info,
        // The name 082's report processes log their status lines with.
        Statut = Info,
        // The names the 4.0.2 CAM wrapper (135) logs its assembly-resolve and custom-field lines with (chosen: the levels they tell).
        FrameworkInReleaseValue = Debug,
        TToData = Trace,
        // The names NormeLin.Base's UpdateDatabase uses for the same levels.
        ValvoNia_DLL_Trace_Debug = Debug,
        ValvoNia_DLL_Trace_Info = Info,
        ValvoNia_Error = Error,
        // The name NormeLin.Base's View_StockLevel_Factory uses for the trace at the start of a query, as Enter.
        Start = Trace,
        // The name ElnoRa's SP_DataGridView (Dispose) uses for the same level.
        INFORMATION = Info,
        /// <summary>An application event (NormeLin.Base DataBaseSourceModule); named by NormeLin.Base (another version); no part gives its value.</summary>
        ApplicationEvent = 10,
        /// <summary>An error reported as a warning (NormeLin.Base DataBaseSourceModule); named by NormeLin.Base (another version); no part gives its value.</summary>
        ErrorWarning = 11,
        // The names Jalvavel.Processes.Base's SpAzClientHelper (156) uses for the same levels.
        INFO = Info,
        WARNING = Warning,
        // Other-version member that Jalvavel.MaintenancePlan (094) logs its run start and skip messages at; a value of its own.
        SpSystem = 12,
        // The name the 4.1.1 CAM wrapper's tube manager (040) logs a missing resource folder with (the error it also raises).
        Cause = Error,
        // Other-version member that Jalvavel.Solrozo.Base's SolrozoHelper (018) logs at; a value of its own.
        SOLROZO = 13,
        // Other-version member: the wait messages whose percent MaintenancePlanProcess (082) passes on as progress; a value of its own.
        Wait = 14,
        // Other-version members that NormeLin.Plm's macro tables (030, WsMacro) log their load marks and updates at; values of their own.
        mark1 = 15,
        UPDATE = 16,
        // Other-version names that NormeLin.Plm (030: AssemblyView_Table.cs) reads; no part gives their values: chosen.
        Routine = 17,
        // Other-version members that NormeLin.Plm (PlateOffcut_Table) names; own value (chosen).
        AccessDenied = 18,
        // Other-version members that NormeLin.Plm's CamBuilder names; own values (chosen).
        Action = 19,
        OperationIhm = 20,
        // Other-version members that Jalvavel.Edition's CrystalReportManager (196) logs its report sessions and debug messages at; own values (chosen).
        Session = 21,
        DEBUG_MESSAGE = 22,
        // Method trace that NormeLin.Plm's PartView_Table (another version) writes; own value (chosen).
        PROC_METHOD,
        // End of a process, named by NormeLin.Plm's PartView (another version); own values (chosen).
        End,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        TimeProfileDebug = 25,
        VERBOSE = 26,
        // The names Jalvavel.Processes.Plm's Feedback consumers and export process (082) use for the same levels.
        INFORM = Info,
        DEBUG = Debug,
        ERROR = Error,
        // Other-version members that Jalvavel.Processes.Plm's Feedback consumers and cloud process (082) log at; own values (chosen).
        NOTIFY = 27,
        Return = 28,
        // Other-version debug levels that Jalvavel.Processes.Plm's DocViewerProcess and GenerateReportPreviewPlate (082) log at; own values (chosen).
        DebugLevel2 = 29,
        DebugLevel5 = 30,
        // The names Jalvavel.Forms.Data's FormStandardManager (143) traces its closing and its save steps at, as Trace.
        TraceDev = Trace,
        THREAD_Form_Save = Trace,
        // The name ElnoRa's Function_Form (038) logs the opening of a function at, as Info.
        Access = Info,
        // The names Jalvavel.Forms.Data's SpFormRibbonDroitManager (143) logs at: NORMAL and EXCEPTION as the levels that mean the same;
        // its resource marks around a screen's creation and release (RESOURCE_*) are another version's levels: own values (chosen).
        NORMAL = Info,
        EXCEPTION = Error,
        RESOURCE_REQUEST = 31,
        RESOURCE_CREATE = 32,
        RESOURCE_FREE = 33,
        // Other-version members that Jalvavel.Forms' updater (120 src/Update) logs its version checks and the start or
        // resumption of a download at; own values (chosen).
        Technical = 34,
        Début_ou_Reprise = 35,
        // The name Jalvavel.Win32's Program (185) logs the library requests of its remote clients at, as Info.
        AppRemoteControlInfo = Info,
        // The names the 3D refresh service (068) logs at: Dbg, Wrn and Inf as the levels that mean the same; its alert
        // level (Alr) is another version's: own value (chosen).
        SstDbgCompleteInfo = Debug,
        SstWrnProtectedFunction = Warning,
        SstInfBySolutionProcess = Info,
        SstAlrUnauthorizedActionPerformed = 36,
        // The names Jalvavel.Solrozo.Base's AgiApplication (018) logs at: TRACE_ERROR as the level that means the same;
        // its nesting-creation mark is another version's level: own value (chosen).
        TRACE_ERROR = Error,
        CreateNesting = 37,
        // Other-version member that Jalvavel.Processes.Plm's MelbevanProgram (082) leaves out of its progress messages with Message; own value (chosen).
        Critical = 38,
        // Other-version member that Jalvavel.Run (150) logs its demo-mode line at; own value (chosen).
        Security = 39,
        // Other-version members that Jalvavel.Forms.Data's data checker (143 FormDataCheckerManager) colours its log lines by; own values (chosen).
        Comment = 40,
        FirstLevel = 41,
        FifthLevel = 42,
        EighthLevel = 43,
        FinalResult = 44,
        // Other-version member that Jalvavel.Processes.Plm's GadgetLoader (082) logs its queries at; own value (chosen).
        Console = 45,
        // Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
        Header = 46,
        Data = 47,
        Custom = 48,
        Begin = 49,
        Response = 50,
        VerboseExtended = 51,
        Booking = 52,
        BarStockOut = 53,
        // The names 082's data checkers (DataChecker) log their results at: the levels that mean the same (the data checker screen's Comment for a comment line);
        // a cancelled run and a detail line are another version's levels: own values (chosen).
        ProcessOK = Success,
        ProcessWarning = Warning,
        ProcessComment = Comment,
        Failure = Error,
        Cancelled = 54,
        Detail = 55,
        // The name Jalvavel.Logic's MelbevanApi uses for a progress line ("Processing DB: n").
        Processing = Info,
        // Other-version member that Jalvavel.Processes.Plm's MultiTimeCalcProcess (082) logs its start and end at; own value (chosen).
        Transaction = 56,
        // Other-version members that 141's workstation OEE loader (Analysis/WsOee) logs at; own values (chosen).
        Explicit = 67,
        SpNotice = 68,
        // Other-version member that 100's DSTV+ feedback import logs at; own value (chosen).
        DataImport = 69,
        // The level the 3.9 CAM library (148) logs its format changes at for the screen; own value (chosen).
        MessageGUI = 70,
        // The level the 3.6 CAM library (027) traces its format updates at; own value (chosen).
        FunctionCall = 71,
        // Other-version member that QuavoRio's Tekla 2024 link (017) logs its assembly-resolve lines at; own value (chosen).
        Do = 72,
        // Other-version member that the 3.9 CAM library's Drafter (148) logs its timings at; own value (chosen).
        Performance = 73,
        // Other-version member that 191's Lanrinix stock export logs its run, its file and its end at; own value (chosen).
        ExportStarted = 74,
        // Other-version member that 136's Telvabex feedback import logs its process start and end at; own value (chosen).
        Process = 75,
        // Other-version member: 050's Alnelix import leaves a process's Stop messages out of its log; own value (chosen).
        Stop = 76,
        // Other-version member that 082's PsrCreator logs a missing operation-tracking time at; own value (chosen).
        DATA_NOT_FOUND = 77,
        // Other-version member that 082's Pni job export logs its time-calculation checks and its zip progress at; own value (chosen).
        Value = 78,
        // Other-version member that 100's PSR feedback import logs a run it stops (no processed folder) at; own value (chosen).
        Abort = 79,
        // Other-version member that 082's Pni parts import logs its timings at; own value (chosen).
        Speed = 80,
        // Other-version member that 082's ProcessProcessingFabdet logs its start at; own value (chosen).
        Important = 81,
        // Other-version member that 053's bench preview (FormSupervisorBenchPreviewManager) logs a loaded rendering configuration at; own value (chosen).
        UserActivity = 82,
        // Other-version member that Jalvavel.Logic's NestingStockService (062) logs the dropping of id-0 stock articles at; own value (chosen).
        LogPerformance = 83,
        // Other-version member that 082's RensarenEvent ExportThreadingManager writes its export log lines at; own value (chosen).
        LE_DEBUG = 84,
        // Other-version member that 079's simulation export (FormExportManager) writes its run's log lines at; own value (chosen).
        ExportProcess = 85,
        // Named by GarteVia.API (177: the OAuth provider's log-in line; 147: the console's address lines); no part gives their values.
        SuccessAudit = 86, // chosen
        Ready = 87, // chosen
        // Named by GarteVia.API (177: its embedded files and cache, the stock traceability controller); no part gives their values.
        LogAlways = 88, // chosen
        Informative = 89, // chosen
        // Other-version member that 116's ZalmeTix export logs its pauses under; own value.
        cUserInput = 90, // chosen
        // Named by GarteVia.Cn.API's OWIN logger (105) for an error of another module; no part gives its value.
        ExternalModuleError = 91, // chosen
        // Other-version member that 116's Meba export logs under; own value.
        Screen = 92, // chosen
        // Other-version member that 082's GenerateReportPreviewPlate logs its start and end at; own value.
        DebugLevel1 = 93, // chosen
        // Other-version member that 023's ExportThreadingManager writes its export log lines at; own value.
        Notify = 94, // chosen
        // Other-version members that 082's macro image remover (Macro) logs its end and its timings at; own values.
        StartEnd = 95, // chosen
        PerformanceMark = 96, // chosen
        PerformanceMeasure = 97, // chosen
        PerformanceReset = 98, // chosen
        // The names 117's stock import (Bit IxveNia) logs at: its run's start, row count and totals (Plm) and its
        // already-running and end lines (MODULE) as information, and the back-end's answer to a failed send (CadApp) as an error.
        Plm = Info,
        MODULE = Info,
        CadApp = Error,
        // Other-version name that 082's PlateNestingTechnosChecker logs each correction it made at (and counts from its runner's messages); own value (chosen).
        Fixed = 99,
        // Other-version member 053's main shipping manager logs its loaded preview configuration at; own value (chosen).
        Source = 100,
        // Other-version member the affair screen's actions log their start at; own value (chosen).
        IncludeActionName = 101,
        // Other-version member 053's bar nesting screen logs a part's consultation at (its part viewer); own value (chosen).
        ConsultationPieceSief = 102,
    }

    /// <summary>
    /// Niveau de precision du log
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// Minimal output => Log fatal error only
        /// </summary>
        Minimum = 0,
        /// <summary>
        /// Default output => Log error + warning
        /// </summary>
        Normal = 1,
        /// <summary>
        /// Full output => Log info + trace
        /// </summary>
        Detailed = 2,
        /// <summary>
        /// Debug => Log info + trace + debug
        /// </summary>
        Debug = 3,
        // Another version's names that Jalvavel.Forms.Base's local settings screen (112) offers, joined by what each
        // level logs: fatal errors only, errors and warnings, information and trace, and (offered in debug mode only)
        // everything.
        Critical = Minimum,
        Error = Normal,
        Information = Detailed,
        Sql = Debug,
        // The name 085's options screen (another version) offers between Information and Error: errors and warnings, as
        // Normal logs them.
        Warning = Normal
    }

    /// <summary>
    /// Liste des destinations de log
    /// </summary>
    [Flags]
    public enum LogTarget
    {
        /// <summary>
        /// LogTarget is a [Flags] enum, so targets combine. For example, File | EventLog gives 5
        /// and writes to both.
        /// </summary>
        None = 0,
        File = 1,
        Console = 2,
        EventLog = 4,
        // Named by GarteVia.API (177's OWIN logger under IIS, 147's console start); no part gives their values.
        TextFile = 8, // chosen
        Intelligent = 16, // chosen
        // Named by the PLM main window (184's SelbeRelPlm logs to the database); no part gives its value.
        Database = 32 // chosen
    }

    /// <summary>
    /// Spécifie le type de machine
    /// </summary>
    public enum MachineType
    {
        [TradKeyWord("Droite")]
        Right = 0,
        [TradKeyWord("Gauche")]
        Left = 1,
        // Other-version members that 159 (Jalvavel.Hmi, LinearNesting) names; values of their own.
        Standard = 2,
        BarOrStrip_BackToFront = 3,
        // Other-version member that NormeLin.Plm's Gstozza names; own value (chosen).
        Gres = 4,
        // Other-version members that NormeLin.Plm's LinearNesting and LinearAuto pieces name; own values (chosen).
        Scie = 5,
        Sauter = 6,
        MachineA = 7,
        Circular = 8,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        AxisX = 9,
        EvoopSystemPlasma_A = 10,
        EvoopSystemPlasma_B = 11,
        Oxy = 12,
        Sirio = 13,
        // Other-version member: the virtual robot that Jalvavel.Processes.Plm's MinosseProgram (082) simulates on by default; own value (chosen).
        Virtual = 14,
        // Other-version member: the machine that 082's nesting time calculation (TimeCalcNestingProcess) simulates on; own value (chosen).
        EC = 15,
        // Other-version member: no machine, the default of 082's MinosseNestingMacroChecking.GetFncFile; own value (chosen).
        None = 16,
        // Other-version member: the single-phase Gebhardt machine, which takes a bar's parts in reverse order (082's MinosseNestingMacroChecking); own value (chosen).
        GebhardtSinglePhase = 17,
        // Other-version members the workstation screen (053 FormWorkstationManager) names; no part gives their values (chosen).
        Rensaren = 18,
        XblaCNC = 19,
        // Other-version names of the machine types that Jalvavel.Interfaces.Plm's Telsazo export (116) sets an FNC file's machine to by its work station's MACHINE_TYPE: the saw as Scie; plasma and the heavy sawing-cutting sector own values (chosen).
        Saw = Scie,
        Plasma = 20,
        HeavySawingCuttingSector = 21,
    }

    /// <summary>
    /// Type de copeau (rayon)
    /// </summary>
    [Serializable]
    public enum MacroCopingRadius
    {
        [TradKeyWord("Droit")]
        Straight = 0,     // Rond droit
        [TradKeyWord("Tangent")]
        Tangent = 1,      // Rond sur tangente
        [TradKeyWord("Centre")]
        Center = 2,       // Rond sur centre
        // Other-version member that ElnoRa.Data's AnalysisParamsOptions (111) sets by default; own value (chosen).
        Aucun = 3
    }

    /// <summary>   
    /// Type de macro   
    /// </summary>                                    
    public enum MacroCopingType
    {
        [TradKeyWord("Percage")]
        Drilling = 0, // Percage
        [TradKeyWord("Macro")]
        Macro = 1   // Macro
    };

    /// <summary>
    /// Type de coupe en apogée
    /// </summary>
    [Serializable]
    public enum MacroSawOneCut
    {
        [TradKeyWord("Deux cotes")]
        Both = 0,              // 2 cotes
        [TradKeyWord("Un cote")]
        OneSide = 1,           // 1 cote
        [TradKeyWord("Un cote exclusif")]
        OneSideExclusiv = 2    // 1 cote (exclusif)
    }

    /// <summary>
    /// Type de code  
    /// </summary>
    public enum MaterialCodeType
    {
        [TradKeyWord("Acier doux")]
        Steel = 0, // Material's code
        [TradKeyWord("Inox")]
        Inox = 1, // Steel code (without bolts)
        [TradKeyWord("Aluminium")]
        Aluminium = 2, // Aluminum code (without bolts)
        [TradKeyWord("Aucun")]
        Nothing = 3, // No code
        /// <summary>Every material code type (NormeLin.Base MaterialMapper); named by NormeLin.Base (another version); no part gives its value.</summary>
        All = 4,
        /// <summary>A material cut 3-axis/5-axis (082 DrafterIniFileCreator reads it to set its 5-axis flag); own value (chosen).</summary>
        _3_5 = 5,
        /// <summary>A Z/ISIS plate (178's SetPlateOffcut writes its profile sub-group and category to the Z axis fields); named by another version; own value (chosen).</summary>
        Z_Isis_Plate = 6,
        /// <summary>A plate remnant (178's SetPlateOffcut always writes its bundle length, unconverted); named by another version; own value (chosen).</summary>
        PlateRemnant_Plate = 7
    }

    /// <summary>
    /// Type de grandeur physique
    /// </summary> 
    [Serializable]
    public enum MeasurementType
    {
        /// <summary>
        /// Autre is -1, so default(MeasurementType) is Distance (0).
        /// </summary>
        Autre = -1,           //   Autre
        Distance = 0,         // 	Distance
        Poids = 1,            // 	Poids
        Surface = 2,          // 	Surface
        PoidLineaire = 3,     // 	Poids linéaire
        SurfaceLineaire = 4, // 	Surface linéaire
        Section = 5,          // Section
        Volume = 6,           // 	Volume
        Temps = 7,            // 	Temps
        Unitaire = 8,         // 	Unitaire
        PoidsSurfacique = 9, // 	Poids surfacique
        Vitesse = 10,         // 	Vitesse
        VitesseCoupe = 11,     // 	Vitesse de coupe
        Transport = 12,   	// 	Transport  (Non utilisé pour l'instant)
        Angle = 13,    	  	// 	Angles
        ProductionCapacity = 14, // volume de chantier - Capacité de production horaire pour l'agence
        Poids2 = 15, 		// 	Poids (non modifiable)
        Temps2 = 16, 		// 	Temps (non modifiable)
        Temps3 = 17, 		// 	Temps (non modifiable)
        Pourcentage = 18,    // 	Pourcentage
        Temps4 = 19, 		// 	Temps 4 (non modifiable)
        /// <summary>Named by Jalvavel.Fnc (FncHelper.ToUnit, another version); own value.</summary>
        Meter = 20,
        /// <summary>Named by ElnoRa's UnitPicker (another version); own values.</summary>
        Pressure = 21,
        Length = 22,
        Weight = 23,
        // Other-version names that NormeLin.Plm (030: PartPbManager.cs) reads; no part gives their values: chosen.
        InchSecond = 24,
        // Other-version members that NormeLin.Plm (PartError) names; own value (chosen).
        Lineaire = 25,
        // Other-version member that NormeLin.Plm's MefBuilderView names; own value (chosen).
        Dimension = 26,
        // Other-version members that NormeLin.Plm's Production and Analysis pieces name; own values (chosen).
        NoDimension = 29,
        Money = 30,
        // Other-version member that ElnoRa.Data's AnalysisParamsControl (111) gives its angle inputs; own value (chosen).
        angle2 = 31,
        // The name Jalvavel.Processes.Plm's GadgetLoader (082) reads for a time in seconds, as Temps.
        Time = Temps,
        // Other-version members that GadgetLoader (082) switches its chart unit on; own values (chosen).
        DoublePercent = 32,
        Minute = 33,
        StockVariation = 34,
        // Other-version member that Jalvavel.Forms.Base's product dimension list (112) gives its length columns; own value (chosen).
        NoUnit = 35,
        // Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
        Mm = 36,
        // The name ElnoRa.Data.Alridex's PartInfoControl (141) gives a value with no unit of its own, as Autre.
        Other = Autre,
        // The name 141's GadgetControl reads for a value row with no readable unit (GadgetValues_Row.MeasureType's default), as NoDimension.
        None = NoDimension,
        // The name 141's PartErrorList gives a length, as Distance.
        MT_LENGTH = Distance,
        // Other-version member that 053's ThkComboListItem gives its thickness converter; own value (chosen).
        MASSE_METRIQUE = 37,
        // Other-version member that 046's Evvetia import options give their unit picker; own value (chosen).
        Computer = 38,
        // Other-version member that 107's stock import options give their unit picker; own value (chosen).
        NA = 39,
        // Other-version member that 097's BeltaDex import options give their unit picker; own value (chosen).
        Pos = 40,
        // Other-version members that 142's stock browse grid gives its count and flag columns; own values (chosen).
        Nombre = 41,
        Bool = 42,
        // Other-version member that 141's LayoutGamme workstation tree gives the unit converter of its weight columns; own value (chosen).
        T_Lineique = 43,
        // Other-version member that ElnoRa.Data's business-length detail panel (111 SpDetailsBizLen) gives its inputs; own value (chosen).
        Metric = 44,
        // Other-version member that 143's new-base wizard (FormAssistInitBaseManager) gives its unit picker; own value (chosen).
        Auto = 45,
        // Other-version members that Jalvavel.Forms.Base's profile screen (112, FormProfile) gives its area, weight and unit inputs; own values (chosen).
        Area = 46,
        LinearWeight = 47,
        LinearArea = 48,
        Diameter = 49,
        // Other-version member that 116's STEP import options screen gives a unit input; own value (chosen).
        Undefined = 50,
        // Other-version member that 141's ShippingProgressMonitorManager gives the converter of its time bar captions; own value (chosen).
        M = 51,
        // Other-version names that the 4.0.1 CAM wrapper (123) reads; no part pins their values (chosen, each its own).
        BaseUnitInSP_Unite = 52,
        // Other-version member that 116's NordaVan export converts its tooling positions with; own value.
        ToolingPositioning = 53, // chosen
        // Other-version members that 116's SDS2 and PCS import options screens set on their unit pickers; own values.
        Lenght = 54, // chosen
        POSITION_MESURE = 55, // chosen
        // Other-version member that the 4.0.2 CAM wrapper (135) gives its unit converter; own value.
        AG_PLAT = 56, // chosen
        // Other-version members that 059's Ixrevio import options screen gives its tool inputs (BendLength) and unit picker (Unknown); own values.
        BendLength = 57, // chosen
        Unknown = 58, // chosen
        // Other-version member that the 4.1.3 CAM wrapper (042) gives its unit converter; own value.
        standard = 59, // chosen
        // Other-version member that the 4.0.3 CAM wrapper (080) gives its unit converter; own value.
        ENTIER = 60, // chosen
        // Other-version member that the 4.1.2 R2 CAM wrapper (102) gives its unit converter; own value.
        Comment = 61, // chosen
        // Other-version member that 116's Tecnometal import options screen gives its unit picker; own value.
        Null = 62, // chosen
        // Other-version members that 053's stock column builders (BuildStockColumns) give their quantity columns; own values.
        MinStdMax = 63, // chosen
        Stock = 64, // chosen
        Decimal = 65, // chosen
        // Other-version member that 164's Seldelio counting-sheet export (Exp2) gives its hidden unit picker; own value.
        Getting = 66, // chosen
        // Other-version member that 053's budget analysis screen (FormBudgetAnalysisManager) gives its unit converter; own value.
        DateTime = 67, // chosen
        // Other-version members that 053's affair-screen column builder (BuildViewColumns) gives its read-only weight/hour and natural-unit columns; own values.
        Keyboard = 68, // chosen
        Natural = 69, // chosen
        // Other-version member that 053's bundle-tracking screen (FormBundleTrackingManager) gives its unit converter; own value.
        Amount = 70, // chosen
        // Other-version member: the unit type 053's project analysis screen gives its unit converter; own value (chosen).
        MachinePart = 71, // chosen
    };

    /// <summary>
    /// Card's Auto mode
    /// </summary>
    public enum MebAutoMode
    {
        Automatic = 0,
        Manual = 1
    }

    /// <summary>
    /// option priorité barre : chute > N° barre  > riblon > optimisation
    /// </summary>
    [Serializable]
    public enum MebPriority
    {
        Chute = 0,
        NbBarre = 1,
        Riblon = 2,
        Program = 3,
        // Other-version members that NormeLin.Plm's LinearNestingBarAuto and ProfileAuto name; own values (chosen).
        Scrap = 4,
        Barre = 5,
        IndNbBarSansChute = 6,
        Places = 7,
        Nombre_de_Piece = 8
    }

    /// <summary>
    /// Status d'état d'archivage d'un mef
    /// </summary>
    public enum MefArchiveStatus
    {
        [TradKeyWord("En cours")]
        InProgress = 0,
        [TradKeyWord("Mef terminee")]
        Finished = 1,
        [TradKeyWord("Mef en cours archive")]
        Archiving = 2,
        [TradKeyWord("Mef archivee")]
        Archived = 3,
        // A status code NormeLin.Plm's FabjobStatus_Row (another version) starts from and keeps for an unknown code; own value (chosen).
        MEF_Undefined = 4,
        // Other-version members that NormeLin.Plm's Fabjob_Row names (default status, archive flag set); own values (chosen).
        ToArchive = 5,
        Created = 6,
        // Other-version states that Jalvavel.Processes.Plm's FeedbackProcess (082) reads from FFC_STATE and XFG_STA; own values (chosen).
        Consolidate = 7,
        Exported = 8,
        Iws = 9
    }

    /// <summary>
    /// Layer position on the piece
    /// </summary>
    public enum MefBuilderLevel
    {
        /// <summary>
        /// These values are kept equal to the Level values with the same names. Level has 5 and 7
        /// and this enum does not, so a cast from Level can produce a value that no member here
        /// names.
        /// </summary>
        Project = 1,
        Drawing = 2,
        Assembly = 3,
        Part = 4,

        /// <summary>
        /// There is no value 5 here: it is skipped between Part and Phase.
        /// </summary>
        Phase = 6,
        PhaseEx = 61,
        // Other-version members that NormeLin.Plm's MefBuilderView names; own values (chosen).
        DOCUMENT = 62,
        COMPONENT = 63,
        ASSEMBLY_ORIENTATION = 64,
        NOT_DEFINED = 65,
        PhasePart = 66,
        // Other-version members: the levels 053's MefBuilder screen builds jobs at (the phases of a job) and reads (all); own values (chosen).
        PhaseJob = 67,
        All = 68
    }

    /// <summary>
    /// Filtre de controle des mef par rapport à leur etat
    /// </summary>
    public enum MefCheckingMode
    {
        CheckAllMef = 0,
        CheckSentMef = 1,
        // Other-version members that NormeLin.Plm (Fabdet_Factory) names; own value (chosen).
        StackOnly = 2
    }

    /// <summary>
    /// option de statut mef pour les dessins
    /// </summary> 
    public enum MefStatusFilter
    {
        /// <summary>
        /// The values from Null up to Archive match DrawingStatus one for one.
        /// DrawingStatus.Creation (0) has no entry here.
        /// </summary>
        [TradKeyWord("Aucun")]
        Null = -1,      //  Non spécifié
        [TradKeyWord("Estimation")]
        Estimation = 10,     //  Devis	    
        [TradKeyWord("Abandonne")]
        Abandonne = 20,      //  Abandonné
        [TradKeyWord("Approvisionnement")]
        Approvisionnement = 30, //  Programmation
        [TradKeyWord("A Produire")]
        AProduire = 40,     //  A produire
        [TradKeyWord("Production")]
        Enproduction = 50,     //  En production
        [TradKeyWord("Termine")]
        Termine = 60,     //  Terminé
        [TradKeyWord("Archive")]
        Archive = 70, //  Archivé

        /// <summary>
        /// FeedbackNotPLM (100) has no DrawingStatus counterpart. Every other value in this enum
        /// has the same number as the matching DrawingStatus value, so a cast between the two enums
        /// keeps its meaning for those values only.
        /// </summary>
        FeedbackNotPLM = 100,          // Mef avec feedback sans infos en Plm
        /// <summary>Fab job status read from a row that holds none (NormeLin.Base BookingMapper); named by NormeLin.Base (another version); no part gives its value.</summary>
        All = 110,
        /// <summary>No status selected (NormeLin.Base Project_Factory, another version); own value.</summary>
        NotUsed = 120,
        // Other-version members that NormeLin.Plm's Production and Analysis pieces name; own values (chosen).
        Undefined = 121,
        None = 122,
        // Other-version states that 141's FabjobStateFilterSelector offers; own values (chosen).
        Planified = 123,
        Start = 124,
        Active = 125,
        Delivered = 126,
        Closed = 127,
        Ready = 128,
        // Other-version states that Jalvavel.Processes.Plm's CheckProductionMef (082) casts the job's MEF_STA to; own values (chosen).
        InProgress = 129, // chosen
        Exported = 130, // chosen
        Waiting = 131 // chosen

    }

    /// <summary>
    /// couleur d'affichage des messages
    /// </summary>
    public enum MessageColor
    {
        [TradKeyWord("DEFAUT")]
        Default = 0,      //defaut
        [TradKeyWord("ROUGE-SOMBRE")]
        DarkRed = 1,
        [TradKeyWord("NOIR")]
        Black = 2,
        [TradKeyWord("GRIS")]
        Gray = 3,
        [TradKeyWord("BLEU-GRIS")]
        BlueGray = 4,
        [TradKeyWord("BLEU")]
        Blue = 5,
        [TradKeyWord("ORANGE")]
        Orange = 6,
        [TradKeyWord("JAUNE")]
        Gold = 7,
        [TradKeyWord("BLEU-SOMBRE")]
        DarkBlue = 8,
        [TradKeyWord("VERT")]
        Green = 9,
        [TradKeyWord("ROUGE")]
        Red = 10,
        /// <summary>Named by Jalvavel.RabbitMQ (151, another version) for an acknowledgement without a colour; no part gives its value.</summary>
        None = 11
    }

    /// <summary>    
    /// Type d'élément a destination d'un message 
    /// </summary>
    public enum MessageElementType
    {
        /// <summary>
        /// There is no value 2, so 3 and 4 are not in sequence with the members above them.
        /// </summary>
        Undefined = 0,
        Workstation = 1,// Concerned workstation
        Employe = 3, // Concerned operator
        User = 4 // Concerned referent
    }
    /// <summary>
    /// prirotié du message
    /// </summary>
    public enum MessagePriority
    {
        [TradKeyWord("PRIORITAIRE")]
        Emergency = 0,
        [TradKeyWord("PAR DEFAUT")]
        Normal = 1,
        [TradKeyWord("NON PRIORITAIRE")]
        Low = 2
    }

    /// <summary>
    /// Statut du message
    /// </summary>
    public enum MessageStatus
    {
        Normal = 0,
        Temporary = 1,
        /// <summary>Named by Jalvavel.RabbitMQ (151, another version) when no content gives a status; no part gives its value.</summary>
        Ready = 2,
        // Other-version member: the status 023's interface service gives the machine alarms it publishes to its clients; own value (chosen).
        Wait = 3
    }


    /// <summary>
    /// Type d'alarme
    /// </summary>
    public enum MessageType
    {
        [TradKeyWord("ERREUR")]
        Alert = 0,
        [TradKeyWord("AVERTISSEMENT")]
        Warning = 1,
        [TradKeyWord("INFORMATION")]
        Information = 2,
        /// <summary>Failed and Troubles: named by Jalvavel.RabbitMQ (151, another version); no part gives their values.</summary>
        Failed = 3,
        Troubles = 4,
        // The name Jalvavel.Edition's CrystalReportManager (196) gives Information.
        Info = Information,
        // Other-version member CrystalReportManager (196) gives a version text when no runtime is found; a value of its own (chosen).
        None = 5,
        // Other-version members that Jalvavel.Forms.Data's MessageTWControl (143) draws an icon for; own values (chosen).
        Debug = 6,
        Commentary = 7,
        // Other-version members that Jalvavel.Forms.Plm's RabbitMQ Helper (053) picks the alarm and message icons by; own values (chosen).
        Alarm = 8,
        Message = 9
    }


    /// <summary>
    /// TypeMessage Destinataire id..
    /// </summary>
    public enum MessageTypeEx
    {
        /// <summary>
        /// These values are implicit and follow declaration order. Inserting a member in the middle
        /// would shift every value after it.
        /// </summary>
        Undef = 0,
        User,
        Employee,
        Site,
        Department,
        Workstation,
        WsAlarm,
        /// <summary>Group types routed by name in MessageGroup_Row.GetRoutingKey (NormeLin.Base, another version); no part gives their values.</summary>
        Company,
        Customer,
        Chantier,
        Ouvrage,
        /// <summary>Server to ElectronicProject: named by Jalvavel.RabbitMQ (151, another version); no part gives their values.</summary>
        Server = 11,
        MessageGroupe = 12,
        Utilisateurs = 13,
        WebServices = 14,
        OperationGroup = 15,
        ElectronicProject = 16,
        // (None/NONE/NA, MessageGroup and WORKSTATION, which Jalvavel.Forms.Data's message screens (143) read, are not aliased:
        // BaseItem.RoutingKey writes ItemType.ToString(), which a second name would make ambiguous; those callers name Undef,
        // MessageGroupe and Workstation.)
        // Other-version members that the same screens name; own values (chosen).
        MessageGroup_OWNER = 17,
        PRIVATE_CHAT = 18,
        Contact = 19,
        Application = 20,
        // Other-version members that Jalvavel.Forms.Plm's message-group and message-standard screens (053) name; own values (chosen).
        Reference = 21, // chosen
        UserGroup = 22, // chosen
        Equipment = 23, // chosen
        Machine = 24, // chosen
        PPM = 25, // chosen
        WSREAL = 26, // chosen
        WSMASTERY = 27 // chosen
    }

    /// <summary>
    /// Vérification des macros de fraisage :
    /// Desactivée
    /// Information
    /// Obligatoire
    /// </summary>
    public enum MillingMacoChecking
    {
        Disable = 0, // Desactiver
        Information = 1, // Information
        Mandatory = 2,  // Obligatoire
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        Error = 3,
        IsUnrecoverable = 4,
        Undefined = 5,
        Warning = 6,
    }


    /// <summary>
    /// Etat d'utilisation de l'humeur :
    /// désactivé
    /// activé
    /// obligatoire en feedback
    /// </summary>
    public enum MoodStatus
    {
        Disable = 0,
        Enable = 1,  // Activé
        Mandatory = 2,// Obligatoire en feedback
        /// <summary>No mood state; named by NormeLin.Base Employee_Factory (another version); no part gives its value.</summary>
        None = 3,
        /// <summary>The mood state 082's EmployeeService (another version) assumes when no mood is recorded today; no part gives its value (chosen).</summary>
        Presence = 4,
        /// <summary>The mood states the workshop assistant (085) names (another version): asked when leaving the menu, and a predefined mood; own values (chosen).</summary>
        AskOnClose = 5,
        Predefined = 6
    }

    /// <summary>
    /// Etat de controle du plan de découpe et des matières associées
    /// </summary>
    public enum NestBarCheckState
    {
        /// <summary>   
        ///Non défini(ou n'a pas été affecté 	
        /// </summary>
        Null = -1,
        /// <summary>
        /// non controlé
        /// </summary> 
        UnChecked = 0,
        /// <summary>
        /// controlé est Ok OBSOLETE     
        /// </summary>
        CheckedAndValid = 1,
        /// <summary>
        /// controlé et non Ok     
        /// </summary>
        CheckedAndError = 2,
        /// <summary>
        /// Validé     
        /// </summary>
        Validated = 3,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        Checked = 5,
        MacroCheck = 6,
        Normal = 10,
    }

    /// <summary>
    /// Status du Plan de Découpe
    /// </summary>
    public enum NestingStatut
    {
        /// <summary>
        /// Provisoire is 0, so an unset NestingStatut reads as Provisoire.
        /// </summary>
        Provisoire = 0,
        Actif = 1,
        Annule = 2,
        Revise = 3,
        AControler = 4
    }

    /// <summary>
    /// Type de plan de découpe 
    /// </summary>
    public enum NestingType
    {
        /// <summary>
        /// Provisoire is 0, so an unset NestingType reads as Provisoire.
        /// </summary>
        Provisoire = 0,
        Barre = 1,
        Tole = 2,
        /// <summary>No nesting type (NormeLin.Base Profile_Factory, another version); no part gives its value.</summary>
        None = 3,
        /// <summary>Nesting of exploded sides (NormeLin.Base Profile_Factory, another version); no part gives its value.</summary>
        EclateCote = 4,
        /// <summary>The English name of Tole (NormeLin.Plm's NestItem_Row builds a plate nesting item for it; Jalvavel.Processes.Base's CuttingSheetImportInfo).</summary>
        Plate = Tole,
        /// <summary>The English name of Barre (Jalvavel.Interfaces.WA.DraneRa.Export reads the bar nestings of its processes under it).</summary>
        Bar = Barre,
        // Other-version members that NormeLin.Plm's nesting, optimizing, stock and workstation files name; no part gives their values (chosen, in order from 5).
        Init = 5,
        Cnc = 6,
        R90 = 7,
        PuzzlePipe = 8,
        LinearNesting = 9,
        Linear = 10,
        Pipe = 11,
        Nesting = 12,
        Production = 13,
        All = 14,
        Profil = 15,
        Connector = 16,
        Profile = 17,
        Rectangle = 18,
        AlveolBeamCheckingNeeded = 19,
        Alveolee = 20,
        Consumption = 21,
        BarSteel = 22,
        Cutting = 23,
        INCREMENTAL = 24,
        RECUT = 25,
        Train = 26,
        Plasma = 27,
        Undefined = 28,
        CuttingToLength = 29,
        Flat = 30,
        Mebview = 31,
        Unknown = 32,
        RectangleNesting = 33,
        Billet = 34,
        Model = 35,
        Quantity = 36,
        Section2 = 37,
        Simple = 38,
        Meb = 39,
        Mix = 40,
        PROFIL = 41,
        UNKNOWN = 42,
        NEST = 43,
        Flange = 44,
        Phase = 45,
        Remnant = 46,
        RemnantScrap = 47,
        SingleNesting = 48,
        Chute = 49,
        Roll = 50,
        NestingPlan = 51,
        // Other-version members that NormeLin.Plm (CheckDataNestingMef) names; own value (chosen).
        PART = 52,
        // Other-version member: the nesting type of the bars that 010's plate-nesting export looks up by process; own value (chosen).
        Normal = 53,
        // Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
        Rectangulaire = 54,
        Libre = 55,
        /// <summary>Nesting of specific parts (Jalvavel.Interfaces.Bit's DPR export lists its workstations, another version); no part gives its value.</summary>
        PartSpec = 56, // chosen
        // Other-version member: the milling nesting type, for which 101's stock import always applies material equivalences; own value (chosen).
        FRAISAGE = 57,
        // Other-version members: the nesting types that 033's stock import refuses (OF) and whose pieces it skips without a stock code (BaP); own values (chosen).
        BaP = 58,
        OF = 59,
        // Other-version member: the marking nestings whose plate results 082's Pni job export handles apart; own value (chosen).
        Marking = 60,
        // Other-version members: the metal nesting type that 082's DeleteMefProcess reads a nesting's type with and the internal nestings it cleans the plate layouts of; own values (chosen).
        Metal = 61,
        Internal = 62,
        // Other-version member: the bar nestings whose times 082's TimeCalcNestingProcess computes per workstation; own value (chosen).
        NestingWs = 63,
        // Other-version member: the multiple nestings on a cell whose times 082's TimeCalculationProcess reads from the stored nesting information; own value (chosen).
        Multiple = 64,
        // Other-version members: the primary (and split primary) nestings whose drawings 082's ExportToProductionProcess checks before a production export; own values (chosen).
        PrimaryNesting = 65,
        PrimaryNestingSplit = 66,
        // Other-version member: the standard nesting type whose workstations and parameters 126's FormControlMef hands its job update; own value (chosen).
        NEST_STANDARD = 67, // chosen
        // Other-version member: the nesting type whose stock 074's nesting import reads with the plate material equivalences (as Metal with the bar ones); own value (chosen).
        Electromenager = 68,
        // Other-version member: the manual bar nesting, for which 053's add-parts dialog (FormAddNestDetManager) adds the material length column; own value (chosen).
        Manual = 69,
        // Other-version member that 082's DrafterDprFileCreator reads its workstations by; a value of its own (chosen).
        Tou = 70,
        // Other-version member: the tube nesting, for which 093's stock import takes aluminium stock as aluminium rectangles of the same width; own value (chosen).
        Tubular = 71,
        // Other-version member: the parametric stiffener nesting, in which 194's stock import takes flat bars for solid bars of the same A dimension; own value (chosen).
        Parametric_Stiffner = 72,
        // Other-version member: the 3D cutting nesting whose workstations 053's 3D cutting screen (Form3DCuttingManager) lists; own value (chosen).
        Tripman = 73,
        // Other-version member: the linear nesting for which 053's nesting preview (CurrentNestingPreview.GetFields) lists the profile code with a common cut; own value (chosen).
        LinearNestingJithIronLrf = 74,
        // Other-version member: the computed nesting sessions, whose mode 141's part ventilation (VentilationTable) leaves out and shows only the quantity of; own value (chosen).
        Calcul = 75,
        // Other-version kinds the base nesting manager (053 FormNestingManager) branches on (its buttons, docks, columns
        // and the auto-nesting save); own values (chosen).
        VERTICAL_BAR_ROW = 76,
        MEBM = 77,
        AutoNestingAfterTask = 78,
        POP = 79,
        MET = 80,
        BarRecursive = 81,
        TwoBar = 82,
        Transvers = 83,
        PosCofrage = 84,
        Packaging = 85,
        LongitudinalCutting = 86,
        Dtl = 87,
        Carton = 88,
        BRADAVAN = 89,
        // Other-version members that 053's send-to-production screen compares its nesting rows and bars with (BUNDLE,
        // Assembly) and switches its 2D/3D bar preview by (TwoD, ThreeD); own values (chosen).
        BUNDLE = 90,
        Assembly = 91,
        TwoD = 92,
        ThreeD = 93,
        // Other-version member (NestingSourceType.Definition): the source whose details 053's send-to-production
        // screen loads for a new nesting of the job's definition; own value (chosen).
        Definition = 94,
        // Other-version member: the follower nesting, for which 053's affair screen opens the nesting screen FormImbricationManager (creation right needed); own value (chosen).
        Suiveur = 155,
        // Other-version member: the flame-cut nestings, whose rows 053's bar nesting screen opens in the plate screen; own value (chosen).
        FLAMME = 125
    }

    /// <summary>
    /// Etat de validation d'une opération
    /// </summary>
    public enum OperationStatus
    {
        [Description("Temporaire")]
        Pending = 0,
        [Description("Validé")]
        Validated = 1,
        // Other-version members that 082's operation reader filters by; own values (chosen).
        Done = 2,
        NotStarted = 3
    }

    /// <summary>
    /// Format de numérotation des paquets dans les documents générés :
    /// Désactivé
    /// Société
    /// Affaire
    /// Lancement
    /// </summary>
    public enum PackageAutoNumMode
    {
        Disabled = 0,
        Company = 1,
        Project = 2,
        Contract = 3,
        // Other-version modes that NormeLin.Plm's package and shipment tables number by (per project row); own values (chosen).
        WITHIN_COMPANY = 4,
        Table = 5
    }

    /// <summary>
    /// Défini les contraintes de controle démandé
    /// </summary>
    public enum PackageCheckingType
    {
        Checking = 0,
        Control = 1,
        // Other-version members that NormeLin.Plm's package and carriage checks take as defaults; own values (chosen).
        Weight = 2,
        ExceptNetLength = 3,
        // Other-version checks that NormeLin.Plm's carriage, package and shipment rows ask for; own values (chosen).
        ExceptWeight = 4,
        Area = 5,
        Inner = 6,
        // Other-version checks that 145's shipping repository asks a package for (a package save, a composition change).
        Default = 7, // chosen
        COMPO_LINES = 8, // chosen
        // Other-version checks that 053's carriage, package and shipment recount jobs (CarriageControl, PackageControl,
        // ShipmentControl) ask for: a full check; own values (chosen).
        All = 9,
        AllPackage = 10,
        TIMESTAMPING = 11
    }

    /// <summary>
    /// Origine des composants à afficher
    /// </summary>
    public enum PackageComponentsView
    {
        Assemblies = 0,
        Parts = 1,
        Both = 2,
        // Other-version views the main shipping manager reads; none of the three above means the same; chosen values
        Globally = 3,
        Count = 4,
        Weight = 5,
        NoComp = 6,
        StandAndAssemblyWithComponent = 7,
        Hide = 8,
        On = 9,
        OnlyComponentsFilteredByPackage = 10,
        OnlyComponentsBySubcontractor = 11
    }

    /// <summary>
    /// Composition du paquet
    /// </summary>
    public enum PackageComposition
    {
        Empty = 0,    // Paquet vide
        Parts = 1,     // Paquet de pièces
        Assemblies = 2,     // Paquet d'ensembles
        Product = 3,     // Paquet produit
        // Other-version composition that 053's main packaging manager gives a package holding a free-product line; own value (chosen).
        Mixed = 4 // chosen
    }

    /// <summary>
    /// Status des paquets
    /// </summary>
    [Flags]
    public enum PackageStatus
    {
        /// <summary>
        /// PackageStatus is a [Flags] enum, so Pending is 0x00: it is the value when no flag is
        /// set, and HasFlag(Pending) is true for every value.
        /// </summary>
        [TradKeyWord("EN COURS")]
        Pending = 0x00,
        [TradKeyWord("Controle_")]
        Checked = 0x01,// Controlé
        [TradKeyWord("Expedie")]
        Sent = 0x02,// Expédié
        [TradKeyWord("Livre_")]
        Delivered = 0x04,// Livré
        [TradKeyWord("INVALIDE")]
        Invalid = 0x08,//  Invalide
        [TradKeyWord("A CONTROLER")]
        ToCheck = 0x10,// A controler
        [TradKeyWord("ERREUR DIMENSIONS INCORRECTES")]
        ErrorOnSize = 0x20,// Erreur Dimension
        /// <summary>
        /// The error flags with an empty keyword have no translated label.
        /// </summary>
        [TradKeyWord("")]
        ErrorOnWeight = 0x40,// Erreur Poids
        [TradKeyWord("")]
        ErrorOnQty = 0x80,// Erreur Qté
        [TradKeyWord("Prepare_")]
        Prepared = 0x100,// Prepare 
        [TradKeyWord("")]
        ErrorOnCompt = 0x200,// Erreur Comptage
        [TradKeyWord("")]
        ErrorOnProjectWeight = 0x400,// Erreur poids affaire
        // Check flags of another version that NormeLin.Plm's package, carriage and shipment rows set and test; own bits (chosen).
        NoNetGross = 0x800,
        Overload = 0x1000,
        NoHeight = 0x2000,
        MixedProductType = 0x4000,
        OverQty = 0x8000,
        SplitPackaged = 0x10000,
        RevisionChange = 0x20000,
        MissingPart = 0x40000,
        MissingMatiere = 0x80000,
        ExtraPart = 0x100000,
        TypeMaxWgtExceeded = 0x200000,
        SurfaceExceeded = 0x400000,
        LengthWidthExceeded = 0x800000,
        ClientMaxWgtExceeded = 0x1000000,
        OnHold = 0x2000000,
        MissingType1 = 0x4000000,
        MissingType2 = 0x8000000,
        MissingType3 = 0x10000000,
        // Statuses of another version that NormeLin.Plm's carriage, package and shipment code compares by equality; own values outside the flag bits (chosen).
        Undefined = -2,
        TransportSpecsFull = -3,
        TransportSpecsPartly = -4,
        GoodReceived = -5,
        InWarehouse = -6,
        Created = -7,
        Validated = -8,
        ManuallyValidated = -9,
        PackingWarning = -10,
        // The fallback NormeLin.Plm's ShipmentMapper gives an unrecognised status; own value (chosen).
        None = -11,
        // Other-version check flags that ElnoRa's SP_ImageCell tests (NotCompliant by equality); own values (chosen).
        NotCompliant = -12,
        // Other-version statuses that Jalvavel.Logic's DashboardService maps to card statuses (compared by equality); own values outside the flag bits (chosen).
        Draft = -13,
        PartiallyDeclared = -14,
        Declared = -15,
        Planned = -16,
        Launched = -17,
        Approaching = -18,
        Available = -19,
        Arrived = -20,
        ProcessingInProgress = -21,
        ProcessingDone = -22,
        Closed = -23,
        // Carriage statuses of another version (departure planned, planning complete, applied, applied complete) that ElnoRa.Data.Alridex's CarriageRowTaskItem compares CAR_STA with; own values (chosen).
        BahnCAR_Pl = -24,
        BahnCAR_Pl_Comp = -25,
        BahnCAR_Apply = -26,
        BahnCAR_Apply_Comp = -27,
        // Other-version status: entry into the warehouse in progress, which 057's package feedback export sets once a package went to SAP as a handling unit; own value (chosen).
        InProgress_Entry = -28, // chosen
        // Other-version statuses that 053's main packaging manager sets and compares: the restart steps of its status items (Ready, Started) and the opened states its destock pick-up filters on (PKG_Undefined, PKG_Opened, PKG_PartiallyOpened); own values (chosen).
        Ready = -29, // chosen
        Started = -30, // chosen
        PKG_Undefined = -31, // chosen
        PKG_Opened = -32, // chosen
        PKG_PartiallyOpened = -33, // chosen
        // Other-version statuses the main shipping manager sets; chosen values (no bit is free for the flag)
        CsmShippingPackageStatusToDo = -34,
        CsmShippingPackageStatusInProgress = -35,
        CsmShippingPackageStatusPrinted = -36,
        CsmShippingPackageStatusStockOut = -37,
        CsmShippingPackageStatusShipOut = -38,
        IndependantByCompatibleMode = -39,
        ModifiedSinceImport = 0x20000000,
        UndefinedLabourTime = 0x40000000,
        FlowTntError = unchecked((int)0x80000000)
    }

    /// <summary>
    /// Type d'id
    /// </summary>
    public enum ParamIdKind
    {
        /// <summary>
        /// NestBar id or NestPlate id
        /// </summary>
        SelectionId = 1,
        /// <summary>
        /// Nesting id
        /// </summary>
        NestingId,
    }

    /// <summary>
    /// Entité d'export
    /// </summary>
    public enum ParamLancement
    {
        /// <summary>
        /// These values are implicit: Drawing is 0, Assembly 1, Part 2. The order must be kept.
        /// </summary>
        Drawing,
        Assembly,
        Part,
        /// <summary>Launch levels of another version that NormeLin.Plm's Job_Factory and JobDetails_Row name (material, and the quantity groupings); no part gives their values.</summary>
        Mat = 3,
        Nbr_Qte_Apm = 4,
        NE_Nbr_Qte_Apm = 5,
        NE_Nbr_Qte_Pdt = 6,
        // Launch levels of another version that NormeLin.Plm's JobDet_Factory names; own values (chosen).
        Launch = 7,
        Nothing = 8,
        // Other-version launch level the affair screen's job-line drop takes for a part-level drop (its mapping is shifted by one); own value (chosen).
        Model = 9
    }

    /// <summary>
    /// Périmètre d'utilisation d'un param
    /// </summary>
    public enum ParamScope
    {
        /// <summary>
        /// Paramètre global de l'application
        /// </summary>
        General,
        /// <summary>
        /// Paramètre lié au compte de la société
        /// </summary>
        Company,
        /// <summary>
        /// Paramètre local au poste (the default of ParamInitializerAttribute)
        /// </summary>
        Local
    }

    /// <summary>
    /// Tag de fonctionnalité identifiant les paramètres
    /// </summary>
    public enum ParamTag
    {
        /// <summary>
        /// Aucun
        /// </summary>
        None = 0,

        /// <summary>
        /// Paramètres spécifiques au nesting
        /// </summary>
        Nesting = 1,

        /// <summary>
        /// Paramètres spécifiques a Winsteel
        /// </summary>
        Winsteel = 2,

        /// <summary>
        /// Path for automatic generate of name 
        /// </summary>
        ProfileAutoPrefix = 4
    }

    /// <summary>
    /// Technique de préposte de calcul(Piece)
    /// </summary>
    public enum PartAnalysis
    {
        /// <summary>
        /// En attente du check
        /// </summary>
        Pending,
        /// <summary>
        /// These values are implicit, counting on from Pending = 0. Inserting a member would shift
        /// every value after it.
        /// </summary>
        CutAnalyzed,    //!  Analyse faite 
        LeadcutAnalyzed,
        Plate,
        UnmanagedProfile,  //!  Profilé non reconnu 
        ComplexPart, //!  Pièce complexe
        CustomProfile,

        /// <summary>Named only by CCam.ComputeCopingData (AnalyzeCuts, read from header "o.algo"), a piece of another version; nothing in this version sets them.</summary>
        Extended,
        ExtendedNotch,

        /// <summary>Header analysis codes 0 to 6 named only by CamConverter.ConvertCCam (GetPartAnalysis), a piece of another version; nothing else in this version sets them.</summary>
        Default,
        FinalAssembly,
        StructureAssembly,
        NestedStraight,
        SerialNumerotation,
        SerialNumerotationStraight,
        IgnoreInModel,
        // Other-version names that NormeLin.Plm (030: Part_Row.UpdateFlatStdProfile.cs) reads; no part gives their values: chosen.
        Automatic = 16,
        ContourAndCuts = 17,
        ContourOnly = 18,
        CutsOnly = 19,
        Manual = 20,
        None = 21,
        Partial = 22,
        /// <summary>Named by Jalvavel.Interfaces.Dorlafen's Xml3DConverter (012, another version); no part gives its value (chosen).</summary>
        Imported = 23,
        /// <summary>Named by Jalvavel.Interfaces.Dorlafen's Xml3DConverter (012, another version); no part gives its value (chosen).</summary>
        Required = 24,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        Custom,
        // Other-version member: the solid (3D-only) part that 053's 3D cutting screen previews from its 3D model; own value (chosen).
        Solid,
        // Other-version member: the analysis 057's SAP production-order import gives its linear profiles; own value (chosen).
        Plane,
        // Other-version states the affair screen refuses the tooling process at (the analysis found the part not valid, or valid already); own values (chosen).
        NotValid = 28,
        Valid = 29,
        // Other-version state: the STEP-analysed part that 053's linear nesting manager converts whole to a STEP file; own value (chosen).
        Step = 420,
    };

    /// <summary>
    /// Etat de controle d'une barre
    /// </summary>
    public enum PartCheckState
    {
        /// <summary>   
        /// Non défini(ou n'a pas été affecté 	
        /// </summary>
        Null = -1,

        /// <summary>
        /// non controlé
        /// </summary> 
        UnChecked = 0,

        /// <summary>
        /// controlé est Ok OBSOLETE     
        /// </summary>
        CheckedAndValid = 1,

        /// <summary>
        /// controlé et non Ok     
        /// </summary>
        CheckedAndError = 2,

        /// <summary>
        /// Validé     
        /// </summary>
        Validated = 3,

        // états des barres importées en erreur

        /// <summary>
        /// doublon à controler
        /// </summary>
        ErrorImportUnchecked = 4,

        /// <summary>
        /// doublon controlé et retrait (ok)
        /// </summary>
        ErrorImportValid = 5,

        /// <summary>
        /// doublon controlé et garde (ko)
        /// </summary>
        ErrorImportError = 6,

        /// <summary>
        /// The check has not been run; stored as DBNull (NormeLin.Base Project_Row). Named by NormeLin.Base (another version); no part gives its value.
        /// </summary>
        NotRunned = 7,

        // Other-version member that NormeLin.Plm's Fabjob_Row names and stores as DBNull; own value (chosen).
        None = 8,
        // Other-version names that NormeLin.Plm (030: Assembly_Factory.GetAssemblyPreparationDegree.cs, Assembly_Row.cs, Part_Factory.GetAddingFabJobQuery.cs, Part_Factory.GetPartComment.cs, Part_Factory.HasPartForThisGroup.cs) reads; no part gives their values: chosen.
        Conform = 9,
        Erroneous = 10,
        Modified = 11,
        NotChecked = 12,
        PartWaitingImport = 13,
        TraitementAttente = 14,
        TraitementRepris = 15,
        Unchecked = 16,
        Waiting = 17,
        none = 18,
        unChecked = 19,
        valid = 20,
        // Other-version check results that NormeLin.Plm's Drawing_Row stores as 4, 5 and 6; own values (chosen).
        Ok = 21,
        Warning = 22,
        Error = 23,
        // Other-version assembly check states that Jalvavel.Processes.Plm's assembly actions (082 AddErectionMarksAssemblyAction, AddScribingAssemblyAction) read from ASS_CHK; own values (chosen).
        ErrorsAndWarnings = 24,
        Assembly = 25,
        PartAssembly = 26,
        // The name Jalvavel.Processes.Plm's PartActionBase (082) resets an element's part-check state to once a part changed, as UnChecked.
        No = UnChecked,
        // Other-version assembly check state that 053's affair screen reads from ASS_CHK (the assembly check still to run); own value (chosen).
        AssemblyCheckNeeded = 27,
        // Other-version state the affair screen's part check sets (a part never to check); own value (chosen).
        NeverCheck = 28
    };


    /// <summary>
    /// Définit le type de macro de découpe à appliquer à un élément
    /// </summary>
    public enum PartCuttingMacro
    {
        /// <summary>
        /// Non défini
        /// </summary>
        Undefined = 0,


        /// <summary>
        /// Type de Macro de découpe 1 à appliquer
        /// </summary>
        CutMacro1 = 1,


        /// <summary>
        /// Type de Macro de découpe 2 à appliquer
        /// </summary>
        CutMacro2 = 2,


        /// <summary>
        /// Type de Macro de découpe 3 à appliquer
        /// </summary>
        CutMacro3 = 3,


        /// <summary>
        /// Type de Macro de découpe 4 à appliquer
        /// </summary>
        CutMacro4 = 4,


        /// <summary>
        /// Type de Macro de découpe 5 à appliquer
        /// </summary>
        CutMacro5 = 5,


        /// <summary>
        /// Type de Macro de découpe 6 à appliquer
        /// </summary>
        CutMacro6 = 6,


        /// <summary>
        /// Type de Macro de découpe 7 à appliquer
        /// </summary>
        CutMacro7 = 7,


        /// <summary>
        /// Type de Macro de découpe 8 à appliquer
        /// </summary>
        CutMacro8 = 8,


        /// <summary>
        /// Type de Macro de découpe 9 à appliquer
        /// </summary>
        CutMacro9 = 9,


        /// <summary>
        /// Type de Macro de découpe 10 à appliquer
        /// </summary>
        CutMacro10 = 10,


        /// <summary>
        /// Type de Macro de découpe 11 à appliquer
        /// </summary>
        CutMacro11 = 11,


        /// <summary>
        /// Type de Macro de découpe 12 à appliquer
        /// </summary>
        CutMacro12 = 12,


        /// <summary>
        /// Type de Macro de découpe 13 à appliquer
        /// </summary>
        CutMacro13 = 13,


        /// <summary>
        /// Type de Macro de découpe 14 à appliquer
        /// </summary>
        CutMacro14 = 14,


        /// <summary>
        /// Type de Macro de découpe 15 à appliquer
        /// </summary>
        CutMacro15 = 15,


        /// <summary>
        /// Type de Macro de découpe 16 à appliquer
        /// </summary>
        CutMacro16 = 16,

        // Other-version names that NormeLin.Plm (030, PartCuttingMacro) reads; no part ties them to CutMacroN, values chosen.
        StandardCut = 17,
        WebUpDown = 18,
        WebDownUp = 19,
        FlangeUpDown = 20,
        FlangeDownUp = 21,
        WebBothUp = 22,
        WebBothDown = 23,
        FlangeBothUp = 24,
        FlangeBothDown = 25,
        WebStartUp = 26,
        WebStartDown = 27,
        WebEndUp = 28,
        WebEndDown = 29,
        FlangeStartUp = 30,
        FlangeStartDown = 31,
        FlangeEndUp = 32,
        FlangeEndDown = 33
    };

    /// <summary>
    /// Type de effectués sur une pièce dans logs   
    /// </summary>
    [Flags]
    public enum PartLogChangeType
    {
        /// <summary>
        /// Rien
        /// </summary>
        None = 0,

        /// <summary>
        /// Caractéristique 
        /// </summary>
        Characteristics = 0x1,

        /// <summary>
        /// Dessin
        /// </summary>
        Drawing = 0x2,

        /// <summary>
        /// Status
        /// </summary>
        Status = 0x4
    }

    /// <summary>
    /// A l'origine des événements
    /// </summary>
    public enum PartLogTrigger
    {
        /// <summary>
        /// The values start at 1, not 0, so default(PartLogTrigger) is 0 and matches no member.
        /// </summary>
        User = 0x1,    // Utilisateur
        Program = 0x2,    // Programme
        Transmittal = 0x3,    // Transmission
        TransReturn = 0x4     // Retour transmission
    }

    /// <summary>
    /// Action de l'utilisiteur au niveau de pièces dans des logs
    /// </summary>
    public enum PartLogUserAction
    {
        /// <summary>
        /// The values start at 1, so default(PartLogUserAction) is 0 and matches no member.
        /// </summary>
        Create = 0x1, //Creation
        Import = 0x2, //Importation
        Change = 0x3, //Modification
        Delete = 0x4, // Suppression
        Copy = 0x5// Duplication
    }


    /// <summary>
    /// Champ d'une pièce maître à utiliser pour génération automatique
    /// </summary>
    public enum PartMasterAuto
    {
        /// <summary>
        /// These values are implicit. None, added last, is 4 and not 0, so default(PartMasterAuto)
        /// is Name.
        /// </summary>
        Name = 0,
        Length,
        Weight,
        WeightUnitaryQuantity,
        None,
        // Other-version names that NormeLin.Plm (030: Assembly_Factory.MasterPart.cs) reads; no part gives their values: chosen.
        Longueur = 5,
        Unique = 6,
        // Modes that NormeLin.Plm's PartView (another version) tests; own values (chosen).
        All,
        ExceptSubAssembly,
        DecreaseIncreaseAtKeyassAndSubassBlockSubassembly,
        oui,
        UniquementAssemblage,
        Auto,
        Manufactured,
        AUTO_PRG,
        AUTO_ONLY_APPRO,
        AUTO_MANUEL_AND_AUTO_APPRO,
        MANUAL,
        AUTO,
        // Other-version mode that 082's AssemblyMasterPartChecker (DataChecker) tests; own value (chosen).
        Cost,
        // Other-version mode that 141's part copy dialog (FrmPartCopie) tests; own value (chosen).
        No
    }

    /// <summary>
    /// Code de la tentetive de retournement pour corriger 
    /// </summary>
    public enum PartRetState
    {
        /// <summary>
        /// Retournement normal ne fonctionne pas
        /// On a toujours une ligne de coupe manquante
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Retournement avec symetrie sur X
        /// </summary>
        SymetrieX = 1,

        /// <summary>
        /// Retournement avec symetrie sur Y
        /// </summary>
        SymetrieY = 2,

        /// <summary>
        /// Retournement avec rotation complete (180°)
        /// </summary>
        Rotation = 3,

        /// <summary>States named only by the CAM job line (Blocs/CamItem), a piece of another version; nothing else in this version sets them.</summary>
        Number = 4,
        X = 5,
        Y = 6,
        Z = 7,
        /// <summary>The state a new nesting part (Jalvavel.Processes.Base ProjectEntity, another version) starts with; own value.</summary>
        None = 8,
        // Other-version member that NormeLin.Plm's GroupMacroPartManager names; own value (chosen).
        OriginalMacro = 9,
        // Other-version names that NormeLin.Plm (030: TrusquinsDiameterManager.cs) reads; no part gives their values: chosen.
        Green = 10,
        Orange = 11,
        Red = 12,
        Standard = 13,
        // Other-version members that NormeLin.Plm (NestingExtensions, PlateNestingHelper) names; own values (chosen).
        SymX = 14,
        SymXY = 15,
        SymY = 16,
        SymetrieNot = 17,
        SymetrieXY = 18,
        // Other-version members that NormeLin.Plm's CamBuilder, LinearNesting and LinearAuto pieces name; own values (chosen).
        Initial = 19,
        OK = 20,
        NOK_Dimensions = 21,
        R90 = 22,
        XY = 23,
        RotatedX = 24,
        RotatedY = 25,
        RotatedXY = 26,
        RotateX = 27,
        RotateY = 28,
        MirrorFace = 29,
        AllRetState = 30,
        FlangeRetState = 31,
        WebRetState = 32,
        LeftBreakWithoutOxycoup = 33,
        UnknownAtBeginning = 34,
        // Other-version members that NormeLin.Plm's OptimizeCuttingView/WorkstationView/StockView/WorkResource pieces name; own values (chosen).
        OnlyXSize = 35,
        OnlyYSize = 36,
        RetX = 37,
        RetXY = 38,
        RetY = 39,
        Reversed = 40,
        ReversedRotated = 41,
        RotY = 42,
        RotYZ = 43,
        RotZ = 44,
        Rotated = 45,
        XAndYSize = 46,
        XAxisSymetryMatrix = 47,
        YAxisAndZAxisSymetryMatrix = 48,
        YAxisSymetryMatrixAndArchiveMirror = 49,
        // Other-version members: the rotation texts "A", "B" and "AB" that 082's Pni Extensions (ToPartRetState) reads; own values (chosen).
        A = 50,
        B = 51,
        AB = 52,
        // Other-version members that Jalvavel.Processes.Plm's MinosseNestingMacroChecking (082) keys its parts by; own values (chosen).
        Disable = 53,
        RotatedOf90 = 54,
        XSymmetricRotation = 55,
        YSymmetricRotation = 56,
        // Other-version members by which 082's Minosse RotateHelper and RotatePartToolingManager turn a part's macros and end toolings; own values (chosen).
        RightMacros = 57,
        LeftMacros = 58,
        AllMacros = 59,
        StandardS1S2S3 = 60,
        StandardS3S2S1 = 61,
        Abba = 62,
    }

    /// <summary>
    /// Type de pièce standard (non gérées)
    /// </summary>
    public enum PartDorrevik
    {
        /// <summary>
        /// Non défini
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Coupe à longueur
        /// </summary>
        CutToLength = 1,

        /// <summary>
        /// Coupe emballage
        /// </summary>
        PackingCut = 2,

        /// <summary>
        /// Coupe barre en deux
        /// </summary>
        BarInTwo = 3,
        // Not-stockable part that NormeLin.Plm's PartView_Row (another version) clears on a quantity change; own value (chosen).
        NotStockable,
        // Other-version member that 082's Pni parts import gives a part cut from a bar; own value (chosen).
        DORREVIK = 5,
        // Other-version kinds (a profile, a custom plate, a section) the affair screen's part buttons test PCE_DORREVIK for; own values (chosen).
        Profile = 6,
        PlateCustom = 7,
        Section = 8
    }

    /// <summary>
    /// Gestion des piéces subcontractées
    /// </summary>
    public enum PartSubcontractType
    {
        /// <summary>
        /// Pas gérée
        /// </summary>
        None = 0,

        /// <summary>
        /// Internal
        /// </summary>
        Internal = 1,

        /// <summary>
        /// External
        /// </summary>
        External = 2,

        /// <summary>
        /// Les deux
        /// </summary>
        Both = 3
    }

    /// <summary>
    /// Type d'affaire ; Ce sont les différents niveaux dans les structures des documents de l'unité affaire
    /// </summary>
    public enum PlanProjectType
    {
        /// <summary>
        /// Affaire
        /// </summary>
        [TradKeyWord("Affaire")]
        Project,
        /// <summary>
        /// Dessin
        /// </summary>
        [TradKeyWord("Plan")]
        Drawing,
        /// <summary>
        /// Phase
        /// </summary>
        [TradKeyWord("Phase")]
        Phase,
        /// <summary>
        /// Lancement
        /// </summary>
        [TradKeyWord("Lancement")]
        Job,
        /// <summary>
        /// Planning managed by job or by project (NormeLin.Base Operation_Row checks it).
        /// </summary>
        ForJobOrProject,
        // Levels that the feedback scheduling of another version names (NormeLin.Plm Feedback); values chosen.
        DRAWING = 101,
        PHASE = 102,
        JOB = 103,
        TUBE = 104,
        PART = 105,
        NESTBAR = 106,
        OTHER = 107,
        // Schedule types that 053's project scheduling view reads from SCDT_TYP (project-level and phase-level plans); values chosen.
        SCHEDULED = 108,
        WL = 109,
        // Other-version members: the production scheduling modes that 053's project screen (FormProjectManager) offers and tests
        // (detailed editing in Creation, the mode kept open in PlanProject, the two modes offered without phases); own values (chosen).
        Creation = 110,
        PlanProject = 111,
        Scheduling = 112,
        ManualScheduling = 113,
        // Other-version stages that 053's project scheduling progress steps through after its first level (the drawing, phase and job
        // stages of its cascade; its Job case is taken by this version's Job); own values (chosen).
        Phases = 114,
        Cluster = 115,
        Order = 116,
        // Other-version members the affair screen reads a project's COM_PLAN_MGT_LVL with (None its default, Feedback the feedback-type plan); own values (chosen).
        None = 117,
        Feedback = 118
    }
    /// <summary>
    /// Valeur du type de format de la date du temps passé sur la colonne TpsPassé pour les plans
    /// </summary>
    public enum PlanTimeEntryFormatModeValues
    {
        /// <summary>
        /// Utilisation les colonnes Date(HH:mm) du temps passé
        /// </summary> 
        Hours = 0,
        /// <summary>
        /// Utilisation les colonnes HeurePasseePlan et minutesPasseePlan du temps passé
        /// </summary>  
        HoursMinutesSecondes = 1,
        // Format that the feedback week rows of another version name (NormeLin.Plm FbkWeekRow); value chosen.
        Days = 2,
        // Other-version member: the decimal-hours entry that 053's ProjectScheduling Helper converts durations for; own value (chosen).
        Decimal = 3,
        // Other-version member: the entry mode in which 053's project scheduling view turns week times into durations through its Helper; own value (chosen).
        DUR_INT = 4
    }

    public enum PlateOffcutStatus
    {
        /// <summary>
        /// Undefined is -1, so default(PlateOffcutStatus) is Scrap (0) and not Undefined.
        /// </summary>
        Undefined = -1,
        Scrap = 0,
        Option = 1,
        Stock = 2,
        Used = 3,
        // Other-version members that NormeLin.Plm's PlateOffcut_Row names (default, reusable); own values (chosen).
        None = 4,
        Good = 5,
        // Other-version member that 053's offcut screen (FormPlateOffcutsManager) gives a deleted offcut, which it can put back in stock; own value (chosen).
        Delete = 6
    }

    /// <summary>
    /// Status pour les mises à jour ou suppression
    /// </summary> 
    public enum PnlRechercheStatus
    {
        /// <summary>
        /// Visible is 0, so the default value of this enum is the visible state.
        /// </summary>
        Visible = 0,// état normal, l’élément est visible dans la liste de sélection
        Non_Visible_Delete_Inactif = 1,// élément supprimé, mais, il n’a pas été importé de plan ou avait une mesure associé     
        Non_Visible_Delete_Actif = 2,// élément en cours de suppression par le client d’import- coéleur passe en vert pour prévenir que l’objet à bien été importé, et contient les bonnes infos
        // The name Jalvavel.Forms.Data's FormStandardManager (143) reads for a search panel that is shown, as Visible.
        Ouvert = Visible,
        // Other-version member that Jalvavel.Forms.Data's data checker (143) hides its search panel with; own value (chosen).
        Masque = 3,
        // Other-version member that Jalvavel.Forms.Base's FormProfileEquality (112) sets; own value (chosen).
        Collapsed = 4,
        // Other-version members that Jalvavel.Forms.Base's FormCompare, FormConfiguration, FormInfoDatabase and FormFamily (112) set; own values (chosen).
        FromSetting = 5,
        VisibleAndLocked = 6,
        Beyond = 7,
        Desactiver = 8,
        // Other-version member that Jalvavel.Forms.Plm's FormFunctFamily (053) sets; own value (chosen).
        AutoHide = 9,
        // Other-version members that Jalvavel.Forms.Base's bundle stock editor and local settings screen (112) set; own values (chosen).
        Invisible = 10,
        Hide = 11,
        // Other-version member that Jalvavel.Forms.Plm's standard-tool editor FormToolStdEdit (053) sets; own value (chosen).
        Auto = 12,
        // Other-version member that Jalvavel.Forms.Plm's web dashboard FormDashboardWeb (053) sets; own value (chosen).
        FORCE_VISIBLE = 13,
        // Other-version member that Jalvavel.Forms.Plm's stock article trackings screen FormStockArticleTrackings (053) sets; own value (chosen).
        Optionnel = 14,
        // Other-version member that Jalvavel.Forms.Plm's transmittal management designer FormTransmittalManagement (053) sets; own value (chosen).
        Landscape = 15
    };

    /// <summary>
    /// Type de document pour la consolidation / deconsolidation d'un coup
    /// </summary>
    [Flags]
    public enum PntConsolKind : UInt16
    {
        /// <summary>
        /// The flags double from 1 to 512, so each kind occupies one bit of the UInt16.
        /// </summary>
        None = 0,        // Rien
        Project = 1,     // Affaire
        Drawing = 2,     // Dessin
        Assembly = 4,     // Ensemble
        Part = 8,     // Pièce
        Profile = 16,    // Profile
        Material = 32,    // Material
        Treatment = 64,    // Traitement
        Workstation = 128,   // Poste
        Nesting = 256,   // PlanDecoupe
        Bar = 512,   // Barre
        /// <summary>
        /// All equals 1023, the OR of every flag from Project (1) to Bar (512). A new flag at 1024
        /// must also be added here, or All will leave it out.
        /// </summary>
        All = 1023     // Tout

    }

    /// <summary>
    /// Indique le degré de préparation nécessité au poste de travaille pour la barre      
    /// </summary>
    public enum PreparationDegree
    {
        /// <summary>
        /// These values are implicit, from None = 0 to VeryHigh = 3.
        /// </summary>
        None,
        Low,
        High,
        VeryHigh,
        // 017 ExportCAM3D (chosen)
        CASTED = 4
    }
    /// <summary>
    /// Priorité de nesting pour l'optimiseur :
    /// Non
    /// Oui
    /// Uniquement sur la dernière barre
    /// Dessin
    /// Lancement
    /// </summary>
    public enum PriorityNesting
    {
        /// <summary>
        /// Not_Last_Bar is 2. The enum summary pairs this value with the last bar.
        /// </summary>
        No = 0,
        Yes = 1,
        Not_Last_Bar = 2,
        Drawing = 3,
        Job = 4,
        // Other-version members that NormeLin.Plm's LinearNestingBarAuto and ProfileAutoCollection name; own values (chosen).
        Priority = 5,
        Before = 6,
        After = 7,
        // Other-version members that 082's LinearAuto Algo and InterfaceServiceProcess name; own values (chosen).
        ManyBarManyPartWithResolutionPce = 8,
        MaxNumber = 9
    }
    /// <summary>
    /// Positionnement du palpage d'une ame
    /// </summary>
    public enum ProbingLocation
    {
        Undefined = 0,
        Top = 1,
        Center = 2,
        Bottom = 3,
        // Other-version location that 082's ProbingAssignOptions gives the hull part type by default; own value (chosen): no
        // drilling reference (ToPercageRef gives Null).
        TooShortPart = 4
    }
    /// <summary>
    /// Type de contrôle de cohérence en production
    /// </summary>
    public enum ProcessingCheckingProductionType
    {
        [TradKeyWord("Production")]
        P = 0,
        [TradKeyWord("Pause")]
        B = 1,
        // Types that the feedback rows of another version name (NormeLin.Plm Feedback); values chosen.
        Manual = 2,
        IN = 3
    }

    /// <summary>
    /// Type de barre bloquante:
    /// toutes
    /// trop courtes
    /// trop lourdes
    /// pb de forme
    /// chemin robot trop court
    /// </summary>
    public enum ProcessingKO
    {
        /// <summary>
        /// Any (0) is also the default value of this enum.
        /// </summary>
        Any = 0,
        BenchEntryLength = 1,
        BenchEntryWeight = 2,
        OverSizeUProfile = 3,
        PathMinLength = 4,
        // Other-version members that NormeLin.Plm's Production and Analysis pieces name; own values (chosen).
        None = 6,
        TooShort = 7,
        TooLong = 8,
        TooHigh = 9,
        TooHeavy = 10
    }

    /// <summary>
    /// Type positionnement sur 1 table :
    /// entrée ou Sortie
    /// </summary>
    public enum ProcessingTyp
    {
        In = 0,
        Out = 1,
        // Other-version members that NormeLin.Plm's Production and Analysis pieces name; own values (chosen).
        Part = 3,
        Tooling = 4,
        Prod = 5,
        Process = 6,
        Destination = 7
    }

    public enum ProcessingWsTyp
    {
        /// <summary>
        /// Workstation is 0, so an unset ProcessingWsTyp reads as a plain workstation.
        /// </summary>
        Workstation = 0,
        EntryBench = 1,
        ExitBench = 2,
        // Other-version members that NormeLin.Plm's Production and Analysis pieces name; own values (chosen).
        Storage = 4,
        NonSpecified = 5,
        Bundle = 6,
        Subcontracting = 7,
        Process = 8,
        None = 9,
        // The PCS_WS_TYP kinds NormeLin.Plm's ProductionEntity (another version) compares as WsTyp; own values (chosen).
        Cutting = 10,
        Polyvalent = 11
    }
}
