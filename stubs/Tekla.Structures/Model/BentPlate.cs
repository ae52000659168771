// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    /// <summary>A plate bent from two or more plates: its thickness is its profile's.</summary>
    [Serializable]
    public class BentPlate : ContourPlate
    {
        public double Thickness
        {
            get
            {
                double thickness, width;
                GetProfileSize(Profile.ProfileString, out thickness, out width);
                return thickness;
            }
        }
    }
}
