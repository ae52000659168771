using Actcut.ResourceModel;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Drafter
{
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter
    {
        public class HoleComparer : IEqualityComparer<PartHole>
        {
            #region IEqualityComparer Implementation
            /// <summary>
            /// Two nulls count as equal and one null never matches. Diameter and depth use a strict
            /// tolerance, so values exactly 0.001 apart are treated as different holes.
            /// </summary>
            public bool Equals(PartHole h1, PartHole h2)
            {
                // Check whether the items are equal..
                if (ReferenceEquals(h1, h2)) return true;
                // Check whether any of the items is null..
                if (ReferenceEquals(h1, null)) return false;
                if (ReferenceEquals(h2, null)) return false;
                // Check whether the ToolCode properties are equal.. 
                return h1.ToolCode.Equals(h2.ToolCode)
                    // Check whether the Diameter properties are equal..
                    && Math.Abs(h1.Diameter - h2.Diameter) < 0.001
                    // Check whether the Depth properties are equal..
                    && Math.Abs(h1.Depth - h2.Depth) < 0.001;
            }

            public int GetHashCode(PartHole obj)
            {
                // Calculate the hash of the tool code only, since diameter and depth match within a tolerance
                int hashToolCode = obj.ToolCode.GetHashCode();
                return 17 * 23 + hashToolCode;
            }
            #endregion
        }

        private enum Direction { Auto, Neutral, Right, Left }

        private class ToolCounter
        {
            public int Counter;
            /// <summary>
            /// Readonly, so the element type cannot change after construction, while Counter is
            /// changed freely.
            /// </summary>
            public readonly int ElementType;
            bool isFixed;

            /// <summary>
            /// An unfixed counter starts at 1, counting the element that created it. A fixed
            /// counter starts at 0.
            /// </summary>
            public ToolCounter(int elementType, bool fixCounter) { ElementType = elementType; Counter = fixCounter ? 0 : 1; isFixed = fixCounter; }

            /// <summary>
            /// Once a counter is fixed it stays fixed and at zero. For example, a counter built
            /// with fixCounter false starts at 1, AddCount(false) makes it 2, AddCount(true) resets
            /// it to 0, and later AddCount(false) calls leave it at 0.
            /// </summary>
            public static void AddCount(ToolCounter toolCounter, bool fixCounter)
            {
                if (fixCounter == false)
                    if (toolCounter.isFixed == false)
                        toolCounter.Counter++;
                if (fixCounter == false)
                    return;
                // Only reached when fixCounter is true. Any earlier count is discarded.
                toolCounter.Counter = 0;
                toolCounter.isFixed = fixCounter;
            }
        }
    }
}
