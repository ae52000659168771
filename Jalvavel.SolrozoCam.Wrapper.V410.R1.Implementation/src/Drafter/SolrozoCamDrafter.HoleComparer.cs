/*
 * Holds two helpers for the drafter: a comparer that treats holes as equal when tool codes match
 * and depth and diameter each differ by less than 0.001, and a per-element-type counter. Through
 * AddCount, the counter either counts up from one or is pinned at zero.
 */
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Cad.Cam3D.Toolings;
using System;
using System.Collections.Generic;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        public class HoleComparer : IEqualityComparer<PartHole>
        {
            public bool Equals(PartHole h1, PartHole h2)
            {
                if (ReferenceEquals(h1, h2))
                    return true;
                if (h1 == null)
                    return false;
                if (h2 == null)
                    return false;

                // Compare tool code
                if (!h1.ToolCode.Equals(h2.ToolCode))
                    return false;


                // Example: depths 5.0 and 5.0009 match, but 5.0 and 5.002 do not.
                if (Math.Abs(h1.Depth - h2.Depth) >= 0.001)
                    return false;

                if (Math.Abs(h1.Diameter - h2.Diameter) >= 0.001)
                    return false;


                return true;
            }

            public int GetHashCode(PartHole obj)
            {
                int hash = 17;
                // Only the tool code is hashed, so holes that are equal within tolerance always
                // share a hash.
                hash = hash * 23 + obj.ToolCode.GetHashCode();
                return hash;
            }
        }
        private enum CompensationSide
        {
            Auto = 0,
            Neutral = 1,
            Right = 2,
            Left = 3,
        }


        private class ToolCounter
        {
            public int Counter;
            public readonly int ElementType;
            private bool isFixed;

            public ToolCounter(int elementType, bool fixCounter)
            {
                // An unfixed counter starts at one and a fixed one at zero.
                Counter = fixCounter == true ? 0 : 1;
                ElementType = elementType;
                isFixed = fixCounter;
            }

            public static void AddCount(ToolCounter toolCounter, bool fixCounter)
            {
                if (fixCounter == true)
                {
                    toolCounter.Counter = 0;
                    toolCounter.isFixed = fixCounter;
                    return;
                }
                // Once fixed, a counter never increments again, because nothing resets isFixed to
                // false.
                if (toolCounter.isFixed == false)
                    toolCounter.Counter++;
            }
        }
    }
}
