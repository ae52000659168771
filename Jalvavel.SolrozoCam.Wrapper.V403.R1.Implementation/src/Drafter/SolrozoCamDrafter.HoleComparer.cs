/*
 * Groups part holes by tool code with a 0.001 tolerance on depth and diameter, counts tool uses
 * per element type with a counter that can be frozen at zero, and names cut sides.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter
{


	#region Using Directives

	using System;
	using System.Collections.Generic;

	using Jalvavel.SolrozoCam.Wrapper.Interface;
	using cd = ValvoNia.Cad.Cam3D.Toolings;
	#endregion

	public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
	{
		public class HoleComparer : IEqualityComparer<cd::PartHole>
		{
			public bool Equals(cd::PartHole h1, cd::PartHole h2)
			{
				if (ReferenceEquals(h1, h2))
				{
					return true;
				}
				if (h1 == null)
				{
					return false;
				}
				if (h2 == null)
				{
					return false;
				}
				if (h1.ToolCode.Equals(h2.ToolCode))
				{
					if (Math.Abs(h1.Depth - h2.Depth) >= 0.001)
					{
						return false;
					}
					if (Math.Abs(h1.Diameter - h2.Diameter) >= 0.001)
					{
						return false;
					}
					return true;
				}
				return false;
			}
			/// <summary>
			/// Only ToolCode is hashed, so holes that Equals matches always share a hash despite
			/// the depth and diameter tolerance.
			/// </summary>
			public int GetHashCode(cd::PartHole obj)
			{
				return obj.ToolCode.GetHashCode();
			}
		}
		private class ToolCounter
		{
			public int Counter;
			public readonly int ElementType;
			private bool isFixed;
			/// <summary>
			/// Fixed counters start frozen at zero; others start at one.
			/// </summary>
			public ToolCounter(int elementType, bool fixCounter)
			{
				Counter = !fixCounter ? 1 : 0;
                isFixed = fixCounter;
				ElementType = elementType;
			}
			/// <summary>
			/// A true call resets the count to zero and freezes it, so later false calls no longer
			/// increment it.
			/// </summary>
			public static void AddCount(SolrozoCamDrafter.ToolCounter toolCounter, bool fixCounter)
			{
				if (fixCounter)
				{
					toolCounter.Counter = 0;
					toolCounter.isFixed = fixCounter;
					return;
				}
				if (!toolCounter.isFixed)
				{
					toolCounter.Counter++;
				}
			}
		}
		private enum CutSide
		{
			Auto,
			Neutral,
			Right,
			Left
		}
	}
}
