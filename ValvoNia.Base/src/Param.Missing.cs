using System;
using ValvoNia.Base.Enums;

namespace ValvoNia.Base;

// Members of another version that NormeLin.Plm's PartView names; nothing in the tree shows their bodies.
public static partial class Param
{
    // The folder of the ini files beside the program, where BackupToSteelProcess (156) looks for a newer backup file.
    public static string sIniDirectory => throw new NotSupportedException("Param.sIniDirectory: its value did not come with the commit");

    public static ProfilePrefix GetTubeProfilePrefix(Unite unit = Unite.Metrique)
    {
        throw new NotSupportedException("Param.GetTubeProfilePrefix: its body did not come with the commit");
    }

    public static ProfilePrefix GetCaissonProfilePrefix(Unite unit = Unite.Metrique)
    {
        throw new NotSupportedException("Param.GetCaissonProfilePrefix: its body did not come with the commit");
    }

    public static ProfilePrefix GetSemelleProfilePrefix(Unite unit = Unite.Metrique)
    {
        throw new NotSupportedException("Param.GetSemelleProfilePrefix: its body did not come with the commit");
    }

    // The separator of the CSV files the job exports write (083's ExportOptions: "defaut=\";\"").
    public static string CSVSeparator { get; set; } = ";";

    public static string EntityNamePartSeparator => throw new NotSupportedException("Param.EntityNamePartSeparator: its body did not come with the commit");

    // The separator GarraNix's (020) feedback header line is joined with when written as text.
    public static string SaSf => throw new NotSupportedException("Param.SaSf: its value did not come with the commit");

    // The brackets around a project's index in the revision comparison's tree (053's FormCompareRevisionManager: number + Separator4 + index + Separator6); nothing shows their values.
    public static string Separator4 => throw new NotSupportedException("Param.Separator4: its value did not come with the commit");

    // The kilogram unit suffix of 053's stock levels columns that equality and dimension details show; nothing shows its value.
    public static string DspUnitKg => throw new NotSupportedException("Param.DspUnitKg: its value did not come with the commit");

    // The delimiter 093's stock import strips from a profile name before it looks the profile up; nothing shows its value.
    public static string Delimiter => throw new NotSupportedException("Param.Delimiter: its value did not come with the commit");

    public static string Separator6 => throw new NotSupportedException("Param.Separator6: its value did not come with the commit");

    public static string EntityNamePartSeparatorPied => throw new NotSupportedException("Param.EntityNamePartSeparatorPied: its body did not come with the commit");

    public static string EntityNameManualeStart => throw new NotSupportedException("Param.EntityNameManualeStart: its body did not come with the commit");

    // The currency symbol that NormeLin.Plm's Analysis gadgets add to money values; nothing shows where it is read.
    public static string Monnaie => throw new NotSupportedException("Param.Monnaie: its body did not come with the commit");

    // The sys_param code (sprm_cod) of the cut-mode optimization option that NormeLin.Plm's BilanAnalysis reads;
    // nothing shows the code (chosen: named after itself).
    public const string CutModeOption = "CutModeOption";

    // The row filter FabjobCreator (082) finds a fabrication job's line by: job (MEF_ID), drawing, assembly, part and job order, in the order its caller passes them.
    public const string cWhereFabdetByIds = "MEF_ID = {0} AND DWG_ID = {1} AND ASS_ID = {2} AND PCE_ID = {3} AND JOB_ID = {4}";

    // The column codes (data property names) and header keys of the standard edge-gap grid that 053's
    // FormWorkstationEdgeGapForStockManager shows (range, thickness, price, width, length); nothing shows them (chosen: named after themselves).
    public const string RM_GAMME_CODE = "RM_GAMME_CODE";
    public const string RM_GAMME_NAME = "RM_GAMME_NAME";
    public const string RM_THICKNESS_CODE = "RM_THICKNESS_CODE";
    public const string RM_THICKNESS_NAME = "RM_THICKNESS_NAME";
    public const string RM_PRICE_CODE = "RM_PRICE_CODE";
    public const string RM_PRICE_NAME = "RM_PRICE_NAME";
    public const string RM_WIDTH_CODE = "RM_WIDTH_CODE";
    public const string RM_WIDTH_NAME = "RM_WIDTH_NAME";
    public const string RM_LENGTH_CODE = "RM_LENGTH_CODE";
    public const string RM_LENGTH_NAME = "RM_LENGTH_NAME";

    // The piece dimensions' decimal count, decimal separator and decimal kind that 053's StockInterfaceHelper formats the stock lengths
    // of its tracking query with; nothing shows their values (the kind's type neither: the helper reads it into an unused local).
    public static int PieceFormat => throw new NotSupportedException("Param.PieceFormat: its value did not come with the commit");
    public static DecimalSeparator LibDec => throw new NotSupportedException("Param.LibDec: its value did not come with the commit");
    public static object DecimalType => throw new NotSupportedException("Param.DecimalType: its value did not come with the commit");

    // The name of the carriage counter parameter that 053's carriage screen (FormCarriageManager) reads before taking a new
    // number and puts back when the new carriage is abandoned; no piece shows its value (chosen: named after itself, as
    // 137's package counter Fields.PrmValuePkgCounter).
    public const string CstParamctrlauto = "CstParamctrlauto";

    // The post-processor options section that 053's workstation screen copies a chosen section into (chosen: named after itself),
    // and the trace that its machine macro search calls when a result cannot be read (no piece shows what it writes).
    public const string iniSectionPostproInWork = "iniSectionPostproInWork";
    public static void TrcMsg() => throw new NotImplementedException("Param.TrcMsg: the trace routine is in no part.");
    // The separator 053's affair screen joins its contract-grid filters with; its value did not come.
    public static string FilterSeparator => throw new NotSupportedException("Param.FilterSeparator: its value did not come with the commit");

    // Read by 053's base nesting manager: the company's preferred materials list it splits into ids (its value did not come
    // with the commit), and the message it asks with when a nesting's fabrication details changed (its text did not come:
    // its name in words, chosen).
    public static string DefaultPreferMatmaSuex => throw new NotSupportedException("Param.DefaultPreferMatmaSuex: its value did not come with the commit");
    public static string MsgNestingDetailError => "The nesting's fabrication details changed. Send the error message?";

    // Read by 053's bar nesting screen when it hands the jobs' progress monitor its data: whether the monitor is
    // restricted by date, and the provisional production start it is then restricted from; their values did not come with the commit.
    public static bool FilterOnDate => throw new NotSupportedException("Param.FilterOnDate: its value did not come with the commit");
    public static DateTime StartPrevisionalProduction => throw new NotSupportedException("Param.StartPrevisionalProduction: its value did not come with the commit");
}
