// Stand-in for DevComponents.DotNetBar.Charts.Style.SliceVisualLayout of the DevComponents DotNetBar chart library
// (not served by any registry): how slice labels are laid out.
using System;

namespace DevComponents.DotNetBar.Charts.Style
{
    public class SliceVisualLayout : IDisposable
    {
        public SliceLabelVisibility SliceLabelVisibility { get; set; }

        public void Dispose()
        {
        }
    }
}
