namespace Jalvavel.Logic.Objects;

/// <summary>
/// Marks an object of the logic layer: managers, key lists and rows (LogicObject) hold their items
/// through it.
/// </summary>
public interface ILogicObject
{
}
