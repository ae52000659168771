// Stand-in for DevComponents.DotNetBar.eColorSchemePart of the DevComponents DotNetBar control library
// (not served by any registry): the part of the colour scheme a colour is taken from.
namespace DevComponents.DotNetBar
{
    public enum eColorSchemePart
    {
        None,
        PanelBackground,
        PanelBackground2,
        PanelBorder,
        PanelText,
        BarBackground,
        BarBackground2,
        BarDockedBorder,
        BarText,
        ItemText,
        ItemPressedForeColor,
        ItemPressedBorder,
        ItemPressedBackground2,
        ItemCheckedBackground,
        ItemBorder,
        ItemBackground,
        ItemBackground2,
        ControlText,
        BarDockedBackground,
        ItemPressedText,
        TitleText,
        TabItemBackground,
        TabItemBackground2,
        TabItemBorder,
        TabItemText,
        ItemPressedBackground,
        ItemDesignTimeBorder,
        ItemDisabledText,
        BarDockedBorder2,
        BarDockedText,
        MenuText,
        ColorSchemeText,
        Window,
        BarDockedBackground2,
        HeaderStandard,
        HeaderDockSiteBackground,
        ItemSeparatorShade,
        // the menu border colour (053's feedback main screen's bars)
        MenuBorder,
        // the control, button shadow and button text colours (053's order-line projects dialog)
        Control,
        ButtonShadow,
        ButtonText,
        // the item background colour (057's job export options screen)
        Item,
        // the border colour (053's alarm translation-import dialog's panel)
        Border
    }
}
