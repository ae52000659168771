// Stand-in for DevComponents.DotNetBar.RibbonLocalization of the DevComponents DotNetBar control library
// (not served by any registry): the texts a ribbon shows for its quick access toolbar, its customise dialog
// and its minimise/restore commands.

namespace DevComponents.DotNetBar
{
    public class RibbonLocalization
    {
        public string QatCustomizeText { get; set; } = "";
        public string QatCustomizeMenuLabel { get; set; } = "";
        public string QatAddItemText { get; set; } = "";
        public string QatRemoveItemText { get; set; } = "";
        public string MinimizeRibbonText { get; set; } = "";
        public string MaximizeRibbonText { get; set; } = "";
        public string QatDialogAddButton { get; set; } = "";
        public string QatDialogRemoveButton { get; set; } = "";
        public string QatDialogCancelButton { get; set; } = "";
        public string QatDialogOkButton { get; set; } = "";
        public string QatDialogCaption { get; set; } = "";
        public string QatDialogCategoriesLabel { get; set; } = "";
        public string QatDialogPlacementCheckbox { get; set; } = "";
        public string QatPlaceAboveRibbonText { get; set; } = "";
        public string QatPlaceBelowRibbonText { get; set; } = "";
    }
}
