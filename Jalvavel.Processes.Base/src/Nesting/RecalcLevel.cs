/*
 * Enumerates three recalculation levels: None is zero, Low is one and High is two.
 */
namespace Jalvavel.Processes.Base.Nesting;

public enum RecalcLevel
{
    None,
    Low,
    High
}
