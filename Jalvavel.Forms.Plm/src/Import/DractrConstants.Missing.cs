namespace Jalvavel.Forms.Plm.Import
{
    /// <summary>
    /// The names and texts that FormVentilationPlanManager (the drawing dispatching dialog) reads
    /// and that no piece holds. Written from the dialog and what it is handed:
    /// the grid's columns are bound to Conversion's COM_EQUI/DWG_EQUI/CNT_EQUI_Deprecated; the find
    /// buttons are the form's btnFindContract/btnFindProject/btnFindDrawing; the contract table
    /// (Contract_Factory.GetDataTableContractProjectForCompany, keyed CNT_ID) gives the contract's
    /// code in CNT_NAM; the project search runs over sRequeteIdNamProjectForCompany (NAM_ID shown,
    /// DEV_ID the key), the contract search over its CNT_ID, the drawing search over the drawing
    /// queries (DWG_NAM shown, DWG_ID the key). The search's name must equal the name the click
    /// handler compares it with. Titles and the revision prefix: nothing shows their texts (chosen).
    /// </summary>
    internal static class DractrConstants
    {
        internal static class CONVERSIONTABLE
        {
            internal const string COM_EQUI = "COM_EQUI";
            internal const string DWG_EQUI = "DWG_EQUI";
            internal const string CNT_EQUI_Deprecated = "CNT_EQUI_Deprecated";
        }

        internal static class CONTRACTTABLE
        {
            internal const string CONTRACT_CODE = "CNT_NAM";
        }

        internal static class CONTROLSUFFIX
        {
            internal const string BtnFindContract = "btnFindContract";
            internal const string BtnFindProject = "btnFindProject";
            internal const string BtnFindDrawing = "btnFindDrawing";
        }

        internal const string RECHERCHE_TITLE = "Recherche";
        internal const string TITRESEARCHCONTRACT = "Recherche contrat";
        internal const string TITREPROJECTSEARCH = "Recherche projet";
        internal const string TITRESEARCHDRAWING = "Recherche dessin";

        internal const string FILTRESEARCHCONTRACT = "CNT_ID";
        internal const string TITLECOLUMNSEARCH = "CNT_ID";
        internal const string CODECONTRACT = "CONTRACT";
        internal const string CONTRACT_NAME_UPPER = CODECONTRACT;

        internal const string FILTREPROJECTSEARCH = "NAM_ID";
        internal const string TITLCOLUMNPROJECT_FILTERED = "DEV_ID";
        internal const string NAMPROJECT = "PROJECT";
        internal const string PROJECT_NAME_UPPER = NAMPROJECT;

        internal const string FILTRESEARCHDRAWING = "DWG_NAM";
        internal const string TITLCOLUMNDRAWING = "DWG_ID";
        internal const string ALLAPQP = "DRAWING";
        internal const string APQP_NAME_UPPER = ALLAPQP;

        internal const string NAME_PREFIX_FOR_REVISION = "NAME_PREFIX_FOR_REVISION";
    }
}
