/*
 * A parameter whose value is an array of choice keys, with options that list the available
 * choices.
 */
namespace Jalvavel.DbUtils.Parameters.Types;

public class ChoiceListParameter: BaseParameter<int[], ChoiceListParameterOptions>
{
    #region Public Constructors

    public ChoiceListParameter(
        string name, string description, bool enabled, string comment, object parentEnableValue = null
    )
        : base(ParameterType.ChoiceList, name, description, enabled, comment, parentEnableValue) { }

    #endregion

    #region Public Methods

    /// <summary>
    /// Single-choice mode unwraps the first key: a Value of { 4 } yields 4, and a null Value yields
    /// null. Multiple mode returns the whole array.
    /// </summary>
    public override object GetValue()
    {
        if (Options.Multiple == false)
        {
            if (base.GetValue() is not int[] val)
                return null;

            return val[0];
        }

        return base.GetValue();
    }

    #endregion
}
