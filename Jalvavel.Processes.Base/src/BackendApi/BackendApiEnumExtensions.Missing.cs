using System;

namespace Jalvavel.Processes.Base.BackendApi
{
    // The enum-to-query-text conversion that the generated clients call (StockManagementApiClient: stockArticleExpandMode?.ConvertToString());
    // no part holds it: written after the generated clients' own ConvertToString, which sends an enum as its EnumMember
    // value, else as its number.
    public static class BackendApiEnumExtensions
    {
        public static string ConvertToString(this Enum value)
        {
            var name = Enum.GetName(value.GetType(), value);
            var field = name == null ? null : value.GetType().GetField(name);
            if (field != null && Attribute.GetCustomAttribute(field, typeof(System.Runtime.Serialization.EnumMemberAttribute)) is System.Runtime.Serialization.EnumMemberAttribute attribute)
                return attribute.Value ?? name;

            return Convert.ToString(Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
