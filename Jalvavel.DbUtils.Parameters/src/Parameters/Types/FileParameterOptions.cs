/*
 * A length limit defaulting to int.MaxValue, and a file dialog filter that allows all files.
 */
namespace Jalvavel.DbUtils.Parameters.Types;

public class FileParameterOptions: IParameterOptions
{
    #region Public Properties

    public int MaxLength { get; set; } = 2147483647;
    public string Filter { get; set; } = "All files (*.*)|*.*";

    #endregion
}
