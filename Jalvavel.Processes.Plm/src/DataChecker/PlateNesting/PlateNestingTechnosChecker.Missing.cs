// Missing pieces of PlateNestingTechnosChecker (another version's language keys and configuration names, which did not come with
// the commit). Each key is its own name, handed to Traduction.TradWord as the other keys of this tree are (chosen); the separators
// are the plain marks their names say.
namespace Jalvavel.Processes.Plm.DataChecker.PlateNesting
{
    internal static class LocalizationKeys
    {
        internal static class Generic
        {
            public const string CORRECTIONS = "CORRECTIONS";
            public const string ERP = "ERP";
            public const string ERREUR = "ERREUR";
            public const string ERRORS = "ERRORS";
            public const string KO = "KO";
            public const string KONFIGURATION = "KONFIGURATION";
            public const string KV_PARAMETERS = "KV_PARAMETERS";
            public const string KV_USAGE = "KV_USAGE";
            public const string KV_USER_FIELDS = "KV_USER_FIELDS";
            public const string OK = "OK";
            public const string PROCESS_COMPLETE = "PROCESS_COMPLETE";
        }

        internal static class KV
        {
            public const string KV_PREPARATION = "KV_PREPARATION";
        }

        internal static class PlateNesting
        {
            public const string HMI_CAD = "HMI_CAD";
            public const string HMI_TEST = "HMI_TEST";
            public const string KVM_CUSTOM_FIELDS_NOT_SET = "KVM_CUSTOM_FIELDS_NOT_SET";
            public const string KVM_EMPTY_USED_TECHNOLOGIES_LIST = "KVM_EMPTY_USED_TECHNOLOGIES_LIST";
            public const string KVM_EXPECTED = "KVM_EXPECTED";
            public const string KVM_OC_WORKSTATION_COMMON = "KVM_OC_WORKSTATION_COMMON";
            public const string KV_CUTTABLE_WORKSTATION_RESOURCE_KO = "KV_CUTTABLE_WORKSTATION_RESOURCE_KO";
            public const string KV_CUTTABLE_WORKSTATION_RESOURCE_OK = "KV_CUTTABLE_WORKSTATION_RESOURCE_OK";
            public const string KV_CUTTING_STYLE = "KV_CUTTING_STYLE";
            public const string KV_CUT_MACHINES__2 = "KV_CUT_MACHINES__2";
            public const string KV_WPM_CFG_LOADING_FAILED = "KV_WPM_CFG_LOADING_FAILED";
            public const string KV_WPM_CFG_LOADING_MISSING = "KV_WPM_CFG_LOADING_MISSING";
        }
    }

    internal static class Keys
    {
        public const string Colon = " : ";
        public const string Points = ".";
        public const string EllipsisPoint = "...";
    }

    // The parameter row that holds the nesting program's serialized configuration, and the two folder entries read from it.
    internal static class PARAM_CODE
    {
        public const string WPMConfig = "WPMConfig";
    }

    internal static class WpmConfig
    {
        public const string CUTTABLE_MACHINE_UPPER_DIRECTORY = "CUTTABLE_MACHINE_UPPER_DIRECTORY";
        public const string CUTTABLE_MACHINE_LOWER_DIRECTORY = "CUTTABLE_MACHINE_LOWER_DIRECTORY";
    }
}

namespace ValvoNia.Base.Localization
{
    // The other version's message keys that PlateNestingTechnosChecker reads by their full name; each its own name (chosen).
    internal static class Messages
    {
        public const string ERROR_IN_FILE__0 = "ERROR_IN_FILE__0";
        public const string FIXED_ = "FIXED_";
        public const string INCORRECT_VALUE = "INCORRECT_VALUE";
        public const string KVM_FIX_READY_CROSS_CHECK_WITH_ENGINE = "KVM_FIX_READY_CROSS_CHECK_WITH_ENGINE";
        public const string KVM_READY_TO_FIX = "KVM_READY_TO_FIX";
        public const string KVM__NOT_FOUND_ = "KVM__NOT_FOUND_";
        public const string KV_AUTOCAD = "KV_AUTOCAD";
        public const string KV__FIXED_ = "KV__FIXED_";
        public const string LOADING__0 = "LOADING__0";
        public const string MISSING_CUT_MACHINE__0 = "MISSING_CUT_MACHINE__0";
    }
}
