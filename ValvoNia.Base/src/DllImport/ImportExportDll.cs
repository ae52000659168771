/*
 * Declares the Winapi delegate shapes and exported names of an import/export library that is
 * loaded at run time, together with the IDynamic interface a loaded binding offers. A caller looks
 * up each name in EntryPoint, turns it into the delegate of matching shape, and calls it through
 * IDynamic. Because IDynamic extends DynamicSecure.IDynamicSecure, the same binding also carries
 * the Identity and Unlock calls and the IsSecure flag, besides configuring, exporting and
 * importing.
 */
using System;
using System.Runtime.InteropServices;

namespace ValvoNia.Base.DllImport
{
    public static class ImportExportDll
    {
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate int Config_Export(string iniFileName, string iniSectionName);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate int Export(string iniFileName, string iniSectionName, string file, string fileName);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate int Config_Import(string iniFileName, string iniSectionName, string moduleName);

        /// <summary>
        /// By default the bAuto bool is marshalled as a four-byte Win32 BOOL, so native code
        /// receives 1 for true and 0 for false.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate int Import(string iniFileName, string iniSectionName, string moduleName, string file, bool bAuto);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void ImportFileName(string ini, string section, string moduleName, string folderPath, string fileName);

        /// <summary>
        /// Takes the same five leading arguments as ImportFileName, then seven naming values, of
        /// which pceQty is the only integer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void ImportFileNameWithBOM(string ini, string section, string moduleName, string folderPath, string fileName, string prjName, string dwgName, string assName, string pceName, int pceQty, string prfName, string matName);

        /// <summary>
        /// Two exported names differ from their delegate names: Export binds to "Exportation" and
        /// Import binds to "Importation". The other four names match their delegates exactly.
        /// </summary>
        public static class EntryPoint
        {
            public const string ConfigurationExportFunctionName = "Config_Export";

            public const string ExportFunctionName = "Exportation";

            public const string ConfigurationImportFunctionName = "Config_Import";

            public const string ImportFunctionName = "Importation";

            public const string ImportFileNameFunctionName = "ImportFileName";

            public const string ImportFileNameWithBOMFunctionName = "ImportFileNameWithBOM";
        }

        /// <summary>
        /// ConfigExport and ConfigImport stand for the Config_Export and Config_Import shapes, and
        /// the other methods keep their delegate names and arguments. The IsImportFileName,
        /// IsImport and IsExport flags are read-only bools that a caller can test before the
        /// matching calls.
        /// </summary>
        public interface IDynamic : DynamicSecure.IDynamicSecure, IDisposable
        {
            bool IsImportFileName { get; }

            bool IsImport { get; }

            bool IsExport { get; }

            string Error { get; }

            int ConfigExport(string iniFileName, string iniSectionName);

            int Export(string iniFileName, string iniSectionName, string file, string fileName);

            int ConfigImport(string iniFileName, string iniSectionName, string moduleName);

            int Import(string iniFileName, string iniSectionName, string moduleName, string file, bool bAuto);

            void ImportFileName(string ini, string section, string moduleName, string folderPath, string fileName);

            void ImportFileNameWithBOM(string ini, string section, string moduleName, string folderPath, string fileName, string prjName, string dwgName, string assName, string pceName, int pceQty, string prfName, string matName);
        }
    }
}
