/*
 * Finds where an auto-mark solid can sit on a part's profile so that it lies wholly inside the
 * part solid and touches none of the tooling solids. FindProfileLocation reads the part's and
 * mark's bounding boxes for the marking plane and picks a step size from the part size. It then
 * builds an ordered row of candidate centre points through MarkGridBase.Build. FindPosition tries
 * each candidate in order through CheckPosition and returns the first that fits, or null.
 * CheckPosition moves the shared mark solid held by ProcessSolid, so each check leaves that solid
 * at the last tested location.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Cad.AutoMark;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Services.Cad.Grid;

namespace ValvoNia.Services.Cad.AutoMark
{
	/// <summary>
	/// Describes helper for find AutoMark positions.
	/// </summary>
	public static class AutoMarkHelper
	{
		#region Constants

		/// <summary>
		/// Part length and part height must both exceed this for the grid step to be doubled.
		/// </summary>
		private const double DeltaStepLevel2 = 3000;

		/// <summary>
		/// Part length and part height must both exceed this for the grid step to be tripled; it is
		/// tested before the 3000 level.
		/// </summary>
		private const double DeltaStepLevel3 = 5000;

		#endregion

		#region Methods

		/// <summary>
		/// Returns the first free mark position, shifted by the mark solid's Delta when it has one,
		/// or null when no candidate fits. The textHeight argument only sets the grid step; the
		/// offsets use the mark solid's measured height.
		/// </summary>
		public static ValvoNia.Cad.Geometry.Geometry2D.Point2D FindProfileLocation(Part part, ProcessSolid processSolid, LocationOptions options,
			double textHeight)
		{
			#region Parameters

			if (part == null)
				throw new ArgumentNullException("part");
			if (processSolid == null)
				throw new ArgumentNullException("processSolid");
			if (options == null)
				throw new ArgumentNullException("options");

			// A part without an auto-mark definition is rejected with the same exception type as a
			// null argument.
			PartMarking autoMarkDefinition = part.GetAutoMark();
			if (autoMarkDefinition == null)
				throw new ArgumentNullException("autoMarkDefinition");

			#endregion

			#region Prepare parameters

			double minB = 0;
			double maxB = 0;

			// text height
			double textHeight1 = 0;

			// text length
			double textLength = processSolid.AutoMarkSolid.Solid.BoxMax.X - processSolid.AutoMarkSolid.Solid.BoxMin.X;

			double partHeight = 0;
			double length = processSolid.PartSolid.BoxMax.X - processSolid.PartSolid.BoxMin.X;

			Vector2D delta = null;

			// For padding, the band [minB, maxB] is shifted by DefaultY, which moves the middle
			// row the grids place points on.
			bool isPadding = autoMarkDefinition.Process == PartMarkingProcess.Padding;

			// XY and YZ take the second coordinate from the Y extent of the boxes; any other plane
			// takes it from Z.
			if (autoMarkDefinition.Plane == PartPlane.XY || autoMarkDefinition.Plane == PartPlane.YZ)
			{
				minB = processSolid.PartSolid.BoxMin.Y;
				maxB = processSolid.PartSolid.BoxMax.Y;

				textHeight1 = processSolid.AutoMarkSolid.Solid.BoxMax.Y - processSolid.AutoMarkSolid.Solid.BoxMin.Y;

				if (isPadding)
				{
					minB += options.DefaultY;
					maxB += options.DefaultY;
				}

				partHeight = processSolid.PartSolid.BoxMax.Y - processSolid.PartSolid.BoxMin.Y;

				// The stored Delta gets DefaultY added to its second component, so the returned
				// point carries that shift.
				if (processSolid.AutoMarkSolid.Delta != null)
					delta = new Vector2D(processSolid.AutoMarkSolid.Delta.X, processSolid.AutoMarkSolid.Delta.Y + options.DefaultY);
			}
			else
			{
				maxB = processSolid.PartSolid.BoxMax.Z;
				minB = processSolid.PartSolid.BoxMin.Z;

				textHeight1 = processSolid.AutoMarkSolid.Solid.BoxMax.Z - processSolid.AutoMarkSolid.Solid.BoxMin.Z;

				partHeight = processSolid.PartSolid.BoxMax.Z - processSolid.PartSolid.BoxMin.Z;

				if (isPadding)
				{
					minB += options.DefaultY;
					maxB += options.DefaultY;
				}

				if (processSolid.AutoMarkSolid.Delta != null)
					delta = new Vector2D(processSolid.AutoMarkSolid.Delta.X, processSolid.AutoMarkSolid.Delta.Z + options.DefaultY);
			}

			// Example: textHeight 30 gives step 10; length 6000 and height 4000 fail the 5000 test
			// but pass 3000, so step becomes 20.
			double step = textHeight / 3;
			if (length > AutoMarkHelper.DeltaStepLevel3 && partHeight > AutoMarkHelper.DeltaStepLevel3)
				step = step * 3;
			else if (length > AutoMarkHelper.DeltaStepLevel2 && partHeight > AutoMarkHelper.DeltaStepLevel2)
				step = step * 2;

			#endregion

			#region Prepare grid

			// EdgeGap and Alignment come from options.Find; the grid's points run along the part's
			// X extent at the middle of [minB, maxB].
			IGrid grid = MarkGridBase.Build(length, textLength, options.DefaultX, minB, maxB, step,
				options.Find.EdgeGap, options.Find.Alignment);

			#endregion

			return FindPosition(grid, autoMarkDefinition, processSolid, textLength, textHeight1, delta);
		}

		/// <summary>
		/// Grid points are mark centres; each is turned into the corner passed to CheckPosition,
		/// and the first accepted one is returned. A null or empty grid yields null.
		/// </summary>
		private static ValvoNia.Cad.Geometry.Geometry2D.Point2D FindPosition(IGrid grid, PartMarking autoMarkDefinition, ProcessSolid processSolid,
			double textLength, double textHeight, Vector2D delta)
		{
			Point2D xyKey = null;
			if (grid != null)
			{
				foreach (Point2D objXY in grid)
				{
					// Example: centre (500, 40) with text 100 by 20 gives corner (450, 30).
					xyKey = new Point2D(objXY.X - textLength / 2, objXY.Y - textHeight / 2);
					// On the XZ plane the vertical offset is added instead of subtracted, so (500,
					// 40) becomes (450, 50).
					if (autoMarkDefinition.Plane == PartPlane.XZ)
						xyKey = new Point2D(objXY.X - textLength / 2, objXY.Y + textHeight / 2);
					if (CheckPosition(processSolid, xyKey, true))
					{
						Point2D result = null;
						if (delta != null)
							result = xyKey + delta;
						else
							result = xyKey;

						return new ValvoNia.Cad.Geometry.Geometry2D.Point2D(result.X, result.Y);
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Accepts a location only when the moved mark lies wholly inside the part and has an empty
		/// intersection with every tooling solid.
		/// </summary>
		public static bool CheckPosition(ProcessSolid processSolid, Point2D location, bool withEdgeGap)
		{
			LocalizableSolid markSolid = null;
			if (withEdgeGap)
				markSolid = processSolid.AutoMarkSolidWithEdgeGap;
			else
				markSolid = processSolid.AutoMarkSolid;

			// This repositions the mark solid owned by processSolid; it is not moved back
			// afterwards.
			markSolid.MoveSolid(location);
			if (CheckIntersection(processSolid.PartSolid, markSolid.Solid))
			{
				foreach (var objTooling in processSolid.ToolingSolidList)
				{
					Solid[] intersectionSolidList = Solid.Intersection(markSolid.Solid, objTooling, 0);
					if (intersectionSolidList != null && intersectionSolidList.Length > 0)
						return false;
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns true when solidB lies completely within solidA: their intersection must be a
		/// single solid, and subtracting it from solidB must leave nothing.
		/// </summary>
		private static bool CheckIntersection(Solid solidA, Solid solidB)
		{
			if (solidA == null)
				throw new ArgumentNullException("solidA");
			if (solidB == null)
				throw new ArgumentNullException("solidB");

			var intersectionSolidList = Solid.Intersection(solidA, solidB, 0);
			if (intersectionSolidList == null)
				return false;

			// Two or more intersection pieces mean solidB crosses the boundary of solidA, so the
			// result is false.
			if (intersectionSolidList.Length == 1)
			{
				var diffSolidList = Solid.Difference(solidB, intersectionSolidList[0], 0);

				return diffSolidList == null || diffSolidList.Length == 0;
			}

			return false;
		}

		#endregion

		#region Nested types

		/// <summary>
		/// Builds the candidate centre points once, in the order FindPosition should try them.
		/// Every point shares the same Y, the middle of [MinY, MaxY].
		/// </summary>
		private abstract class MarkGridBase : IGrid, IEnumerable<Point2D>
		{
			#region Fields

			/// <summary>
			/// The constructor replaces this initial list with the result of GetPoints.
			/// </summary>
			private List<Point2D> _items = new List<Point2D>();

			#endregion

			#region Properties

			public Point2D this[int index]
			{
				get { return _items[index]; }
			}

			public int Count
			{
				get { return _items.Count; }
			}

			protected double Length { get; private set; }

			protected double TextLength { get; private set; }

			protected double DefaultX { get; private set; }

			protected double MinY { get; private set; }

			protected double MaxY { get; private set; }

			protected double Step { get; private set; }

			protected double EdgeGap { get; private set; }

			#endregion

			#region Constructors

			/// <summary>
			/// Creates a new instance.
			/// </summary>
			/// <param name="length">Part length.</param>
			/// <param name="textLength">Marking length.</param>
			/// <param name="defaultX">Starting x point.</param>
			/// <param name="minY">Minimum y.</param>
			/// <param name="maxY">Maximum y.</param>
			/// <param name="step">Point step.</param>
			/// <param name="edgeGap">Edge gap.</param>
			private MarkGridBase(double length, double textLength, double defaultX, double minY, double maxY, double step,
				double edgeGap)
			{
				Length = length;
				TextLength = textLength;
				DefaultX = defaultX;
				MinY = minY;
				MaxY = maxY;
				Step = step;
				EdgeGap = edgeGap;

				// GetPoints runs from the base constructor, after every property above has been
				// assigned, so overrides may read them.
				_items = GetPoints();
			}

			#endregion

			#region Gets points

			protected abstract List<Point2D> GetPoints();

			#endregion

			#region Enumerator imp.

			/// <summary>
			/// Both enumerators hand this grid to GridEnumerator.
			/// </summary>
			public IEnumerator<Point2D> GetEnumerator()
			{
				return new GridEnumerator(this);
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return new GridEnumerator(this);
			}

			#endregion

			#region Factory method

			/// <summary>
			/// MiddleCenter, MiddleLeft and MiddleRight each map to their own grid, and any other
			/// value throws.
			/// </summary>
			public static IGrid Build(double length, double textLength, double defaultX, double minY, double maxY,
				double step, double edgeGap, MarkLocation location)
			{
				switch (location)
				{
					case MarkLocation.MiddleCenter:
						return new CenteredMarkGrid(length, textLength, defaultX, minY, maxY, step, edgeGap);
					case MarkLocation.MiddleLeft:
						return new LeftAlignedMarkGrid(length, textLength, defaultX, minY, maxY, step, edgeGap);
					case MarkLocation.MiddleRight:
						return new RightAlignedMarkGrid(length, textLength, defaultX, minY, maxY, step, edgeGap);
					default:
						throw new InvalidOperationException("Invalid MarkLocation value.");
				}
			}

			#endregion

			internal class LeftAlignedMarkGrid : MarkGridBase
			{
				/// <summary>
				/// Creates a new instance.
				/// </summary>
				/// <param name="length">Part length.</param>
				/// <param name="textLength">Marking length.</param>
				/// <param name="defaultX">Starting x point.</param>
				/// <param name="minY">Minimum y.</param>
				/// <param name="maxY">Maximum y.</param>
				/// <param name="step">Point step.</param>
				/// <param name="edgeGap">Edge gap.</param>
				public LeftAlignedMarkGrid(double length, double textLength, double defaultX, double minY, double maxY, double step,
					double edgeGap)
					: base(length, textLength, defaultX, minY, maxY, step, edgeGap)
				{
				}

				/// <summary>
				/// Walks right from DefaultX, then fills the gap between the left edge gap and
				/// DefaultX. Example: Length 1000, TextLength 100, DefaultX 200, EdgeGap 10, Step
				/// 50 gives 250, 300, ..., 900, then 60, 110, 160, 210. Step must be positive for
				/// the loops to advance.
				/// </summary>
				protected override List<Point2D> GetPoints()
				{
					double maxRightX;
					double middleY;
					List<Point2D> points;
					double y;
					double halfOfTextLength = TextLength / 2;

					double minRightX = DefaultX + halfOfTextLength;
					maxRightX = Length - EdgeGap - halfOfTextLength;
					middleY = ((MaxY - MinY) / 2) + MinY;
					points = new List<Point2D>();
					y = minRightX;
					while (y < maxRightX)
					{
						points.Add(new Point2D(y, middleY));
						y = y + Step;
					}

					// The second pass starts at the left edge gap and stops before DefaultX + half
					// the text length, where the first pass began.
					maxRightX = EdgeGap + halfOfTextLength;
					minRightX = DefaultX + halfOfTextLength;
					y = maxRightX;
					if (y < minRightX)
					{
						while (y < minRightX)
						{
							points.Add(new Point2D(y, middleY));
							y += Step;
						}
					}

					return points;
				}
			}

			internal class CenteredMarkGrid : MarkGridBase
			{
				#region Methods overrides

				/// <summary>
				/// Creates a new instance.
				/// </summary>
				/// <param name="length">Part length.</param>
				/// <param name="textLength">Marking length.</param>
				/// <param name="defaultX">Starting x point.</param>
				/// <param name="minY">Minimum y.</param>
				/// <param name="maxY">Maximum y.</param>
				/// <param name="step">Point step.</param>
				/// <param name="edgeGap">Edge gap.</param>
				public CenteredMarkGrid(double length, double textLength, double defaultX, double minY, double maxY, double step,
					double edgeGap)
					: base(length, textLength, defaultX, minY, maxY, step, edgeGap)
				{
				}

				/// <summary>
				/// Starts at the part's middle and then spreads outward in pairs, left before
				/// right, one Step further each round. Example: Length 1000, TextLength 100,
				/// EdgeGap 10, Step 100 gives 500, 400, 600, 300, 700, 200, 800, 100, 900.
				/// </summary>
				protected override List<Point2D> GetPoints()
				{
					double middleX = Length / 2;
					double halfOfTextLength = TextLength / 2;
					double minLeftX = EdgeGap + halfOfTextLength;
					double maxRightX = Length - EdgeGap - halfOfTextLength;
					double maxLeftX = middleX;
					double middleY = ((MaxY - MinY) / 2) + MinY;

					List<Point2D> points = new List<Point2D>();
					// The middle point is added without a bounds check.
					points.Add(new Point2D(maxLeftX, middleY));
					double step = Step;
					while (true)
					{
						bool added = false;

						double xMinRight = maxLeftX - step;
						if (xMinRight > minLeftX)
						{
							points.Add(new Point2D(xMinRight, middleY));
							added = true;
						}

						// to right side
						double xRight = maxLeftX + step;
						if (xRight < maxRightX)
						{
							points.Add(new Point2D(xRight, middleY));
							added = true;
						}

						// The loop stops only when neither side is within bounds, so one side can
						// keep adding points after the other has run out.
						if (!added)
							break;

						step += Step;
					}

					return points;
				}

				#endregion
			}

			internal class RightAlignedMarkGrid : MarkGridBase
			{
				#region Methods overrides

				public RightAlignedMarkGrid(double length, double textLength, double defaultX, double minY, double maxY, double step,
					double edgeGap)
					: base(length, textLength, defaultX, minY, maxY, step, edgeGap)
				{
				}

				/// <summary>
				/// Walks left from DefaultX measured from the right end down to the left edge gap,
				/// then fills the right end. Example: Length 1000, TextLength 100, DefaultX 200,
				/// EdgeGap 10, Step 50 gives 750, 700, ..., 100, then 940, 890, 840, 790.
				/// </summary>
				protected override List<Point2D> GetPoints()
				{
					double minRightX;
					double maxRightX;
					double middleY;
					List<Point2D> points;
					double x;
					double halfOfTextLength = TextLength / 2;

					minRightX = EdgeGap + halfOfTextLength;
					maxRightX = Length - DefaultX - halfOfTextLength;
					middleY = ((MaxY - MinY) / 2) + MinY;
					points = new List<Point2D>();
					x = maxRightX;
					while (x >= minRightX)
					{
						points.Add(new Point2D(x, middleY));
						x = x - Step;
					}

					// The second pass runs from the right edge gap down to just above the first
					// pass's starting point; that starting point is excluded, so it is not
					// repeated.
					maxRightX = Length - EdgeGap - halfOfTextLength;
					minRightX = Length - DefaultX - halfOfTextLength;
					x = maxRightX;
					if (x > minRightX)
					{
						while (x > minRightX)
						{
							points.Add(new Point2D(x, middleY));
							x -= Step;
						}
					}

					return points;
				}

				#endregion
			}
		}

		#endregion
	}
}
