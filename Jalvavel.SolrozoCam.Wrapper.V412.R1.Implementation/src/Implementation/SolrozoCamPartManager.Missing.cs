using Actcut.ActcutModelManager;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    /// <summary>
    /// The entity and field names of the engine's part records that this version's part manager reads and writes and holds no
    /// piece of. Where the engine's part fields (ComponentCommon, as the 4.1.3 part manager names them) or this file's own names
    /// hold the same record or field, the name is joined to it; the others are chosen after their names.
    /// </summary>
    public partial class SolrozoCamPartManager
    {
        private const string cutMachineRFieldName = ComponentCommon._FLD_PART_WS;
        private const string mpcAllowSymmetryValue = ComponentCommon._FLD_EXPORTED_PART_ALLOW_SYM;
        private const string mpcComment1FieldName = ComponentCommon._FLD_COMMENTS1;
        private const string mpcComment2FieldName = ComponentCommon._FLD_COMMENTS2;
        private const string mpcComment3FieldName = ComponentCommon._FLD_COMMENTS3;
        private const string mpcComment4FieldName = ComponentCommon._FLD_COMMENTS4;
        private const string mpcCompanyDataFieldName = ComponentCommon._FLD_CUSTOMER_NAME;
        private const string mpcContractDescriptionFieldName = ComponentCommon._FLD_CONTRACT_DESCRIPTION;
        private const string mpcContractRefFieldName = ComponentCommon._FLD_CONTRACT_REFERENCE;
        private const string mpcDefaultMethIdFieldName = pceCutMachineTypeFieldName;
        private const string mpcDesignationFieldName = ComponentCommon._FLD_MACHINABLE_PART_DESCRIPTION;
        private const string mpcDrawingNameFieldName = ComponentCommon._FLD_DRAWING_NAME;
        private const string mpcFinishNameFieldName = ComponentCommon._FLD_FINISH_REFERENCE;
        private const string mpcGapBottom = ComponentCommon._FLD_NESTING_GAP_DOWN;
        private const string mpcGapLeft = ComponentCommon._FLD_NESTING_GAP_LEFT;
        private const string mpcGapRight = ComponentCommon._FLD_NESTING_GAP_RIGHT;
        private const string mpcGapSpecificity = ComponentCommon._FLD_SHAPE_GAP_USE_RECTANGULAR_SHAPE;
        private const string mpcGapTop = ComponentCommon._FLD_NESTING_GAP_TOP;
        private const string mpcInstanceGuidFieldName = ComponentCommon._FLD_GUID;
        private const string mpcInstanceName = "/WorkspaceSolrozoCam/ExportedPart";
        private const string mpcInstancePriorityFieldName = ComponentCommon._FLD_EXPORTED_PART_PRIORITY;
        private const string mpcInstanceQuantityFieldName = ComponentCommon._FLD_EXPRTED_PART_WS_QTY;
        private const string mpcInstanceRFieldName1 = ComponentCommon._FLD_WS_MACHINABLE_PART;
        private const string mpcLengthUnitFieldName = ComponentCommon._FLD_LENGTH_UNIT;
        private const string mpcPartSourceFieldName = ComponentCommon._FLD_PART_SOURCE;
        private const string mpcPceAssemblyFieldName = ComponentCommon._FLD_MACHINABLE_PART_ASSEMBLY_NAME;
        private const string mpcPceReferenceFieldName = ComponentCommon._FLD_MACHINABLE_PART_PART_NAME;
        private const string mpcPieceKeyDocumentFieldName = ComponentCommon._FLD_JOB_NAME;
        private const string mpcPieceKeyPieceDefinitionFieldName = ComponentCommon._FLD_PHASE_NAME;
        private const string mpcProjectComment1FieldName = ComponentCommon._FLD_PROJECT_COMMENTS1;
        private const string mpcProjectComment2FieldName = ComponentCommon._FLD_PROJECT_COMMENTS2;
        private const string mpcProjectComment3FieldName = ComponentCommon._FLD_PROJECT_COMMENTS3;
        private const string mpcProjectDescriptionFieldName = ComponentCommon._FLD_PROJECT_DESCRIPTION;
        private const string mpcProjectNameFieldName = ComponentCommon._FLD_PROJECT_NAME;
        private const string mpcProjectSourceFieldName = ComponentCommon._FLD_PROJECT_SOURCE;
        private const string mpcQuantityFieldName = ComponentCommon._FLD_EXPRTED_PART_WS_QTY;
        private const string mpcReferenceFieldName = ComponentCommon._FLD_GUID;
        private const string mpcRotationAuthorized = ComponentCommon._FLD_MACHINABLE_PART_AUTHORIZE_ROTATION;
        private const string mpcToolNameListFieldName = ComponentCommon._FLD_PART_TOOL_CODE;
        private const string mpcTreatmentNameFieldName = ComponentCommon._FLD_TREATMENT_REFERENCE;
        private const string mpcWidthUnitFieldName = ComponentCommon._FLD_WIDTH_UNIT;
        private const string nedEntityName = "/WorkspaceSolrozoCam/NestedPart";
        private const string pcEntityName = ComponentCommon._ENT_CUTTING_PATH;
        private const string pcReferenceFieldName = ComponentCommon._FLD_WS_MACHINABLE_PART;
        private const string pceEntityName = ComponentCommon._ENT_PART;
        private const string pcePreviewFieldName = ComponentCommon._FLD_PREVIEW;
        private const string sheSheetEntityName = sheSheetFieldName;
        private const string mpcExecutionClassFieldName = "_EXECUTION_CLASS";
        private const string mpcInstanceCatalogPartFieldName = "_INSTANCE_CATALOG_PART";
        private const string mpcInstanceRFieldName3 = nedNestedIdFieldName;
        private const string mpcNestIdFieldName = "_NEST_ID";
        private const string mpcPieceKeyDescriptionFieldName = "_PIECE_KEY_DESCRIPTION";
        private const string mpcPreparationDegreeFieldName = "_PREPARATION_DEGREE";
        private const string mpcSTPFieldName = "_STP";
        private const string nedReferenceFieldName = "_REFERENCE";
        private const string pceWorkshopRefFieldName = "_WORKSHOP_REF";
    }
}
