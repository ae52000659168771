/*
 * A date-and-time parameter whose Value is nullable, so it can be left unset; it adds no options
 * or validation.
 */
namespace Jalvavel.DbUtils.Parameters.Types;

using System;

public class DateTimeParameter: BaseParameter<DateTime?, DefaultParameterOptions>
{
    #region Public Constructors

    public DateTimeParameter(
        string name, string description, bool enabled, string comment, object parentEnableValue = null
    )
        : base(ParameterType.DateTime, name, description, enabled, comment, parentEnableValue) { }

    #endregion
}
