// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
namespace Wpm.Implement.Manager
{
    public interface ITransaction
    {
        void Save();
        void DeleteEntity(IEntity entity);
        /// <summary>The 4.1.1 tube manager's (040) drop of the changes a failed save left pending.</summary>
        void ResetModifiedEntity();
        void ResetDeletedEntity();
    }
}
