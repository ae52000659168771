namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    /// <summary>
    /// The name tables this version's tube manager reads and no part holds. Where the 4.1.2 R1 wrapper's (178) pieces use
    /// a name at the same place, its value is taken; the others are chosen after their names. The message texts did not
    /// come with the commit: they are empty.
    /// </summary>
    public partial class SolrozoCamTubeManager
    {
        // The bar, its link field and the reference tube's bar link (chosen).
        private const string FOREIGNKEY_BAR = "bpstockplate";
        private const string FOREIGNKEY_BAR_FIELD = "bpbartubenestid";
        private const string FOREIGNKEY_REFTUBE_BARH = "bpbartubeid";
        // The tube programs of a sub part (chosen).
        private const string ALMACAM_MATERIAL_TUBULAR_SHAPE_LINK_ASSOCIATION = "_TUBULAR_SHAPE_LINK_ASSOCIATION";
        // The CAD file's format tag, put between its name and extension (none, as 178 names it).
        private const string CLFormatTag = "";

        /// <summary>The texts of the import's errors (empty) and the grade field a reference tube gets (as 178).</summary>
        private static class SolrozoCAMErrorString
        {
            public const string AND = "";
            public const string COULD_NOT_CREATE_MAPPING_BETWEEN = "";
            public const string COULD_NOT_FIND_3DCELL_CSO = "";
            public const string COULD_NOT_FIND_CUTCONDITION_CSO = "";
            public const string COULD_NOT_FIND_MACHINE_CSO = "";
            public const string COULD_NOT_FIND_REFERENCE_TUBE_WITH_ID_CSD_CSO = "";
            public const string COULD_NOT_ON_ALMACAM_MLA = "";
            public const string ERROR_OCCURED_IN_STEP_FILE_MLA = "";
            public const string EXECUTION_DONE_MLA = "";
            public const string EXTENTION_CSO = "";
            public const string FILE_DOESN_T_EXIST_CSO = "";
            public const string FOR_CSO = "";
            public const string GRADE_ENDING = "-";
            public const string GRADE_FIELD_NAME = "_MATERIAL_CODE";
            public const string ITEM_IMPORT_SUCCESS_CSD_CSD_CSO = "";
            public const string ITEM_SPACE = "";
            public const string MESSAGE_SEPARATOR_CSD = "";
            public const string NO_NEST_PART_TO_IMPORT_CSO = "";
            public const string SKIP_MLA = "";
            public const string SOLROZO_CSO_EXCEPTION_MLO = "";
            public const string STEP_FILE = "";
            public const string THE_QUALITY_SET_CSO = "";
            public const string __IMPORT_MESSAGES = "";
        }

        /// <summary>The texts of the import's messages (empty).</summary>
        private static class SolrozoCAMMessageString
        {
            public const string BEGINNING_MLA = "";
            public const string CENTER_ALIGN = "";
            public const string CREATING_MACHINABLE_TUBE_MLA = "";
            public const string END = "";
            public const string EXECUTION_DONE_MLA = "";
            public const string IMPORTING_NEST_PART_INTO_ALMACAM_MLA = "";
            public const string IMPORT_NEST_PART_INTO_ALMACAM_MLA = "";
            public const string IS_ALREADY_IMPORTED_IN_REF_TUBE_MGR_MLA = "";
            public const string ITEM_IMPORT_FAIL_CSD_CSD_CSO_CSO = "";
            public const string ITEM_IMPORT_SUCCESS_CSD_CSD_CSO = "";
            public const string ITEM_RUDIMENTARY = "";
            public const string MESSAGE_SEPARATOR_HIS = "";
            public const string SEARCH_AND_ASSIGN_QUALITY_SET_MLA = "";
        }

        /// <summary>A bar of the batch (178's bar record).</summary>
        private static class MatnestWork
        {
            public const string TypeName = "bpstockplate";
            public const string MatBlockId = "bpbartubepartid";
            public const string QualityId = "bpqualityid";
            public const string ProfileIdField = "bpbartubefeedinglabel_lc";
        }

        /// <summary>A bar's material stock (178's stock record).</summary>
        private static class MatworkDet
        {
            public const string TypeName = "bpmatstock";
            public const string WorkId = "bpmatstockidnc";
            public const string QuantityField = "bpmatstockquantity";
            public const string QuantityCompletedField = "bpmatstockusedqty_lc";
            public const string StockPositionIdField = "bpmatstockstockid";
        }

        /// <summary>A sub part's tube and its tube program (chosen).</summary>
        private static class FieldNameConstants
        {
            public const string SP_C_SUB_PART_A_TUBE_MATERIAL_CODE = "_MATERIAL_CODE";
            public const string SP_C_SUB_PART_A_TUBE_NAME = "_NAME";
            public const string SP_C_TUBULAR_SHAPE_LINK_ASSOCIATION_NAME = "_NAME";
            public const string SP_C_TUBULAR_SHAPE_LINK_ASSOCIATION_ROOT_LINK_AS_X_PROG_MOD = "_PROGRAM";
            public const string SP_C_TUBULAR_SHAPE_LINK_ASSOCIATION_NATIVE_FILE_FOLDER = "_FOLDER";
        }

        /// <summary>The field the tube programs are looked up by (chosen).</summary>
        private static class DictionaryConstants
        {
            public const string CORE_CORE_SYSTEM_OBJECT_CODE_SOURCE = "_SUB_PART";
        }

        /// <summary>The tables a tube's CAD file is read from and its extension (as 178).</summary>
        private static class CategoryStrings
        {
            public const string Extension = ".cdt";
            public const string Table_InfoTube = "R_PRODUCT10";
            public const string Table_Tube = "R_NEST_PART01";
        }

        /// <summary>A tube's barcode property, its default and its CAD file field (as 178).</summary>
        private static class CommonModelNames
        {
            public const string GuidNestTube = "BarcodeId";
            public const string OptimizedOrder = "-1";
            public const string BindedToMachineOutput = "CADMODEL";
        }

        /// <summary>The tube layout's configuration field (chosen).</summary>
        private static class SpecialTubeLayout
        {
            public const string FIELDNAMEOFCONFIGID = "_CONFIG_ID";
        }

        /// <summary>A nested part's name and nest detail id (as 178).</summary>
        private static class IndividualNestedPartField
        {
            public const string PARTNAME = "nestpart_name";
            public const string NESTDETID = "nestdet_id";
        }

        /// <summary>The part to produce (as 178).</summary>
        private static class TubeHierarchyFieldConstants
        {
            public const string EntityName = "_TO_PRODUCE_REFERENCE";
        }

        /// <summary>The records the workshop document's parameters are exchanged in (as 178).</summary>
        private static class SolrozoCamConstants
        {
            public static class Tubes
            {
                public const string NestingList = "ACTCUT_DEA_AVA_ParameterExchange";
            }
        }
    }
}
