// Stand-in for DevComponents.DotNetBar.Charts.Style.DefaultStyles of the DevComponents DotNetBar chart library
// (not served by any registry): the styles a panel hands down to its charts.
using System;

namespace DevComponents.DotNetBar.Charts.Style
{
    public class DefaultStyles : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
