// Stand-in for DevComponents.DotNetBar.eWizardTitleImageAlignment of the DevComponents DotNetBar control
// library (not served by any registry): the side of the wizard header that shows the header image.
namespace DevComponents.DotNetBar
{
    public enum eWizardTitleImageAlignment
    {
        Left,
        Right
    }
}
