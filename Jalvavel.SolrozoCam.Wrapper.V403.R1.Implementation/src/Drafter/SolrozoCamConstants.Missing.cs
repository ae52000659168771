namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter
{
    /// <summary>
    /// The entity and field names of the engine's stock records that the 4.0.3 wrapper's stock manager reads and writes and
    /// no piece holds (it names them in this class, and unqualified). Where the stock manager or a sibling version holds the
    /// same name it is that value (_SHEET, _BARTUBE, _EXTERNAL_ID; the flats of a stock list are the sheets it writes, _SHEET; _LENGTH, _WIDTH, _QUANTITY as 4.0.2/4.1.3; the file-name
    /// marks of a cut or used sheet as 4.1.0's "_CUT"/"_USED" at the same place); the others are chosen, each its name
    /// without its TABLENAME_/FIELDNAME_ prefix.
    /// </summary>
    public static class SolrozoCamConstants
    {
        public const string AZARTUBE_ARTITEM = "_AZARTUBE_ARTITEM";
        public const string FIELDNAME_AFFECTED_MACHINE = "_AFFECTED_MACHINE";
        public const string FIELDNAME_BARTUBE_BARTYPE = "_BARTUBE_BARTYPE";
        public const string FIELDNAME_BARTUBE_ITEM_ID = "_BARTUBE_ITEM_ID";
        public const string FIELDNAME_BARTUBE_MATERIAL = "_BARTUBE_MATERIAL";
        public const string FIELDNAME_BARTUBE_SHEETTYPE = "_BARTUBE_SHEETTYPE";
        public const string FIELDNAME_EXTERNAL_COMMENTRY1 = "_EXTERNAL_COMMENTRY1";
        public const string FIELDNAME_EXTERNAL_COMMENTRY2 = "_EXTERNAL_COMMENTRY2";
        public const string FIELDNAME_EXTERNAL_COMMENTRY3 = "_EXTERNAL_COMMENTRY3";
        public const string FIELDNAME_EXTERNAL_ENTITY_ID = "_EXTERNAL_ID";
        public const string FIELDNAME_EXTERNAL_MATERIAL_CODE = "_EXTERNAL_MATERIAL_CODE";
        public const string FIELDNAME_EXTERNAL_PART_CAST_NUM = "_EXTERNAL_PART_CAST_NUM";
        public const string FIELDNAME_EXTERNAL_PART_CAST_PROD = "_EXTERNAL_PART_CAST_PROD";
        public const string FIELDNAME_EXTERNAL_PART_CD_NUM = "_EXTERNAL_PART_CD_NUM";
        public const string FIELDNAME_EXTERNAL_PART_CD_PROD = "_EXTERNAL_PART_CD_PROD";
        public const string FIELDNAME_EXTERNAL_PART_CERTI_NUM = "_EXTERNAL_PART_CERTI_NUM";
        public const string FIELDNAME_EXTERNAL_PART_CERTI_PROD = "_EXTERNAL_PART_CERTI_PROD";
        public const string FIELDNAME_EXTERNAL_PART_CMDE = "_EXTERNAL_PART_CMDE";
        public const string FIELDNAME_EXTERNAL_PART_CODE_MATER = "_EXTERNAL_PART_CODE_MATER";
        public const string FIELDNAME_EXTERNAL_PART_HEAT_NUM = "_EXTERNAL_PART_HEAT_NUM";
        public const string FIELDNAME_EXTERNAL_PART_HEAT_PROD = "_EXTERNAL_PART_HEAT_PROD";
        public const string FIELDNAME_EXTERNAL_PART_LENGTH_BIZ = "_EXTERNAL_PART_LENGTH_BIZ";
        public const string FIELDNAME_EXTERNAL_PART_NUM_ROLL = "_EXTERNAL_PART_NUM_ROLL";
        public const string FIELDNAME_EXTERNAL_PART_NUM_ROLL_PROD = "_EXTERNAL_PART_NUM_ROLL_PROD";
        public const string FIELDNAME_EXTERNAL_PART_SUPP = "_EXTERNAL_PART_SUPP";
        public const string FIELDNAME_EXTERNAL_PART_SUPP_PROD = "_EXTERNAL_PART_SUPP_PROD";
        public const string FIELDNAME_EXTERNAL_PART_TRAIT_VALUE = "_EXTERNAL_PART_TRAIT_VALUE";
        public const string FIELDNAME_EXTERNAL_PRIO = "_EXTERNAL_PRIO";
        public const string FIELDNAME_EXTERNAL_PROFILE = "_EXTERNAL_PROFILE";
        public const string FIELDNAME_EXTERNAL_STORAGE_LOCATION = "_EXTERNAL_STORAGE_LOCATION";
        public const string FIELDNAME_EXTERNAL_TYPEID = "_EXTERNAL_TYPEID";
        public const string FIELDNAME_EXTERNAL_WAREHOUSE = "_EXTERNAL_WAREHOUSE";
        public const string FIELDNAME_FILE_RECIPE = "_FILE_RECIPE";
        public const string FIELDNAME_GAPBOTTOM = "_GAPBOTTOM";
        public const string FIELDNAME_GAPBOTTOM_REMN = "_GAPBOTTOM_REMN";
        public const string FIELDNAME_GAPLEFT = "_GAPLEFT";
        public const string FIELDNAME_GAPLEFT_REMN = "_GAPLEFT_REMN";
        public const string FIELDNAME_GAPRIGHT = "_GAPRIGHT";
        public const string FIELDNAME_GAPRIGHT_REMN = "_GAPRIGHT_REMN";
        public const string FIELDNAME_GAPTOP = "_GAPTOP";
        public const string FIELDNAME_GAPTOP_REMN = "_GAPTOP_REMN";
        public const string FIELDNAME_GAP_BOTTOM = "_GAP_BOTTOM";
        public const string FIELDNAME_GAP_LEFT = "_GAP_LEFT";
        public const string FIELDNAME_GAP_RIGHT = "_GAP_RIGHT";
        public const string FIELDNAME_GAP_TOP = "_GAP_TOP";
        public const string FIELDNAME_LENGTH = "_LENGTH";
        public const string FIELDNAME_PART_CAST_NUM = "_PART_CAST_NUM";
        public const string FIELDNAME_PART_CAST_NUM_TADEF = "_PART_CAST_NUM_TADEF";
        public const string FIELDNAME_PART_CAST_PROD = "_PART_CAST_PROD";
        public const string FIELDNAME_PART_CD_NUM = "_PART_CD_NUM";
        public const string FIELDNAME_PART_CD_NUM_TADEF = "_PART_CD_NUM_TADEF";
        public const string FIELDNAME_PART_CD_PROD = "_PART_CD_PROD";
        public const string FIELDNAME_PART_CERTI_NUM = "_PART_CERTI_NUM";
        public const string FIELDNAME_PART_CERTI_NUM_TADEF = "_PART_CERTI_NUM_TADEF";
        public const string FIELDNAME_PART_CERTI_PROD = "_PART_CERTI_PROD";
        public const string FIELDNAME_PART_CMDE = "_PART_CMDE";
        public const string FIELDNAME_PART_CMDE_TADEF = "_PART_CMDE_TADEF";
        public const string FIELDNAME_PART_CODE_MATER = "_PART_CODE_MATER";
        public const string FIELDNAME_PART_CODE_MATER_TADEF = "_PART_CODE_MATER_TADEF";
        public const string FIELDNAME_PART_FUZZY = "_PART_FUZZY";
        public const string FIELDNAME_PART_FUZZY_TADEF = "_PART_FUZZY_TADEF";
        public const string FIELDNAME_PART_GUID = "_PART_GUID";
        public const string FIELDNAME_PART_GUID_TADEF = "_PART_GUID_TADEF";
        public const string FIELDNAME_PART_HEAT_NUM = "_PART_HEAT_NUM";
        public const string FIELDNAME_PART_HEAT_NUM_TADEF = "_PART_HEAT_NUM_TADEF";
        public const string FIELDNAME_PART_HEAT_PROD = "_PART_HEAT_PROD";
        public const string FIELDNAME_PART_HGHT = "_PART_HGHT";
        public const string FIELDNAME_PART_HGHT_TADEF = "_PART_HGHT_TADEF";
        public const string FIELDNAME_PART_LENGTH_BIZ = "_PART_LENGTH_BIZ";
        public const string FIELDNAME_PART_LENGTH_BIZ_TADEF = "_PART_LENGTH_BIZ_TADEF";
        public const string FIELDNAME_PART_NUM_ROLL = "_PART_NUM_ROLL";
        public const string FIELDNAME_PART_NUM_ROLL_PROD = "_PART_NUM_ROLL_PROD";
        public const string FIELDNAME_PART_NUM_ROLL_TADEF = "_PART_NUM_ROLL_TADEF";
        public const string FIELDNAME_PART_QTE = "_PART_QTE";
        public const string FIELDNAME_PART_QTE_TADEF = "_PART_QTE_TADEF";
        public const string FIELDNAME_PART_SUPP = "_PART_SUPP";
        public const string FIELDNAME_PART_SUPP_PROD = "_PART_SUPP_PROD";
        public const string FIELDNAME_PART_SUPP_TADEF = "_PART_SUPP_TADEF";
        public const string FIELDNAME_PART_TRAIT_VALUE = "_PART_TRAIT_VALUE";
        public const string FIELDNAME_PART_TRAIT_VALUE_TADEF = "_PART_TRAIT_VALUE_TADEF";
        public const string FIELDNAME_PART_WTH = "_PART_WTH";
        public const string FIELDNAME_PART_WTH_TADEF = "_PART_WTH_TADEF";
        public const string FIELDNAME_QUANTITY = "_QUANTITY";
        public const string FIELDNAME_USE_IN_REF_ID = "_USE_IN_REF_ID";
        public const string FIELDNAME_USE_IN_REF_INIT = "_USE_IN_REF_INIT";
        public const string FIELDNAME_USE_IN_REF_SHEET = "_USE_IN_REF_SHEET";
        public const string FIELDNAME_USE_IN_REF_TABLE_NAME = "_USE_IN_REF_TABLE_NAME";
        public const string FIELDNAME_USE_IN_REF_USEDINIT = "_USE_IN_REF_USEDINIT";
        public const string FIELDNAME_WIDTH = "_WIDTH";
        public const string FILE_IMG_EXTENSION = "_USED";
        public const string FILE_NC_EXTENSION = "_CUT";
        public const string TABLENAME_BARTUBE = "_BARTUBE";
        public const string TABLENAME_FLAT = "_SHEET";
        public const string TABLENAME_SHEET = "_SHEET";
        public const string TABLENAME_USE_IN_REF = "_USE_IN_REF";
    }

    /// <summary>The caption keys the stock manager translates its custom-field error with (chosen: their names).</summary>
    public static class SolrozoCamCaptions
    {
        public const string OTM_ALMAMAN_CANTUPDATEFIELD = "OTM_ALMAMAN_CANTUPDATEFIELD";
        public const string OTM_ALMAMAN_CHECKCUSTOMFIELD = "OTM_ALMAMAN_CHECKCUSTOMFIELD";
    }
}
