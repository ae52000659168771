/*
 * Measurement system, either metric at 0 or imperial at 1.
 */
namespace ZalneBex.Default.Enums;

public enum UnitSystemEntity
{
    Metric = 0,
    Imperial = 1
}
