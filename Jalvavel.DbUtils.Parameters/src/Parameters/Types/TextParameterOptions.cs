/*
 * Text length limit, defaulting to int.MaxValue, and a multi-line flag.
 */
namespace Jalvavel.DbUtils.Parameters.Types;

public class TextParameterOptions: IParameterOptions
{
    #region Public Properties

    public int MaxLength { get; set; } = 2147483647;
    public bool IsMultiLine { get; set; }

    #endregion
}
