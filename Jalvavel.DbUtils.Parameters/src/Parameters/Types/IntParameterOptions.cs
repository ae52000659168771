/*
 * Optional inclusive bounds; a null on either side leaves that side unbounded.
 */
namespace Jalvavel.DbUtils.Parameters.Types;

public class IntParameterOptions : IParameterOptions
{
    public int? MinimumValue { get; set; }
    public int? MaximumValue { get; set; }
}
