namespace ElnoRa.Data.Properties
{
    /// <summary>
    /// Entries that PlateBizLenEditor reads and Resources.Designer.cs does not name: the names its designer gives its
    /// controls, the resource keys of its check box images and the property its thickness column is bound to.
    /// </summary>
    internal partial class Resources
    {
        internal static string CheckAllButtons => ResourceManager.GetString("CheckAllButtons", resourceCulture);

        internal static string CheckBoxXThicknessesAll => ResourceManager.GetString("CheckBoxXThicknessesAll", resourceCulture);

        internal static string CheckBoxXThicknessesAllImageChecked => ResourceManager.GetString("CheckBoxXThicknessesAllImageChecked", resourceCulture);

        internal static string CheckBoxXThicknessesAllImageUnChecked => ResourceManager.GetString("CheckBoxXThicknessesAllImageUnChecked", resourceCulture);

        internal static string DataGridViewPlateBizLen => ResourceManager.GetString("DataGridViewPlateBizLen", resourceCulture);

        internal static string DataGridViewThicknesses => ResourceManager.GetString("DataGridViewThicknesses", resourceCulture);

        internal static string ExpandableSplitterThicknesses => ResourceManager.GetString("ExpandableSplitterThicknesses", resourceCulture);

        internal static string LabelXBizLen => ResourceManager.GetString("LabelXBizLen", resourceCulture);

        internal static string LabelXLengths => ResourceManager.GetString("LabelXLengths", resourceCulture);

        internal static string LabelXThicknesses => ResourceManager.GetString("LabelXThicknesses", resourceCulture);

        internal static string LabelXWidths => ResourceManager.GetString("LabelXWidths", resourceCulture);

        internal static string PanelExBizLen => ResourceManager.GetString("PanelExBizLen", resourceCulture);

        internal static string PanelExGrid => ResourceManager.GetString("PanelExGrid", resourceCulture);

        internal static string PanelExLengths => ResourceManager.GetString("PanelExLengths", resourceCulture);

        internal static string PanelExLengthsLabel => ResourceManager.GetString("PanelExLengthsLabel", resourceCulture);

        internal static string PanelExMain => ResourceManager.GetString("PanelExMain", resourceCulture);

        internal static string PanelExThicknesses => ResourceManager.GetString("PanelExThicknesses", resourceCulture);

        internal static string PanelExThicknessesVertical => ResourceManager.GetString("PanelExThicknessesVertical", resourceCulture);

        internal static string PanelThicknessInput => ResourceManager.GetString("PanelThicknessInput", resourceCulture);

        internal static string PanelThicknesses => ResourceManager.GetString("PanelThicknesses", resourceCulture);

        internal static string PlateBizLenEditor => ResourceManager.GetString("PlateBizLenEditor", resourceCulture);

        internal static string SpCamembertCaptions => ResourceManager.GetString("SpCamembertCaptions", resourceCulture);

        internal static string ThicknessValuePropertyName => ResourceManager.GetString("ThicknessValuePropertyName", resourceCulture);

        internal static string TxtLength => ResourceManager.GetString("TxtLength", resourceCulture);

        internal static string TxtThickness => ResourceManager.GetString("TxtThickness", resourceCulture);

        internal static string TxtWidth => ResourceManager.GetString("TxtWidth", resourceCulture);
    }
}
