// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using System.Windows.Forms;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

namespace Wpm.Implement.ComponentEditor
{
    public interface IEntitySelector
    {
        IEnumerable<IEntity> SelectedEntity { get; }
        void Init(IContext context, IEntityType entityType);
        DialogResult ShowDialog();
    }
}
