/*
 * Declares, inside the drafter, a transform-type enum, an equality comparer for holes and a
 * per-element-type hole counter. HoleComparer treats holes as equal when their tool codes match
 * and both diameter and depth differ by less than 0.001. HoleCounter counts additions until it is
 * fixed, after which it stays at zero.
 */
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Cad.Cam3D.Toolings;
using System;
using System.Collections.Generic;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter
    {
        private enum TransformType { Auto = 0, Neutral, Right, Left };
        public class HoleComparer : IEqualityComparer<PartHole>
        {
            public bool Equals(PartHole h1, PartHole h2)
            {
                if (Object.ReferenceEquals(h1, h2)) return true;
                if (Object.ReferenceEquals(h1, null)) return false;
                if (Object.ReferenceEquals(h2, null)) return false;
                if (!h1.ToolCode.Equals(h2.ToolCode)) return false;
                // Diameters 8.0 and 8.0005 match, while 8.0 and 8.002 do not.
                if (Math.Abs(h1.Diameter - h2.Diameter) >= 0.001) return false;
                if (Math.Abs(h1.Depth - h2.Depth) >= 0.001) return false;
                return true;
            }
            public int GetHashCode(PartHole obj)
            {
                // The hash uses only the tool code, so holes equal within tolerance still hash
                // alike.
                return (17 * 23) + obj.ToolCode.GetHashCode();
            }
        }

        private class HoleCounter
        {
            public int Counter;
            public readonly int ElementType;
            public HoleCounter(int elementType, bool fixCounter)
            {
                ElementType = elementType;
                // An unfixed counter starts at one and a fixed one at zero.
                Counter = (fixCounter ? 0 : 1);
                m_fixCounter = fixCounter;
            }

            public static void AddCount(HoleCounter toolCounter, bool fixCounter)
            {
                // A fix call resets the count and latches the flag, so a count of 3 becomes 0 and
                // later unfixed calls return early.
                if (fixCounter)
                {
                    toolCounter.Counter = 0;
                    toolCounter.m_fixCounter = fixCounter;
                    return;
                }
                if (toolCounter.m_fixCounter)
                    return;
                toolCounter.Counter++;
            }

            private bool m_fixCounter = false;
        }
    }
}
