/*
 * Exposes static wrappers over a native client library, choosing on every call between two import
 * sets: the x64 library when the process is 64-bit, otherwise the 32-bit one. Each public method
 * forwards its arguments to the matching extern and returns the native int unchanged, except the
 * block read, which rescales the count it gets back. The connect, read, write and disconnect calls
 * share an int socket handle parameter or result. DataType supplies the integer type codes that
 * the read and write entry points take.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Jalvavel.Logic.Services.Melbevan
{
    public static class MtClient
    {
        /// <summary>
        /// Checks Environment.Is64BitProcess at runtime, so the same build loads whichever native
        /// library matches the process bitness.
        /// </summary>
        public static int Mt_GetLastErrorID()
        {
            if (Environment.Is64BitProcess)
            {
                return DllImportx64.Mt_GetLastErrorID();
            }

            return DllImportx86.Mt_GetLastErrorID();
        }

        /// <summary>
        /// The StringBuilder is marshaled as an ANSI buffer that the native side writes into, so
        /// its capacity should be at least len.
        /// </summary>
        public static int Mt_GetLastErrorStg(StringBuilder pErrStg, int len)
        {
            if (Environment.Is64BitProcess)
            {
                return DllImportx64.Mt_GetLastErrorStg(pErrStg, len);
            }

            return DllImportx86.Mt_GetLastErrorStg(pErrStg, len);
        }


        /// <summary>
        /// Reads a block into pVal and returns a count in bytes rather than native elements. pVal
        /// is filled in place through [In][Out] marshaling, and its full Length is always passed as
        /// the buffer size, so the array must already be allocated.
        /// </summary>
        public static int Mt_ReadDBS(int n, int numDB, int eleDB, int offDB, int socketHandle, ref byte[] pVal)
        {
            int step = 8; //Bitcount of == 1byte bool//

            // On 64-bit the bytes are requested as 8-byte LREAL elements.
            int tipoDato = (int)MtClient.DataType.MT_LREAL;

            // Rounds up so a partial element still gets read. Example: n = 20 gives ceil(20 / 8) =
            // 3 elements, which covers 24 bytes.
            int nn = (int)Math.Ceiling((double)n / (double)step);
            int numbRead;

            // numbRead is the element count reported by the native call. Multiplying by step below
            // turns it into bytes.
            if (Environment.Is64BitProcess)
            {
                numbRead = DllImportx64.Mt_ReadDBS(nn, numDB, eleDB, offDB, tipoDato, pVal, pVal.Length, socketHandle);
            }
            else
            {
                // The 32-bit path resets all three values and reads n single bytes as MT_BYTE, so
                // the result needs no scaling.
                step = 1;
                nn = n;
                tipoDato = (int)MtClient.DataType.MT_BYTE;
                numbRead = DllImportx86.Mt_ReadDBS(nn, numDB, eleDB, offDB, tipoDato, pVal, pVal.Length, socketHandle);
            }

            // Example on 64-bit: a native return of 3 becomes 24, which can exceed the requested
            // n. On 32-bit, step is 1 and the count passes through.
            return numbRead * step;
        }

        /// <summary>
        /// Writes one 4-byte REAL at offset offDB of block numDB, always with element index 0.
        /// </summary>
        public static int Mt_WriteDB_Float(int numDB, int offDB, float val, int socketHandle)
        {
            if (Environment.Is64BitProcess)
            {
                // The float is passed by ref, so the native side receives a pointer to the value.
                return DllImportx64.Mt_WriteDBS_Float(n: 1, numDB, eleDB: 0, offDB, tipoDato: (int)DataType.MT_REAL, ref val, socketHandle);
            }

            return DllImportx86.Mt_WriteDBS_Float(n: 1, numDB, eleDB: 0, offDB, tipoDato: (int)DataType.MT_REAL, ref val, socketHandle);
        }

        /// <summary>
        /// The ANSI-marshaled StringBuilder carries the address text. The port is passed through as
        /// an int.
        /// </summary>
        public static int Mt_Connect(StringBuilder ipAdresse, int port)
        {
            if (Environment.Is64BitProcess)
            {
                return DllImportx64.Mt_ConnectS(ipAdresse, port);
            }

            return DllImportx86.Mt_ConnectS(ipAdresse, port);
        }

        /// <summary>
        /// Forwards the handle to the bitness-matching disconnect export.
        /// </summary>
        public static int Mt_Disconnect(int socketHandle)
        {
            if (Environment.Is64BitProcess)
            {
                return DllImportx64.Mt_DisconnectS(socketHandle);
            }

            return DllImportx86.Mt_DisconnectS(socketHandle);
        }

        /// <summary>
        /// Holds the 64-bit imports. Their signatures must match the native exports exactly, or the
        /// call stack is corrupted at runtime.
        /// </summary>
        static class DllImportx64
        {
            /// <summary>
            /// DllImport resolves this bare name to the platform's library file.
            /// </summary>
            public const string FileName = "MT_CLIENTx64";
            [DllImport(DllImportx64.FileName, EntryPoint = DllImportx64.EntryPoint.Mt_GetLastErrorID,
                CharSet = CharSet.Ansi)]
            public static extern int Mt_GetLastErrorID();

            [DllImport(DllImportx64.FileName, EntryPoint = DllImportx64.EntryPoint.Mt_GetLastErrorStg,
                CharSet = CharSet.Ansi)]
            public static extern int Mt_GetLastErrorStg(StringBuilder pErrStg, int len);

            [DllImport(DllImportx64.FileName, EntryPoint = DllImportx64.EntryPoint.Mt_ReadDBS_Mem,
                CharSet = CharSet.Ansi)]
            public static extern int Mt_ReadDBS_Mem(int n, int numDB, int eleDB, int offDB, [In] [Out] [MarshalAs(UnmanagedType.LPArray)] byte[] pVal, int len, int IdSocket);

            /// <summary>
            /// tipoDato takes a DataType code as an int. Both the element count and the buffer
            /// length are sent, so the native side can check the count against the buffer.
            /// </summary>
            [DllImport(DllImportx64.FileName, EntryPoint = DllImportx64.EntryPoint.Mt_ReadDBS,
                CharSet = CharSet.Ansi)]
            public static extern int Mt_ReadDBS(int n, int numDB, int eleDB, int offDB, int tipoDato, [In] [Out] [MarshalAs(UnmanagedType.LPArray)] byte[] pVal, int len, int IdSocket);

            [DllImport(DllImportx64.FileName, EntryPoint = DllImportx64.EntryPoint.Mt_WriteDBS,
                CharSet = CharSet.Ansi)]
            public static extern int Mt_WriteDBS_Float(int n, int numDB, int eleDB, int offDB, int tipoDato, ref float Val, int socketHandle);

            [DllImport(DllImportx64.FileName, EntryPoint = DllImportx64.EntryPoint.Mt_Connect, CharSet = CharSet.Ansi)]
            public static extern int Mt_ConnectS(StringBuilder ipAdresse, int port);

            [DllImport(DllImportx64.FileName, EntryPoint = DllImportx64.EntryPoint.Mt_DisconnectS, CharSet = CharSet.Ansi)]
            public static extern int Mt_DisconnectS(int socketHandle);

            /// <summary>
            /// Entry names are kept as constants so each DllImport attribute can refer to them at
            /// compile time.
            /// </summary>
            public static class EntryPoint
            {
                public const string Mt_GetLastErrorID = "Mt_GetLastErrorID";
                public const string Mt_GetLastErrorStg = "Mt_GetLastErrorStg";
                public const string Mt_ReadDBS_Mem = "Mt_ReadDBS_Mem";
                public const string Mt_ReadDBS = "Mt_ReadDBS";
                public const string Mt_WriteDBS = "Mt_WriteDBS";
                /// <summary>
                /// The 64-bit library exports the connect function as "Mt_ConnectS".
                /// </summary>
                public const string Mt_Connect = "Mt_ConnectS";
                public const string Mt_DisconnectS = "Mt_DisconnectS";
            }
        }
        /// <summary>
        /// Holds the 32-bit imports, mirroring the 64-bit set apart from the entry names and
        /// parameter types that differ.
        /// </summary>
        static class DllImportx86
        {
            public const string FileName = "MT_CLIENT";
            [DllImport(DllImportx86.FileName, EntryPoint = DllImportx86.EntryPoint.Mt_GetLastErrorID,
                CharSet = CharSet.Ansi)]
            public static extern int Mt_GetLastErrorID();

            [DllImport(DllImportx86.FileName, EntryPoint = DllImportx86.EntryPoint.Mt_GetLastErrorStg,
                CharSet = CharSet.Ansi)]
            public static extern int Mt_GetLastErrorStg(StringBuilder pErrStg, int len);

            [DllImport(DllImportx86.FileName, EntryPoint = DllImportx86.EntryPoint.Mt_ReadDBS_Mem,
                CharSet = CharSet.Ansi)]
            public static extern int Mt_ReadDBS_Mem(int n, int numDB, int eleDB, int offDB, [In] [Out] [MarshalAs(UnmanagedType.LPArray)] byte[] pVal, long len, long IdSocket);

            [DllImport(DllImportx86.FileName, EntryPoint = DllImportx86.EntryPoint.Mt_ReadDBS,
                CharSet = CharSet.Ansi)]
            public static extern int Mt_ReadDBS(int n, int numDB, int eleDB, int offDB, int tipoDato, [In] [Out] [MarshalAs(UnmanagedType.LPArray)] byte[] pVal, int len, int IdSocket);

            [DllImport(DllImportx86.FileName, EntryPoint = DllImportx86.EntryPoint.Mt_WriteDBS,
                CharSet = CharSet.Ansi)]
            public static extern int Mt_WriteDBS_Float(int n, int numDB, int eleDB, int offDB, int tipoDato, ref float Val, int socketHandle);

            [DllImport(DllImportx86.FileName, EntryPoint = DllImportx86.EntryPoint.Mt_Connect, CharSet = CharSet.Ansi)]
            public static extern int Mt_ConnectS(StringBuilder ipAdresse, int port);

            [DllImport(DllImportx86.FileName, EntryPoint = DllImportx86.EntryPoint.Mt_DisconnectS, CharSet = CharSet.Ansi)]
            public static extern int Mt_DisconnectS(int socketHandle);

            public static class EntryPoint
            {
                public const string Mt_GetLastErrorID = "Mt_GetLastErrorID";
                public const string Mt_GetLastErrorStg = "Mt_GetLastErrorStg";
                public const string Mt_ReadDBS_Mem = "Mt_ReadDBS_Mem";
                public const string Mt_ReadDBS = "Mt_ReadDBS";
                public const string Mt_WriteDBS = "Mt_WriteDBS";
                /// <summary>
                /// Unlike the 64-bit set, the 32-bit connect export is named "Mt_Connect".
                /// </summary>
                public const string Mt_Connect = "Mt_Connect";
                public const string Mt_DisconnectS = "Mt_DisconnectS";
            }
        }

        /// <summary>
        /// The numeric values are sent as-is to the native type parameter, so each must keep the
        /// value the native library expects. Renumbering a member would change the data type the
        /// library reads or writes.
        /// </summary>
        public enum DataType
        {
            MT_BOOL = 1,
            MT_SINT = 2,
            MT_INT = 3,
            MT_DINT = 4,
            MT_LINT = 5,
            MT_USINT = 6,
            MT_UINT = 7,
            MT_UDINT = 8,
            MT_ULINT = 9,
            MT_REAL = 10,
            MT_LREAL = 11,
            MT_TIME = 12,
            MT_DATE = 13,
            MT_TOD = 14,
            MT_DT = 15,
            MT_STRING = 16,
            MT_BYTE = 17,
            MT_WORD = 18,
            MT_DWORD = 19,
            MT_LWORD = 20,
            MT_WSTRING = 21,
        }
    }
}
