/*
 * Empty base class; BaseParameter requires its TOption to derive from it.
 */
namespace Jalvavel.DbUtils.Parameters;

public class IParameterOptions
{
}
