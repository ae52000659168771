using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data.Rec
{
    /// <summary>
    /// Pack = 1 with no CharSet means strings marshal as ANSI by default on .NET Framework, one
    /// byte per character.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct rec_compoexp
    {
        /// <summary> 
        /// CA 16. Code mef
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string mef;

        /// <summary> 
        /// CA 16. Code exp
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string exp;

        /// <summary> 
        /// CA 16. Code col
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string col;

        /// <summary> 
        /// CA 32. Designation col
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string des;

        /// <summary> 
        /// Int 4. Filiation
        /// </summary>
        public int fil;

        /// <summary> 
        /// CA 16. Code com
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string com;

        /// <summary> 
        /// CA 16. Code fas
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string fas;

        /// <summary> 
        /// CA 16. Code job
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string job;

        /// <summary> 
        /// CA 16. Code src
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string src;

        /// <summary> 
        /// CA 16. Code dwg
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string dwg;

        /// <summary> 
        /// CA 16. Code ass
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string ass;

        /// <summary> 
        /// CA 16. Code pce
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string pce;

        /// <summary> 
        /// Int 4. Quantite de piece
        /// </summary>
        public int qte;

        /// <summary> 
        /// CA 31. Position
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 31)]
        public string prf;

        /// <summary> 
        /// CA 50. Commentaire
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string cmt;

        /// <summary> 
        /// Num 8. Longueur
        /// </summary>
        public double lon;

        /// <summary> 
        /// Num 8. Largeur
        /// </summary>
        public double lar;

        /// <summary> 
        /// Num 8. Poids
        /// </summary>
        public double pds;

        /// <summary> 
        /// Num 8. Surface
        /// </summary>
        public double sup;

        /// <summary> 
        /// CA 32. Designation
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string ades;

        /// <summary> 
        /// CA 16. Code cbr
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string cbr;

        /// <summary> 
        /// CA 60. Remplissage
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 60)]
        public string filler;
    }
}
