using GarteVia.Core.Messaging;
using System;
using System.Collections.Generic;

namespace GarteVia.Core.SqlData.Dto;

/// <summary>
/// DTO for additional properties
/// </summary>
/// <typeparam name="TEnum">Type of additional properties</typeparam>
public class AdditionalPropertiesDto<TEnum> : Dictionary<TEnum, object> where TEnum : Enum
{
    /// <summary>
    /// Runs once per closed enum type, on first use of that type.
    /// </summary>
    static AdditionalPropertiesDto()
    {
        // Any enum not backed by int, such as a byte or long enum, fails here before a dictionary
        // can be built.
        if (Enum.GetUnderlyingType(typeof(TEnum)) != typeof(int))
            throw new InvalidOperationException($"Enum type '{typeof(TEnum).Name}' must have an underlying type of 'int'.");
    }
}
