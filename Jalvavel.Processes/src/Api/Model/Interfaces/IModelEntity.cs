/*
 * Contract for an entity with a settable integer Id and Name.
 */
namespace Jalvavel.Processes.Api.Model.Interfaces
{
    public interface IModelEntity
    {
        int Id { get; set; }

        string Name { get; set; }

    }
}
