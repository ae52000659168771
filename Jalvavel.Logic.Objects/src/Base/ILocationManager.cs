namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// Pending creates, updates and deletes of storage locations, by int key.
    /// </summary>
    public interface ILocationManager : IManager<int, ILocation, ILocationKeyList>
    {
    }
}
