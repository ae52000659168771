/*
 * Sends two drawing calls to a native library, choosing the route by process bitness. A 32-bit
 * process calls the DllImport declarations directly, and a 64-bit process forwards the same
 * arguments through RemotingManager.VGraphic. The Remote class implements the remoting contract by
 * calling back into these static methods, so the process hosting it picks its own route the same
 * way.
 */
using System;
using System.Runtime.InteropServices;
using ValvoNia.Base.Remoting;

#pragma warning disable 1591

namespace ValvoNia.Base.DllImport
{
    public static class VGraphic
    {
        /// <summary>
        /// Name of the native library that both DllImport declarations bind to.
        /// </summary>
        public const string FileName = "VGraphic_SQL.dll";

        public static void DessinePiece(IntPtr handle, string cam, int face, int usi,
            int attr, string moduleName, int rectLength, int rectWidth)
        {
            // In a 64-bit process the call is handed to the remoting object instead of the native
            // entry point.
            if (Environment.Is64BitProcess)
            {
                RemotingManager.VGraphic.DessinePiece(handle, cam, face, usi, attr, moduleName, rectLength, rectWidth);
            }
            else
            {
                DllMethod.DessinePiece(handle, cam, face, usi, attr, moduleName, rectLength, rectWidth);
            }
        }

        /// <summary>
        /// minCut and maxCut default to -999 and 999, and both rect sizes default to 0. The native
        /// declaration repeats these defaults, and both branches pass every value explicitly.
        /// </summary>
        public static void DessineBarre(IntPtr handle, string cam, int face, int usi,
            int attr, string moduleName,
            double minCut = -999d, double maxCut = 999d,
            int rectLength = 0, int rectWidth = 0)
        {
            if (Environment.Is64BitProcess)
            {
                RemotingManager.VGraphic.DessineBarre(handle, cam, face, usi, attr, moduleName, minCut, maxCut, rectLength, rectWidth);
            }
            else
            {
                DllMethod.DessineBarre(handle, cam, face, usi, attr, moduleName, minCut, maxCut, rectLength, rectWidth);
            }
        }

        #region Remote

        /// <summary>
        /// Contract for the remoting route. It mirrors the two dispatch methods but has no default
        /// values, so callers must pass every argument.
        /// </summary>
        public interface IRemote
        {
            void DessinePiece(IntPtr handle, string cam, int face, int usi,
                int attr, string moduleName, int rectLength, int rectWidth);

            void DessineBarre(IntPtr handle, string cam, int face, int usi,
                int attr, string moduleName,
                double minCut, double maxCut,
                int rectLength, int rectWidth);
        }

        public class Remote : MarshalByRefObject, IRemote
        {
            public const string Name = "RemoteVGraphic";

            /// <summary>
            /// Returning null gives the remoting object an infinite lease, so its proxy does not
            /// expire after the default lifetime.
            /// </summary>
            public override object InitializeLifetimeService()
            {
                return null;
            }

            /// <summary>
            /// Calls back into the static dispatcher, which chooses the remoting or direct route by
            /// the bitness of the process hosting this object.
            /// </summary>
            public void DessinePiece(IntPtr handle, string cam, int face, int usi,
                int attr, string moduleName, int rectLength, int rectWidth)
            {
                VGraphic.DessinePiece(handle, cam, face, usi, attr, moduleName, rectLength, rectWidth);
            }

            public void DessineBarre(IntPtr handle, string cam, int face, int usi,
                int attr, string moduleName,
                double minCut, double maxCut,
                int rectLength, int rectWidth)
            {
                VGraphic.DessineBarre(handle, cam, face, usi, attr, moduleName, minCut, maxCut, rectLength, rectWidth);
            }
        }

        #endregion

        /// <summary>
        /// The exported function names, kept as constants so the DllImport attributes refer to them
        /// in one place.
        /// </summary>
        public static class EntryPoint
        {
            public const string DessinePiece = "DessinePiece";
            public const string DessineBarre = "DessineBarre";
        }

        private static class DllMethod
        {
            /// <summary>
            /// Strings are marshaled as ANSI, and the handle passes through as a native pointer.
            /// </summary>
            [DllImport(FileName, EntryPoint = EntryPoint.DessinePiece, CharSet = CharSet.Ansi)]
            public static extern void DessinePiece(IntPtr handle, string cam, int face, int usi,
                int attr, string moduleName, int rectLength, int rectWidth);

            [DllImport(FileName, EntryPoint = EntryPoint.DessineBarre, CharSet = CharSet.Ansi)]
            public static extern void DessineBarre(IntPtr handle, string cam, int face, int usi,
                int attr, string moduleName,
                double minCut = -999d, double maxCut = 999d,
                int rectLength = 0, int rectWidth = 0);
        }
    }
}
