/*
 * Sets up a dialog with a docked multi-column tree that compares planned operation, quantity and
 * time against the actual ones, with extra heat date, heat number and operator columns. The
 * constructor only calls InitializeComponent, which builds the columns, styles, image list and one
 * expanded root node, and adds a close button to the inherited state bar.
 */
using ElnoRa;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Production
{
	public class FormPartToolingMonitor : FormBaseDialog
	{
		private IContainer components;

		internal DevComponents.DotNetBar.ButtonItem btnClose;

		protected internal ElnoRa.ErrorProvider errorProviderForm;

		private DevComponents.AdvTree.NodeConnector nodeConnector1;

		internal SpTreeView tvPartToolingMonitor;

		internal BackgroundWorker bgwProcess;

		internal ImageList ilNodes;

		internal DevComponents.AdvTree.ColumnHeader chPart;

		internal DevComponents.AdvTree.ColumnHeader chActTime;

		internal DevComponents.AdvTree.ColumnHeader chActQty;

		internal DevComponents.AdvTree.ColumnHeader chActWs;

		internal DevComponents.AdvTree.ColumnHeader chTime;

		internal DevComponents.AdvTree.ColumnHeader chQty;

		internal DevComponents.AdvTree.ColumnHeader chWs;

		internal DevComponents.DotNetBar.ElementStyle elementStyleStd;

		internal DevComponents.DotNetBar.ElementStyle elementStyleQty;

		internal DevComponents.DotNetBar.ElementStyle elementStyleGroupNode;

		private DevComponents.AdvTree.Node node1;

		/// <summary>
		/// The tree shows these three columns between the actual-operation and actual-quantity
		/// columns, because the Add calls set the column order.
		/// </summary>
		internal DevComponents.AdvTree.ColumnHeader chActProductionDate;
		internal DevComponents.AdvTree.ColumnHeader chHeatNumber;
		internal DevComponents.AdvTree.ColumnHeader chOperator;

		public FormPartToolingMonitor()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The image list and error provider are registered with components, so disposing it frees
		/// them before the base form is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			bool flag = disposing;
			if (flag)
			{
				bool flag2 = this.components != null;
				if (flag2)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// BeginInit and SuspendLayout defer layout until every property below is set, and the
		/// matching EndInit and ResumeLayout calls at the end apply it once.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormPartToolingMonitor));
			this.components = new Container();
			this.btnClose = new DevComponents.DotNetBar.ButtonItem();
			this.elementStyleStd = new DevComponents.DotNetBar.ElementStyle();
			this.elementStyleQty = new DevComponents.DotNetBar.ElementStyle();
			this.elementStyleGroupNode = new DevComponents.DotNetBar.ElementStyle();
			this.errorProviderForm = new ElnoRa.ErrorProvider(this.components);
			this.tvPartToolingMonitor = new ElnoRa.SpTreeView();
			this.chPart = new DevComponents.AdvTree.ColumnHeader();
			this.chWs = new DevComponents.AdvTree.ColumnHeader();
			this.chQty = new DevComponents.AdvTree.ColumnHeader();
			this.chTime = new DevComponents.AdvTree.ColumnHeader();

			this.chActProductionDate = new DevComponents.AdvTree.ColumnHeader();
			this.chHeatNumber = new DevComponents.AdvTree.ColumnHeader();
			this.chOperator = new DevComponents.AdvTree.ColumnHeader();

			this.chActWs = new DevComponents.AdvTree.ColumnHeader();
			this.chActQty = new DevComponents.AdvTree.ColumnHeader();
			this.chActTime = new DevComponents.AdvTree.ColumnHeader();
			this.ilNodes = new ImageList(this.components);
			this.node1 = new DevComponents.AdvTree.Node();
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.bgwProcess = new BackgroundWorker();
			((ISupportInitialize)this.stateBar).BeginInit();
			this.pnlPrincipal.SuspendLayout();
			((ISupportInitialize)this.errorProviderForm).BeginInit();
			((ISupportInitialize)this.tvPartToolingMonitor).BeginInit();
			base.SuspendLayout();
			this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[]
			{
				this.btnClose
			});
			this.stateBar.Location = new Point(0, 526);
			this.stateBar.Size = new Size(1140, 42);
			this.pnlPrincipal.Controls.Add(this.tvPartToolingMonitor);
			this.pnlPrincipal.Size = new Size(1140, 526);
			this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
			this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.pnlPrincipal.Style.BorderSide = (DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top);
			this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;

			this.btnClose.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnClose.Icon = (Icon)componentResourceManager.GetObject("btnClose.Icon");
			this.btnClose.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.btnClose.Name = "btnClose";
			this.btnClose.Text = "CERRAR";

			this.chActProductionDate.Name = "chHoraRealFinTarea";
			this.chActProductionDate.Text = "Fecha HR. Colada";
			this.chActProductionDate.Width.Absolute = 120;
			this.chHeatNumber.Name = "chSpool";
			this.chHeatNumber.Text = "N Colada";
			this.chHeatNumber.Width.Absolute = 100;
			this.chOperator.Name = "chOperario";
			this.chOperator.Text = "Operario";
			this.chOperator.Width.Absolute = 100;

			this.elementStyleStd.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyleStd.Name = "elementStyleStd";
			this.elementStyleStd.TextColor = SystemColors.ControlText;
			this.elementStyleQty.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyleQty.Name = "elementStyleQty";
			this.elementStyleQty.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.elementStyleQty.TextColor = SystemColors.ControlText;
			this.elementStyleGroupNode.BackColor = Color.FromArgb(34, 177, 76);
			this.elementStyleGroupNode.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyleGroupNode.Name = "elementStyleGroupNode";
			this.errorProviderForm.ContainerControl = this;
			this.tvPartToolingMonitor.AccessibleRole = AccessibleRole.Outline;
			this.tvPartToolingMonitor.BackgroundStyle.BackColor = SystemColors.Window;
			this.tvPartToolingMonitor.BackgroundStyle.BackColor2 = SystemColors.Window;
			this.tvPartToolingMonitor.BackgroundStyle.Class = "TreeBorderKey";
			this.tvPartToolingMonitor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tvPartToolingMonitor.Columns.Add(this.chPart);
			this.tvPartToolingMonitor.Columns.Add(this.chWs);
			this.tvPartToolingMonitor.Columns.Add(this.chQty);
			this.tvPartToolingMonitor.Columns.Add(this.chTime);
			this.tvPartToolingMonitor.Columns.Add(this.chActWs);
			this.tvPartToolingMonitor.Columns.Add(this.chActProductionDate);
			this.tvPartToolingMonitor.Columns.Add(this.chHeatNumber);
			this.tvPartToolingMonitor.Columns.Add(this.chOperator);
			this.tvPartToolingMonitor.Columns.Add(this.chActQty);
			this.tvPartToolingMonitor.Columns.Add(this.chActTime);
			this.tvPartToolingMonitor.Dock = DockStyle.Fill;
			this.tvPartToolingMonitor.DragDropEnabled = false;
			this.tvPartToolingMonitor.DragDropNodeCopyEnabled = false;
			this.tvPartToolingMonitor.EnableMassageOverlay = false;
			this.tvPartToolingMonitor.EnableWaitAnim = false;
			this.tvPartToolingMonitor.ExpandLineColor = Color.Black;
			this.tvPartToolingMonitor.ExpandWidth = 15;
			this.tvPartToolingMonitor.ImageList = this.ilNodes;
			this.tvPartToolingMonitor.LicenseKey = "LICENSE-KEY-PLACEHOLDER";
			this.tvPartToolingMonitor.Location = new Point(0, 0);
			this.tvPartToolingMonitor.Menu = null;
			this.tvPartToolingMonitor.MessageOverlay = "";
			this.tvPartToolingMonitor.Name = "tvPartToolingMonitor";
			this.tvPartToolingMonitor.Nodes.AddRange(new DevComponents.AdvTree.Node[]
			{
				this.node1
			});
			this.tvPartToolingMonitor.NodesConnector = this.nodeConnector1;
			this.tvPartToolingMonitor.NodeStyle = this.elementStyleStd;
			this.tvPartToolingMonitor.PathSeparator = "¬";
			this.tvPartToolingMonitor.Size = new Size(1140, 526);
			this.tvPartToolingMonitor.Styles.Add(this.elementStyleStd);
			this.tvPartToolingMonitor.Styles.Add(this.elementStyleQty);
			this.tvPartToolingMonitor.Styles.Add(this.elementStyleGroupNode);
			this.tvPartToolingMonitor.SuspendExpandChanging = false;
			this.tvPartToolingMonitor.TabIndex = 0;
			this.chPart.Name = "chEtapa";
			this.chPart.Text = "Etapas";
			this.chPart.Width.Absolute = 200;
			this.chWs.Name = "chOperacion";
			this.chWs.Text = "Operación";
			this.chWs.Width.Absolute = 100;
			this.chQty.Name = "chCantidad";
			this.chQty.Text = "Cantidad";
			this.chQty.Width.Absolute = 60;
			this.chTime.Name = "chTiempo";
			this.chTime.Text = "Tiempo";
			this.chTime.Width.Absolute = 100;
			this.chActWs.Name = "chOperacionReal";
			this.chActWs.Text = "Operación real";
			this.chActWs.Width.Absolute = 150;
			this.chActQty.Name = "chCantidadReal";
			this.chActQty.Text = "Cantidad real";
			this.chActQty.Width.Absolute = 100;
			this.chActTime.Name = "chTiempoReal";
			this.chActTime.Text = "Tiempo real";
			this.chActTime.Width.Absolute = 150;
			this.ilNodes.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("ilNodes.ImageStream");
			this.ilNodes.TransparentColor = Color.Transparent;
			this.ilNodes.Images.SetKeyName(0, "Gear.png");
			this.ilNodes.Images.SetKeyName(1, "shape_large.png");
			this.ilNodes.Images.SetKeyName(2, "ValvoNia.UI.Resources.aspose-net.png");
			this.ilNodes.Images.SetKeyName(3, "edit_redo.png");
			this.node1.Expanded = true;
			this.node1.Name = "Ps";
			this.node1.Style = this.elementStyleGroupNode;
			this.node1.Text = "Ps";
			this.nodeConnector1.LineColor = SystemColors.ControlText;
			this.bgwProcess.WorkerReportsProgress = true;
			this.bgwProcess.WorkerSupportsCancellation = true;
			base.ClientSize = new Size(1140, 568);
			base.DoubleBuffered = true;
			base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			base.MinimumSize = new Size(430, 220);
			base.Name = "FormPartToolingMonitor";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "SEGUIMIENTO POR ETAPAS EN HMI";
			base.Controls.SetChildIndex(this.stateBar, 0);
			base.Controls.SetChildIndex(this.pnlPrincipal, 0);
			((ISupportInitialize)this.stateBar).EndInit();
			this.pnlPrincipal.ResumeLayout(false);
			((ISupportInitialize)this.errorProviderForm).EndInit();
			((ISupportInitialize)this.tvPartToolingMonitor).EndInit();
			base.ResumeLayout(false);
		}
	}
}
