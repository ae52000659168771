// Missing pieces of SelbeRelPlm: names its file uses and no part declares (the texts and keys of its own version).
using System;

namespace PriroBex
{
    partial class SelbeRelPlm
    {
        // The constructor hands these three to SpFormRibbonDroitManager(module, package, displayModule), which reads them
        // as the module's name (the menu is read from the database under it: Module_Factory.GetMenuCategory), the package
        // name and the window's title: they are this module's own names.
        private const string MenuXml = ModuleName;
        private const string RibbonXml = PackageName;
        private const string FormXml = DisplayModuleName;

        // The call stack the start-up log lines carry (its name says so).
        private static string StackTrace => Environment.StackTrace;

        // The log lines' texts. chosen: each its own name in words.
        private const string StartingGlobalParameters = "Starting global parameters";
        private const string InitializationOk = "Initialization OK";
        private const string StartingCompanyParameters = "Starting company parameters";
        private const string CompanyInitializationOk = "Company initialization OK";
        private const string ErrorFileNotFound = "Error: file not found";
        private const string LoadsFormsResources = "Loads forms resources";
        private const string PlateOffcutsImportStep = "Plate offcuts import";
        private const string CalculatingGapCoefficient = "Calculating gap coefficient";
        private const string MessagingAlert = "Messaging alert";
        private const string WorkerThreadExceptionCaptured = "Worker thread exception captured";
        private const string ProductionExceptionCaptured = "Production exception captured";
        // chosen: the seconds the offcut initialisation took ({0})
        private const string PlmPlateOffcutsInitializationPerformance = "PLM plate offcuts initialization: {0} s";

        /// <summary>The translation keys and message patterns of the macro start-up step.</summary>
        private static class Constants
        {
            // chosen: each key its own name
            public const string TechnicalSupportOnMacroImage = "TechnicalSupportOnMacroImage";
            public const string TechnicalSupportOnMacroInitialization = "TechnicalSupportOnMacroInitialization";
            public const string WorkstationMacroInitializedSuccessfullyWithWarnings = "WorkstationMacroInitializedSuccessfullyWithWarnings";
            public const string ErrorWhileRetrievingMacroMethodsFromWorkstation = "ErrorWhileRetrievingMacroMethodsFromWorkstation";
            public const string CheckSpScriptErrorLog = "CheckSpScriptErrorLog";
            // chosen: the count ({0}) after the text
            public const string WarningsExistStringPattern = " ({0})";
            // chosen: the count ({0}) and the translated advice ({1}) after the text
            public const string AdditionalInformationStringPattern = " ({0}) {1}";
        }

        /// <summary>The parameter that holds the WPM identification keys; no part shows its name.</summary>
        private static class ParamConstants
        {
            public static string Wpm_Identifier => throw Lost("ParamConstants.Wpm_Identifier");
        }

        /// <summary>The WPM identification keys' names; no part shows them.</summary>
        private static class ActcutMachineConstants
        {
            public static string WpmInstallationKey => throw Lost("ActcutMachineConstants.WpmInstallationKey");
            public static string WpmDatabaseIdentificationId => throw Lost("ActcutMachineConstants.WpmDatabaseIdentificationId");
        }

        /// <summary>The nesting program's registry key and value names; no part shows them.</summary>
        private static class Integrity
        {
            public static string ActcutRegistryKeyPath => throw Lost("Integrity.ActcutRegistryKeyPath");
            public static string ActcutRegistryKeyName => throw Lost("Integrity.ActcutRegistryKeyName");
            public static string ActcutInstallPathKey => throw Lost("Integrity.ActcutInstallPathKey");
        }

        /// <summary>The drawing selection's table name, as the capture context's parameter names it; no part shows it.</summary>
        private static class WsSelectionConstants
        {
            public static string TableName => throw Lost("WsSelectionConstants.TableName");
        }

        /// <summary>The fabrication job's table name, as the capture context's parameter names it; no part shows it.</summary>
        private static class FabJobConstants
        {
            public static string TableName => throw Lost("FabJobConstants.TableName");
        }

        /// <summary>The nesting monitor's table name, as the capture context's parameter names it; no part shows it.</summary>
        private static class NestMonitorConstants
        {
            public static string TableName => throw Lost("NestMonitorConstants.TableName");
        }

        // chosen: its own name in words (the log line of a plate offcut file that could not be read)
        private const string MailFileNameInformation = "Plate offcut file name information";

        private static NotImplementedException Lost(string name)
        {
            return new NotImplementedException("SelbeRelPlm." + name + " did not come with the commit.");
        }
    }
}
