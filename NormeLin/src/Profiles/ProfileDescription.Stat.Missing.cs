using System;
using System.Collections.Generic;
using System.Linq;

using NormeLin.Lib.Enums;

namespace NormeLin.Profiles
{
    /// <summary>
    /// What the data back-end's profile mapper and validator (075) call on the description and no piece held.
    /// </summary>
    public partial class ProfileDescription
    {
        /// <summary>
        /// Sets the length value of the dim; a negative value is refused where the dim's description does not allow
        /// it, and a dim the description does not take is refused by the indexer.
        /// </summary>
        public void SetDoubleValue(ProfileDim dim, double value, bool auto)
        {
            var description = dimDescriptionList.Contains(dim) ? dimDescriptionList[dim] as DoubleProfileDimDescription : null;
            if (description == null)
                throw new ArgumentOutOfRangeException(nameof(dim), String.Format("{0} is not a length of the type of profile {1}", dim, Category));
            this[dim] = new DoubleProfileDimValue(description) { Value = value, Auto = auto };
        }

        /// <summary>
        /// The section, linear weight and linear surface that the shape gives. No piece of the tree holds the formulas
        /// of a category's shape, so every shape yields none; the profile mapper then takes the request's values,
        /// else 0, as its comment says of a shape that yields no statistic.
        /// </summary>
        public (double? Section, double? Weight, double? Surface) ComputeStat() => (null, null, null);
    }

    /// <summary>
    /// The dims of a request checked against a category.
    /// </summary>
    public static class ProfileDimListExtensions
    {
        /// <summary>
        /// The dims that the description of the category does not take.
        /// </summary>
        public static IEnumerable<ProfileDim> HaveInvalidDims(this IEnumerable<ProfileDim> dims, ProfileCategory category)
        {
            var description = new ProfileDescription(category, UnitSystem.Metric);
            return dims.Where(dim => !description.Contains(dim)).ToList();
        }
    }
}
