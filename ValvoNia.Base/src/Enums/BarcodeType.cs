using System.ComponentModel;
using ValvoNia.Base.Attributes;

namespace ValvoNia.Base.Enums;

/// <summary>
/// The numbers are explicit, so adding or moving members keeps existing values. Description holds
/// the short code for each type and TradKeyWord holds the key for its display text. Several types
/// share one TradKeyWord but keep distinct codes.
/// </summary>
public enum BarcodeType
{
    /// <summary>
    /// Unknown has no code.
    /// </summary>
    [TradKeyWord("Indefini")]
    Unknown = 0,
    [Description("OPE")]
    [TradKeyWord("Operateur")]
    Operator = 1,
    [Description("WKS")]
    [TradKeyWord("Poste de travail")]
    Workstation = 2,
    [Description("COM")]
    [TradKeyWord("Affaire")]
    Project = 3,
    [Description("MEF")]
    [TradKeyWord("Mise en fabrication")]
    Fabjob = 4,
    [Description("NES")]
    [TradKeyWord("Bon de debit")]
    Nesting = 5,
    [Description("PRF")]
    [TradKeyWord("Profil")]
    Profile = 6,
    [Description("PCS")]
    [TradKeyWord("Entite")]
    Processing = 7,
    [Description("REP")]
    [TradKeyWord("Coulee")]
    Component = 8,
    [Description("MEB")]
    [TradKeyWord("Imbrication")]
    Optimization = 9,
    [Description("BDL")]
    [TradKeyWord("Lot")]
    Bundle = 10,
    [Description("PCE")]
    [TradKeyWord("Piece")]
    Part = 11,
    [Description("ASS")]
    [TradKeyWord("Assemblage")]
    Assembly = 12,
    [Description("ASF")]
    [TradKeyWord("Assemblage")]
    AssemblyFilter = 13,
    [Description("PKG")]
    [TradKeyWord("Colis")]
    Package = 14,
    [Description("ACT")]
    [TradKeyWord("Action")]
    Action = 15,
    [Description("NED")]
    [TradKeyWord("Piece")]
    Nestdet = 16,
    [Description("KEY")]
    [TradKeyWord("Piece")]
    PartInstance = 17,
    [Description("KAS")]
    [TradKeyWord("Assemblage")]
    AssemblyInstance = 18,
    [Description("OTY")]
    [TradKeyWord("Operation")]
    OperationType = 19,
    [Description("FBR")]
    [TradKeyWord("Pause")]
    FeedbackBreak = 20,
    [Description("TIME")]
    [TradKeyWord("Durée")]
    Time = 21,
    [Description("QTY")]
    [TradKeyWord("Quantité")]
    Quantity = 22,
    [Description("FWS")]
    [TradKeyWord("Mise en fabrication et machine")]
    FabjobWs = 23,
    [Description("CAR")]
    [TradKeyWord("Transport")]
    Carriage = 24,
    [Description("SHP")]
    [TradKeyWord("Bordereau")]
    Shipment = 25,
    [Description("MB")]
    [TradKeyWord("Mise en Barre")]
    OptimizationMB = 26,
    [Description("MT")]
    [TradKeyWord("Mise en Tole")]
    OptimizationMT = 27,
    [Description("RS")]
    [TradKeyWord("Piece")]
    PartWinCN = 28,
    [Description("PMM")]
    [TradKeyWord("Entite")]
    ProcessingMonitorMan = 29,
    [Description("DAS")]
    [TradKeyWord("Plan et assemblage")]
    DrawingAssembly = 30,
    [Description("TRK")]
    [TradKeyWord("ID TRACABILITE")]
    TrackingId = 31,
    [Description("STM")]
    [TradKeyWord("MOUVEMENT DE STOCK")]
    StockMovement = 32,
    [Description("FAS")]
    [TradKeyWord("Phase")]
    Phase = 33,
    [Description("JOB")]
    [TradKeyWord("Lancement")]
    Job = 34,
    // Other-version names that NormeLin.Plm (030: Part_Factory.GetBarcodeInfo.cs) reads; no part gives their values: chosen.
    ASSEMBLY = 35,
    COMMANDLINE = 36,
    PART = 37,
    PLANPROD = 38,
    // Other-version members that NormeLin.Plm (NestBar_Factory) names; own values (chosen).
    Chute = 39,
    NestBar = 40,
    Recut = 41,
    WinCnNestBar = 42,
    WinCnPart = 43,
    // Other-version members that NormeLin.Plm (Processing_Factory.GetByIdForReportBarcode) filters by name; own values (chosen).
    AppLookingActivityAppLookingSystem = 100,
    CodeAR = 101,
    ComponentNumberIndex = 102,
    DataMatrixFilTra = 103,
    DataMatrixFilTraArticle = 104,
    DetailNesting = 105,
    DetailNestingArticle = 106,
    DetailNestingDate = 107,
    IssueItem = 108,
    MaterielNestingAppLookingActivityRessource = 109,
    MaterielNestingNumOF = 110,
    MaterielNestingNumOFArticle = 111,
    MefIdClassement = 112,
    MefIdPssCtmNomMatriceImage = 113,
    MefIdPssCtmNomMatriceSpecImage = 114,
    MncsMncl = 115,
    NestingDate = 116,
    NestingMatiereOrder = 117,
    NestingPart = 118,
    NestingPartByTime = 119,
    NumOFMateriel = 120,
    NumOFNumNestingMatiereOrder = 121,
    OP = 122,
    OrangeScanCode = 123,
    PO = 124,
    ProctIdAndProctMecId = 125,
    ProctIdAndProctMecIdSpecImage = 126,
    ProctIdN2PlanFab = 127,
    ProctIdRapPoseCouture = 128,
    ProctMecIdFdb = 129,
    ProctMecIdMatricePssCtmNom = 130,
    ProctMecIdPssCtmNomMatrice = 131,
    ReceptionRef = 132,
    ShippingRef = 133,
    SpecImageNomPssCtm = 134,
    // Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
    StockLabel = 135,
    StockArticleMovementLabel = 136,
    // Other-version members that 082's GenerateReportBarcode writes or reads its processing and monitoring tokens under; own values (chosen).
    Ard2 = 137,
    Fee = 138,
    Fay = 139,
    Prn = 140,
    // Other-version member that 106's job export keys each part's Code 128 bar code under; own value (chosen).
    Code128 = 141,
    // Other-version members that 082's GenerateReportNestdetLabelDetails keys a nested part's label under (by its id, or by its
    // multi-database key); own values (chosen).
    ProdEntity_Nestdet = 142,
    MultiDatabaseLabel = 143,
    // Other-version members that the workshop assistant (085) reads: a cut label scanned at sign-in, a stop code on the break
    // choice, an encoded badge, and the operation-start and operation-in-stock tokens of its barcode extensions; own values
    // (chosen; no description, so their name is their prefix).
    CutLabel = 144,
    Arret = 145,
    Encoded = 146,
    OpeIn = 147,
    OpeStock = 148,
    // Other-version members that the shipping scanner (053's ShippingBarCodeInputManager) takes its undetailed-part, part-component,
    // component-instance and own-company part codes from; own values (chosen; no description, so their name is their prefix).
    Undet = 149,
    Mef = 150,
    ComponentInstance = 151,
    MyCompanyPnMC = 152,
    // Other-version member that the workshop assistant's assembly GUID question (085) takes a customer's assembly label under;
    // own value (chosen; no description, so its name is its prefix).
    TALRERIX_LABEL = 153,
    // Other-version member that the workshop assistant's heat-number question (085) takes a heat number's label under (the cast value
    // between its two markers); own value (chosen; no description, so its name is its prefix).
    FlowPrint = 154,
    // Other-version members that the workshop assistant's manual bar question (085) takes a cast part's stock movement label and a cast
    // part's label (its cast value between two markers) under; own values (chosen; no description, so their name is their prefix: the
    // longer name takes the lower value, as GetBarcodeType tries the members in value order).
    CastMachinePartInCast = 155,
    CastMachinePart = 156,
    // Other-version members that the workshop assistant's feedback screen (085, FormFeedbackManager.ProcessBarCode) selects its rows
    // by: a sub-nesting, a cut of a fabrication's phase, the revert of a part instance of a phase's job, a label size, a tube size
    // response, a tube nesting listing, a tube nesting transfer station, the default work center, a nesting bar's label and a
    // project's part; own values (chosen; no description, so their name is their prefix).
    Suton = 157,
    MatePhaseCut = 158,
    MatePhaseJobPartInstanceRevert = 159,
    LabelSize = 160,
    TubeSizeResponse = 161,
    TubeNestingListing = 162,
    TubeNestingTransferStation = 163,
    WorkCenterDefault = 164,
    NestingBarLabel = 165,
    ProjectPart = 166
}
