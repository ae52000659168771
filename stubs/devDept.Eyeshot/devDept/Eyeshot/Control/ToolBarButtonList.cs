// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
using System.Collections.Generic;

namespace devDept.Eyeshot.Control
{
    /// <summary>The buttons of one toolbar.</summary>
    public class ToolBarButtonList : List<ToolBarButton>
    {
        public ToolBarButtonList(ToolBar owner, IEnumerable<ToolBarButton> buttons)
            : base(buttons)
        {
            Owner = owner;
        }

        public ToolBar Owner { get; }
    }
}
