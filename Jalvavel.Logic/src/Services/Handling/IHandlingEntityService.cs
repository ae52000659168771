/*
 * Gets handling entities per workstation id; sends entities, returning a bool.
 */
using ZalneBex.Handling;

namespace Jalvavel.Logic.Services.Handling
{
    public interface IHandlingEntityService
    {
        IHandlingEntitiesDto GetEntities(int workstationId);

        bool SendEntities(HandlingSendEntitiesDto entities);
    }
}
