namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    /// <summary>
    /// The entity and field names of the engine's stock records that this version's stock manager reads and writes and no
    /// piece holds. Its sheet and quantity records are the ones the 4.1.0 wrapper (067) keeps at the same places: the sheet
    /// (_SHEET: external id, stock name, name, material, gaps, its custom fields) and the sheet's quantity record (_BARTUBE,
    /// linked by _SHEET); the names are the file's own constants (TYPE_SHEET, CHAMP_*) or 4.1.0's literals there, the
    /// length, width and quantity 4.0.2's/4.1.3's (_LENGTH, _WIDTH, _QUANTITY), the offcut types 4.1.0's (_TYPE, _OFFCUT_TYPE). The custom-field
    /// screens are chosen (their names).
    /// </summary>
    internal static class SolrozoCamConst
    {
        public const string ENTITY_DECOUPEFORMATTOUSE = "_SHEET";
        public const string ENTITY_DECOUPEFORMATTOUSE_TO_FORMAT = "_BARTUBE";
        public const string ENTITY_DECOUPEOFFCUT = "_SHEET";
        public const string ENTITY_DECOUPEOFFCUT_TO_FORMAT = "_BARTUBE";
        public const string ENTITY_STOCKPLATE = "_SHEET";
        public const string ENTITY_PLACE = "_MATERIAL";

        public const string FIELD_AGINAME = "_STOCK";
        public const string FIELD_DECOUPEFORMATTOUSE_AGINAME = "_STOCK";
        public const string FIELD_DECOUPEFORMATTOUSE_EXTERNAL_ID = "_EXTERNAL_ID";
        public const string FIELD_DECOUPEFORMATTOUSE_ID = "_SHEET";
        public const string FIELD_DECOUPEFORMATTOUSE_USEDQTY = "SHEET_USED_QUANTITY";
        public const string FIELD_REFERENCE = "_MATERIAL";
        public const string FIELD_REFERENCE_DESCRIPTION = "_NAME";
        public const string FIELD_MATERIAL_NAME = "SLINE_MATERIAL_NAME";

        public const string FIELD_STOCKPLATE_ID = "_EXTERNAL_ID";
        public const string FIELD_STOCKPLATE_QTY = "_QUANTITY";
        public const string FIELD_STOCKPLATE_LENGTH = "_LENGTH";
        public const string FIELD_STOCKPLATE_WIDTH = "_WIDTH";
        public const string FIELD_STOCKPLATE_COMMANDE = "SHEET_COMMANDE";
        public const string FIELD_STOCKPLATE_TYPE = "SLINE_STOCK_TYPE";

        public const string FIELD_OFFCUT_OFFCUT_ID = "_EXTERNAL_ID";
        public const string FIELD_OFFCUT_NAME = "_NAME";
        public const string FIELD_OFFCUT_QTY = "_SHEET_QUANTITY";
        public const string FIELD_OFFCUT_USEDQTY = "_SHEET_USED_QUANTITY";
        public const string FIELD_OFFCUT_SHEETTYPE = "_TYPE";
        public const string FIELD_OFFCUT_OFFCUTTYPE = "_OFFCUT_TYPE";
        public const string FIELD_OFFCUT_GAPTOP = "SLINE_GAP_TOP";
        public const string FIELD_OFFCUT_GAPBOTTOM = "SLINE_GAP_BOT";
        public const string FIELD_OFFCUT_GAPLEFT = "SLINE_GAP_LEFT";
        public const string FIELD_OFFCUT_GAPRIGHT = "SLINE_GAP_RGHT";

        public const string FIELD_CUSTOMFIELD_STOCKPLATE_WAREHOUSE = "SLINE_WAREHOUSE";
        public const string FIELD_CUSTOMFIELD_STOCKPLATE_STORAGELOCATION = "SLINE_LOCATION";
        public const string FIELD_CUSTOMFIELD_STOCKPLATE_CASTING = "SLINE_CASTING";
        public const string FIELD_CUSTOMFIELD_STOCKPLATE_TREATMENTTREATMENT = "SLINE_TREATMENT_NAME";
        public const string FIELD_CUSTOMFIELD_STOCKPLATE_COMMENT1 = "SLINE_COMMENT_1";
        public const string FIELD_CUSTOMFIELD_STOCKPLATE_COMMENT2 = "SLINE_COMMENT_2";
        public const string FIELD_CUSTOMFIELD_STOCKPLATE_COMMENT3 = "SLINE_CUST_FIELD3";
        public const string FIELD_CUSTOMFIELD_STOCKPLATE_CASTPROD = "SLINE_CASTING_PROD";
        public const string FIELD_CUSTOMFIELD_STOCKPLATE_PROFILID = "SLINE_PROFILE_ID";
        public const string FIELD_CUSTOMFIELD_STOCKPLATE_MATERIALID = "SLINE_MATERIAL_ID";
        public const string FIELD_CUSTOMFIELD_STOCKPLATE_BIZLENGTH = "SLINE_IS_BIZZ";
        public const string FIELD_CUSTOMFIELD_STOCKPLATE_COMMANDE = "SLINE_COMMANDE";
        public const string FIELD_CUSTOMFIELD_STOCKPLATE_PRIORITY = "SLINE_PRIORITY";
        public const string FIELD_CUSTOMFIELD_STOCKPLATE_CERTIFICATENUMBER = "SLINE_INSPEC_CERT";
        public const string FIELD_CUSTOMFIELD_STOCKPLATE_CERTIFICATENUMBERPROD = "SLINE_INSPEC_CERT_PROD";
        public const string FIELD_CUSTOMFIELD_STOCKPLATE_CASTID = "SLINE_HEAT_NB";
        public const string FIELD_CUSTOMFIELD_STOCKPLATE_HEATNUMBERPROD = "SLINE_HEAT_NB_PROD";
        public const string FIELD_CUSTOMFIELD_STOCKPLATE_CONTROLNUMBER = "SLINE_CONTROL_NB";
        public const string FIELD_CUSTOMFIELD_STOCKPLATE_CONTROLNUMBERPROD = "SLINE_CONTROL_NB_PROD";
        public const string FIELD_CUSTOMFIELD_STOCKPLATE_ROLLINGCERTIFICAT = "SLINE_ROLLING_NB";
        public const string FIELD_CUSTOMFIELD_STOCKPLATE_ROLLINGCERTIFICATEPROD = "SLINE_ROLLING_NB_PROD";
        public const string FIELD_CUSTOMFIELD_STOCKPLATE_SUPPLIER = "SLINE_SUPPLIER";
        public const string FIELD_CUSTOMFIELD_STOCKPLATE_SUPPLIERPROD = "SLINE_SUPPLIER_PROD";

        // The file-name marks of a sheet already cut or used (4.1.0's "_CUT"/"_USED" at the same place).
        public const string ECRAN_REJETPART = "_CUT";
        public const string ECRAN_QDEC = "_USED";
        // The custom-field screens (chosen).
        public const string ECRAN_GENERAL = "General";
        public const string ECRAN_INFORMATION = "Information";
        public const string ECRAN_MATERIALONSHEET = "MaterialOnSheet";
    }
}
