/*
 * A fixed-size dialog whose grid fills the window above a bottom bar holding OK and Cancel
 * buttons. The grid and buttons are public, so a controlling class can add columns and handle
 * clicks. Once the form is shown, CloseEnabled is switched off.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.UI;
using DevComponents.DotNetBar;

namespace Jalvavel.Forms.Plm.Import
{
	public class FormProfileStrict : SpOffice2007Form
	{
		public FormProfileStrict()
		{
			this.InitializeComponent();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			base.CloseEnabled = false;
		}

		[DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormProfileStrict));
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			this.barButton = new Bar();
			this.btnOK = new ButtonItem();
			this.btnCancel = new ButtonItem();
			this.dgvProfilStrict = new SP_DataGridView();
			((ISupportInitialize)this.barButton).BeginInit();
			((ISupportInitialize)this.dgvProfilStrict).BeginInit();
			this.SuspendLayout();
			this.barButton.AntiAlias = true;
			this.barButton.BarType = eBarType.StatusBar;
			this.barButton.Dock = DockStyle.Bottom;
			this.barButton.Font = new Font(global::aps.aicm(511124), 9f);
			this.barButton.IsMaximized = false;
			this.barButton.Items.AddRange(new BaseItem[]
			{
				this.btnOK,
				this.btnCancel
			});
			this.barButton.ItemSpacing = 30;
			this.barButton.Location = new Point(0, 278);
			this.barButton.Name = global::aps.aicm(510768);
			this.barButton.Size = new Size(557, 44);
			this.barButton.Stretch = true;
			this.barButton.Style = (eDotNetBarStyle)9;
			this.barButton.TabIndex = 0;
			this.barButton.TabStop = false;
			this.btnOK.ButtonStyle = eButtonStyle.ImageAndText;
			this.btnOK.Icon = (Icon)componentResourceManager.GetObject(global::aps.aicm(511209));
			this.btnOK.ItemAlignment = eItemAlignment.Far;
			this.btnOK.Name = global::aps.aicm(510735);
			this.btnOK.Text = global::aps.aicm(510741);
			this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
			this.btnCancel.Icon = (Icon)componentResourceManager.GetObject(global::aps.aicm(511220));
			this.btnCancel.ItemAlignment = eItemAlignment.Far;
			this.btnCancel.Name = global::aps.aicm(511171);
			this.btnCancel.Text = global::aps.aicm(511181);
			this.dgvProfilStrict.AllowExpandButtons = false;
			this.dgvProfilStrict.AllowUserToAddRows = false;
			this.dgvProfilStrict.AllowUserToChangeEditGrid = true;
			this.dgvProfilStrict.AllowUserToDeleteRows = false;
			this.dgvProfilStrict.AllowUserToResizeColumns = true;
			this.dgvProfilStrict.AllowUserToResizeRows = false;
			this.dgvProfilStrict.AutoGenerateColumns = false;
			this.dgvProfilStrict.BackgroundColor = Color.White;
			this.dgvProfilStrict.CanEditGrid = true;
			this.dgvProfilStrict.CanShowToolBar = false;
			this.dgvProfilStrict.ColumnHeaderVisible = true;
			this.dgvProfilStrict.DataMember = "";
			this.dgvProfilStrict.DataSource = null;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = Color.White;
			dataGridViewCellStyle.Font = new Font(global::aps.aicm(510778), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			dataGridViewCellStyle.ForeColor = Color.Black;
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = Color.Black;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.False;
			this.dgvProfilStrict.DefaultCellStyle = dataGridViewCellStyle;
			this.dgvProfilStrict.Dock = DockStyle.Fill;
			this.dgvProfilStrict.EditGrid = true;
			this.dgvProfilStrict.EnableButtonNewInBar = true;
			this.dgvProfilStrict.EnableButtonSupprInBar = false;
			this.dgvProfilStrict.EnableWaitAnim = false;
			this.dgvProfilStrict.GridColor = Color.FromArgb(200, 200, 200);
			this.dgvProfilStrict.Location = new Point(0, 0);
			this.dgvProfilStrict.ManualConfigMode = false;
			this.dgvProfilStrict.Margin = new Padding(4);
			this.dgvProfilStrict.MultiSelect = false;
			this.dgvProfilStrict.Name = global::aps.aicm(511189);
			this.dgvProfilStrict.OverridedParent = null;
			this.dgvProfilStrict.RowHeadersVisible = true;
			this.dgvProfilStrict.SaveConfig = false;
			this.dgvProfilStrict.ShowColumnContextMenu = true;
			this.dgvProfilStrict.ShowToolBar = true;
			this.dgvProfilStrict.Size = new Size(557, 278);
			this.dgvProfilStrict.SortString = null;
			this.dgvProfilStrict.StringAlphaNumeric = true;
			this.dgvProfilStrict.SupportFiltering = false;
			this.dgvProfilStrict.SupportMove = false;
			this.dgvProfilStrict.TabIndex = 8;
			this.dgvProfilStrict.TradContext = 0;
			this.dgvProfilStrict.VirtualMode = false;
			this.ClientSize = new Size(557, 322);
			this.Controls.Add(this.dgvProfilStrict);
			this.Controls.Add(this.barButton);
			this.DoubleBuffered = true;
			this.FormBorderStyle = FormBorderStyle.Fixed3D;
			base.Icon = (Icon)componentResourceManager.GetObject(global::aps.aicm(510757));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = global::aps.aicm(510744);
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = global::aps.aicm(510826);
			((ISupportInitialize)this.barButton).EndInit();
			((ISupportInitialize)this.dgvProfilStrict).EndInit();
			this.ResumeLayout(false);
		}

		private IContainer components;

		internal Bar barButton;

		public SP_DataGridView dgvProfilStrict;

		public ButtonItem btnOK;

		public ButtonItem btnCancel;
	}
}
