/*
 * Empty options type for parameters that need no extra settings.
 */
namespace Jalvavel.DbUtils.Parameters;

public class DefaultParameterOptions : IParameterOptions
{
}
