using System;
using System.Collections.Generic;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Drafter
{
    /// <summary> Contains methods used in Solrozo Drafter.</summary>
    public partial class SolrozoCamDrafter : Interface.ISolrozoCamDrafter
    {

        /// <summary> Custom comparer for the PartHole type.</summary>
        public class HoleComparer : IEqualityComparer<ValvoNia.Cad.Cam3D.Toolings.PartHole>
        {
            /// <summary> Determines whether the specified objects are equal.</summary>
            /// <param name="h1">The first object of hole type to compare.</param>
            /// <param name="h2">The second object of hole type to compare.</param>
            /// <returns>True if the specified objects are equal, otherwise false.</returns>
            public bool Equals(ValvoNia.Cad.Cam3D.Toolings.PartHole h1, ValvoNia.Cad.Cam3D.Toolings.PartHole h2)
            {
                // same object
                if (ReferenceEquals(h1, h2)) return true;

                // if one is null, and other is not
                if (h1 == null || h2 == null) return false;

                // check if the holes are equal
                if (!h1.ToolCode.Equals(h2.ToolCode) || Math.Abs(h1.Diameter - h2.Diameter) >= 0.001 || Math.Abs(h1.Depth - h2.Depth) >= 0.001)
                    return false;

                // Holes match when the tool codes are equal and diameter and depth each differ by
                // less than 0.001. For example, diameters 5.0 and 5.0009 match, but 5.0 and 5.001
                // do not.
                return true;
            }

            /// <summary> Calculates the hashcode of hole object passed as parameter.</summary>
            /// <param name="obj">The object of hole type.</param>
            /// <returns>The hashcode of hole object.</returns>
            public int GetHashCode(ValvoNia.Cad.Cam3D.Toolings.PartHole obj)
            {
                // get hashcode
                unchecked    // Overflow is fine, just wrap
                {
                    // Seeds with 17 and folds in the tool code as hash * 23 + its hash, wrapping on
                    // overflow; diameter and depth match within a tolerance, so they are left out. obj
                    // must not be null, since its members are read directly.
                    int hash = 17;
                    hash = hash * 23 + obj.ToolCode.GetHashCode();
                    return hash;
                }
            }
        }

        /// <summary> The possible sections of chamfering.</summary>
        private enum sections
        {
            /// <summary> Auto section.</summary>
            Auto = 0,

            /// <summary> Neutral section.</summary>
            Neutral = 1,

            /// <summary> Right section.</summary>
            Right = 2,

            /// <summary> Left section.</summary>
            Left = 3
        }

        /// <summary> Absolute tool counter (per element type).</summary>
        private class ToolCounter

        {
            /// <summary> The counter (cardinality of the current element type).</summary>
            public int Counter;

            /// <summary> The element type (intger).</summary>
            public readonly int ElementType;

            /// <summary> Whether the tool counter is built with a fixed value to begin with.</summary>
            private bool isFixed;

            /// <summary> Initializes a new instance of the <see cref="ToolCounter" /> class.</summary>
            /// <param name="elementType">The element type.</param>
            /// <param name="fixCounter">If set to true the counter will be initialized with a specific value.</param>
            public ToolCounter(int elementType, bool fixCounter)
            {
                // A fixed counter starts at 0. A free counter starts at 1, so the element it is
                // created for is already counted.
                Counter = fixCounter ? 0 : 1;
                isFixed = fixCounter;
                ElementType = elementType;
            }

            /// <summary> Adds a new element to by tool counter (the element type will be dictated by changing this tool counter).</summary>
            /// <param name="toolCounter">The tool counter.</param>
            /// <param name="fixCounter">if set to <c>true</c> the counter will be reset to zero and fixed.</param>
            public static void AddCount(ToolCounter toolCounter, bool fixCounter)
            {
                // Fixing always resets the count to 0 and marks the counter fixed, even if it
                // already held a count. Nothing in this class clears the fixed state afterwards.
                if (fixCounter)
                {
                    toolCounter.Counter = 0;
                    toolCounter.isFixed = fixCounter;
                    return;
                }
                // A fixed counter keeps its value, so later non-fixing calls leave it unchanged.
                if (!toolCounter.isFixed)
                    toolCounter.Counter += 1;
            }
        }
    }
}
