using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Written form (in no part; written from FormPackagingManager, which names its controls): the shipping module. A tile
    /// bar (new package, print, validate, prepare) over the package, project and weight labels, the grid of finished parts
    /// to pack with its selection buttons (select all, none, invert), and the message button. The check box images of the
    /// grid's check column are plain blank images under the keys the manager reads. Plain layout.
    /// </summary>
    public class FormPackaging : Jalvavel.Forms.Base.WA.FormDialog
    {
        private IContainer components;
        internal PanelEx pnlBarButtons;
        internal MetroTilePanel metroTilePanelButtons;
        internal MetroTileItem btnNewPackage;
        internal MetroTileItem btnPrint;
        internal MetroTileItem btnValidate;
        internal MetroTileItem btnPrepare;
        internal LabelX lblPackageName;
        internal LabelX lblProjectName;
        internal LabelX lblWeight;
        internal ElnoRa.SP_DataGridView dgvParts;
        internal BindingSource bsViewFeedbackPackaging;
        internal ImageList ilCheckBoxImages;
        internal ButtonX btnSelectAll;
        internal ButtonX btnUnSelect;
        internal ButtonX btnInvert;
        internal ButtonX btnMessage;

        public FormPackaging()
        {
            InitializeComponent();
        }

        public ButtonX BtnMessage => btnMessage;

        /// <summary>
        /// Set while a scanned barcode is being decoded: Escape then stops the decoding instead of closing the window.
        /// </summary>
        public bool DecodingBarCode { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            pnlBarButtons = new PanelEx { Name = "pnlBarButtons", Dock = DockStyle.Top, Height = 110 };
            metroTilePanelButtons = new MetroTilePanel { Name = "metroTilePanelButtons", Dock = DockStyle.Fill };
            btnNewPackage = new MetroTileItem { Name = "btnNewPackage", TitleText = "Nouveau colis" };
            btnPrint = new MetroTileItem { Name = "btnPrint", TitleText = "Imprimer" };
            btnValidate = new MetroTileItem { Name = "btnValidate", TitleText = "Valider" };
            btnPrepare = new MetroTileItem { Name = "btnPrepare", TitleText = "Préparer" };
            metroTilePanelButtons.Items.AddRange(new BaseItem[] { btnNewPackage, btnPrint, btnValidate, btnPrepare });
            pnlBarButtons.Controls.Add(metroTilePanelButtons);

            lblPackageName = new LabelX { Name = "lblPackageName", Dock = DockStyle.Fill };
            lblProjectName = new LabelX { Name = "lblProjectName", Dock = DockStyle.Fill };
            lblWeight = new LabelX { Name = "lblWeight", Dock = DockStyle.Fill };
            var info = new TableLayoutPanel { Dock = DockStyle.Top, Height = 30, ColumnCount = 3, RowCount = 1 };
            for (int i = 0; i < 3; i++)
                info.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));
            info.Controls.Add(lblPackageName, 0, 0);
            info.Controls.Add(lblProjectName, 1, 0);
            info.Controls.Add(lblWeight, 2, 0);

            btnSelectAll = new ButtonX { Name = "btnSelectAll", Text = "Tout", Dock = DockStyle.Left, Width = 100 };
            btnUnSelect = new ButtonX { Name = "btnUnSelect", Text = "Aucun", Dock = DockStyle.Left, Width = 100 };
            btnInvert = new ButtonX { Name = "btnInvert", Text = "Inverser", Dock = DockStyle.Left, Width = 100 };
            btnMessage = new ButtonX { Name = "btnMessage", Text = "Messages", Dock = DockStyle.Right, Width = 150 };
            var selection = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            selection.Controls.Add(btnMessage);
            selection.Controls.Add(btnInvert);
            selection.Controls.Add(btnUnSelect);
            selection.Controls.Add(btnSelectAll);

            bsViewFeedbackPackaging = new BindingSource(components);
            dgvParts = new ElnoRa.SP_DataGridView { Name = "dgvParts", Dock = DockStyle.Fill };

            ilCheckBoxImages = new ImageList(components) { ImageSize = new Size(24, 24) };
            foreach (string key in new[] { "Checkbox_Filled_24x24", "Checkbox_Checked_24x24", "Checkbox_Unchecked_24x24" })
                ilCheckBoxImages.Images.Add(key, new Bitmap(24, 24));

            pnlMain.Controls.Add(dgvParts);
            pnlMain.Controls.Add(selection);
            pnlMain.Controls.Add(info);
            pnlMain.Controls.Add(pnlBarButtons);
            Name = "FormPackaging";
            Size = new Size(1000, 700);
        }
    }
}
