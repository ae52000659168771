using System;

namespace ValvoNia.Base.Profile
{
	// The piece of ProfileHelper that builds now (ProfileHelper.cs waits for ProfileDescription and
	// ProfileDimDescriptionList). When ProfileHelper.cs joins the build, mark it partial and drop its
	// copy of this method.
	public static partial class ProfileHelper
	{
		/// <summary>
		/// The legs are equal when they differ by at most 0.01 in absolute terms. In that case
		/// webIsHighest is null. Otherwise it tells whether h is the larger leg. For example, h=100
		/// and b=100.005 return true with null; h=100 and b=90 return false with true.
		/// </summary>
		public static bool IsEqualAngle(double h, double b, out bool? webIsHighest)
		{
			if (Math.Abs(h - b) > 0.01)
			{
				webIsHighest = (h > b);
				return false;
			}
			webIsHighest = null;
			return true;
		}
	}
}
