namespace Jalvavel.Common
{
    using System;

    /// <summary>
    /// The string value of an enum member (in no part; written from the DXF import's ImportHelper, its only caller): the
    /// value of the member's StringValueAttribute, none (null) where the member has none.
    /// </summary>
    public static class StringEnum
    {
        public static string GetStringValue(Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attributes = field == null ? null : (StringValueAttribute[])field.GetCustomAttributes(typeof(StringValueAttribute), false);
            return attributes != null && attributes.Length > 0 ? attributes[0].Value : null;
        }
    }

    /// <summary>The string an enum member stands for, read by StringEnum.GetStringValue.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class StringValueAttribute : Attribute
    {
        public StringValueAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
