namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    /// <summary>
    /// The configuration sets and parameters and the entity types this version's context names as GlobalResources, a class
    /// that no piece of 4.1.0 holds. The parameters are named as their own names say; the entity types as the other versions
    /// name them where they do (_CUT_MACHINE_TYPE, _SHEET, _REFERENCE, _NESTING), else chosen.
    /// </summary>
    public partial class SolrozoCamContext
    {
        private static class GlobalResources
        {
            internal static class Tag
            {
                internal static class ParameterSet
                {
                    public const string ParameterSet_21_Nesting = "Nesting";
                    public const string ParameterSet_27_PublishGeneration = "PublishGeneration";
                }

                internal static class Parameter
                {
                    public const string Parameter_1_Visualizzazione = "Visualizzazione";
                    public const string Parameter_2_TagliRulliera = "TagliRulliera";
                    public const string Parameter_4_PercentualeMinimaLavorato = "PercentualeMinimaLavorato";
                    public const string Parameter_13_NumeroNesting = "NumeroNesting";
                    public const string Parameter_16_StampaEtichette = "StampaEtichette";
                    public const string Parameter_44_NumeroTurretGantry = "NumeroTurretGantry";
                }
            }

            internal static class DatabaseConstant
            {
                public const string ToolList = "_TOOL";
                public const string ToolConformationList = "_TOOL_CONFORMATION";
                public const string NestingList = "_NESTING";
                public const string TurretList = "_TURRET";
                public const string MachineList = "_CUT_MACHINE_TYPE";
                public const string MachineConfigurationList = "_MACHINE_CONFIGURATION";
                public const string SheetList = "_SHEET";
                public const string PieceList = "_REFERENCE";
            }
        }
    }
}
