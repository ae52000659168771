/*
 * Builds a selector for the Day, Week, Month and Year calendar views. ButtonNeeded adds one button
 * per view, each with its icon and an Alt key shortcut, and GetTitle gives the fixed caption.
 */
using ValvoNia.Base;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.Plan
{
    [System.ComponentModel.Description("Permet de sélectionner une vue de calendrier (Jour, Semaine, ...).")]
    public sealed class CalendarViewSelector : EnumSelectorItem<CalendarView>
    {
        protected override void ButtonNeeded()
        {
            // Icons are looked up in the resource set tied to this type under the keys "Day.Icon",
            // "Week.Icon", "Month.Icon" and "Year.Icon", so those keys must exist in that resource
            // set.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalendarViewSelector));
            base.AddNewButton(CalendarView.Day, "Day", (Icon)resources.GetObject("Day.Icon"), DevComponents.DotNetBar.eShortcut.AltF1, false);
            base.AddNewButton(CalendarView.Week, "Week", (Icon)resources.GetObject("Week.Icon"), DevComponents.DotNetBar.eShortcut.AltF3, false);
            base.AddNewButton(CalendarView.Month, "Month", (Icon)resources.GetObject("Month.Icon"), DevComponents.DotNetBar.eShortcut.AltF5, false);
            base.AddNewButton(CalendarView.Year, "Year", (Icon)resources.GetObject("Year.Icon"), DevComponents.DotNetBar.eShortcut.AltF6, false);
        }
        protected override string GetTitle()
        {
            return "Calendar view";
        }
    }
}
