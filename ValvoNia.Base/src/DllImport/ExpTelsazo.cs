/*
 * Calls the native RotationMacro export of ExpTelsazo_SQL.dll, which updates a RecMacro in place
 * from an integer, two symmetry flags and a shape, and returns a short status. The static
 * RotationMacro chooses the route by process bitness. A 64-bit process hands the call to
 * RemotingManager.ExpTelsazo. A 32-bit process sets up the DLL search path and calls the P/Invoke
 * in _ExpTelsazo. Remote exposes the same signature through IRemote and calls the static method,
 * so the route is chosen again inside whichever process hosts it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Security.Policy;
using System.Security;

using ValvoNia.Base.Remoting;
using ValvoNia.Base.DllImport;

namespace ValvoNia.Base.DllImport
{
    public static class ExpTelsazo
    {
        [DllImport("Kernel32.dll", EntryPoint = "SetDllDirectory")]
        static extern bool SetDllDirectory([In] string lpDllPath);


        #region Public

        public const string FileName = "ExpTelsazo_SQL.dll";

        /// <summary>
        /// The macro is passed by reference so values written on the native side reach the caller,
        /// and the short result is returned as is from either route.
        /// </summary>
        public static short RotationMacro(int motrice, bool symX, bool symY, RecShape shape, ref RecMacro macro)
        {


            bool is64_bits = Environment.Is64BitProcess ? true : false;
            if (is64_bits)
                return RemotingManager.ExpTelsazo.RotationMacro(motrice, symX, symY, shape, ref macro);
            else
            {
                // This changes the current directory for the whole process, and SetDllDirectory
                // then gets a relative folder name. The native library loads on the first call
                // through _ExpTelsazo, so both steps must come before that call.
                Environment.CurrentDirectory = Variables.ExecutableFolder;
                SetDllDirectory("x86");
                return _ExpTelsazo.RotationMacro(motrice, symX, symY, shape, ref macro);
            }
        }

        /// <summary>
        /// Classe remote gérant les appels à la dll
        /// </summary>
        public class Remote : MarshalByRefObject, IRemote
        {
            #region Public constants

            public const string Name = "RemoteExpTelsazo";

            #endregion


            #region Override

            /// <summary>
            /// Returning null gives the remoted object an unlimited lease, so the remoting lifetime
            /// manager does not release it on a timer.
            /// </summary>
            public override Object InitializeLifetimeService()
            { // laisse le server gérer la durée de vie de l'objet
                return null;
            }
            #endregion


            #region Invocation

            /// <summary>
            /// Runs the bitness check in the hosting process rather than calling the native entry
            /// point directly.
            /// </summary>
            public short RotationMacro(int motrice, bool symX, bool symY, RecShape shape, ref RecMacro macro)
            {
                return ExpTelsazo.RotationMacro(motrice, symX, symY, shape, ref macro);
            }
            #endregion
        }
        #endregion


        #region EntryPoint

        /// <summary>
        /// Chaine de caractère contenant le nom de chaque point d'entrée de la Dll managé
        /// </summary>
        public static class EntryPoint
        {
            public const string RotationMacro = "RotationMacro";
        }
        #endregion


        #region Methods Public
        /// <summary>
        /// Interface du composant remote
        /// </summary>
        public interface IRemote
        {
            short RotationMacro(int motrice, bool symX, bool symY, RecShape shape, ref RecMacro macro);
        }
        #endregion


        #region Structures

        /// <summary>
        /// Structure contenant les données d'une forme
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        [Serializable]
        public struct RecShape
        {
            /// <summary>
            /// With Pack = 1 there is no padding, so the struct is 4 + 5 * 8 = 44 bytes and field
            /// order fixes each offset.
            /// </summary>
            public int Category;
            public double Length;
            public double H, B, A, E;
        }

        /// <summary>
        /// Structure contenant les information d'une macro.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        [Serializable]
        public struct RecMacro
        {
            /// <summary>
            /// This is an inline 15-character ANSI buffer that includes its terminating null, so at
            /// most 14 characters are marshalled. The whole struct is 15 + 22 * 8 = 191 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string Name;

            public double A, B, C, D, E, F, G, H, I, L, M, R, S;
            public double Alpha, Beta, Dia, J, K, N, O, P, Q;
        }
        #endregion

        /// <summary>
        /// Class comprenant les entry point de la dll
        /// </summary>
        static class _ExpTelsazo
        {
            /// <summary>
            /// Uses the Cdecl convention. Each bool is marshalled as a 4-byte Win32 BOOL by
            /// default, the shape is copied by value and the macro is passed as a pointer.
            /// </summary>
            [DllImport(ExpTelsazo.FileName, EntryPoint = ExpTelsazo.EntryPoint.RotationMacro, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
            public static extern short RotationMacro(int motrice, bool symX, bool symY, RecShape shape, ref RecMacro macro);
        }
    }
}
