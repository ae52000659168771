/*
 * Folder length limit; the default of int.MaxValue leaves length effectively unlimited.
 */
namespace Jalvavel.DbUtils.Parameters.Types;

public class FolderParameterOptions : IParameterOptions
{
    public int MaxLength { get; set; } = 2147483647;
}
