using System;

namespace ValvoNia.Base.Extensions
{
    using Enums;

    public static partial class ProfileCategoryExtensions
    {
        /// <summary>
        /// The category's sub-group, which 178's SetPlateOffcut writes as one character to a Z/ISIS plate's "Z Axis Index" field;
        /// the extension of another version. No piece holds it and nothing shows which sub-group a category falls in, so it throws.
        /// </summary>
        public static Profile_Category GetSubGroupType(this Profile_Category category)
        {
            throw new NotSupportedException("Profile_Category.GetSubGroupType: no piece holds the categories' sub-groups.");
        }
    }
}
