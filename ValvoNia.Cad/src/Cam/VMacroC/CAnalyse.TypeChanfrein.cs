/*
 * Holds part of CAnalyse: a chamfer-type enum, a step that cuts the precision of the four
 * Cam.Break.cut values according to VMacro.cut_round, a test for an A1 macro that spans the full
 * height of Cam.Shape less twice E, and a small contour subclass that pairs a W1 value with a
 * chamfer type. The methods read the shared Cam and VMacro state rather than their arguments.
 */
using System;
using ValvoNia.Base.Ini;
using ValvoNia.Base.Tools;
using Math = System.Math;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro.MacroManager;

namespace ValvoNia.Cad.Cam.VMacroC
{
    #region macro
    partial class CAnalyse
    {
        public enum TypeChanfrein
        {
            /// <summary>
            /// Null is zero, so it is the value an unset TypeChanfrein field holds, such as typ in
            /// def_anl1.
            /// </summary>
            Null = 0,
            _1,
            _2,
            w,
            W,
            t,
            T,
        }
        void RoundAngleCuts(CCam cam)
        {
            // Each of the four cut values is formatted with 0, 1 or 2 decimals for cut_round 1, 2
            // or 3 and then parsed back into the array; any other cut_round leaves the array
            // untouched.
            switch (VMacro.cut_round)
            {
                case 1:
                    {
                        Cam.Break.cut[0, 0] = ConversionFunctions.StringToDouble(ConversionFunctions.DoubleToString(Cam.Break.cut[0, 0], 0));
                       Cam.Break.cut[1, 1] = ConversionFunctions.StringToDouble(ConversionFunctions.DoubleToString(Cam.Break.cut[1, 1], 0));
                        Cam.Break.cut[1, 0] = ConversionFunctions.StringToDouble(ConversionFunctions.DoubleToString(Cam.Break.cut[1, 0], 0));
                        Cam.Break.cut[0, 1] = ConversionFunctions.StringToDouble(ConversionFunctions.DoubleToString(Cam.Break.cut[0, 1], 0));
                    }
                    break;
                case 2:
                    {
                        Cam.Break.cut[0, 0] = ConversionFunctions.StringToDouble(ConversionFunctions.DoubleToString(Cam.Break.cut[0, 0],1));
                        Cam.Break.cut[0, 1] = ConversionFunctions.StringToDouble(ConversionFunctions.DoubleToString(Cam.Break.cut[0, 1], 1));
                        Cam.Break.cut[1, 1] = ConversionFunctions.StringToDouble(ConversionFunctions.DoubleToString(Cam.Break.cut[1, 1], 1));
                        Cam.Break.cut[1, 0] = ConversionFunctions.StringToDouble(ConversionFunctions.DoubleToString(Cam.Break.cut[1, 0], 1));
                    }
                    break;
                case 3:
                    {
                        Cam.Break.cut[0, 0] = ConversionFunctions.StringToDouble(ConversionFunctions.DoubleToString(Cam.Break.cut[0, 0], 2));
                        Cam.Break.cut[0, 1] = ConversionFunctions.StringToDouble(ConversionFunctions.DoubleToString(Cam.Break.cut[0, 1], 2));
                        Cam.Break.cut[1, 0] = ConversionFunctions.StringToDouble(ConversionFunctions.DoubleToString(Cam.Break.cut[1, 0], 2));
                        Cam.Break.cut[1, 1] = ConversionFunctions.StringToDouble(ConversionFunctions.DoubleToString(Cam.Break.cut[1, 1], 2));
                    }
                    break;
            }
        }
        bool IsFullHeightA1Macro(CamMacro m)
        {
            if (m.nom != "A1")
                return false;

            // alpha counts as zero only when its magnitude is below 0.0001.
            if (Math.Abs(m.alpha) >= 0.0001)
                return false;

            // The macro's d must match the shape height minus twice E: with H 100 and E 5, d must
            // be within M_PRECISION of 90.
            if (Math.Abs(Cam.Shape.H - 2 * Cam.Shape.E - m.d) >= VMacro.M_PRECISION)
                return false;
            return true;
        }

        /// <summary>
        /// Extends CamContour with a W1 value and a chamfer type; typ stays Null until it is
        /// assigned.
        /// </summary>
        private class def_anl1 : CamContour
        {
            public double W1;
            public TypeChanfrein typ;
        }
    }
    #endregion macro
}
