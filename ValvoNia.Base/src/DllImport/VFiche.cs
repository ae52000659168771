/*
 * Names the native library file, the three entry points it exports, their Winapi delegate shapes,
 * and the disposable IDynamic interface that wraps a loaded binding of them.
 */
using System;
using System.Runtime.InteropServices;

namespace ValvoNia.Base.DllImport;

public static class VFiche
{
    public const string FileName = "VFiche_sql.dll";

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int Config_Export(string iniFileName, string iniSectionName);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate int Export(string iniFileName, string iniSectionName, string file, string fileName);

    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    public delegate void Impression(string iniFileName, string iniSectionName, string workstationName, string outFile, string reportFileName);

    /// <summary>
    /// The configuration and export names are the same strings as ImportExportDll's, and the
    /// Config_Export and Export delegate shapes match there too. Impression is the only entry point
    /// unique to this library.
    /// </summary>
    public static class EntryPoint
    {
        public const string CuttingSheetConfigurationFunctionName = "Config_Export";
        public const string CuttingSheetFunctionName = "Exportation";
        public const string CuttingSheetPrintFunctionName = "Impression";
    }

    public interface IDynamic : IDisposable
    {
        int ConfigExport(string iniFileName, string iniSectionName);

        int Export(string iniFileName, string iniSectionName, string file, string fileName);

        void Impression(string iniFileName, string iniSectionName, string workstationName, string outFile, string reportFileName);
    }
}
