/*
 * Splits two lists of technical parameter sets into items found in both and items found in only
 * one. Compare must run before Differences or Equalities are read, because they stay null until
 * then. With insertDummies, Compare also adds items to the stored lists themselves. Sort orders
 * each list in place, apart from Compare.
 */
using Jalvavel.Solrozo.Base.Model;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Solrozo.Base.Helpers
{
	public class GenericTechnoParamsListComparer
	{
		private GenericTechnoParamsList list1;
		private GenericTechnoParamsList list2;

		private List<GenericTechnoParams> differences;
		private List<GenericTechnoParams> equalities;

		public List<GenericTechnoParams> Differences => differences;
		public List<GenericTechnoParams> Equalities => equalities;

		public GenericTechnoParamsList TechnoParamsList1 => list1;
		public GenericTechnoParamsList TechnoParamsList2 => list2;

		public GenericTechnoParamsListComparer(GenericTechnoParamsList technoParamsList1, GenericTechnoParamsList technoParamsList2)
		{
			list1 = technoParamsList1;
			list2 = technoParamsList2;
		}

		public void Compare(bool insertDummies = false)
		{
			// Except and Intersect match items through the element type's own equality and yield
			// each match only once, so duplicates collapse. Both queries are deferred and run
			// again each time they are enumerated.
			var onlyInFirst = list1.Except(list2);
			var onlyInSecond = list2.Except(list1);
			equalities = list2.Intersect(list1).ToList();
			// technoparams in both lists and different are actually differences
			differences = onlyInFirst.Concat(onlyInSecond).ToList();

			// Each list gets a dummy copy of every item found only in the other, carrying the same
			// parameter values with State set to Dummy, so the caller's lists change.
			if (insertDummies)
			{
				// add dummies
				foreach (var t in onlyInFirst)
					list2.Add(new GenericTechnoParams { CommonCut = t.CommonCut, DefaultGap = t.DefaultGap, EdgeGapBottom = t.EdgeGapBottom, EdgeGapLeft = t.EdgeGapLeft, EdgeGapRight = t.EdgeGapRight, EdgeGapTop = t.EdgeGapTop, SkeletonGap = t.SkeletonGap, MaterialCode = t.MaterialCode, Thickness = t.Thickness, State = ItemState.Dummy });
				foreach (var t in onlyInSecond)
					list1.Add(new GenericTechnoParams { CommonCut = t.CommonCut, DefaultGap = t.DefaultGap, EdgeGapBottom = t.EdgeGapBottom, EdgeGapLeft = t.EdgeGapLeft, EdgeGapRight = t.EdgeGapRight, EdgeGapTop = t.EdgeGapTop, SkeletonGap = t.SkeletonGap, MaterialCode = t.MaterialCode, Thickness = t.Thickness, State = ItemState.Dummy });
			}
		}

		public void Sort()
		{
			list1.Sort();
			list2.Sort();
		}
	}
}
