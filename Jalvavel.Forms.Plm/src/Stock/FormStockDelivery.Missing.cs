// FormStockDelivery: the order delivery screen that FormStockDeliveryManager drives; it came in no part, written from its manager.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Data.Documents;
using ElnoRa.SelectTextBox;
using Jalvavel.Forms.Data;
using ValvoNia.UI;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// pnlTop holds the tab strip with its two tabs: the general tab (number, date, employee, direct-output project,
    /// comment, and the storage/location/unit group applied to the selected lines with Apply) and the documents tab;
    /// pnlFill below holds the lines grid, bound through bsDetails, with its select/unselect/invert and left/reset
    /// quantity buttons (the manager hides it and lets pnlTop fill on the documents tab). The tracking labels button
    /// is in the tools menu.
    /// </summary>
    [DesignTimeVisible(false)]
    public class FormStockDelivery : FormStandardForApi
    {
        internal TabStrip tsGeneral;
        internal TabItem tiGeneral;
        internal TabItem tiDocuments;
        internal PanelEx pnlTop;
        internal PanelEx pnlFill;
        internal PanelEx pnlGeneral;
        internal PanelEx pnlDocuments;
        internal SpTextBox tbxDeliveryNumber;
        internal ValvoNia.UI.SpDateTimeInput dtiDate;
        internal SelectTextBoxControl stbcEmployee;
        internal SelectTextBoxControl stbcDirectOutputProject;
        internal CommentControl commentControl1;
        internal GroupPanel groupPanel1;
        internal SelectTextBoxControl stbcStorage;
        internal SelectTextBoxControl stbcLocation;
        internal LabelX lblUnit;
        internal SelectTextBoxControl stbcUnit;
        internal ButtonX btnApply;
        internal Bar toolBarSelect;
        internal ButtonItem btnSelect;
        internal ButtonItem btnUnSelect;
        internal ButtonItem btnInvert;
        internal ButtonItem btnLeftQty;
        internal ButtonItem btnResetQty;
        internal ButtonItem btnTrackingLabels;
        internal SP_DataGridView dgvDetails;
        internal BindingSource bsDetails;
        internal ImageList ilCheckBoxImages;
        internal DocumentListControl dlcDocuments;

        public FormStockDelivery()
        {
            tsGeneral = new TabStrip { Name = "tsGeneral", Dock = DockStyle.Top, Size = new Size(940, 26) };
            pnlTop = new PanelEx { Name = "pnlTop", Dock = DockStyle.Top, Size = new Size(940, 226) };
            pnlFill = new PanelEx { Name = "pnlFill", Dock = DockStyle.Fill };
            pnlGeneral = new PanelEx { Name = "pnlGeneral", Dock = DockStyle.Fill };
            pnlDocuments = new PanelEx { Name = "pnlDocuments", Dock = DockStyle.Fill, Visible = false };
            tiGeneral = new TabItem { Name = "tiGeneral", AttachedControl = pnlGeneral };
            tiDocuments = new TabItem { Name = "tiDocuments", AttachedControl = pnlDocuments };
            tsGeneral.Tabs.Add(tiGeneral);
            tsGeneral.Tabs.Add(tiDocuments);

            tbxDeliveryNumber = new SpTextBox { Name = "tbxDeliveryNumber", Location = new Point(110, 11), Size = new Size(200, 23) };
            dtiDate = new ValvoNia.UI.SpDateTimeInput { Name = "dtiDate", Location = new Point(110, 50), Size = new Size(200, 23) };
            stbcEmployee = new SelectTextBoxControl { Name = "stbcEmployee", Location = new Point(110, 89), Size = new Size(200, 23) };
            stbcDirectOutputProject = new SelectTextBoxControl { Name = "stbcDirectOutputProject", Location = new Point(110, 128), Size = new Size(200, 23) };
            commentControl1 = new CommentControl { Name = "commentControl1", Location = new Point(330, 11), Size = new Size(300, 101) };
            groupPanel1 = new GroupPanel { Name = "groupPanel1", Location = new Point(650, 11), Size = new Size(280, 180) };
            stbcStorage = new SelectTextBoxControl { Name = "stbcStorage", Location = new Point(70, 5), Size = new Size(200, 23) };
            stbcLocation = new SelectTextBoxControl { Name = "stbcLocation", Location = new Point(70, 40), Size = new Size(200, 23) };
            lblUnit = new LabelX { Name = "lblUnit", Location = new Point(5, 75), Size = new Size(60, 23) };
            stbcUnit = new SelectTextBoxControl { Name = "stbcUnit", Location = new Point(70, 75), Size = new Size(120, 23) };
            btnApply = new ButtonX { Name = "btnApply", Location = new Point(195, 75), Size = new Size(75, 23) };
            groupPanel1.Controls.AddRange(new Control[] { stbcStorage, stbcLocation, lblUnit, stbcUnit, btnApply });
            pnlGeneral.Controls.AddRange(new Control[] { tbxDeliveryNumber, dtiDate, stbcEmployee, stbcDirectOutputProject, commentControl1, groupPanel1 });

            toolBarSelect = new Bar { Name = "toolBarSelect", Dock = DockStyle.Top };
            btnSelect = new ButtonItem { Name = "btnSelect" };
            btnUnSelect = new ButtonItem { Name = "btnUnSelect" };
            btnInvert = new ButtonItem { Name = "btnInvert" };
            btnLeftQty = new ButtonItem { Name = "btnLeftQty" };
            btnResetQty = new ButtonItem { Name = "btnResetQty" };
            toolBarSelect.Items.AddRange(new BaseItem[] { btnSelect, btnUnSelect, btnInvert, btnLeftQty, btnResetQty });
            ilCheckBoxImages = new ImageList();
            bsDetails = new BindingSource();
            dgvDetails = new SP_DataGridView { Name = "dgvDetails", Dock = DockStyle.Fill };
            dgvDetails.AutoGenerateColumns = false;
            dgvDetails.DataSource = bsDetails;
            pnlFill.Controls.Add(dgvDetails);
            pnlFill.Controls.Add(toolBarSelect);

            dlcDocuments = new DocumentListControl { Name = "dlcDocuments", Dock = DockStyle.Fill };
            pnlDocuments.Controls.Add(dlcDocuments);
            pnlTop.Controls.Add(pnlGeneral);
            pnlTop.Controls.Add(pnlDocuments);
            pnlTop.Controls.Add(tsGeneral);

            btnTrackingLabels = new ButtonItem { Name = "btnTrackingLabels" };
            tsBtnTools.SubItems.Add(btnTrackingLabels);

            pnlPrincipal.Controls.Add(pnlFill);
            pnlPrincipal.Controls.Add(pnlTop);
            Name = "FormStockDelivery";
        }
    }
}
