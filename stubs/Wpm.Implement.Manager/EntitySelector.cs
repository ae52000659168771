// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using System.Windows.Forms;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

namespace Wpm.Implement.ComponentEditor
{
    /// <summary>The engine's entity picker window; the stand-in shows none and answers as if it were cancelled.</summary>
    public class EntitySelector : IEntitySelector
    {
        public IEnumerable<IEntity> SelectedEntity { get; private set; } = new List<IEntity>();
        public void Init(IContext context, IEntityType entityType) { }
        public DialogResult ShowDialog() => DialogResult.Cancel;
    }
}
