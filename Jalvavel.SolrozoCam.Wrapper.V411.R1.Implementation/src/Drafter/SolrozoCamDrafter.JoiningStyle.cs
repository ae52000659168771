using Solrozo.NetKernel;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter
    {
        /// <summary>
        /// The explicit values 0 to 3 fix each style's number, so the members keep their values if
        /// reordered.
        /// </summary>
        private enum JoiningStyle
        {
            Auto = 0,
            Neutral = 1,
            Right = 2,
            Left = 3
        }

        /// <summary>
        /// Two holes match when their tool codes are equal and their diameter and depth each differ
        /// by less than 0.001. For example, diameters 10.0 and 10.0005 match, but 10.0 and 10.002
        /// do not. Two nulls match, and a null never matches a non-null hole.
        /// </summary>
        public class HoleComparer : IEqualityComparer<PartHole>
        {
            // Holes are considered equal if their tool codes match 
            // and their diameters and depths agree within tolerance. 
            public bool Equals(PartHole h1, PartHole h2)
            {
                //Check whether the compared objects reference the same data. 
                if (Object.ReferenceEquals(h1, h2)) return true;

                //Check whether any of the compared objects is null. 
                if (Object.ReferenceEquals(h1, null) || Object.ReferenceEquals(h2, null))
                    return false;

                //Check whether the holes' properties are equal. 
                return h1.ToolCode.Equals(h2.ToolCode) 
                    && Math.Abs(h1.Diameter - h2.Diameter) < 1E-3
                    && Math.Abs(h1.Depth - h2.Depth) < 1E-3;
            }

            // If Equals() returns true for a pair of objects 
            // then GetHashCode() must return the same value for these objects. 

            public int GetHashCode(PartHole obj)
            {
                // Hash Code of the tool code, since diameter and depth match within a tolerance
                return (17 * 23) + obj.ToolCode.GetHashCode();
            }
        }

        private class ToolCounter
        {
            public int Counter;
            public readonly int ElementType;
            private bool _fixCounter;
            /// <summary>
            /// A fixed counter starts at 0, and any other counter starts at 1, so the first use is
            /// already counted.
            /// </summary>
            public ToolCounter(int elementType, bool fixCounter)
            {
                ElementType = elementType;
                Counter = fixCounter ? 0 : 1;
                _fixCounter = fixCounter;
            }

            /// <summary>
            /// Once any call passes true, the counter is pinned at zero and later calls with false
            /// leave it there. For example, create with false (1), add false (2), add true (0), add
            /// false (still 0).
            /// </summary>
            public static void AddCount(ToolCounter toolCounter, bool fixCounter)
            {
                if (fixCounter)
                {
                    toolCounter._fixCounter = fixCounter;
                    toolCounter.Counter = 0;
                    return;
                }

                // Increments only while the counter has never been fixed.
                if (!toolCounter._fixCounter)
                {
                    toolCounter.Counter += 1;
                }
            }
        }
    }
}
