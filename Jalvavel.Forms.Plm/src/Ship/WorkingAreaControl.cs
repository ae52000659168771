/*
 * A GroupPanel that fills its parent by default and is edited through WorkingAreaDesigner.
 */
using DevComponents.DotNetBar.Controls;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Ship;

[Designer(typeof(WorkingAreaDesigner))]
public class WorkingAreaControl : GroupPanel
{
    public WorkingAreaControl()
    {
        base.Dock = DockStyle.Fill;
    }
}
