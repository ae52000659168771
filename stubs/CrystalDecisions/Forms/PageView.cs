// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
using System.Windows.Forms;

namespace CrystalDecisions.Windows.Forms
{
    /// <summary>The viewer's page area, its first child control; the stand-in renders no page, so a report is one page.</summary>
    public class PageView : Control
    {
        public int GetLastPageNumber() => 1;
    }
}
