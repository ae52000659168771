namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    /// <summary>
    /// The engine's part record and field names that this version's part manager reads and holds no piece of. Where the
    /// manager itself spells the same record or field as a literal, the name is joined to it; the others are chosen in its
    /// SP_/SPMFW_ style.
    /// </summary>
    public partial class SolrozoCamPartManager
    {
        private static class SolrozoCamMachinablePart
        {
            public const string EntityName = "SP_MACHINABLE_PARTS";
            public const string MachinablePartFieldName = "SPMFW_MACHINABLE_PART";
            public const string MachinablePartCutMachineTypeRefFieldName = "SPMFW_CUT_MACHINE_TYPE_REF";
        }

        private static class SolrozoCamReference
        {
            public const string ReferenceConditionRefFieldName = "SPMFW_CONDITION_REF";
            public const string ReferenceGapAroundZOnBoundaryFieldName = "SPMFW_GAP_AROUND_Z_ON_BOUNDARY";
            public const string ReferenceGapAroundZStartEndFieldName = "SPMFW_GAP_AROUND_Z_START_END";
        }

        private static class SolrozoCamHoleEntity
        {
            public const string HoleCam3DContextFieldName = "HE_CAM3D_CONTEXT";
            public const string HoleCam3DFileDataFieldName = "HE_CAM3D_FILE_DATA";
        }

        private static class SolrozoCamChamfer2
        {
            public const string EntityName = "SP_CHAMFERS2";
        }

        private static class SolrozoCamCampaignItem
        {
            public const string EntityName = "SP_CAMPAIGN_ITEMS";
        }

        private static class SolrozoCamMappingItem
        {
            public const string EntityName = "SP_MAPPING_ITEMS";
        }

        private static class WSContainerItem
        {
            public const string Item3DFileFieldName = "SPMFW_3D_FILE";
        }
    }
}
