// Members and name tables of 178's resource editor that its callers use and no piece holds; written from its callers and sibling versions (040, 102).
using System;
using System.Collections.Generic;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    /// <summary>
    /// The part tool names that the wrapper interface (of a later version) asks the resource editor for; no version's
    /// resource editor holds this routine and nothing shows its work, so it throws.
    /// </summary>
    public partial class SolrozoCamRscEditor
    {
        public Dictionary<string, List<string>> GetPartListTools(string[] partGuidList)
        {
            throw new NotImplementedException("SolrozoCamRscEditor.GetPartListTools: no version of the wrapper holds this routine.");
        }
    }

    /// <summary>The engine's entity class names the resource editor reads (102's name at the same place).</summary>
    internal static class SpCommonStdCstesIds
    {
        public const string classid_pme = "CutMachine";
    }

    /// <summary>The engine's entity field names the resource editor reads (102's names at the same places).</summary>
    internal static class SpCommonStdCstesDescripteurIds
    {
        public const string did_entReferenceEntityId = "PpCutMachine";
        public const string did_entPlatineEpaisseur = "Thickness";
    }

    /// <summary>The engine's resource and tool parameter names the resource editor reads.</summary>
    internal static class ARscConstants
    {
        internal static class SimpleParameters
        {
            // 102's names at the same places (102 reads all four edge gaps from one parameter).
            public const string ARscSimpStringDistCoup = "CommonCutOuter";
            public const string ARscSimpStringDefautDistCoup = "DefaultGap";
            public const string ARscEssaisMGS = "SkeletonEdgeCut";
            public const string ARscEssaisMDS = "SkeletonEdgeCut";
            public const string ARscEssaisMBS = "SkeletonEdgeCut";
            public const string ARscEssaisMHS = "SkeletonEdgeCut";
            // The tool parameters (102 reads them as tool properties): chosen.
            public const string ARscSimpToolProfondeur = "ARscSimpToolProfondeur";
            public const string ARscSimpToolDiametre = "ARscSimpToolDiametre";
            public const string ARscSimpToolAngleFixation = "ARscSimpToolAngleFixation";
        }

        /// <summary>The flag text a tool's fixation angle takes when it holds no angle list (its name is read).</summary>
        internal enum ARscAngleAlmacamInitFlag
        {
            ARscAngleAlmacamInitFlagV1 = 1, // chosen
        }
    }

    /// <summary>The machine resource parameter names the configuration check reads (chosen; the functionality is 102's).</summary>
    internal static class MachineParamterId
    {
        public const string NAME_BSURFACAGE = "NAME_BSURFACAGE";
        public const string NAME_SIMPLIFICATION_OUTIL = "NAME_SIMPLIFICATION_OUTIL";
        public const string USERPARAMETER_DEFINITION_FILE = "USERPARAMETER_DEFINITION_FILE";
        public const string PARAMETER_DEFINITION = "PARAMETER_DEFINITION";
        public const string FONCTIONNALITY = "Profiles";
    }

    /// <summary>The setup parameter label the configuration check gives a created parameter (chosen).</summary>
    internal static class SetupParamterId
    {
        public const string FILE_YALLU_PAROI_DEFINITION = "FILE_YALLU_PAROI_DEFINITION";
    }
}
