/*
 * A string parameter for a folder, limited in length by its options.
 */
namespace Jalvavel.DbUtils.Parameters.Types;

public class FolderParameter: BaseParameter<string, FolderParameterOptions>
{
    #region Public Constructors

    public FolderParameter(
        string name, string description, bool enabled, string comment, object parentEnableValue = null
    )
        : base(ParameterType.Folder, name, description, enabled, comment, parentEnableValue) { }

    #endregion

    #region Public Methods

    public override bool Validate()
    {
        if (!base.Validate())
            return false;

        // A null Value skips the length check and passes; otherwise Value.Length must not exceed
        // MaxLength, so a length equal to it passes.
        if (Value != null)
            if (Value.Length > Options.MaxLength)
                return false;

        return true;
    }

    #endregion
}
