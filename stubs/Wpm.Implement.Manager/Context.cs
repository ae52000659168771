// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Schema.Kernel;

namespace Wpm.Implement.Manager
{
    /// <summary>A context opened on one model: its entity manager answers from the model's entities.</summary>
    public class Context : IContext
    {
        private readonly Model model;

        public Context(Model model)
        {
            this.model = model;
            EntityManager = new EntityManager(this, model);
        }

        public IEntityManager EntityManager { get; }
        public IKernel Kernel => model;
        public IModel Model => model;
        public string Name => model.DatabaseName;
        public long UserId { get; set; }
        public IParameterSetManager ParameterSetManager => model.Parameters;
        public ITransaction CreateTransaction() => new Transaction(this);
    }
}
