/*
 * Supplies nested helpers for the drafter. HoleComparer treats two PartHole values as equal when
 * their tool codes match and their diameter and depth each differ by less than 0.001. HandleLR
 * lists orientation modes, and ToolCounter keeps a per-element-type count that can be frozen at
 * zero.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.Toolings;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Drafter
{
    public partial class SolrozoCamDrafter : Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamDrafter, Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamBaseCommon
    {
        public class HoleComparer : IEqualityComparer<PartHole>
        {
            public bool Equals(PartHole h1, PartHole h2)
            {
                if (ReferenceEquals(h1, h2))
                {
                    return true;
                }
                if (h1 == null || h2 == null)
                {
                    return false;
                }
                // For example, diameters 5.0 and 5.0005 count as equal, while 5.0 and 5.002 do
                // not.
                return h1.ToolCode.Equals(h2.ToolCode)
                    && Math.Abs(h1.Diameter - h2.Diameter) < 0.001
                    && Math.Abs(h1.Depth - h2.Depth) < 0.001;
            }

            /// <summary>
            /// Only ToolCode feeds the hash, because diameter and depth are compared with a
            /// tolerance; hashing them could put equal holes in different buckets.
            /// </summary>
            public int GetHashCode(PartHole obj)
            {
                unchecked
                {
                    int hash = 17;
                    hash = hash * 23 + obj.ToolCode.GetHashCode();
                    return hash;
                }
            }
        }

        private enum HandleLR
        {
            //預設
            Auto = 0,
            //中立模板
            Neutral,
            //正位
            Right,
            //反位
            Left,
        }
        private class ToolCounter
        {
            /// <summary>
            /// 計算器
            /// </summary>
            public int Counter;
            /// <summary>
            /// 根據構件類型訂定的計數規則
            /// </summary>
            public readonly int ElementType;
            /// <summary>
            /// 永久計數
            /// </summary>
            private bool isFixed;

            /// <summary>
            /// With fixCounter false, the count goes up by one unless the counter is frozen. With
            /// true, it freezes the counter for good and resets it to 0, and no path unfreezes it.
            /// </summary>
            public static void AddCount(ToolCounter toolCounter, bool fixCounter)
            {
                if (fixCounter == false)
                {
                    if (toolCounter.isFixed == false)
                    {
                        toolCounter.Counter += 1;
                    }
                }
                else
                {
                    toolCounter.isFixed = fixCounter;
                    toolCounter.Counter = 0;
                }
            }

            public ToolCounter(int elementType, bool fixCounter)
            {
                // A new unfrozen counter starts at 1, counting the occurrence that created it.
                Counter = fixCounter ? 0 : 1;
                isFixed = fixCounter;
                ElementType = elementType;
            }
        }
    }
}
