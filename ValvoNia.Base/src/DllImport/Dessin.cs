/*
 * Calls two functions of a native ANSI library that write text into a caller-supplied buffer. In a
 * 64-bit process the static methods do not call the library themselves: they copy the
 * StringBuilder into a string, forward the call through the remoting Dessin object, and copy the
 * returned string back into the same builder. The nested Remote class does the reverse by wrapping
 * the string in a StringBuilder and calling the static methods. In a 32-bit process the calls go
 * straight to NativeMethods.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;


namespace ValvoNia.Base.DllImport
{
    public static class Dessin
    {
        public const string FileName = "Dessin_SQL.dll";

        /// <summary>
        /// As a MarshalByRefObject it is used through proxies across remoting boundaries, so its
        /// methods take the buffer as a ref string, which remoting carries back to the caller.
        /// </summary>
        public class Remote : System.MarshalByRefObject, IRemote
        {
            public const string Name = "RemoteDessin";

            /// <summary>
            /// Returning null gives an infinite remoting lease, so the object is never disconnected
            /// because its lease expired.
            /// </summary>
            public override object InitializeLifetimeService()
            {
                return null;
            }

            public int Dessine_Piece(IntPtr Handle, string com,
                string dwg, string ass, string pce, string prf, double len, double wdt,
                int uni, ref string buffer, string moduleName,
                string robotIni, string millIni,
                string stozzaIni, string macroSpIni, string foldSpIni)
            {
                // The capacity Variables.StringBuilderSize sizes the writable ANSI buffer the
                // marshaler hands to the library, giving room for output beyond the current text.
                StringBuilder sb = new StringBuilder(buffer, Variables.StringBuilderSize);
                int ret = Dessin.Dessine_Piece(Handle, com, dwg, ass, pce, prf, len, wdt, uni, sb, moduleName,
                    robotIni, millIni, stozzaIni, macroSpIni, foldSpIni);
                buffer = sb.ToString();
                return ret;
            }

            public void Init_Piece(string com, string pce, string prf, double len,
                double wdt, int uni, ref string buffer, string moduleName)
            {
                StringBuilder sb = new StringBuilder(buffer, Variables.StringBuilderSize);
                Dessin.Init_Piece(com, pce, prf, len, wdt, uni, sb, moduleName);
                buffer = sb.ToString();
            }
        }

        public static int Dessine_Piece(IntPtr Handle, string com, string dwg, string ass, string pce, string prf, double len,
            double wdt, int uni, StringBuilder buffer, string moduleName,
            string robotIni, string millIni, string stozzaIni, string macroSpIni, string foldSpIni)
        {
            // In a 64-bit process the library is not called here; the call goes through the
            // remoting Dessin object with the buffer carried as a string.
            if (Environment.Is64BitProcess)
            {
                ///Obligatoriu pentru ca StringBuilder nu poate fi trecut pe remoting
                string _buffer = buffer.ToString();
                int ret = Remoting.RemotingManager.Dessin.Dessine_Piece(Handle, com, dwg, ass, pce, prf, len,
                    wdt, uni, ref _buffer, moduleName,
                    robotIni, millIni, stozzaIni, macroSpIni, foldSpIni);
                // Replaces the content in place so the caller, who still holds the same
                // StringBuilder, sees the result as if the library had written it directly.
                buffer.Clear(); buffer.Append(_buffer);
                return ret;
            }
            else
            {
                // When a remoting server exists in this process, its stored handle replaces the
                // Handle argument; a server without a handle raises RemotingException.
                if (Remoting.RemotingServer.Server != null)
                {
                    if (Remoting.RemotingServer.Server.Handle.HasValue)
                        return NativeMethods.Dessine_Piece(Remoting.RemotingServer.Server.Handle.Value, com, dwg, ass, pce, prf, len,
                            wdt, uni, buffer, moduleName,
                            robotIni, millIni, stozzaIni, macroSpIni, foldSpIni);
                    else
                        throw new Remoting.RemotingException();//this is an error cannot happen
                }
                else
                    return NativeMethods.Dessine_Piece(Handle, com, dwg, ass, pce, prf, len,
                        wdt, uni, buffer, moduleName,
                        robotIni, millIni, stozzaIni, macroSpIni, foldSpIni);
            }
        }

        public static void Init_Piece(string com, string pce, string prf, double len,
            double wdt, int uni, StringBuilder buffer, string moduleName)
        {
            // Same split as Dessine_Piece, but with no handle, no return value and no server check
            // on the 32-bit side.
            if (Environment.Is64BitProcess)
            {
                ///Obligatoriu pentru ca StringBuilder nu poate fi trecut pe remoting
                string _buffer = buffer.ToString();
                Remoting.RemotingManager.Dessin.Init_Piece(com, pce, prf, len,
                wdt, uni, ref _buffer, moduleName);
                buffer.Clear(); buffer.Append(_buffer);
            }
            else
                NativeMethods.Init_Piece(com, pce, prf, len,
                wdt, uni, buffer, moduleName);
        }

        /// <summary>
        /// The DllImport attributes below bind by these names, so they must match the library's
        /// exports.
        /// </summary>
        public static class EntryPoint
        {
            public const string Dessine_Piece = "Dessine_Piece";
            public const string Init_Piece = "Init_Piece";
        }

        public interface IRemote
        {
            int Dessine_Piece(IntPtr Handle, string com, string dwg, string ass, string pce, string prf, double len,
                double wdt, int uni, ref string buffer, string moduleName,
                string robotIni, string millIni, string stozzaIni, string macroSpIni, string foldSpIni);
            void Init_Piece(string com, string pce, string prf, double len,
                double wdt, int uni, ref string buffer, string moduleName);
        }

        private static class NativeMethods
        {
            /// <summary>
            /// Strings go as ANSI, and the StringBuilder goes as a writable buffer sized by its
            /// capacity.
            /// </summary>
            [DllImport(FileName, EntryPoint = EntryPoint.Dessine_Piece, CharSet = CharSet.Ansi)]
            public static extern int Dessine_Piece(IntPtr Handle, string com, string dwg, string ass, string pce, string prf, double len,
                double wdt, int uni, StringBuilder buffer, string moduleName, string robotIni, string millIni, string stozzaIni, string macroSpIni, string foldSpIni);

            [DllImport(FileName, EntryPoint = EntryPoint.Init_Piece, CharSet = CharSet.Ansi)]
            public static extern void Init_Piece(string com, string pce, string prf, double len,
                double wdt, int uni, StringBuilder buffer, string moduleName);
        }
    }
}
