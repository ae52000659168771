using System;
using System.Collections.Generic;
using System.Linq;

using NormeLin.Lib.Enums;

namespace NormeLin.Profiles
{
    /// <summary>
    /// What Profile and the profile mappers of the data back-end call on the description and no piece held.
    /// </summary>
    public partial class ProfileDescription
    {
        /// <summary>
        /// The description of a profile of the category in the unit system. No piece of the tree tells which dims a
        /// category of NormeLin.Lib takes (ProfileHelper.GetDimList is written against another category list), so the
        /// description takes every dim the profile table has a column for: the lengths as doubles, the geometry and
        /// the image as byte arrays.
        /// </summary>
        public ProfileDescription(ProfileCategory category, UnitSystem unit)
        {
            Category = category;
            Unit = unit;
            dimDescriptionList = new ProfileDimDescriptionList();
            foreach (ProfileDim dim in Enum.GetValues(typeof(ProfileDim)))
                if (dim != ProfileDim.Invalid)
                dimDescriptionList.Add(dim == ProfileDim.Geometry || dim == ProfileDim.Image
                    ? new ByteArrayProfileDimDescription(dim)
                    : new DoubleProfileDimDescription(dim));
            valueDic = new Dictionary<ProfileDim, IProfileDimValue>();
        }

        /// <summary>
        /// The dims that hold a length value, with their values.
        /// </summary>
        public IReadOnlyDictionary<ProfileDim, DoubleProfileDimValue> PropertyDimDictionary
            => valueDic.Where(pair => pair.Value is DoubleProfileDimValue)
                .ToDictionary(pair => pair.Key, pair => (DoubleProfileDimValue)pair.Value);

        /// <summary>
        /// The value set for the dim, or null where none is set.
        /// </summary>
        public IProfileDimValue GetValue(ProfileDim dim)
            => valueDic.TryGetValue(dim, out var value) ? value : null;
    }
}
