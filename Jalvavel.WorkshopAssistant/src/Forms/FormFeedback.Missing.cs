namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// The controls that the form's designer piece (FormFeedback.InitializeComponent.cs, InitializeComponent) creates and lays out and that
    /// the declarations piece (FormFeedback.cs, another version) does not declare; each takes the type the designer
    /// creates it with. Internal, as the form's other controls, which the manager reaches.
    /// </summary>
    public partial class FormFeedback
    {
        internal DevComponents.DotNetBar.PanelEx panelEx1_3;
        internal DevComponents.DotNetBar.Layout.LayoutControl sideLeftPanel;
        internal DevComponents.DotNetBar.PanelEx panelEx1_2;
        internal DevComponents.DotNetBar.PanelEx pnlOpsApi;
        internal DevComponents.DotNetBar.PanelEx panelEx1_1_1;
        internal DevComponents.DotNetBar.PanelEx pnlSideLeft;
        internal DevComponents.DotNetBar.PanelEx packHour;
        internal DevComponents.DotNetBar.PanelEx packDate;
        internal DevComponents.DotNetBar.PanelEx packTrackId;
        internal DevComponents.DotNetBar.LabelX lciAdd;
        internal DevComponents.DotNetBar.LabelX lblDate;
        internal DevComponents.DotNetBar.Layout.LayoutControlItem lciWeld;
        internal DevComponents.DotNetBar.Layout.LayoutControlItem lciUnselectNext;
        internal DevComponents.DotNetBar.Layout.LayoutControlItem lciTraceability;
        internal DevComponents.DotNetBar.Layout.LayoutControlItem lciScanMode;
        internal DevComponents.DotNetBar.Layout.LayoutControlItem lciPrintLabels;
        internal DevComponents.DotNetBar.Layout.LayoutControlItem lciGuid;
        internal DevComponents.DotNetBar.Layout.LayoutControlItem lciDisplayPreviewPart1;
        internal DevComponents.DotNetBar.Layout.LayoutControlItem lciDisplayPreviewFabJob;
        internal DevComponents.DotNetBar.Layout.LayoutControlItem lciDisplayPreviewAss1;
        internal DevComponents.DotNetBar.Layout.LayoutControlItem lciDisplayAssemblyInfo;
        internal DevComponents.DotNetBar.Layout.LayoutControlItem lciDisplayAssemblyDocuments;
        internal DevComponents.DotNetBar.Layout.LayoutControlItem lciCncSent;
    }
}
