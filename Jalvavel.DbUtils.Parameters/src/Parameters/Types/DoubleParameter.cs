/*
 * A floating-point parameter checked against optional bounds in its options.
 */
namespace Jalvavel.DbUtils.Parameters.Types;

public class DoubleParameter: BaseParameter<double, DoubleParameterOptions>
{
    #region Public Constructors

    public DoubleParameter(
        string name, string description, bool enabled, string comment, object parentEnableValue = null
    )
        : base(ParameterType.Double, name, description, enabled, comment, parentEnableValue) { }

    #endregion

    #region Public Methods

    public override bool Validate()
    {
        if (!base.Validate())
            return false;

        // A null bound compares false, so it imposes no limit: with Minimum null and Maximum 10, a
        // Value of 12 fails and a Value of -5 passes.
        if (Value < Options.MinimumValue || Value > Options.MaximumValue)
            return false;

        return true;
    }

    #endregion
}
