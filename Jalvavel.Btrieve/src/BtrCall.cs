/*
 * Exposes a single native entry point, BTRCALL in w3btrv7.dll, as a set of static overloads that
 * differ only in the type of the data buffer argument, so C# overload resolution picks the
 * marshaling from what the caller passes. General operations hand over an IntPtr to a buffer the
 * caller owns, while Version and the Stat family pass a structure by reference for the native call
 * to fill. Every overload passes the position block and key buffer as byte arrays declared with
 * fixed sizes of 128 and 255. The data length goes by reference so the native side can write a
 * length back. The native Int16 result comes back to the caller unchanged. The class has no
 * fields, so any state that must last between calls sits in arrays and structures the caller keeps
 * and passes in again.
 */
using System;
using System.Runtime.InteropServices;
using ValvoNia;

namespace Jalvavel.Btrieve
{
    // Windows declarations for the Btrieve function calls.
    public class BtrCall
    {
        // Btrieve declaration for all operation codes EXCEPT Version, Stat and Stat/Extended.
        [DllImport("w3btrv7.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 BTRCALL(
            UInt16 operation,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 128)] byte[] posBlk, 
            IntPtr dataBuffer,
            ref UInt32 dataLength,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 255)] byte[] keyBffer,
            Byte keyLength,
            sbyte keyNum
        );

        // Btrieve declaration for operation code Version. The data buffer parameter must be a BTR_VERSION structure.
        [DllImport("w3btrv7.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 BTRCALL(
            UInt16 operation,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 128)] byte[] posBlk,
            ref BTR_VERSION dataBuffer,
            ref UInt32 dataLength,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 255)] byte[] keyBffer,
            Byte keyLength,
            sbyte keyNum
        );

        #region Btrieve declarations for operation code Stat up to Stat/Extended

        /// <summary>
        /// Chosen when the caller passes a BTR_FILE_STATS_1SEG, the smallest stats layout in this
        /// group.
        /// </summary>
        [DllImport("w3btrv7.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 BTRCALL(
            UInt16 operation,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 128)] byte[] posBlk,
            ref BTR_FILE_STATS_1SEG dataBuffer,
            ref UInt32 dataLength,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 255)] byte[] keyBffer,
            Byte keyLength,
            sbyte keyNum
        );

        /// <summary>
        /// Same native call, bound to the two-segment stats layout; only the dataBuffer type
        /// differs from the overloads around it.
        /// </summary>
        [DllImport("w3btrv7.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 BTRCALL(
            UInt16 operation,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 128)] byte[] posBlk,
            ref BTR_FILE_STATS_2SEG dataBuffer,
            ref UInt32 dataLength,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 255)] byte[] keyBffer,
            Byte keyLength,
            sbyte keyNum
        );

        /// <summary>
        /// Three-segment variant: a caller with a file of that many segments passes this structure
        /// so the result is marshaled straight into it.
        /// </summary>
        [DllImport("w3btrv7.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 BTRCALL(
            UInt16 operation,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 128)] byte[] posBlk,
            ref BTR_FILE_STATS_3SEG dataBuffer,
            ref UInt32 dataLength,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 255)] byte[] keyBffer,
            Byte keyLength,
            sbyte keyNum
        );

        /// <summary>
        /// Four-segment variant; dataLength travels by reference next to the structure so the
        /// native side can report the length it wrote.
        /// </summary>
        [DllImport("w3btrv7.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 BTRCALL(
            UInt16 operation,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 128)] byte[] posBlk,
            ref BTR_FILE_STATS_4SEG dataBuffer,
            ref UInt32 dataLength,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 255)] byte[] keyBffer,
            Byte keyLength,
            sbyte keyNum
        );

        /// <summary>
        /// Five-segment variant, marshaled the same way as the smaller layouts.
        /// </summary>
        [DllImport("w3btrv7.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 BTRCALL(
            UInt16 operation,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 128)] byte[] posBlk,
            ref BTR_FILE_STATS_5SEG dataBuffer,
            ref UInt32 dataLength,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 255)] byte[] keyBffer,
            Byte keyLength,
            sbyte keyNum
        );

        /// <summary>
        /// Six-segment variant; position block and key buffer keep the same 128 and 255 sizes as in
        /// every other overload.
        /// </summary>
        [DllImport("w3btrv7.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 BTRCALL(
            UInt16 operation,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 128)] byte[] posBlk,
            ref BTR_FILE_STATS_6SEG dataBuffer,
            ref UInt32 dataLength,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 255)] byte[] keyBffer,
            Byte keyLength,
            sbyte keyNum
        );

        /// <summary>
        /// Seven-segment variant, selected purely by the argument type at compile time.
        /// </summary>
        [DllImport("w3btrv7.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 BTRCALL(
            UInt16 operation,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 128)] byte[] posBlk,
            ref BTR_FILE_STATS_7SEG dataBuffer,
            ref UInt32 dataLength,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 255)] byte[] keyBffer,
            Byte keyLength,
            sbyte keyNum
        );

        /// <summary>
        /// Eight-segment variant of the same entry point.
        /// </summary>
        [DllImport("w3btrv7.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 BTRCALL(
            UInt16 operation,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 128)] byte[] posBlk,
            ref BTR_FILE_STATS_8SEG dataBuffer,
            ref UInt32 dataLength,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 255)] byte[] keyBffer,
            Byte keyLength,
            sbyte keyNum
        );

        /// <summary>
        /// Nine-segment variant; the Int16 status is returned as-is for the caller to check.
        /// </summary>
        [DllImport("w3btrv7.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 BTRCALL(
            UInt16 operation,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 128)] byte[] posBlk,
            ref BTR_FILE_STATS_9SEG dataBuffer,
            ref UInt32 dataLength,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 255)] byte[] keyBffer,
            Byte keyLength,
            sbyte keyNum
        );
       
        /// <summary>
        /// Ten-segment variant, the largest stats layout declared here.
        /// </summary>
        [DllImport("w3btrv7.dll", CharSet = CharSet.Ansi)]
        public static extern Int16 BTRCALL(
            UInt16 operation,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 128)] byte[] posBlk,
            ref BTR_FILE_STATS_10SEG dataBuffer,
            ref UInt32 dataLength,
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 255)] byte[] keyBffer,
            Byte keyLength,
            sbyte keyNum
        );

        #endregion
    }
} // namespace
