using System;
using System.Reflection;

namespace Jalvavel.Forms.Data.FileData
{
    /// <summary>
    /// The list of configurations read from one of the wizard's embedded spreadsheets (WizardTreeHelper.MaterialFilePath,
    /// ProfileFilePath), which no part holds: written from its callers (WizardTreeHelper.ReadConfigFile/LoadWizardConfig).
    /// </summary>
    public class FileConfigList<T> : IFileConfigList<T> where T : IFileConfigItem, new()
    {
        public IFileConfig<T>[] List { get; private set; }

        // Neither the spreadsheets nor their layout (sheets, header rows, which column a configuration's name is in) came with
        // the commit, and no caller shows how a row turns into a configuration.
        public static IFileConfigList<T> ReadConfigFile(Assembly assembly, string path)
        {
            throw new NotSupportedException("FileConfigList.ReadConfigFile: the wizard's spreadsheets and their reader did not come with the commit");
        }
    }
}
