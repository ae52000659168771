/*
 * Orders the curves of a 2D path into one connected chain. Sort seeds the chain with the first
 * curve and repeatedly asks FindNextCurve for a curve whose endpoint touches the one it last
 * placed. It appends a clone of that curve, reversed when FindNextCurve says so. Once every curve
 * is placed, the new list replaces the inherited curves list. FindNextCurve chooses which
 * endpoints to pair, and the reverse flag, from whether each curve is a segment or an arc. Paths
 * already closed are not reordered.
 */
#region using
using System.Collections.Generic;
#endregion

namespace ValvoNia.Cad.Geometry.Geometry2D
{
	public class SortedPath2D : Path2D
	{
		#region Constructors
		public SortedPath2D() : base()
		{
		}

		public SortedPath2D(bool isOpened = false) : base(isOpened)
		{
		}

		public SortedPath2D(IEnumerable<ICurve2D> curveList, bool isOpened = false) : base(curveList, isOpened)
		{
		}

		public SortedPath2D(ICurve2D[] curveList, bool isOpened = false) : base(curveList, isOpened)
		{
		}

		public SortedPath2D(ICurve2D curve, bool isOpened = false) : base(curve, isOpened)
		{
		}

		/// <summary>
		/// Takes only the open flag and a clone of each non-null curve, so null entries are dropped
		/// and Curves.Count can be smaller than the source's.
		/// </summary>
		public SortedPath2D(Path2D path) : base(path.IsOpened)
		{
			ICurve2D path1 = null;
			if (path.Curves == null || path.Curves.Count <= 0)
			{
				return;
			}
			for (int i = 0; i < path.Curves.Count; i++)
			{
				path1 = path.Curves[i];
				if (path1 != null)
				{
					curves.Add((ICurve2D)path1.Clone());
				}
			}
		}
		#endregion

		#region Methodes
		/// <summary>
		/// Returns true when the path is empty, already closed at a fixed 0.000001 tolerance (not
		/// precision), or fully chained; returns false on a dead end, leaving curves unchanged.
		/// </summary>
		public override bool Sort(double precision = 0.000001)
		{
			if (!IsClosed(0.000001))
			{
				// Keyed by curve index: whether the curve is placed, and whether it was placed
				// reversed.
				var alreadySortedCurves = new Dictionary<int, bool>();
				var reversed = new Dictionary<int, bool>();
				List<ICurve2D> sortedCurves = new List<ICurve2D>();
				if (curves.Count <= 0)
				{
					return true;
				}

				for (int i = 0; i < curves.Count; i++)
				{
					alreadySortedCurves.Add(i, false);
					reversed.Add(i, false);
				}

				ICurve2D currentCurve = (ICurve2D)curves[0].Clone();
				sortedCurves.Add(currentCurve);
				alreadySortedCurves[0] = true;
				bool sort = true;
				// f0 is the curve the chain currently ends on, n the exclusive lower bound of the
				// candidate search, f1 the found candidate.
				int f0 = 0;
				int f1 = -1;
				bool nrev = false;
				int n = 0;
				int compteurListparcouru = 1;
				bool rev = false;
				while (sort)
				{
					// FindNextCurve assigns this flag only when it finds a curve, so on failure it
					// keeps its previous value.
					nrev = reversed[f0];
					sort = FindNextCurve(f0, n, out f1, ref nrev, precision);
					if (sort)
					{
						rev = true;
						while (sort)
						{
							// Example: f0=2 and candidate 1 is already placed; n becomes 1 and the
							// search resumes at indices above 1.
							if (!alreadySortedCurves[f1])
							{
								ICurve2D curvetoadd = (ICurve2D)curves[f1].Clone();
								if (nrev)
								{
									// A reversed arc is also forced to clockwise orientation.
									curvetoadd.Reverse();
									if (curvetoadd is Arc2D)
									{
										((Arc2D)curvetoadd).SetArcOrientationMethod(ArcOrientation.CW);
									}

									reversed[f1] = nrev;
								}

								sortedCurves.Add(curvetoadd);
								compteurListparcouru++;
								alreadySortedCurves[f1] = true;
								sort = false;
							}
							else
							{
								n = f1;
								f1 = -1;
								sort = FindNextCurve(f0, n, out f1, ref nrev, precision);
								if (!sort)
								{
									return false;
								}
							}
						}
					}

					// More curves remain, so the chain continues from the curve just found; with
					// no link found, f1 is -1 and sorting fails.
					if (compteurListparcouru < curves.Count)
					{
						// need to fill the missing curve in order to have a path
						if (rev && f1 >= 0)
						{
							f0 = f1;
							f1 = -1;
						}
						else
						{
							return false;
						}

						// Searching again from 0 skips index 0, which is always the seed and
						// already placed.
						n = 0;
						sort = true;
					}
				}

				curves = new List<ICurve2D>(sortedCurves);
				// rev stays false when no link was ever found. Example: a single open curve has no
				// candidate above index 0, so the count 1 equals Count, the loop ends, the list is
				// replaced by its clone and false is returned.
				if (!rev)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Find a curve which connects to the curve at index 'curveIndex', searching only after index 'startIndex'.
		/// </summary>
		/// <param name="curveIndex"> current curve index </param>
		/// <param name="startIndex"> index after which the search starts </param>
		/// <param name="others"> index of the connected curve, else -1 </param>
		/// <param name="reverse"> true if the connected curve has to be reversed </param>
		/// <returns> true if a connected curve was found </returns>
		private bool FindNextCurve(int curveIndex, int startIndex, out int others, ref bool reverse, double precision = 0.01)
		{
			others = -1;
			ICurve2D curv = null;
			var baseCurve = curves[curveIndex];
			// Only indices above startIndex, other than the base curve, are candidates; the first
			// match returned wins.
			for (int i = 0; i < curves.Count; i++)
			{
				if (i > startIndex && i != curveIndex)
				{
					curv = (ICurve2D)curves[i].Clone();
					// A candidate whose start touches either end of the base segment is kept as
					// is; one whose end touches either end is flagged for reversal.
					if (baseCurve is Segment2D && curv is Segment2D)
					{
						if (((Segment2D)curv).StartPoint.Equals(baseCurve.EndPoint, precision))
						{
							others = i;
							reverse = false;
							return true;
						}
						if (((Segment2D)curv).EndPoint.Equals(baseCurve.EndPoint, precision))
						{
							reverse = true;
							others = i;
							return true;
						}
						if (((Segment2D)curv).StartPoint.Equals(baseCurve.StartPoint, precision))
						{
							others = i;
							reverse = false;
							return true;
						}
						if (((Segment2D)curv).EndPoint.Equals(baseCurve.StartPoint, precision))
						{
							reverse = true;
							others = i;
							return true;
						}
					}
					if (baseCurve is Arc2D && curv is Arc2D)
					{
						Arc2D current = (Arc2D)baseCurve, other = (Arc2D)curv;
						// Arcs whose IsTrigo results differ are never linked.
						if (current.IsTrigo() != other.IsTrigo())
						{
							continue;
						}

						// When only arcs are present, start-to-start keeps orientation and
						// end-to-end reverses.
						if (ContainArcsOnly())
						{
							if (((Arc2D)curv).StartPoint.Equals(current.EndPoint, precision))
							{
								others = i;
								reverse = false;
								return true;
							}
							if (current.StartPoint.Equals(((Arc2D)curv).StartPoint, precision))
							{
								others = i;
								reverse = false;
								return true;
							}
							if (current.EndPoint.Equals(((Arc2D)curv).EndPoint, precision))
							{
								others = i;
								reverse = true;
								return true;
							}
							if (current.EndPoint.Equals(((Arc2D)curv).StartPoint, precision))
							{
								others = i;
								reverse = true;
								return true;
							}
						}
						else
						{
							// In mixed paths a candidate's start touching the base end or start
							// keeps orientation, while its end touching the base start or end
							// reverses it.
							if (((Arc2D)curv).StartPoint.Equals(current.EndPoint, precision))
							{
								others = i;
								reverse = false;
								return true;
							}
							if (current.StartPoint.Equals(((Arc2D)curv).EndPoint, precision))
							{
								others = i;
								reverse = true;
								return true;
							}
							if (current.StartPoint.Equals(((Arc2D)curv).StartPoint, precision))
							{
								others = i;
								reverse = false;
								return true;
							}
							if (current.EndPoint.Equals(((Arc2D)curv).EndPoint, precision))
							{
								others = i;
								reverse = true;
								return true;
							}
						}
					}
					// A segment followed by an arc pairs ends the same way as two segments.
					if (baseCurve is Segment2D && curv is Arc2D)
					{
						if (((Arc2D)curv).StartPoint.Equals(baseCurve.EndPoint, precision))
						{
							others = i;
							reverse = false;
							return true;
						}
						if (((Arc2D)curv).StartPoint.Equals(baseCurve.StartPoint, precision))
						{
							others = i;
							reverse = false;
							return true;
						}
						if (((Arc2D)curv).EndPoint.Equals(baseCurve.EndPoint, precision))
						{
							others = i;
							reverse = true;
							return true;
						}
						if (((Arc2D)curv).EndPoint.Equals(baseCurve.StartPoint, precision))
						{
							others = i;
							reverse = true;
							return true;
						}
					}
					if (baseCurve is Arc2D && curv is Segment2D)
					{
						if (((Segment2D)curv).StartPoint.Equals(baseCurve.EndPoint, precision))
						{
							others = i;
							reverse = false;
							return true;
						}
						if (((Segment2D)curv).StartPoint.Equals(baseCurve.StartPoint, precision))
						{
							others = i;
							reverse = false;
							return true;
						}
						if (((Segment2D)curv).EndPoint.Equals(baseCurve.EndPoint, precision))
						{
							others = i;
							reverse = true;
							return true;
						}
						if (((Segment2D)curv).EndPoint.Equals(baseCurve.StartPoint, precision))
						{
							others = i;
							reverse = true;
							return true;
						}
					}
				}
			}
			// No candidate above startIndex touches the base curve; others stays -1.
			return false;
		}
		#endregion
	}
}
