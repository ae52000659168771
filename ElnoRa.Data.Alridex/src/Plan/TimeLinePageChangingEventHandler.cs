/*
 * Callback type invoked before a timeline page range is applied.
 */
using DlhSoft.Windows.Controls;

namespace ElnoRa.Data.Alridex.Plan
{
    public delegate void TimeLinePageChangingEventHandler(object sender, TimeLinePageChangingEventArgs e);
    
}
