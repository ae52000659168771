using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;

namespace ValvoNia.Base.Profile
{
	/// <summary>
	/// Written here: no part held it. The dimensions a profile category accepts (ProfileHelper.GetDimList)
	/// with one value each: a boxed double, or a byte[] for GEO and IMG. A dimension not yet given
	/// reads as null.
	/// </summary>
	public class ProfileDescription
	{
		private readonly ProfileDimDescriptionList dimDescriptionList;

		private readonly Dictionary<ProfileDim, object> valueDic = new Dictionary<ProfileDim, object>();

		public ProfileDescription(Profile_Category category, Unite unit)
		{
			Category = category;
			Unit = unit;
			dimDescriptionList = ProfileHelper.GetDimList(category);
		}

		public Profile_Category Category { get; }

		public Unite Unit { get; }

		/// <summary>
		/// Every dimension of the category, in the order of GetDimList.
		/// </summary>
		public ProfileDim[] Dims => dimDescriptionList.Select(d => d.Dim).ToArray();

		/// <summary>
		/// Setting a dimension the category does not accept throws ArgumentOutOfRangeException.
		/// </summary>
		public object this[ProfileDim dim]
		{
			get
			{
				return valueDic.TryGetValue(dim, out object value) ? value : null;
			}
			set
			{
				if (!dimDescriptionList.Contains(dim))
					throw new ArgumentOutOfRangeException("dim", String.Format("{0} is not available for the type of profile {1}", dim, Category));
				valueDic[dim] = value;
			}
		}

		public bool Contains(ProfileDim dim)
		{
			return dimDescriptionList.Contains(dim);
		}

		public bool CanBeImport(ProfileDim dim)
		{
			return dimDescriptionList[dim].CanBeImport;
		}
	}
}
