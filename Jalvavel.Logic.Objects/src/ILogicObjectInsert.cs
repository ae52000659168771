/*
 * A logic object with an id, an optional insert key and a read-only IdOrInsertKey.
 */
namespace Jalvavel.Logic.Objects;

public interface ILogicObjectInsert : ILogicObject 
{
    int Id { get; set; }
    int? InsertKey { get; set; }
    int? IdOrInsertKey { get; }
}
