/*
 * An integer parameter checked against optional inclusive bounds in its options.
 */
namespace Jalvavel.DbUtils.Parameters.Types;

public class IntParameter : BaseParameter<int, IntParameterOptions>
{
    #region Public Constructors

    public IntParameter(string name, string description, bool enabled, string comment, object parentEnableValue = null)
        : base(ParameterType.Int, name, description, enabled, comment, parentEnableValue) { }

    #endregion

    #region Public Methods

    public override bool Validate()
    {
        if (!base.Validate())
            return false;

        // Lifted comparisons with a null bound are false, so that side is open: with Minimum 1 and
        // Maximum null, 1000 passes but 0 fails.
        if (Value < Options.MinimumValue || Value > Options.MaximumValue)
            return false;

        return true;
    }

    #endregion
}
