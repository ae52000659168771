using System;

namespace Jalvavel.Interfaces.Stock.BranoLia.Export
{
    // Written pieces (no part holds them): the field-name classes through which the stock export reads its column names.
    // Their values are hidden strings of another build; the queries the export reads (the feedback bar-cut export, the
    // BranoLia lot, contour and correspondence tables) do not show these names, so each member the export reads throws
    // when read; nothing is decoded here. Only the members Export.cs reads are declared.
    // The column names of the feedback file rows (FeedbackFbkCsl_Factory.GetBarCutExportForCurrentCompany) and their parts.
    internal static class Fbk_Csl_
    {
        internal static string FfC_Ral_Typ_ => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(FfC_Ral_Typ_));
        internal static string FfC_Oth_ => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(FfC_Oth_));
        internal static string FfC_Prt_ => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(FfC_Prt_));
        internal static string ID => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(ID));
        internal static string Sht_Scr_ => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(Sht_Scr_));
        internal static string FfC_Id_ => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(FfC_Id_));
        internal static string Oth_ => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(Oth_));
        internal static string Prt_ => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(Prt_));
        internal static string Prt_Mes_ => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(Prt_Mes_));
        internal static string FfC_Ord_ => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(FfC_Ord_));
        internal static string FfC_Det_ => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(FfC_Det_));
        internal static string FfC_Lth_ => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(FfC_Lth_));
        internal static string FfC_Wth_ => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(FfC_Wth_));
        internal static string Lth => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(Lth));
        internal static string FfC_PrfCr_Typ_ => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(FfC_PrfCr_Typ_));
        internal static string Wth => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(Wth));
        internal static string Prt_Lot => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(Prt_Lot));
        internal static string Prt_Cnt => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(Prt_Cnt));
        internal static string W_ConId => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(W_ConId));
        internal static string Sto => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(Sto));
        internal static string PfC_Id => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(PfC_Id));
        internal static string Mat_Id => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(Mat_Id));
        internal static string TrtSt_Id => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(TrtSt_Id));
        internal static string Dpr_Cod_ => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(Dpr_Cod_));
        internal static string Dpr_Num_ => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(Dpr_Num_));
        internal static string Dpr_Ind_ => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(Dpr_Ind_));
        internal static string W_IdJf5 => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(W_IdJf5));
        internal static string Csl_Tbl => throw ExportFieldNames.Hidden("Fbk_Csl_", nameof(Csl_Tbl));
    }

    // The column names of the feedback rows' part columns.
    internal static class Prt_
    {
        internal static string Prt_Ses_ => throw ExportFieldNames.Hidden("Prt_", nameof(Prt_Ses_));
        internal static string Prt_Run_Nam_ => throw ExportFieldNames.Hidden("Prt_", nameof(Prt_Run_Nam_));
        internal static string Dpr_Cod => throw ExportFieldNames.Hidden("Prt_", nameof(Dpr_Cod));
        internal static string Dpr_Ind => throw ExportFieldNames.Hidden("Prt_", nameof(Dpr_Ind));
    }

    // The column names of the BranoLia lot table (LiaisonStock_Factory.GetLots).
    internal static class Pts_Typ_Lot_
    {
        internal static string LOT_CLF => throw ExportFieldNames.Hidden("Pts_Typ_Lot_", nameof(LOT_CLF));
    }

    // The column names of the feedback rows' rack column.
    internal static class NsT_Grp_Ges_
    {
        internal static string PRT_CD_RACK => throw ExportFieldNames.Hidden("NsT_Grp_Ges_", nameof(PRT_CD_RACK));
    }

    // The column names of the BranoLia contour table (LiaisonStock_Factory.GetContours).
    internal static class Ptk_RefFab_
    {
        internal static string PTK_NUM => throw ExportFieldNames.Hidden("Ptk_RefFab_", nameof(PTK_NUM));
    }

    // The column names of the export's part rows.
    internal static class Clc_Nst_
    {
        internal static string Clc_Typ_Dst => throw ExportFieldNames.Hidden("Clc_Nst_", nameof(Clc_Typ_Dst));
    }

    // The column names of the correspondence table (Correspo_Factory.GetAll).
    internal static class Corresp_
    {
        internal static string MODEL => throw ExportFieldNames.Hidden("Corresp_", nameof(MODEL));
    }

    internal static class ExportFieldNames
    {
        internal static Exception Hidden(string cls, string name)
        {
            return new NotSupportedException(cls + "." + name + ": a hidden string whose text did not come with the commit");
        }
    }
}
