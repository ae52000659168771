using Actcut.ActcutModelManager;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    /// <summary>
    /// The entity and field names of the engine's part records that this version's part manager reads and writes and holds no
    /// piece of. Where the file's own names or the engine's part fields (ComponentCommon, as the 4.1.2 and 4.1.3 part managers
    /// name them) hold the same record or field, the name is joined to it; the others are chosen after their names.
    /// </summary>
    public partial class SolrozoCamPartManager
    {
        /// <summary>The record the machinable part's id is read back from after an export (the machinable part).</summary>
        private const string resultPartId = machinablePartId;

        /// <summary>The part's name field, by which the machinable parts are looked up.</summary>
        private const string defaultValueId = nameId;

        /// <summary>The machine record read for an offcut before its export.</summary>
        private const string cutMachineId = cutMachineTypeId;

        private const string FPfRotationtype = ComponentCommon._FLD_MACHINABLE_PART_AUTHORIZE_ROTATION;
        private const string FPfIsRotated = ComponentCommon._FLD_EXPORTED_PART_ALLOW_SYM;
        private const string FPfGapBottom = ComponentCommon._FLD_NESTING_GAP_DOWN;
        private const string FPfGapTop = ComponentCommon._FLD_NESTING_GAP_TOP;
        private const string FPfGapLeft = ComponentCommon._FLD_NESTING_GAP_LEFT;
        private const string FPfGapRight = ComponentCommon._FLD_NESTING_GAP_RIGHT;
        private const string FPfIsGapped = ComponentCommon._FLD_SHAPE_GAP_USE_RECTANGULAR_SHAPE;

        /// <summary>The keys of the part manager's custom fields (chosen in the engine's style, after their names).</summary>
        private const string FExternalCode = "_EXTERNAL_CODE";
        private const string FExternalCode2 = "_EXTERNAL_CODE2";
        private const string FExternalCode3 = "_EXTERNAL_CODE3";
        private const string FRefChantier = "_REF_CHANTIER";
        private const string FRefChantier2 = "_REF_CHANTIER2";
        private const string FRefChantier3 = "_REF_CHANTIER3";
        private const string FRefChantier4 = "_REF_CHANTIER4";
        private const string FCodeChantier = "_CODE_CHANTIER";
        private const string FCodeChantier2 = "_CODE_CHANTIER2";
        private const string FCodeChantier3 = "_CODE_CHANTIER3";
        private const string FCodeChantier4 = "_CODE_CHANTIER4";
        private const string FCodeSousEnsembleChantier = "_CODE_SOUS_ENSEMBLE_CHANTIER";
        private const string FRepereChantier1 = "_REPERE_CHANTIER1";
        private const string FRepereChantier2 = "_REPERE_CHANTIER2";
        private const string FRepereChantier3 = "_REPERE_CHANTIER3";
        private const string FRepereChantier4 = "_REPERE_CHANTIER4";
        private const string FRepereNiveau1 = "_REPERE_NIVEAU1";
        private const string FRepereNiveau2 = "_REPERE_NIVEAU2";
        private const string FLibRepereNiveau0 = "_LIB_REPERE_NIVEAU0";
        private const string FLibRepereNiveau1 = "_LIB_REPERE_NIVEAU1";
        private const string FLibRepereNiveau2 = "_LIB_REPERE_NIVEAU2";
        private const string FNumBiset = "_NUM_BISET";
        private const string FClassCoupeFp = "_CLASS_COUPE_FP";
        private const string FPriorite = "_PRIORITE";
        private const string FTempsPasseur = "_TEMPS_PASSEUR";
        private const string FFormat = "_FORMAT";
        private const string FQtyInProject = "_QTY_IN_PROJECT";
        private const string FContractCode = "_CONTRACT_CODE";
        private const string FPartComments = "_PART_COMMENTS";

        /// <summary>
        /// The engine's part records and fields under the names this file reads them by (SolrozoCamBaseModel.mp* records,
        /// md*/F* fields).
        /// </summary>
        private static class SolrozoCamBaseModel
        {
            internal const string mpMachinablePart = machinablePartId;
            internal const string mpToproduceReference = toProduceReferenceId;
            internal const string mpChildMachinedPart = preparationId;
            /// <summary>The machined parts, as the file names them in FindMachinablePart.</summary>
            internal const string mpMachinedPart = "MACHINED_PART";
            internal const string mpMachinedPartPos = "_MACHINED_PART_POS";
            internal const string mpPartPos = "_PART_POS";
            internal const string mdCutMachineId = cutMachineTypeId;
            internal const string mdDefaultValue = nameId;
            internal const string mdGuid = ComponentCommon._FLD_GUID;
            internal const string mdReferenceId = referenceId;
            internal const string FDefaultValue = nameId;
            internal const string FPriority = ComponentCommon._FLD_EXPORTED_PART_PRIORITY;
            internal const string F_IS_CATALOG_PART = "_IS_CATALOG_PART";
        }
    }
}
