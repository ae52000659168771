using System;

namespace ValvoNia.UI.Cad.Controls
{
    public partial class GraphicControl
    {
        // Routines that Initialize and Dispose call first and last; their bodies did not come with the commit.
        private void zl()
        {
            throw new NotSupportedException("GraphicControl.zl: its body did not come with the commit");
        }

        private void zm()
        {
            throw new NotSupportedException("GraphicControl.zm: its body did not come with the commit");
        }
    }
}
