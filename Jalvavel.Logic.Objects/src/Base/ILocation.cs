/*
 * A storage location holding both its storage id and storage object, plus a default flag.
 */
namespace Jalvavel.Logic.Objects.Base;

public interface ILocation : ILogicObject
{
    int Id { get; set; }
    string Name { get; set; }
    int StorageId { get; set; }
    IStorage Storage { get; set; }
    bool IsDefault { get; set; }
}
