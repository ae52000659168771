// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Schema.Kernel;

namespace Wpm.Implement.Manager
{
    public interface IContext
    {
        IEntityManager EntityManager { get; }
        IKernel Kernel { get; }
        IModel Model { get; }
        /// <summary>The context's name: its model's.</summary>
        string Name { get; }
        long UserId { get; set; }
        IParameterSetManager ParameterSetManager { get; }
        ITransaction CreateTransaction();
    }
}
