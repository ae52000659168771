/*
 * Wraps two native macro routines that take a text buffer the native side may change. In a 32-bit
 * process, the caller's StringBuilder goes straight to the DllImport. In a 64-bit process, its
 * text is copied into a string, sent by ref through RemotingManager.VMacro, and the returned text
 * replaces the builder's contents. Remote does the reverse on its side: it rebuilds a
 * StringBuilder sized by Variables.StringBuilderSize for the native call and hands the result back
 * through the ref string.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using ValvoNia.Base.Remoting;

#pragma warning disable 1591

namespace ValvoNia.Base.DllImport
{
    public static class VMacro
    {
        public const string FileName = "VMacro_SQL.dll";

        public static void Analyse_Macro_SQL(StringBuilder cam, string moduleName)
        {
            if (Environment.Is64BitProcess)
            {
                // The remoting contract takes a ref string, so the text is copied out here. The
                // result is written back by clearing and appending, which keeps the caller's own
                // StringBuilder instance.
                var innerCam = cam.ToString();
                RemotingManager.VMacro.Analyse_Macro_SQL(ref innerCam, moduleName);
                cam.Clear();
                cam.Append(innerCam);
            }
            else
            {
                DllMethod.Analyse_Macro_SQL(cam, moduleName);
            }
        }

        public static void Genere_Macro_SQL(StringBuilder cam, string moduleName)
        {
            if (Environment.Is64BitProcess)
            {
                var innerCam = cam.ToString();
                RemotingManager.VMacro.Genere_Macro_SQL(ref innerCam, moduleName);
                cam.Clear();
                cam.Append(innerCam);
            }
            else
            {
                DllMethod.Genere_Macro_SQL(cam, moduleName);
            }
        }

        #region Remote

        public interface IRemote
        {
            /// <summary>
            ///     This is a Remote Method. It cannot take StringBuilder as a parameter.
            /// </summary>
            void Analyse_Macro_SQL(ref string cam, string moduleName);

            /// <summary>
            ///     This is a Remote Method. It cannot take StringBuilder as a parameter.
            /// </summary>
            void Genere_Macro_SQL(ref string cam, string moduleName);
        }

        public class Remote : MarshalByRefObject, IRemote
        {
            public const string Name = "RemoteVMacro";

            public override object InitializeLifetimeService()
            {
                return null;
            }

            public void Analyse_Macro_SQL(ref string cam, string moduleName)
            {
                // Capacity comes from Variables.StringBuilderSize, which gives the native routine
                // room to write more text than it received. If cam is longer than that capacity,
                // the builder simply grows to hold it.
                var innerCam = new StringBuilder(cam, Variables.StringBuilderSize);
                DllMethod.Analyse_Macro_SQL(innerCam, moduleName);
                cam = innerCam.ToString();
            }

            public void Genere_Macro_SQL(ref string cam, string moduleName)
            {
                var innerCam = new StringBuilder(cam, Variables.StringBuilderSize);
                DllMethod.Genere_Macro_SQL(innerCam, moduleName);
                cam = innerCam.ToString();
            }
        }

        #endregion

        public static class EntryPoint
        {
            public const string Analyse_Macro_SQL = "Analyse_Macro_SQL";
            public const string Genere_Macro_SQL = "Genere_Macro_SQL";
        }

        private static class DllMethod
        {
            /// <summary>
            /// No CharSet is given, so the strings use the DllImport default marshaling, which is
            /// ANSI.
            /// </summary>
            [DllImport(FileName, EntryPoint = EntryPoint.Analyse_Macro_SQL)]
            public static extern void Analyse_Macro_SQL(StringBuilder cam, string moduleName);

            [DllImport(FileName, EntryPoint = EntryPoint.Genere_Macro_SQL)]
            public static extern void Genere_Macro_SQL(StringBuilder cam, string moduleName);
        }
    }
}
