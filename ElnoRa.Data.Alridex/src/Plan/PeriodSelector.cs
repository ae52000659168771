/*
 * Lets the user pick a CalendarView value from a button list: ButtonNeeded registers one button
 * per view, each with a French caption, an icon read from this class's embedded resources and a
 * Ctrl+Shift function-key shortcut, while GetTitle supplies the list heading.
 */
using DevComponents.DotNetBar;

namespace ElnoRa.Data.Alridex.Plan
{
    [System.ComponentModel.Description(@"Permet de sélectionner une période.")]
    public sealed class PeriodSelector : ElnoRa.EnumSelectorItem<ElnoRa.Data.Alridex.Plan.CalendarView>
    {
        public PeriodSelector() : base() { }

        protected override void ButtonNeeded()
        {
            // Keyed on this type, so GetObject looks the icon names up in PeriodSelector's own
            // resource set; a missing key yields null, which the Icon cast lets through.
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ElnoRa.Data.Alridex.Plan.PeriodSelector));
            // Buttons are added Week, Null, Year, Day, Month, unlike the shortcut order F1 Day, F2
            // Week, F3 Month, F4 Year, with Null on F12.
            base.AddNewButton(CalendarView.Week, "Semaine", ((System.Drawing.Icon)(resources.GetObject(@"btnCal-Semaine.Icône"))), eShortcut.CtrlShiftF2, false);
            base.AddNewButton(CalendarView.Null, "Null", ((System.Drawing.Icon)(resources.GetObject(@"btnCal-Null.Icône"))), eShortcut.CtrlShiftF12, false);
            base.AddNewButton(CalendarView.Year, "Année", ((System.Drawing.Icon)(resources.GetObject(@"btnCal-Annee.Icône"))), eShortcut.CtrlShiftF4, false);
            base.AddNewButton(CalendarView.Day, "Jour", ((System.Drawing.Icon)(resources.GetObject(@"btnCal-Jour.Icône"))), eShortcut.CtrlShiftF1, false);
            base.AddNewButton(CalendarView.Month, "Mois", ((System.Drawing.Icon)(resources.GetObject(@"btnCal-Mois.Icône"))), eShortcut.CtrlShiftF3, false);
        }

        protected override string GetTitle()
        { return "Mode d'affichage du calendrier"; }
    }
}
