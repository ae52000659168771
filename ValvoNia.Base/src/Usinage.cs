
/*
 * Holds a fixed table of sub-machining entries grouped into twelve rows, and answers lookups
 * against it. The table is built on the first read of lib_soususi, which calls InitUsinage once
 * and returns the same arrays on every later read. GetUsinageMaitreByCorrespondance reads only
 * through that property, so callers need no setup call before a lookup.
 */
namespace ValvoNia.Base
{
    public static class Usinage
    {
        /// <summary>
        /// Number of rows in the table; the lookup loop uses it as its bound instead of the array
        /// length, so it must equal the number of rows InitUsinage fills.
        /// </summary>
        public const int iCstMaxUsi     = 12  ;
        public const int iCstMaxSousUsi = 13  ;

        /// <summary>
        /// Usinage maitre -> Tolerance de correspondance -> UsinageMaitre
        /// </summary>
        static SousUsinage[][] libSousUsi;
        /// <summary>
        /// The null check makes InitUsinage run only while the backing field is unset, and later
        /// reads return the arrays already built.
        /// </summary>
        public static SousUsinage[][]  lib_soususi
        {
            get
            {
                if (libSousUsi == null)
                {
                    InitUsinage();
                }
                return libSousUsi;
            }
        }

        /// <summary>
        /// Scans rows 0 to 11, and each row's entries in order, and returns entry 0 of the first
        /// row holding an entry whose Correspondance equals iTolCor. Entry 0 is itself tested, so a
        /// match on it returns that same entry. If lib_soususi[7][3] matches, the result is
        /// lib_soususi[7][0]. When an equal value sits in two rows, the lower row wins, and with no
        /// match the result is null.
        /// </summary>
        public static SousUsinage GetUsinageMaitreByCorrespondance(int iTolCor)
        {
            int i;
            int j = default;
            for (i = 0; i < iCstMaxUsi; i++)
                for (j = 0; j < lib_soususi[i].Length; j++)
                    if (lib_soususi[i][j].Correspondance == iTolCor)
                        return lib_soususi[i][0];

            return null;
        }

        #region INIT
        static void InitUsinage()
        {
            // The field is set before its rows are filled. Each of the twelve rows must then be
            // assigned below, in any order, because the lookup reads every row's Length and an
            // unset row would throw NullReferenceException.
            libSousUsi = new SousUsinage[iCstMaxUsi][];

            // Rows are filled out of index order; only the index each array is stored at matters
            // to the lookup.
            libSousUsi[11] = new SousUsinage[]
            {
                new SousUsinage(0, cd.caa(24556) , 0x00000011 ),
                new SousUsinage(1, cd.caa(24527) , 0x00010011 ),
                new SousUsinage(2, cd.caa(24517) , 0x00040011 ),
                new SousUsinage(3, cd.caa(24538) , 0x00020011 ),
                new SousUsinage(4, cd.caa(24100) , 0x00080011 ),
                new SousUsinage(5, cd.caa(24099) , 0x00100011 ),
            };

            libSousUsi[8] = new SousUsinage[]
            {
                new SousUsinage(0, cd.caa(24117) , 0x00000008),
            };


            libSousUsi[7] = new SousUsinage[]
            {
                new SousUsinage(0, cd.caa(24074) , 0x00000007 ),
                new SousUsinage(1, cd.caa(24094) , 0x00010007 ),
                new SousUsinage(2, cd.caa(24174) , 0x00020007 ),
                new SousUsinage(3, cd.caa(24190) , 0x00030007 ),
                new SousUsinage(4, cd.caa(24157) , 0x00040007 ),
            };
            libSousUsi[0] = new SousUsinage[]
            {
                new SousUsinage(0, cd.caa(24239)  , 0x00000000),
            };
            libSousUsi[6] = new SousUsinage[]
            {
                new SousUsinage(0, cd.caa(24233)  , 0x00000006),
            };
            libSousUsi[9] = new SousUsinage[]
            {
                new SousUsinage(0, cd.caa(24194)  , 0x00000009),
            };
            libSousUsi[1] = new SousUsinage[]
            {
                new SousUsinage(0, cd.caa(24299)  , 0x00000001),
                new SousUsinage(1, cd.caa(24312)  , 0x00010001),
                new SousUsinage(2, cd.caa(24265)  , 0x00020001),
                new SousUsinage(3, cd.caa(24259)  , 0x00030001),
                new SousUsinage(4, cd.caa(20798)  , 0x00040001),
            };

            #region 2
            // In this row the constants iCstMaxUsi and iCstMaxSousUsi only supply the values 12
            // and 13, continuing the ascending run of first arguments from 11 to 14.
            libSousUsi[2] = new SousUsinage[]
            {
                new SousUsinage(0, cd.caa(20788) , 0x00000002),
                new SousUsinage(1, cd.caa(24538) , 0x00010002),
                new SousUsinage(2, cd.caa(20761) , 0x00020002),
                new SousUsinage(3, cd.caa(20854) , 0x00030002),
                new SousUsinage(4, cd.caa(20659) , 0x00040002),
                new SousUsinage(8, cd.caa(20713) , 0x00080002),
                new SousUsinage(9, cd.caa(20725) , 0x00090002),
                new SousUsinage(11, cd.caa(20687) , 0x000B0002),
                new SousUsinage(iCstMaxUsi, cd.caa(20672), 0x000C0002),
                new SousUsinage(iCstMaxSousUsi, cd.caa(20698) , 0x000D0002),
                new SousUsinage(14, cd.caa(20691) , 0x000E0002),
                new SousUsinage(16, cd.caa(21289) , 0x000F0002),


                new SousUsinage(99, cd.caa(21280) , 0x00630002),
            };
            #endregion

            libSousUsi[5] = new SousUsinage[]
            {
                new SousUsinage(0, cd.caa(21304), 0x00000005),
            };

            libSousUsi[10] = new SousUsinage[]
            {
                new SousUsinage(0, cd.caa(21299), 0x0000000A),
                new SousUsinage(1, cd.caa(21248), 0x0001000A),
                new SousUsinage(2, cd.caa(21272), 0x0002000A),
            };
            libSousUsi[4] = new SousUsinage[]
            {
                new SousUsinage(0, cd.caa(21372), 0x00000004),
                new SousUsinage(1, cd.caa(21152), 0x00010004),
                new SousUsinage(2, cd.caa(21172), 0x00020004),
                new SousUsinage(3, cd.caa(21133), 0x00030004)
            };
            libSousUsi[3] = new SousUsinage[]
            {
                new SousUsinage(0, cd.caa(21138), 0x00000003),
                new SousUsinage(1, cd.caa(24517), 0x00010003),
                new SousUsinage(2, cd.caa(20798) , 0x00020003),
                new SousUsinage(3, cd.caa(20691) , 0x00030003),
                new SousUsinage(4, cd.caa(21133) , 0x00040003),
                new SousUsinage(5, cd.caa(20687) , 0x00080001),
            };
        }
#endregion
    }

}
