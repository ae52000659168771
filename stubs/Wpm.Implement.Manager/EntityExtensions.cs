// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
namespace Wpm.Implement.Manager
{
    /// <summary>The engine's checks on an entity (the 4.1.2 R2 wrapper's form): an entity is valid when there is one.</summary>
    public static class EntityExtensions
    {
        public static bool IsValid(this IEntity entity)
        {
            return entity != null;
        }
    }
}
