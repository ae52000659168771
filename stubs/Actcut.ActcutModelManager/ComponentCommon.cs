// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.ActcutModelManager
{
    /// <summary>The keys of the model's part entities and fields (each the constant's name without its _ENT/_FLD prefix; the workspace's
    /// exported part is the machinable part as the machine's workspace lists it).</summary>
    public static class ComponentCommon
    {
        public const string _ENT_CUTTING_PATH = "_CUTTING_PATH";
        public const string _ENT_MACHINABLE_PART = "_MACHINABLE_PART";
        public const string _ENT_OFFCUT_RESOURCE_ORIGIN = "_OFFCUT_RESOURCE_ORIGIN";
        public const string _ENT_PART = "_PART";
        public const string _FLD_COMMENTS1 = "_COMMENTS1";
        public const string _FLD_COMMENTS2 = "_COMMENTS2";
        public const string _FLD_COMMENTS3 = "_COMMENTS3";
        public const string _FLD_COMMENTS4 = "_COMMENTS4";
        public const string _FLD_CONTRACT_DESCRIPTION = "_CONTRACT_DESCRIPTION";
        public const string _FLD_CONTRACT_REFERENCE = "_CONTRACT_REFERENCE";
        public const string _FLD_CUSTOMER_NAME = "_CUSTOMER_NAME";
        public const string _FLD_DRAWING_NAME = "_DRAWING_NAME";
        public const string _FLD_EXPORTED_PART_ALLOW_SYM = "_EXPORTED_PART_ALLOW_SYM";
        public const string _FLD_EXPORTED_PART_INDICE = "_EXPORTED_PART_INDICE";
        public const string _FLD_EXPORTED_PART_NESTED_QTY = "_EXPORTED_PART_NESTED_QTY";
        public const string _FLD_EXPORTED_PART_PRIORITY = "_EXPORTED_PART_PRIORITY";
        public const string _FLD_EXPRTED_PART_WS_QTY = "_EXPRTED_PART_WS_QTY";
        public const string _FLD_FINISH_EXECUTION = "_FINISH_EXECUTION";
        public const string _FLD_FINISH_REFERENCE = "_FINISH_REFERENCE";
        public const string _FLD_GUID = "_GUID";
        public const string _FLD_JOB_NAME = "_JOB_NAME";
        public const string _FLD_LENGTH_UNIT = "_LENGTH_UNIT";
        public const string _FLD_MACHINABLE_PART_ASSEMBLY_NAME = "_MACHINABLE_PART_ASSEMBLY_NAME";
        public const string _FLD_MACHINABLE_PART_AUTHORIZE_ROTATION = "_MACHINABLE_PART_AUTHORIZE_ROTATION";
        public const string _FLD_MACHINABLE_PART_DESCRIPTION = "_MACHINABLE_PART_DESCRIPTION";
        public const string _FLD_MACHINABLE_PART_MATERIAL = "_MACHINABLE_PART_MATERIAL";
        public const string _FLD_MACHINABLE_PART_PART_NAME = "_MACHINABLE_PART_PART_NAME";
        public const string _FLD_NESTING_GAP_DOWN = "_NESTING_GAP_DOWN";
        public const string _FLD_NESTING_GAP_LEFT = "_NESTING_GAP_LEFT";
        public const string _FLD_NESTING_GAP_RIGHT = "_NESTING_GAP_RIGHT";
        public const string _FLD_NESTING_GAP_TOP = "_NESTING_GAP_TOP";
        public const string _FLD_PART_NAME = "_PART_NAME";
        public const string _FLD_PART_SOURCE = "_PART_SOURCE";
        public const string _FLD_PART_TOOL_CODE = "_PART_TOOL_CODE";
        public const string _FLD_PART_WS = "_PART_WS";
        public const string _FLD_PHASE_NAME = "_PHASE_NAME";
        public const string _FLD_PREVIEW = "_PREVIEW";
        public const string _FLD_PROJECT_COMMENTS1 = "_PROJECT_COMMENTS1";
        public const string _FLD_PROJECT_COMMENTS2 = "_PROJECT_COMMENTS2";
        public const string _FLD_PROJECT_COMMENTS3 = "_PROJECT_COMMENTS3";
        public const string _FLD_PROJECT_DESCRIPTION = "_PROJECT_DESCRIPTION";
        public const string _FLD_PROJECT_NAME = "_PROJECT_NAME";
        public const string _FLD_PROJECT_SOURCE = "_PROJECT_SOURCE";
        public const string _FLD_PROJET_BUILD_SITE = "_PROJET_BUILD_SITE";
        public const string _FLD_SHAPE_GAP_USE_RECTANGULAR_SHAPE = "_SHAPE_GAP_USE_RECTANGULAR_SHAPE";
        public const string _FLD_TREATMENT_REFERENCE = "_TREATMENT_REFERENCE";
        public const string _FLD_WIDTH_UNIT = "_WIDTH_UNIT";
        public const string _FLD_WS_MACHINABLE_PART = "_WS_MACHINABLE_PART";
    }
}
