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
    Job = 34
}
