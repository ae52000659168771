/*
 * Type converters that turn values into display text for designers such as property grids.
 * SpEnumConverter maps each enum member to the translation of the keyword in its
 * TradKeyWordAttribute, or to the member name when that attribute is absent. It reverses the
 * mapping by comparing the incoming text with each member's current translation. The integer and
 * double converters keep their base formatting, except that null shows as the translated
 * "<undefined>" text.
 */
#region Imports
using Core = ValvoNia;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using ValvoNia.Base.Attributes;
using ValvoNia.Base;
#endregion Imports
namespace ElnoRa
{
    #region SpEnumConverter
    public class SpEnumConverter : EnumConverter
    {
        #region Constructors
        public SpEnumConverter(Type type) : base(type)
        {
            // The enum type is kept so that both conversion directions can reflect over its
            // fields.
            _type = type;
        }
        #endregion Constructors
        #region Methods
        #region Method CanConvertTo
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            // Only string is offered as a target, so designers never ask for other
            // representations.
            return destType == typeof(string);
        }
        #endregion Method CanConvertTo
        #region Method ConvertTo
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (value != null)
            {
                // Finds the field whose name matches the value, then reads that field's attribute;
                // a member carrying a keyword attribute is shown as Traduction.TradWord of that
                // keyword.
                TradKeyWordAttribute attribute = (TradKeyWordAttribute)Attribute.GetCustomAttribute(_type.GetField(Enum.GetName(_type, value)), typeof(TradKeyWordAttribute));
                if (attribute != null)
                    return Traduction.TradWord(attribute.Keyword);
                else
                    return value.ToString();
            }
            else
                return Core.Base.Traduction.TradWord("<undefined>");
        }
        #endregion Method ConvertTo
        #region Method CanConvertFrom
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        {
            return srcType == typeof(string);
        }
        #endregion Method CanConvertFrom
        #region Method ConvertFrom
        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            FieldInfo[] fieldInfoArray = _type.GetFields();
            // Scans the fields in order and returns the first one whose translated keyword equals
            // the text exactly, so the result depends on the active translation and on letter
            // case.
            for (int i = 0; i < fieldInfoArray.Length; i++)
            {
                FieldInfo fieldInfo = fieldInfoArray[i];
                TradKeyWordAttribute attribute = (TradKeyWordAttribute)Attribute.GetCustomAttribute(fieldInfo, typeof(TradKeyWordAttribute));
                if (attribute != null &&
                    (string)value == Traduction.TradWord(attribute.Keyword))
                    return Enum.Parse(_type, fieldInfo.Name);
            }
            // Text that matches no translation is parsed as a member name, and Enum.Parse throws
            // if it names no member.
            return Enum.Parse(_type, (string)value);
        }
        #endregion Method ConvertFrom
        #endregion Methods
        #region Variables
        private Type _type;
        #endregion Variables
    }
    #endregion SpEnumConverter
    #region SpIntConverter
    public class SpIntConverter : System.ComponentModel.Int32Converter
    {
        public SpIntConverter(Type type)
        {

        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            // Non-null values keep the standard Int32 formatting; only null is replaced by the
            // translated placeholder.
            if (value != null)
                return base.ConvertTo(context, culture, value, destType);
            else
                return Core.Base.Traduction.TradWord("<undefined>");
        }
    }
    #endregion  SpIntConverter
    #region SpIDoubleConverter
    public class SpDoubleConverter : System.ComponentModel.DoubleConverter
    {
        public SpDoubleConverter(Type type)
        {

        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            // Non-null values keep the standard double formatting, so culture and number format
            // follow the base converter.
            if (value != null)
                return base.ConvertTo(context, culture, value, destType);
            else
                return Core.Base.Traduction.TradWord("<undefined>");
        }
    }
    #endregion  SpIDoubleConverter
}
