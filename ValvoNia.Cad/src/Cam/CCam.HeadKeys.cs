using System;

namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// Header keys that CamConverter.ConvertCCam reads. In the version that piece comes from
    /// they are hidden strings, and their ids did not come with the commit, so each key throws
    /// NotSupportedException when read (ConvertCCam's caller records it as the HEAD block in error).
    /// </summary>
    public partial class CCam
    {
        private static string MissingHeadKey(string name)
        {
            throw new NotSupportedException("CCam." + name + ": its hidden-string id did not come with the commit");
        }

        public static string iCustomer => MissingHeadKey(nameof(iCustomer));
        public static string iAssembly => MissingHeadKey(nameof(iAssembly));
        public static string iDrawGroup => MissingHeadKey(nameof(iDrawGroup));
        public static string iQteOfProject => MissingHeadKey(nameof(iQteOfProject));
        public static string iQteOfDraw => MissingHeadKey(nameof(iQteOfDraw));
        public static string iExeClass => MissingHeadKey(nameof(iExeClass));
        public static string iDrawExeClass => MissingHeadKey(nameof(iDrawExeClass));
        public static string iAssExeClass => MissingHeadKey(nameof(iAssExeClass));
        public static string iPart => MissingHeadKey(nameof(iPart));
        public static string iLength => MissingHeadKey(nameof(iLength));
        public static string iArbitrary3 => MissingHeadKey(nameof(iArbitrary3));
        public static string iMaterialName => MissingHeadKey(nameof(iMaterialName));
        public static string iTreatmentName => MissingHeadKey(nameof(iTreatmentName));
        public static string iMeasuringSystem => MissingHeadKey(nameof(iMeasuringSystem));
        public static string iExecutionClass => MissingHeadKey(nameof(iExecutionClass));
        public static string iToolingReference => MissingHeadKey(nameof(iToolingReference));
        public static string iAnalysis => MissingHeadKey(nameof(iAnalysis));
        // Profile header keys that 082's Part_Import and Profile_Import read (hidden in their version too).
        public static string iProfileTechStock => MissingHeadKey(nameof(iProfileTechStock));
        public static string iProfileDescription => MissingHeadKey(nameof(iProfileDescription));
        public static string iProfileSurface => MissingHeadKey(nameof(iProfileSurface));
        // The drill-through direction-instructions header key that 082's RotationChecker reads (Count3DData.HD_DIRECTION_INSTRUCTIONS
        // in its version, a constant class in no part).
        public static string iDirectionInstructions => MissingHeadKey(nameof(iDirectionInstructions));
    }
}
