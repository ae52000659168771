// Stand-in for DevComponents.DotNetBar.Layout.LayoutControl of the DevComponents DotNetBar control
// library (not served by any registry): a container whose root group places the controls it holds.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Layout
{
    public class LayoutControl : ContainerControl
    {
        public LayoutGroup RootGroup { get; } = new LayoutGroup();

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            RootGroup.Arrange(ClientRectangle);
        }
    }
}
