// Stand-in for DevComponents.DotNetBar.ISuperTooltipInfoProvider of the DevComponents DotNetBar control library
// (not served by any registry): what a non-control source of a tooltip tells the SuperTooltip.
using System;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public interface ISuperTooltipInfoProvider
    {
        event EventHandler DisplayTooltip;

        event EventHandler HideTooltip;

        Rectangle ComponentRectangle { get; }
    }
}
