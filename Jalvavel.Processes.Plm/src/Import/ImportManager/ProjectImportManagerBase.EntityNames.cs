/*
 * Holds the string names of the entities that ProjectImportManagerBase imports, such as projects,
 * assemblies, drawings, parts, materials, phases and jobs. Code in the partial class can then use
 * one named constant per entity instead of repeating the literal. Every member is a const, so the
 * names are read through the type and an instance carries no state.
 */
namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    public partial class ProjectImportManagerBase
    {
        /// <summary>
        /// The class is private, so only ProjectImportManagerBase can use these names.
        /// </summary>
        private class EntityNames
        {
            #region Public Constructors

            /// <summary>
            /// The constructor is empty because every member is a const and needs no instance.
            /// </summary>
            public EntityNames()
            {
            }

            #endregion Public Constructors

            #region Public Fields

            /// <summary>
            /// Const values are compiled into the code that uses them, so a renamed value takes
            /// effect only after that code is rebuilt.
            /// </summary>
            public const string AssemblyEntity = "ASSEMBLY";
            public const string DrawingEntity = "DRAWING";
            public const string KeyAssEntity = "KEYASS";
            /// <summary>
            /// KEYASS_GUID is a separate entity name from KEYASS, and ASSWELD_GUID is likewise
            /// separate from ASSWELD.
            /// </summary>
            public const string KeyAssGuidEntity = "KEYASS_GUID";
            public const string KeyAssItemEntity = "KEYASS_ITEM";
            public const string KeyDwgEntity = "KEYDWG";
            public const string KeyDwgItemEntity = "KEYDWG_ITEM";
            public const string MaterialEntity = "MATERIAL";
            public const string AssWeldEntity = "ASSWELD";
            public const string AssWeldGuidEntity = "ASSWELD_GUID";

            public const string PaintingEntity = "PAINTING";

            public const string PartEntity = "PART";
            public const string PartToolEntity = "PARTTOOL";
            public const string ProductEntity = "PRODUCT";
            public const string ProfileEntity = "PROFILE";
            public const string ProjectEntity = "PROJECT";
            public const string ToolingEntity = "TOOLING";
            public const string TreatmentEntity = "TREATMENT";

            public const string CustomerEntity = "CUSTOMER";
            public const string AssBlockToolingEntity = "ASSBLOCKTOOLING";

            public const string PhaseEntity = "PHASE";
            public const string JobEntity = "JOB";
            public const string JobDetEntity = "JOBDET";

            #endregion Public Fields
        }
    }
}
