/*
 * Declares one delegate signature for schedule item events, taking sender and ItemEventArgs.
 */
using DevComponents.DotNetBar.Schedule;

namespace ElnoRa.Data.Alridex.Plan.Schedule
{
    public delegate void ItemEventHandler(object sender, ItemEventArgs e);
}
