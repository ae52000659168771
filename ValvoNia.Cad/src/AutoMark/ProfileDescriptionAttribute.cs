/*
 * Marks a ProfileType field with either one Face or one Category, leaving the other null. A field
 * may carry several instances, and the extension class's static constructor reads them to build
 * its face sets and category map.
 */
using ValvoNia.Base.Enums;
using System;

namespace ValvoNia.Cad.AutoMark
{
    [AttributeUsage(System.AttributeTargets.Field, AllowMultiple = true)]
    public class ProfileDescriptionAttribute : Attribute
    {
        public Face? Face { get; private set; }
        public Profile_Category? Category { get; private set; }

        public ProfileDescriptionAttribute(Face face)
        {
            Face = face;
            Category = null;
        }

        public ProfileDescriptionAttribute(Profile_Category category)
        {
            Face = null;
            Category = category;
        }
    }
}
