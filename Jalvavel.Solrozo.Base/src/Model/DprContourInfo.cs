/*
 * Parses one row of string fields into contour info, mapping each array position to one property.
 */
using System;
using System.Diagnostics;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Solrozo.Base.Model
{
    [DebuggerDisplay("{Index}, IsArcEndpoint={IsArcEndpoint}, IsTrigo={IsTrigo}")]
    public class DprContourInfo
    {
        public int Index { get; set; }
        public bool IsArcEndpoint { get; set; }
        public bool IsTrigo { get; set; }
        public int Value3 { get; set; }
        public int Value4 { get; set; }
        public int Value5 { get; set; }
        public int Value6 { get; set; }
        public int Value7 { get; set; }
        public int Value8 { get; set; }

        public DprContourInfo() { }
        public DprContourInfo(string[] values)
        {
            // A null or empty array leaves every property at its default, so Index is 0 here
            // rather than the -1 passed to ToInt32 below.
            if (values != null && values.Length > 0)
            {
                // Each position has its own case; positions past 8 match no case and are ignored,
                // and missing trailing positions keep their defaults. For example, {"5","1","-1"}
                // gives Index 5, IsArcEndpoint true (only exactly 1 counts), IsTrigo true (any
                // negative counts) and Value3 to Value8 left at 0.
                for (Int32 i = 0; i < (Int32)(values.Length); i = i + 1)
                {
                    switch (i)
                    {
                        case 0: Index = values[i].ToInt32(-1); break;
                        case 1: IsArcEndpoint = values[i].ToInt32(-1) == 1; break;
                        case 2: IsTrigo = values[i].ToInt32(0) < 0; break;                        
                        case 3: Value3 = values[i].ToInt32(-1); break;
                        case 4: Value4 = values[i].ToInt32(-1); break;
                        case 5: Value5 = values[i].ToInt32(-1); break;
                        case 6: Value6 = values[i].ToInt32(-1); break;
                        case 7: Value7 = values[i].ToInt32(-1); break;
                        case 8: Value8 = values[i].ToInt32(-1); break;
                    }
                }
                
            }
        }
    }
}
