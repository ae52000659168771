using System;

namespace ValvoNia.Base.Extensions
{
    // A member of another version that NormeLin.Plm's Part_Row.BuildCamForTToI_Macro reads a column value with; nothing in the tree shows
    // its body.
    public static partial class ObjectExtensions
    {
        public static string ToString_NullMax(this object value)
        {
            throw new NotSupportedException("ObjectExtensions.ToString_NullMax: its body did not come with the commit");
        }

        // Called by Jalvavel.Solrozo.Base's Palletizing: whether the value is one of the values given.
        public static bool AreIn<T>(this T value, params T[] values)
        {
            return Array.IndexOf(values, value) >= 0;
        }
    }
}
