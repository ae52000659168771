using System;
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data.Rec
{
    /// <summary>
    /// The one-byte typ comes first, so every later field starts at an odd offset; Pack = 1 is
    /// required for that.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_compteurexp
    {
        /// <summary> 
        /// Int 1. Type 1=fabrication, 2=compositionexpriment
        /// </summary>
        public byte typ;

        /// <summary> 
        /// CA 16. Code mef
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;

        /// <summary> 
        /// CA 16. Code com
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;

        /// <summary> 
        /// CA 16. Code dwg
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string dwg;

        /// <summary> 
        /// Int 4. Compteur
        /// </summary>
        public int cpt;

        /// <summary> 
        /// CA 24. Remplissage
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
        public string filler;
    }
}
