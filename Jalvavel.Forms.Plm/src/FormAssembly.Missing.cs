namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// The controls that FormAssembly's designer (Form.Assembly.Designer.cs, another version of the form's layout) creates and lays out
    /// and that no piece declares: the group panels, tabs, panels and styles of that layout. The manager reads none of them.
    /// </summary>
    public partial class FormAssembly
    {
        private global::DevComponents.DotNetBar.Controls.GroupPanel gpGeneral;
        private global::DevComponents.DotNetBar.Controls.GroupPanel gpWeight;
        private global::DevComponents.DotNetBar.Controls.GroupPanel gpOrigin;
        private global::DevComponents.DotNetBar.Controls.GroupPanel gpSource;
        private global::DevComponents.DotNetBar.Controls.GroupPanel gpMaterial;
        private global::ElnoRa.Data.DBSearchTextBox dbstbOrigin2;
        private global::ElnoRa.Data.DBSearchTextBox dbstbOrigin1;
        private global::DevComponents.DotNetBar.PanelEx pnlInfo;
        private global::DevComponents.DotNetBar.PanelEx pnlMaterial;
        private global::DevComponents.DotNetBar.PanelEx pnlChartWeight;
        private global::DevComponents.DotNetBar.PanelEx pnlChartLongueur;
        private global::DevComponents.DotNetBar.ElementStyle elementStyleCategory;
        private global::ElnoRa.SPTextBox tbOrigin2;
        private global::ElnoRa.SPTextBox tbOrigin1;
        private global::DevComponents.DotNetBar.TabItem tiInfo;
        private global::DevComponents.DotNetBar.ElementStyle elementStyleWeight;
        private global::DevComponents.DotNetBar.ElementStyle elementStyleProfil;
        private global::DevComponents.DotNetBar.ElementStyle elementStyleLongueur;
        private global::ElnoRa.ValidatorBindingSource vbsQuantity;
        private global::DevComponents.DotNetBar.TabItem tiPartTool;
        private global::DevComponents.DotNetBar.TabItem tiMaterial;
        private global::DevComponents.DotNetBar.TabItem tiAssemblyTool;
    }
}
