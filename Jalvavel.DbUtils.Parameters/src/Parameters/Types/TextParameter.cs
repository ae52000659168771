/*
 * A text parameter limited in length by its options.
 */
namespace Jalvavel.DbUtils.Parameters.Types;


public class TextParameter : BaseParameter<string, TextParameterOptions>
{
    #region Public Constructors

    public TextParameter(string name, string description, bool enabled, string comment, object parentEnableValue = null)
        : base(ParameterType.Text, name, description, enabled, comment, parentEnableValue) { }

    #endregion

    #region Public Methods

    public override bool Validate()
    {
        if (!base.Validate())
            return false;

        // A null Value passes; with the default MaxLength of int.MaxValue any string passes, since
        // no string length can exceed it.
        if (Value != null)
            if (Value.Length > Options.MaxLength)
                return false;

        return true;
    }

    #endregion
}
