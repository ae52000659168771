namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// Pending creates, updates and deletes of storages, by int key.
    /// </summary>
    public interface IStorageManager : IManager<int, IStorage, IStorageKeyList>
    {
    }
}
