/*
 * A true/false parameter with no extra options; it adds no validation, so any value passes
 * Validate.
 */
namespace Jalvavel.DbUtils.Parameters.Types;

public class BoolParameter: BaseParameter<bool, DefaultParameterOptions>
{
    #region Public Constructors

    public BoolParameter(string name, string description, bool enabled, string comment, object parentEnableValue = null)
        : base(ParameterType.Bool, name, description, enabled, comment, parentEnableValue) { }

    #endregion
}
