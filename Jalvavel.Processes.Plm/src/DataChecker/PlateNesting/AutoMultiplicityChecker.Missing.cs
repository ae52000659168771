// Missing pieces of AutoMultiplicityChecker (another version's texts and names, which did not come with the commit). The log texts
// are each its own name in words (chosen); the filter is the workstation id column. The nesting program's configuration file and
// the names of its elements no part shows: reading them throws, and the checker's own catch logs it and aborts the run.
using System;
using NormeLin.Plm.Ws;

namespace Jalvavel.Processes.Plm.DataChecker.PlateNesting
{
    internal static class LangData
    {
        // {0} the category, {1} the check's name
        public const string TRAD_ARGS_Start = "{0} - {1}";
        public const string TRAD_DataInitialization = "Data initialization";
        public const string TRAD_InitParams = "Workstations";
        public const string TRAD_UseCase = Ws_Table.WS_ID + " = ";
        // {0} the translated word, {1} the expected mode
        public const string TRAD_ARGS_WorkstationDetectedWithFilter = "{0} (expected: {1})";
        public const string TRAD_PleaseWait = "Please wait";
        // {0} the translated word, {1} the file or folder
        public const string TRAD_ARGS_Opening = "{0}: {1}";
        public const string TRAD_ARGS_Openning = "{0}: {1}";
        public const string TRAD_InvalidFile = "Invalid file";
        public const string TRAD_Opening = "Opening";
        public const string TRAD_MissingElement = "Missing element";
        // {0} the translated word, {1} the mode read
        public const string TRAD_ARGS_SpecificLine = "{0} {1}";
        public const string TRAD_ComplianceTo = "Multiplicity";
        // {0} the attribute, {1} the mode written, {2} the file
        public const string TRAD_ARGS_AttributeSetTo = "{0} set to {1} in the {2}";
        public const string TRAD_AutoMultiplicity = "Automatic multiplicity";
        public const string TRAD_ConfigFile = "configuration file";
        public const string TRAD_PseudoBatchingFolder = "Pseudo-batching folder";
        public const string TRAD_WrongMultiplicity = "Wrong multiplicity";
        public const string TRAD_Checkok = "Corrected";
        public const string TRAD_ErrorOpeningPseudobatching = "Error opening the pseudo-batching folder";
        public const string TRAD_SeparatorCanceled = " - cancelled";
        public const string TRAD_StdMultiplicityError = "Multiplicity errors: ";
        public const string TRAD_Separator = " - ";
        public const string TRAD_Synthesis = "Synthesis";
        public const string TRAD_TheCheck = "The check";
        public const string TRAD_Error = "Error: ";
        public const string TRAD_Aborted = " aborted";

        public static string TRAD_ConfigElements => throw Lost("TRAD_ConfigElements");
        public static string TRAD_ByMachine => throw Lost("TRAD_ByMachine");
        public static string TRAD_AutomaticMultiplicity => throw Lost("TRAD_AutomaticMultiplicity");

        internal static NotImplementedException Lost(string name)
        {
            return new NotImplementedException("AutoMultiplicityChecker's " + name + " did not come with the commit.");
        }
    }

    internal static class DataCheckerLang
    {
        // {0} the workstations checked, {1} their count
        public const string TRAD_ARGS_CodeNbAndTotalNbOfWorkstationsMultiplicity = "{0} / {1}";
    }

    internal static class WorkstationHelper
    {
        public static string ActcutConfigFileName => throw LangData.Lost("WorkstationHelper.ActcutConfigFileName");
    }
}
