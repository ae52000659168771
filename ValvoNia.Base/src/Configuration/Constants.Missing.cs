using System;

namespace ValvoNia.Base.Configuration
{
    // Names of another version that Jalvavel.Forms.Data's company picker (143 SelectCompanyManager) reads.
    public static partial class Constants
    {
        /// <summary>
        /// The setting under which the company picker saves the chosen company's id when "save configuration" is ticked. The PLM
        /// main window's DoLogin (143 SpFormRibbonDroitManager.OnLangueChanged) reads that id back from "defaultCompanyCode" and hands it to
        /// the picker as its default company id, so it is that setting.
        /// </summary>
        public const string SP_LastCompanyId = "defaultCompanyCode";

        /// <summary>
        /// The setting that holds the login of the user who connects automatically: the picker offers to save the company
        /// only to that user, and DoLogin fixes the company only for the login read from "admin", so it is that setting.
        /// </summary>
        public const string SP_CnxIdentify = "admin";

        /// <summary>
        /// The translation key of the "all companies" entry that the picker puts first for a multi-company user; nothing
        /// shows its text.
        /// </summary>
        public static string NomMultiSociete => throw new NotImplementedException("Constants.NomMultiSociete: its text did not come with the commit");

        // Setting names (chosen) under which 143's link import screen (FormImportManager) keeps its size, its per-link sort
        // column and order (the link id is appended) and its column widths; the screen both writes and reads them.
        public const string ATTR_CNF_FORM_SIZE_SEG = "FormSize_";
        public const string ATTR_CNF_FORM_SORTCOLUMN_SEG = "FormSortColumn_";
        public const string ATTR_CNF_FORM_SORTCOLUMNORDER_SEG = "FormSortColumnOrder_";
        public const string ATTR_CNF_COL_WIDTHS_LINK_IMPORT_SEG = "ColWidthsLinkImport";

        // Written piece: the parameter names that 085's start reads through Param_Factory.ValeurParam: the base folder (the name
        // 137's Param_Factory reads it under) and the database version ("BASE_VERSION", as 162's diagnostics name it); and the
        // section, key and two values under which 085's options screen keeps the preview mode in the local ini file (no part gives
        // them: chosen; the options screen reads a value whose second character is 'A' as AConfig).
        public const string ParamBaseFolder = "BASE_FOLDER";

        public const string ParamBaseVersion = "BASE_VERSION";

        public const string GlobalFieldSection = "GLOBAL";

        public const string PreviewMode = "PREVIEW_MODE";

        public const string Dpc = "DPC";

        public const string AConfig = "AACONFIG";
    }
}
