/*
 * Provides equality and matching helpers for the drafter's holes, curves and contour points.
 * HoleComparer treats holes as equal by tool code, with diameter and depth matched within 0.001.
 * Each small matcher class holds one field that the caller must set before passing its method as a
 * predicate over a list. The matchers compare 2D points with segments, arcs and circles within
 * 0.01, or compare curves by exact start and end points.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Point2D = ValvoNia.Cad.Geometry.Geometry2D.Point2D;
using PartPlane = ValvoNia.Cad.Cam3D.PartPlane;
using PartHole = ValvoNia.Cad.Cam3D.Toolings.PartHole;
using Circle = ValvoNia.Cad.Geometry.Geometry3D.Circle3D;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Drafter
{
	public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
	{
		public class HoleComparer : IEqualityComparer<ValvoNia.Cad.Cam3D.Toolings.PartHole>
		{
			/// <summary>
			/// Holes are equal when they are the same reference, or both are non-null with equal
			/// tool codes and with diameter and depth each within 0.001. For example, diameters 8.0
			/// and 8.0005 match, but 8.0 and 8.002 do not.
			/// </summary>
			public bool Equals(ValvoNia.Cad.Cam3D.Toolings.PartHole h1, ValvoNia.Cad.Cam3D.Toolings.PartHole h2)
			{
				if ((object)h1 == (object)h2)
				{
					return true;
				}
				if ((object)h1 == null || (object)h2 == null)
				{
					return false;
				}
				return h1.ToolCode.Equals(h2.ToolCode) && Math.Abs(h1.Diameter - h2.Diameter) < 0.001 && Math.Abs(h1.Depth - h2.Depth) < 0.001;
			}

			public int GetHashCode(ValvoNia.Cad.Cam3D.Toolings.PartHole obj)
			{
				// Only the tool code feeds the hash, because tolerance-equal diameters and depths
				// could hash differently, so holes equal under Equals share a hash.
				return unchecked(17 * 23 + obj.ToolCode.GetHashCode());
			}
		}

		private enum AlignmentMode
		{
			Auto,
			Neutral,
			Right,
			Left
		}

		private class ToolCounter
		{
			public int Counter;

			public readonly int ElementType;

			private bool fixCounter;

			public ToolCounter(int elementType, bool fixCounter)
			{
				Counter = ((!fixCounter) ? 1 : 0);
				ElementType = elementType;
				this.fixCounter = fixCounter;
			}

			/// <summary>
			/// Passing true pins the counter at 0 and marks it fixed, and no later call clears that
			/// flag; otherwise it increments only while unfixed. For example, an unfixed counter
			/// starts at 1, reads 2 after AddCount(false), 0 after AddCount(true), and stays 0
			/// afterwards.
			/// </summary>
			public static void AddCount(SolrozoCamDrafter.ToolCounter toolCounter, bool fixCounter)
			{
				if (fixCounter)
				{
					toolCounter.fixCounter = fixCounter;
					toolCounter.Counter = 0;
					return;
				}
				if (!toolCounter.fixCounter)
				{
					toolCounter.Counter++;
				}
			}
		}

		[Serializable]
		private sealed class PredicateCache
		{
			public static readonly PredicateCache Shared = new PredicateCache();

			public static Predicate<TechnoStyle> StyleNameTest;

			public static Predicate<ICurve3D> LinearCurveTest;

			public static Predicate<PartHole> RefPlaneTest;

			public static Predicate<PartHole> CircularHoleTest;

			public static Func<ICurve3D, bool> CurveKindTest;

			public PredicateCache()
			{
			}

			internal bool MatchesStyleName(TechnoStyle item)
			{
				return item.Name.Equals(StringResources.GetString(40936), StringComparison.InvariantCultureIgnoreCase);
			}

			internal bool IsCurveTypeOne(ICurve3D item)
			{
				return item.CurveType == CurveType.Circle;
			}

			internal bool HasRefPlaneOne(PartHole hole)
			{
				return hole.RefPoints.Plane == PartPlane.Top;
			}

			internal bool IsCircularHole(PartHole hole)
			{
				return hole.Path3D.IsCircle(0.000001);
			}

			internal bool IsCurveTypeZero(ICurve3D curve)
			{
				return curve.CurveType == CurveType.Line;
			}
		}

		private sealed class ContourChamferFilter
		{
			public PartContour partContour;

			public ContourChamferFilter()
			{
			}

			internal bool MatchesContour(PartChamfer item)
			{
				return item.ContourId == partContour.Id;
			}
		}

		private sealed class StartPointCollector
		{
			public List<Point2D> startPoints2D;

			public StartPointCollector()
			{
			}

			/// <summary>
			/// startPoints2D must be assigned before this method is used as a callback.
			/// </summary>
			internal void AddStartPoint(StartingPoint point)
			{
				startPoints2D.Add(new Point2D(point.Location.X, (double)point.Location.Y));
			}
		}

		private sealed class Segment3DMatcher
		{
			public Segment3D segment;

			public Segment3DMatcher()
			{
			}

			internal bool MatchesSegmentStart(Point2D sp)
			{
				return segment.StartPoint.ToPoint2D().Equals(sp, 0.01);
			}
		}

		private sealed class Segment2DMatcher
		{
			public Segment2D segment2D;

			public Segment2DMatcher()
			{
			}

			internal bool IsOnSegment(Point2D sp)
			{
				return sp.IsOn(segment2D, 0.01);
			}
		}

		private sealed class ArcMatcher
		{
			public Arc3D arc;

			public ArcMatcher()
			{
			}

			/// <summary>
			/// Unlike MatchesSegmentStart, this tests plain distance: the point must lie within
			/// 0.01 of the arc's start point.
			/// </summary>
			internal bool IsNearArcStart(Point2D sp)
			{
				return arc.StartPoint.ToPoint2D().DistanceTo(sp) <= 0.01;
			}
		}

		private sealed class CircleMatcher
		{
			public Circle circle;

			public CircleMatcher()
			{
			}

			internal bool IsOnCircle(Point2D sp)
			{
				// Distance from the center minus the radius gives the gap to the circumference.
				// For example, with radius 5, a point 5.008 from the center passes and one 5.02
				// away fails.
				return Math.Abs(((Point2D)circle.Center).DistanceTo(sp) - circle.Radius) <= 0.01;
			}
		}

		private sealed class CurveAtMatcher
		{
			public List<ICurve3D> curveList;

			public int index;

			public Predicate<ICurve3D> CurveFilter;

			public CurveAtMatcher()
			{
			}

			internal bool MatchesCurveAt(ICurve3D item)
			{
				// Endpoints are compared with == and no tolerance against the curve at the stored
				// index.
				return item.StartPoint == curveList[index].StartPoint && item.EndPoint == curveList[index].EndPoint;
			}
		}

		private sealed class CurveItem
		{
			public ICurve3D curve;

			public CurveItem()
			{
			}

			internal bool MatchesCurve(ICurve3D item)
			{
				return item.StartPoint == curve.StartPoint && item.EndPoint == curve.EndPoint;
			}
		}

		private sealed class ArcEndMatcher
		{
			public Arc3D arc;

			public ArcEndMatcher()
			{
			}

			internal bool MatchesArcEnds(ICurve3D item)
			{
				return item.StartPoint == arc.StartPoint && item.EndPoint == arc.EndPoint;
			}
		}

		private sealed class ContourHoleMatch
		{
			public Circle circle;

			public ContourHoleMatch()
			{
			}

			internal bool IsHoleConcentric(PartHole hole)
			{
				// A hole matches only when its path midpoint coincides with the circle's within
				// 0.0001 and the circle's diameter is strictly smaller than the hole's.
				if (hole.Path3D.MidPoint.Equals(circle.MidPoint, 0.0001))
				{
					return circle.Diameter < hole.Diameter;
				}
				return false;
			}
		}
	}
}
