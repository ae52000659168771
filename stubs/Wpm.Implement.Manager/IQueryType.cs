// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
namespace Wpm.Implement.Manager
{
    public interface IQueryType
    {
        ISort Sort { get; }
    }
}
