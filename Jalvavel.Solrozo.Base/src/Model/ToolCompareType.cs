using System;

namespace Jalvavel.Solrozo.Base.Model
{
    /// <summary>
    /// Type du tool
    /// </summary>
    [Serializable]
    public enum ToolCompareType
    {
        /// <summary>
        /// Tool de Actcut
        /// </summary>
        ActCut,

        /// <summary>
        /// Tool d'un import de fichier NC
        /// </summary>
        CNCImport,

        // Other-version member that NormeLin.Plm's PlateNestingHelper.CreateFrom takes as its default; own value (chosen).
        ByToolCode = 2,
        // Other-version members that NormeLin.Plm (NestingExtensions) names; own values (chosen).
        FromPlm = 3,
        Nuance = 4,
        // Other-version member that the 4.0.1 CAM wrapper (123) compares its tools by; own value (chosen).
        ByCode = 5,
        // Other-version member that the 4.0.2 CAM wrapper (135) starts its tool comparison with; own value (chosen).
        None = 6,
        // Other-version member that the 4.1.3 CAM wrapper (042) gives the tools it reads from a machine; own value (chosen).
        KEEP = 7,
        // Other-version members that 082's Met drafter family (DrafterSolrozoCamPartCreator, DrafterIniFileCreator) names; own values (chosen).
        All,
        Custom,
        Default,
        Diameter,
        Strictly,
        TypeDiameterOneOption,
        // Other-version member that the 4.1.0 CAM wrapper (067) gives the tools it reads from a machine; own value (chosen).
        MainCode,
        // Other-version members the workstation screen (053 FormWorkstationManager) names; no part gives their values (chosen).
        ToolName = 15
    }
}
