/*
 * Declares the Winapi delegate shapes and the exported function names needed to bind a CNC library
 * at run time. It also declares IDynamic, the disposable interface that a loaded binding offers. A
 * caller looks up a name in EntryPoint, takes the delegate with the matching shape, and reaches
 * the call through IDynamic.
 */
using System;
using System.Runtime.InteropServices;

namespace ValvoNia.Base.DllImport
{
    public static class CncDll
    {
        /// <summary>
        /// Winapi picks the platform's default convention, which is stdcall on Windows. No CharSet
        /// is given, so string arguments are passed as ANSI.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate int Export(string iniFilePath, string iniSectionName, string outFileName, string inFileName);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate int Traitement(string iniFilePath, string iniSectionName, string nom, string nompcs, string buf, string Machine, string cnum);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void Config(string iniFilePath, string iniSectionName);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate int Transmission(string iniFilePath, string iniSectionName, string nompcs, string buf, string Machine, string cnum);

        /// <summary>
        /// Exported names need not match the delegate names. Export binds to "Exportation", and the
        /// single Config shape serves both "Config_Export" and "Config_Transmission".
        /// </summary>
        public static class EntryPoint
        {
            public const string ConfigPostpro = "Config_Export";

            public const string Traitement = "Traitement";

            public const string Exportation = "Exportation";

            public const string ConfigTransmission = "Config_Transmission";

            public const string Transmission = "Transmission";
        }

        /// <summary>
        /// Its methods mirror the delegates one for one, except that Config is split into
        /// ConfigPostpro and ConfigTransmission, one for each configuration entry point.
        /// </summary>
        public interface IDynamic : IDisposable
        {
            string Error { get; }

            bool Loaded { get; }

            bool IsPostpro { get; }

            bool IsTransmission { get; }

            int Export(string iniFilePath, string iniSectionName, string outFileName, string inFileName);

            int Traitement(string iniFilePath, string iniSectionName, string nom, string nompcs, string buf, string Machine, string cnum);

            int Transmission(string iniFilePath, string iniSectionName, string nompcs, string buf, string Machine, string cnum);

            void ConfigPostpro(string iniFilePath, string iniSectionName);

            void ConfigTransmission(string iniFilePath, string iniSectionName);

        }
    }
}
