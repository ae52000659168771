/*
 * A string parameter for a password, limited in length by its options.
 */
namespace Jalvavel.DbUtils.Parameters.Types;


public class PasswordParameter : BaseParameter<string, PasswordParameterOptions>
{
    #region Public Constructors

    public PasswordParameter(string name, string description, bool enabled, string comment, object parentEnableValue = null)
        : base(ParameterType.Password, name, description, enabled, comment, parentEnableValue) { }

    #endregion

    #region Public Methods

    public override bool Validate()
    {
        if (!base.Validate())
            return false;

        // A null Value passes; a non-null one fails only when it is longer than MaxLength, for
        // example 9 characters against a MaxLength of 8.
        if (Value != null)
            if (Value.Length > Options.MaxLength)
                return false;

        return true;
    }

    #endregion
}
