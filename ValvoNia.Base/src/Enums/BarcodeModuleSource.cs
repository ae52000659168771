using System.ComponentModel;

namespace ValvoNia.Base.Enums;

/// <summary>
/// Each Description holds an identifier name tied to the source module. Utilities and Project have
/// no Description.
/// </summary>
public enum BarcodeModuleSource
{
    [Description("COM_ID")]
    Packaging,

    [Description("SLC_ID")]
    ProjectManager,

    [Description("MEF_ID")]
    ProductionManager,

    [Description("NES_ID")]
    Nesting,

    Utilities,

    [Description("OTY_ID")]
    Operation,

    [Description("FBR_ID")]
    FeedbackBreak,

    [Description("CAR_ID")]
    Shipping,

    [Description("PCN_ID")]
    PartLabel,

    [Description("BAR_ID")]
    NestBarParts,

    [Description("LABEL_DETAILS")]
    NestdetLabelDetails,

    [Description("PCS_ID_LIST")]
    ProcessingMonitorMan,

    Project,

    // Other-version members that Jalvavel.Edition's ReportTableLoader (196) passes as barcode sources; values of their own.
    Command,

    WorkOrder,

    // Other-version sources that 082's GenerateReportBarcode switches on (its part list, its treatment-operation labels); values of their own (chosen).
    Sep,

    Tol
}
