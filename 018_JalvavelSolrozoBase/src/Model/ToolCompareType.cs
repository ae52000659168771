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
        Nuance = 4
    }
}
