/*
 * Lays out a form built on FormCompareGraphics whose inherited compare control holds left and
 * right trees. Each tree gets nine columns with matching widths and one shared image list, and a
 * log button is added under the tools item. Layout is suspended and the inherited controls begin
 * initialization before any property is set, then both are resumed in matching order.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Jalvavel.Forms.Base;
using ColumnHeader = DevComponents.AdvTree.ColumnHeader;
namespace Jalvavel.Forms.Plm
{
	public class FormCompareRevision : FormCompareGraphics
	{
		/// <summary>
		/// Owns imageListTree, so disposing it in Dispose releases the tree images.
		/// </summary>
		private IContainer components;

		internal BackgroundWorker bgwBase;

		private ColumnHeader columnHeaderLeft1;

		private ColumnHeader columnHeaderLeft2;

		private ColumnHeader columnHeaderLeft3;

		private ColumnHeader columnHeaderLeft4;

		private ColumnHeader columnHeaderLeft5;

		private ColumnHeader columnHeaderLeft6;

		private ColumnHeader columnHeaderRight1;

		private ColumnHeader columnHeaderRight2;

		private ColumnHeader columnHeaderRight3;

		private ColumnHeader columnHeaderRight4;

		private ColumnHeader columnHeaderRight5;

		private ColumnHeader columnHeaderRight6;

		private ImageList imageListTree;

		private ColumnHeader columnHeaderLeft9;

		private ColumnHeader columnHeaderRight9;

		private ColumnHeader columnHeaderLeft7;

		private ColumnHeader columnHeaderLeft8;

		private ColumnHeader columnHeaderRight7;

		private ColumnHeader columnHeaderRight8;

		internal ButtonItem btnLog;

		public FormCompareRevision()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The first column on each side is the only one of the nine given no header text.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormCompareRevision));
			bgwBase = new BackgroundWorker();
			columnHeaderLeft1 = new ColumnHeader();
			columnHeaderLeft2 = new ColumnHeader();
			columnHeaderLeft3 = new ColumnHeader();
			columnHeaderLeft4 = new ColumnHeader();
			columnHeaderLeft5 = new ColumnHeader();
			columnHeaderLeft6 = new ColumnHeader();
			columnHeaderRight1 = new ColumnHeader();
			columnHeaderRight2 = new ColumnHeader();
			columnHeaderRight3 = new ColumnHeader();
			columnHeaderRight4 = new ColumnHeader();
			columnHeaderRight5 = new ColumnHeader();
			columnHeaderRight6 = new ColumnHeader();
			imageListTree = new ImageList(components);
			columnHeaderLeft9 = new ColumnHeader();
			columnHeaderRight9 = new ColumnHeader();
			columnHeaderLeft7 = new ColumnHeader();
			columnHeaderLeft8 = new ColumnHeader();
			columnHeaderRight7 = new ColumnHeader();
			columnHeaderRight8 = new ColumnHeader();
			btnLog = new ButtonItem();
			((ISupportInitialize)compareControl1.AdvTreeLeft).BeginInit();
			((ISupportInitialize)compareControl1.AdvTreeRight).BeginInit();
			((ISupportInitialize)compareControl1.BarComparaison).BeginInit();
			compareControl1.SuspendLayout();
			((ISupportInitialize)tsButtonBar).BeginInit();
			pnlRecherche.SuspendLayout();
			pnlPrincipal.SuspendLayout();
			((ISupportInitialize)errorProviderForm).BeginInit();
			SuspendLayout();
			compareControl1.AdvTreeLeft.BackgroundStyle.BackColor = SystemColors.Window;
			compareControl1.AdvTreeLeft.BackgroundStyle.BackColor2 = SystemColors.Window;
			compareControl1.AdvTreeLeft.BackgroundStyle.Class = aps.aicm(7552);
			compareControl1.AdvTreeLeft.BackgroundStyle.CornerType = eCornerType.Square;
			compareControl1.AdvTreeLeft.Columns.Add(columnHeaderLeft1);
			compareControl1.AdvTreeLeft.Columns.Add(columnHeaderLeft2);
			compareControl1.AdvTreeLeft.Columns.Add(columnHeaderLeft3);
			compareControl1.AdvTreeLeft.Columns.Add(columnHeaderLeft4);
			compareControl1.AdvTreeLeft.Columns.Add(columnHeaderLeft5);
			compareControl1.AdvTreeLeft.Columns.Add(columnHeaderLeft6);
			compareControl1.AdvTreeLeft.Columns.Add(columnHeaderLeft7);
			compareControl1.AdvTreeLeft.Columns.Add(columnHeaderLeft8);
			compareControl1.AdvTreeLeft.Columns.Add(columnHeaderLeft9);
			compareControl1.AdvTreeLeft.ImageList = imageListTree;
			compareControl1.AdvTreeLeft.Size = new Size(672, 203);
			compareControl1.AdvTreeRight.BackgroundStyle.BackColor = SystemColors.Window;
			compareControl1.AdvTreeRight.BackgroundStyle.BackColor2 = SystemColors.Window;
			compareControl1.AdvTreeRight.BackgroundStyle.Class = aps.aicm(7552);
			compareControl1.AdvTreeRight.BackgroundStyle.CornerType = eCornerType.Square;
			compareControl1.AdvTreeRight.Columns.Add(columnHeaderRight1);
			compareControl1.AdvTreeRight.Columns.Add(columnHeaderRight2);
			compareControl1.AdvTreeRight.Columns.Add(columnHeaderRight3);
			compareControl1.AdvTreeRight.Columns.Add(columnHeaderRight4);
			compareControl1.AdvTreeRight.Columns.Add(columnHeaderRight5);
			compareControl1.AdvTreeRight.Columns.Add(columnHeaderRight6);
			compareControl1.AdvTreeRight.Columns.Add(columnHeaderRight7);
			compareControl1.AdvTreeRight.Columns.Add(columnHeaderRight8);
			compareControl1.AdvTreeRight.Columns.Add(columnHeaderRight9);
			compareControl1.AdvTreeRight.ImageList = imageListTree;
			compareControl1.AdvTreeRight.Size = new Size(672, 203);
			compareControl1.BarComparaison.Size = new Size(1377, 43);
			compareControl1.Location = new Point(1, 1);
			compareControl1.Size = new Size(1377, 425);
			tsButtonBar.Size = new Size(1379, 43);
			pnlRecherche.Size = new Size(1379, 30);
			pnlRecherche.Style.Alignment = StringAlignment.Center;
			pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			pnlRecherche.Style.Border = eBorderType.SingleLine;
			pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			pnlRecherche.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
			pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			pnlRecherche.Style.GradientAngle = 90;
			pnlPrincipal.Location = new Point(0, 73);
			pnlPrincipal.Size = new Size(1379, 427);
			pnlPrincipal.Style.Alignment = StringAlignment.Center;
			pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			pnlPrincipal.Style.Border = eBorderType.SingleLine;
			pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
			pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			pnlPrincipal.Style.GradientAngle = 90;
			lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
			tsBtnTools.SubItems.AddRange(new BaseItem[1]
			{
				btnLog
			});
			lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
			dockSiteTop.Size = new Size(1379, 0);
			dockSiteBottom.Location = new Point(0, 500);
			dockSiteBottom.Size = new Size(1379, 0);
			dockSiteLeft.Size = new Size(0, 500);
			dockSiteRight.Location = new Point(1379, 0);
			dockSiteRight.Size = new Size(0, 500);
			toolBarDockSiteLeft.Size = new Size(0, 500);
			toolBarDockSiteRight.Location = new Point(1379, 0);
			toolBarDockSiteRight.Size = new Size(0, 500);
			toolBarDockSiteTop.Size = new Size(1379, 0);
			toolBarDockSiteBottom.Location = new Point(0, 500);
			toolBarDockSiteBottom.Size = new Size(1379, 0);
			columnHeaderLeft1.Name = aps.aicm(6410);
			columnHeaderLeft1.Width.Absolute = 180;
			columnHeaderLeft2.Name = aps.aicm(6425);
			columnHeaderLeft2.Text = aps.aicm(6511);
			columnHeaderLeft2.Width.Absolute = 50;
			columnHeaderLeft3.Name = aps.aicm(6520);
			columnHeaderLeft3.Text = aps.aicm(6473);
			columnHeaderLeft3.Width.Absolute = 80;
			columnHeaderLeft4.Name = aps.aicm(6490);
			columnHeaderLeft4.Text = aps.aicm(6573);
			columnHeaderLeft4.Width.Absolute = 60;
			columnHeaderLeft5.Name = aps.aicm(6587);
			columnHeaderLeft5.Text = aps.aicm(6541);
			columnHeaderLeft5.Width.Absolute = 60;
			columnHeaderLeft6.Name = aps.aicm(6624);
			columnHeaderLeft6.Text = aps.aicm(7216);
			columnHeaderLeft6.Width.Absolute = 60;
			columnHeaderRight1.Name = aps.aicm(6596);
			columnHeaderRight1.Width.Absolute = 180;
			columnHeaderRight2.Name = aps.aicm(6196);
			columnHeaderRight2.Text = aps.aicm(6511);
			columnHeaderRight2.Width.Absolute = 50;
			columnHeaderRight3.Name = aps.aicm(6149);
			columnHeaderRight3.Text = aps.aicm(6473);
			columnHeaderRight3.Width.Absolute = 80;
			columnHeaderRight4.Name = aps.aicm(6169);
			columnHeaderRight4.Text = aps.aicm(6573);
			columnHeaderRight4.Width.Absolute = 60;
			columnHeaderRight5.Name = aps.aicm(6253);
			columnHeaderRight5.Text = aps.aicm(6541);
			columnHeaderRight5.Width.Absolute = 60;
			columnHeaderRight6.Name = aps.aicm(7646);
			columnHeaderRight6.Text = aps.aicm(7216);
			columnHeaderRight6.Width.Absolute = 60;
			imageListTree.ImageStream = (ImageListStreamer)componentResourceManager.GetObject(aps.aicm(6793));
			imageListTree.TransparentColor = Color.Transparent;
			imageListTree.Images.SetKeyName(0, aps.aicm(6906));
			imageListTree.Images.SetKeyName(1, aps.aicm(6866));
			imageListTree.Images.SetKeyName(2, aps.aicm(6441));
			imageListTree.Images.SetKeyName(3, aps.aicm(9312));
			imageListTree.Images.SetKeyName(4, aps.aicm(9338));
			columnHeaderLeft9.Name = aps.aicm(9306);
			columnHeaderLeft9.Text = aps.aicm(9400);
			columnHeaderLeft9.Width.Absolute = 300;
			columnHeaderRight9.Name = aps.aicm(9368);
			columnHeaderRight9.Text = aps.aicm(9400);
			columnHeaderRight9.Width.Absolute = 300;
			columnHeaderLeft7.Name = aps.aicm(6208);
			columnHeaderLeft7.Text = aps.aicm(6229);
			columnHeaderLeft7.Width.Absolute = 60;
			columnHeaderLeft8.Name = aps.aicm(9262);
			columnHeaderLeft8.Text = aps.aicm(9217);
			columnHeaderLeft8.Width.Absolute = 60;
			columnHeaderRight7.Name = aps.aicm(9226);
			columnHeaderRight7.Text = aps.aicm(6229);
			columnHeaderRight7.Width.Absolute = 60;
			columnHeaderRight8.Name = aps.aicm(9467);
			columnHeaderRight8.Text = aps.aicm(9217);
			columnHeaderRight8.Width.Absolute = 60;
			btnLog.Icon = (Icon)componentResourceManager.GetObject(aps.aicm(9437));
			btnLog.Name = aps.aicm(9012);
			btnLog.Text = aps.aicm(9071);
			base.HelpId = 162;
			MinimumSize = new Size(930, 500);
			base.Name = aps.aicm(7626);
			base.Size = new Size(1379, 500);
			base.Controls.SetChildIndex(toolBarDockSiteBottom, 0);
			base.Controls.SetChildIndex(toolBarDockSiteTop, 0);
			base.Controls.SetChildIndex(toolBarDockSiteRight, 0);
			base.Controls.SetChildIndex(toolBarDockSiteLeft, 0);
			base.Controls.SetChildIndex(dockSiteRight, 0);
			base.Controls.SetChildIndex(dockSiteLeft, 0);
			base.Controls.SetChildIndex(dockSiteBottom, 0);
			base.Controls.SetChildIndex(dockSiteTop, 0);
			base.Controls.SetChildIndex(tsButtonBar, 0);
			base.Controls.SetChildIndex(pnlRecherche, 0);
			base.Controls.SetChildIndex(pnlPrincipal, 0);
			((ISupportInitialize)compareControl1.AdvTreeLeft).EndInit();
			((ISupportInitialize)compareControl1.AdvTreeRight).EndInit();
			((ISupportInitialize)compareControl1.BarComparaison).EndInit();
			compareControl1.ResumeLayout(false);
			((ISupportInitialize)tsButtonBar).EndInit();
			pnlRecherche.ResumeLayout(false);
			pnlPrincipal.ResumeLayout(false);
			((ISupportInitialize)errorProviderForm).EndInit();
			ResumeLayout(false);
		}
	}
}
