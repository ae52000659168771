/*
 * A string parameter for a file, limited in length by its options.
 */
namespace Jalvavel.DbUtils.Parameters.Types;

public class FileParameter: BaseParameter<string, FileParameterOptions>
{
    #region Public Constructors

    public FileParameter(string name, string description, bool enabled, string comment, object parentEnableValue = null)
        : base(ParameterType.File, name, description, enabled, comment, parentEnableValue) { }

    #endregion

    #region Public Methods

    public override bool Validate()
    {
        if (!base.Validate())
            return false;

        // A null Value passes; otherwise a string longer than MaxLength fails, for example 300
        // characters against a MaxLength of 255.
        if (Value != null)
            if (Value.Length > Options.MaxLength)
                return false;

        return true;
    }

    #endregion
}
