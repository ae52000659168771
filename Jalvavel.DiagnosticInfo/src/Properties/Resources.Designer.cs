using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Jalvavel.DiagnosticInfo.Properties
{
    /// <summary>
    /// Strongly typed resource class for looking up localized strings.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's UI culture for resource lookups.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string CheckIfDatabaseProcedureIsCaseSensitive
        {
            get { return ResourceManager.GetString("CheckIfDatabaseProcedureIsCaseSensitive", resourceCulture); }
        }

        internal static string CheckIfServerAndDatabaseIsCaseSensitive
        {
            get { return ResourceManager.GetString("CheckIfServerAndDatabaseIsCaseSensitive", resourceCulture); }
        }

        internal static string CheckingHelperCurrentUserError
        {
            get { return ResourceManager.GetString("CheckingHelperCurrentUserError", resourceCulture); }
        }

        internal static string CheckingHelperDirectoryViaPathNameDoesntExist
        {
            get { return ResourceManager.GetString("CheckingHelperDirectoryViaPathNameDoesntExist", resourceCulture); }
        }

        internal static string CheckingHelperOpenKeyProblem
        {
            get { return ResourceManager.GetString("CheckingHelperOpenKeyProblem", resourceCulture); }
        }

        internal static string CheckingHelperParamsReadingError
        {
            get { return ResourceManager.GetString("CheckingHelperParamsReadingError", resourceCulture); }
        }

        internal static string CheckingHelperPermissionProblem
        {
            get { return ResourceManager.GetString("CheckingHelperPermissionProblem", resourceCulture); }
        }

        internal static string CheckingRuleExceptionOutOfRange
        {
            get { return ResourceManager.GetString("CheckingRuleExceptionOutOfRange", resourceCulture); }
        }

        internal static string CheckingRuleConstructorNameProblem
        {
            get { return ResourceManager.GetString("CheckingRuleConstructorNameProblem", resourceCulture); }
        }

        internal static string CheckingRuleConstructorFunctionProblem
        {
            get { return ResourceManager.GetString("CheckingRuleConstructorFunctionProblem", resourceCulture); }
        }

        internal static string CollationColumnName
        {
            get { return ResourceManager.GetString("CollationColumnName", resourceCulture); }
        }

        internal static string RowsNameOfDataBaseCollationSetting
        {
            get { return ResourceManager.GetString("RowsNameOfDataBaseCollationSetting", resourceCulture); }
        }

        internal static string DataBaseCollationSetting
        {
            get { return ResourceManager.GetString("DataBaseCollationSetting", resourceCulture); }
        }

        internal static string ServerCollationSettingParameter
        {
            get { return ResourceManager.GetString("ServerCollationSettingParameter", resourceCulture); }
        }

        internal static string ConnectionFailed
        {
            get { return ResourceManager.GetString("ConnectionFailed", resourceCulture); }
        }

        internal static string DatabaseCollationCheckingName
        {
            get { return ResourceManager.GetString("DatabaseCollationCheckingName", resourceCulture); }
        }

        internal static string FolderCheckingName
        {
            get { return ResourceManager.GetString("FolderCheckingName", resourceCulture); }
        }

        internal static string ErrorIfDatabaseIsCaseSensitive
        {
            get { return ResourceManager.GetString("ErrorIfDatabaseIsCaseSensitive", resourceCulture); }
        }

        internal static string ErrorIfServericIsCaseSensitive
        {
            get { return ResourceManager.GetString("ErrorIfServericIsCaseSensitive", resourceCulture); }
        }

        internal static string ScriptOutputPathFolderCheckingName
        {
            get { return ResourceManager.GetString("ScriptOutputPathFolderCheckingName", resourceCulture); }
        }

        internal static string ScriptOutputPathFolderParam
        {
            get { return ResourceManager.GetString("ScriptOutputPathFolderParam", resourceCulture); }
        }

        internal static string TransactionLogPath
        {
            get { return ResourceManager.GetString("TransactionLogPath", resourceCulture); }
        }

        internal static string DatabaseTransactionLogPath
        {
            get { return ResourceManager.GetString("DatabaseTransactionLogPath", resourceCulture); }
        }
    }
}
