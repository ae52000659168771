// The project filter of the production plan's tool menu (FormProductionPlan's productionPlanningProjectFilterSelector, in no
// part), written from its callers: an enum selector over ProductionPlanningProjectFilter, as 141's CalendarViewSelector is
// over CalendarView, one button a value with its translated keyword; its heading is the category the designer gives it.
using ElnoRa;

namespace Jalvavel.Forms.Plm.Plan
{
    public sealed class ProductionPlanningProjectFilterSelector : EnumSelectorItem<ProductionPlanningProjectFilter>
    {
        protected override void ButtonNeeded()
        {
            base.AddNewButton(ProductionPlanningProjectFilter.Null, TradEnumValue(ProductionPlanningProjectFilter.Null), null, DevComponents.DotNetBar.eShortcut.None);
            base.AddNewButton(ProductionPlanningProjectFilter.Project, TradEnumValue(ProductionPlanningProjectFilter.Project), null, DevComponents.DotNetBar.eShortcut.None);
        }

        protected override string GetTitle()
        {
            return Category;
        }
    }
}
