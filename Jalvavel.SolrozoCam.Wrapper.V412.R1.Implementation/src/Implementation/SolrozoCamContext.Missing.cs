namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    /// <summary>
    /// The texts, configuration keys and entity-type keys that this version's context names as Entity.String,
    /// Entity.EntityType and Parameter, classes that no piece of 4.1.2 R1 holds. The configuration section and keys it checks
    /// are those the 4.1.2 R2 wrapper (102) checks with the same types and values, in the same order; the log texts follow
    /// the routines that write them; the entity-type keys and the backup file suffixes are chosen (no part shows them).
    /// </summary>
    public partial class SolrozoCamContext
    {
        private static class Entity
        {
            internal static class String
            {
                public const string SolrozoCam = nameof(SolrozoCamContext);
                public const string Debug_InitContext = "Init context: ";
                public const string Debug_CreatedContext = "Context ";
                public const string Context_Error = "error";
                public const string Context_Success = "created";
                public const string ModelContextCreation = " for the model ";
                public const string ArgumentExceptionGetModelContext = ": the engine gives no context for this model.";
                public const string NullContext = ": no context.";
                public const string CheckWpmIniConfiguration = "CheckWpmIniConfiguration (fix: {0})";
                public const string Ex_GetEntityList = "GetEntityList";
                public const string Exception_GetEntityList = "GetEntityListInternal";
                public const string Warning__MaxElementExceeded = "Backup: too many entities of the type ";
                public const string WarningDescription__MaxElementExceeded = "Only the first entities are saved.";
                public const string FileName_NestingBackup = "_nestingList.ALMBAK";
                public const string FileName_MinimalBackup = "_minimal.ALMBAK";
                public const string ModelKernel = "Ind.Ncl.Machining.Ini.Config";
                public const string CheckParameterKey2 = "PlateStackingDefaultValue";
                public const string CheckParameterKey3 = "DirectCOMIndex";
                public const string CheckParameterSection2 = "Ind.Ncl.Compiler.Ini.Config";
                public const string CheckParameterKey4 = "SplineSize";
                public const string CheckParameterKey5 = "WindingDirViaArcs";
                public const string CheckParameterKey6 = "DrawingDimension";
            }

            internal static class EntityType
            {
                public const string InSizeEntity_Key = "_IN_SIZE";
                public const string InRawMaterialEntity_Key = "_IN_RAW_MATERIAL";
                public const string InAutoTurretSettingEntity_Key = "_IN_AUTO_TURRET_SETTING";
                public const string InLoadInfoEntity_Key = "_IN_LOAD_INFO";
                public const string InMachinePartEntity_Key = "_IN_MACHINE_PART";
                public const string BendingToolTurretEntity_Key = "_BENDING_TOOL_TURRET";
                public const string ProjectEntity_Key = "_PROJECT";
                public const string NestingEntity_Key = "_NESTING";
            }
        }

        private static class Parameter
        {
            public const string InSizeDoubleToSingleThreshold = "InSizeDoubleToSingleThreshold";
        }
    }
}
