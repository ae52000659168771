namespace Jalvavel.DbUtils.Parameters;

using System;
using System.Collections;
using System.Globalization;

// Written for the build: the constructor every parameter type calls and IParameter.SetValue, which no part held.
public abstract partial class BaseParameter<TValue, TOption>
{
    protected BaseParameter(ParameterType type, string name, string description, bool enabled, string comment, object parentEnableValue = null)
    {
        Type = type;
        Name = name;
        Description = description;
        Enabled = enabled;
        Comment = comment;
        this.parentEnableValue = parentEnableValue;
        SubParameters = new List<IParameter>();
        Options = new TOption();
    }

    /// <summary>
    /// Sets Value from a plain value (as read from JSON: number, text, bool, array or null), converted to TValue;
    /// a value that does not convert throws.
    /// </summary>
    public virtual void SetValue(object value)
    {
        Value = (TValue)ConvertTo(value, typeof(TValue));
    }

    private static object ConvertTo(object value, Type targetType)
    {
        if (value == null)
            return targetType.IsValueType && Nullable.GetUnderlyingType(targetType) == null ? Activator.CreateInstance(targetType) : null;
        if (targetType.IsInstanceOfType(value))
            return value;
        var type = Nullable.GetUnderlyingType(targetType) ?? targetType;
        if (type.IsArray)
        {
            var elementType = type.GetElementType();
            var items = value is IEnumerable list && value is not string ? list.Cast<object>().ToList() : new List<object> { value };
            var array = Array.CreateInstance(elementType, items.Count);
            for (var i = 0; i < items.Count; i++)
                array.SetValue(ConvertTo(items[i], elementType), i);
            return array;
        }
        return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }
}
