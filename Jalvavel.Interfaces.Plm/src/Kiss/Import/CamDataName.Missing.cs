namespace Jalvavel.Interfaces.Plm.Kiss.Import
{
    /// <summary>
    /// The CAM header keys and values that the KISS import writes in the CAM record of each part, drawing and
    /// assembly (and reads back from it). Another version's class that no part holds; nothing in the tree shows
    /// their texts, so each is its own name (chosen).
    /// </summary>
    internal static class CamDataName
    {
        public const string BESOIN_INFORMATION = "BESOIN_INFORMATION"; // chosen
        public const string COMMENTAIRE = "COMMENTAIRE"; // chosen
        public const string COMMENTAIRE_ITEM = "COMMENTAIRE_ITEM"; // chosen
        public const string COMMENTAIRE_TRONCON = "COMMENTAIRE_TRONCON"; // chosen
        public const string COMMENT_PHASE = "COMMENT_PHASE"; // chosen
        public const string Comment2 = "Comment2"; // chosen
        public const string Comment3 = "Comment3"; // chosen
        public const string DATE_BILAN = "DATE_BILAN"; // chosen
        public const string DATE_DOC = "DATE_DOC"; // chosen
        public const string DRW_BY = "DRW_BY"; // chosen
        public const string Drawing_Comment2 = "Drawing_Comment2"; // chosen
        public const string Drawing_Comment3 = "Drawing_Comment3"; // chosen
        public const string FINISH_TYPE = "FINISH_TYPE"; // chosen
        public const string GRADE = "GRADE"; // chosen
        public const string HEADER_LENGTH = "HEADER_LENGTH"; // chosen
        public const string INFORMATION_NON_INTALE = "INFORMATION_NON_INTALE"; // chosen
        public const string MODULE_PART_NAME = "MODULE_PART_NAME"; // chosen
        public const string MODULE_PART_QTY = "MODULE_PART_QTY"; // chosen
        public const string NOM_CLIENT = "NOM_CLIENT"; // chosen
        public const string NOM_DU_CLIENT = "NOM_DU_CLIENT"; // chosen
        public const string NOM_FOLIO_CAD = "NOM_FOLIO_CAD"; // chosen
        public const string NOM_LOT = "NOM_LOT"; // chosen
        public const string NOM_PHASE = "NOM_PHASE"; // chosen
        public const string NOM_PHASE_DESCRIPTION = "NOM_PHASE_DESCRIPTION"; // chosen
        public const string NOM_PROJECT = "NOM_PROJECT"; // chosen
        public const string NOM_SEQUENCE = "NOM_SEQUENCE"; // chosen
        public const string NOM_TRONCON = "NOM_TRONCON"; // chosen
        public const string NOM_TRONCON_DESCRIPTION = "NOM_TRONCON_DESCRIPTION"; // chosen
        public const string NUMBER_ITEM = "NUMBER_ITEM"; // chosen
        public const string NUMBER_ITEM_MODULE = "NUMBER_ITEM_MODULE"; // chosen
        public const string NUMBER_OF_PIECE = "NUMBER_OF_PIECE"; // chosen
        public const string PART_NAME = "PART_NAME"; // chosen
        public const string PROFILE_DIM_NAME = "PROFILE_DIM_NAME"; // chosen
        public const string PROFILE_HAUTEUR = "PROFILE_HAUTEUR"; // chosen
        public const string PROFILE_LENGTH = "PROFILE_LENGTH"; // chosen
        public const string PROFILE_NAME = "PROFILE_NAME"; // chosen
        public const string PROFILE_TYPE = "PROFILE_TYPE"; // chosen
        public const string Part_Comment2 = "Part_Comment2"; // chosen
        public const string Part_Comment4 = "Part_Comment4"; // chosen
        public const string Profile_Cat_No = "Profile_Cat_No"; // chosen
        public const string ProjectComment2 = "ProjectComment2"; // chosen
        public const string ProjectComment3 = "ProjectComment3"; // chosen
        public const string REMARKS = "REMARKS"; // chosen
        public const string UNITE = "UNITE"; // chosen
        public const string UNITE_INCH = "UNITE_INCH"; // chosen
        public const string UNITE_ITEM = "UNITE_ITEM"; // chosen
        public const string UNITE_METRIC = "UNITE_METRIC"; // chosen
        public const string UNITE_PROFILE = "UNITE_PROFILE"; // chosen
        public const string VAL_DEFAUT = "VAL_DEFAUT"; // chosen
    }
}
