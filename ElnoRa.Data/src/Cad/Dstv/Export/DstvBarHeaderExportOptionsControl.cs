/*
 * Lets the user pick four bar header comment options from drop-down lists and writes each choice
 * straight into a DstvBarHeaderExportOptions object. The constructor fills every list from one
 * shared option collection, then binds a new options object. Each list's SelectedItem is two-way
 * bound to Comment1 to Comment4 through bsDstvBarHeaderExportOptions and updates on every
 * selection change, while its items come from its own binding source. Setting Options swaps the
 * bound object and raises PropertyChanged.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ValvoNia.Cad.Dstv.Export;
using ValvoNia.UI;

namespace ElnoRa.Data.Cad.Dstv.Export
{
	public class DstvBarHeaderExportOptionsControl : SpUserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Holds the object the lists edit; it becomes null only when a caller sets Options to
		/// null.
		/// </summary>
		private DstvBarHeaderExportOptions _options;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DstvBarHeaderExportOptions Options
		{
			get { return _options; }
			set
			{
				// Assigning the same instance again neither rebinds nor raises a change notice.
				if (_options != value)
				{
					_options = value;

					if (value != null)
					{
						// Rebinding the shared source makes all four lists show and edit the new
						// object's Comment1 to Comment4 values.
						bsDstvBarHeaderExportOptions.DataSource = value;
					}
					else
					{
						// With no options object, the binding source is given the type so the four
						// bound lists keep their binding schema instead of losing it when the data
						// source becomes null.
						bsDstvBarHeaderExportOptions.DataSource = typeof (DstvBarHeaderExportOptions);
					}

					// Raised only after the rebind, so listeners see the new object already bound
					// to the lists.
					Raise("Options");
				}
			}
		}

		public DstvBarHeaderExportOptionsControl()
		{
			InitializeComponent();

			// One shared collection feeds all four lists; each gets its own binding source so
			// selecting in one list does not move the current item of the others.
			BarHeaderCommentOptionCollection commentOptions = BarHeaderCommentOptionCollection.GetAll();
			bsComment1.DataSource = commentOptions;
			bsComment2.DataSource = commentOptions;
			bsComment3.DataSource = commentOptions;
			bsComment4.DataSource = commentOptions;

			// Each list starts on the first option before the options object is bound, so this
			// assumes the collection is never empty.
			cboComment1.SelectedItem = commentOptions[0];
			cboComment2.SelectedItem = commentOptions[0];
			cboComment3.SelectedItem = commentOptions[0];
			cboComment4.SelectedItem = commentOptions[0];

			// The control always starts with a fresh options object, so Options is not null until
			// a caller sets it to null.
			_options = new DstvBarHeaderExportOptions();
			bsDstvBarHeaderExportOptions.DataSource = _options;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Does nothing when no handler is attached; propName is passed to listeners as the changed
		/// property's name.
		/// </summary>
		private void Raise(string propName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propName));
			}
		}

		#region Dispose
		/// <summary>
		/// Disposing the components container also disposes the five binding sources created with
		/// it in InitializeComponent.
		/// </summary>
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
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.cboComment4 = new ElnoRa.SpComboBox();
			this.cboComment3 = new ElnoRa.SpComboBox();
			this.cboComment2 = new ElnoRa.SpComboBox();
			this.labelX3 = new DevComponents.DotNetBar.LabelX();
			this.lblComment3 = new DevComponents.DotNetBar.LabelX();
			this.lblComment2 = new DevComponents.DotNetBar.LabelX();
			this.cboComment1 = new ElnoRa.SpComboBox();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.bsComment1 = new BindingSource(this.components);
			this.bsComment2 = new BindingSource(this.components);
			this.bsComment3 = new BindingSource(this.components);
			this.bsComment4 = new BindingSource(this.components);
			this.bsDstvBarHeaderExportOptions = new BindingSource(this.components);
			this.groupPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsComment1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsComment2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsComment3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsComment4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsDstvBarHeaderExportOptions)).BeginInit();
			this.SuspendLayout();
			// 
			// groupPanel1
			// 
			this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.groupPanel1.Controls.Add(this.cboComment4);
			this.groupPanel1.Controls.Add(this.cboComment3);
			this.groupPanel1.Controls.Add(this.cboComment2);
			this.groupPanel1.Controls.Add(this.labelX3);
			this.groupPanel1.Controls.Add(this.lblComment3);
			this.groupPanel1.Controls.Add(this.lblComment2);
			this.groupPanel1.Controls.Add(this.cboComment1);
			this.groupPanel1.Controls.Add(this.labelX1);
			this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
			this.groupPanel1.Location = new System.Drawing.Point(3, 3);
			this.groupPanel1.Name = "groupPanel1";
			this.groupPanel1.Size = new System.Drawing.Size(346, 150);
			this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupPanel1.Style.BackColorGradientAngle = 90;
			this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderBottomWidth = 1;
			this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderLeftWidth = 1;
			this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderRightWidth = 1;
			this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupPanel1.Style.BorderTopWidth = 1;
			this.groupPanel1.Style.CornerDiameter = 4;
			this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
			this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupPanel1.TabIndex = 2;
			this.groupPanel1.Text = "Bar Label Comments";
			// 
			// cboComment4
			// 
			this.cboComment4.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", this.bsDstvBarHeaderExportOptions, "Comment4", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboComment4.DataSource = this.bsComment4;
			this.cboComment4.DisplayMember = "DisplayText";
			this.cboComment4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboComment4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboComment4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboComment4.ForeColor = System.Drawing.Color.Black;
			this.cboComment4.FormattingEnabled = true;
			this.cboComment4.ItemHeight = 15;
			this.cboComment4.Location = new System.Drawing.Point(160, 92);
			this.cboComment4.Name = "cboComment4";
			this.cboComment4.Size = new System.Drawing.Size(177, 21);
			this.cboComment4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cboComment4.TabIndex = 7;
			this.cboComment4.ValueMember = "Key";
			// 
			// cboComment3
			// 
			this.cboComment3.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", this.bsDstvBarHeaderExportOptions, "Comment3", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboComment3.DataSource = this.bsComment3;
			this.cboComment3.DisplayMember = "DisplayText";
			this.cboComment3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboComment3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboComment3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboComment3.ForeColor = System.Drawing.Color.Black;
			this.cboComment3.FormattingEnabled = true;
			this.cboComment3.ItemHeight = 15;
			this.cboComment3.Location = new System.Drawing.Point(160, 63);
			this.cboComment3.Name = "cboComment3";
			this.cboComment3.Size = new System.Drawing.Size(177, 21);
			this.cboComment3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cboComment3.TabIndex = 5;
			this.cboComment3.ValueMember = "Key";
			// 
			// cboComment2
			// 
			this.cboComment2.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", this.bsDstvBarHeaderExportOptions, "Comment2", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboComment2.DataSource = this.bsComment2;
			this.cboComment2.DisplayMember = "DisplayText";
			this.cboComment2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboComment2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboComment2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboComment2.ForeColor = System.Drawing.Color.Black;
			this.cboComment2.FormattingEnabled = true;
			this.cboComment2.ItemHeight = 15;
			this.cboComment2.Location = new System.Drawing.Point(160, 34);
			this.cboComment2.Name = "cboComment2";
			this.cboComment2.Size = new System.Drawing.Size(177, 21);
			this.cboComment2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cboComment2.TabIndex = 3;
			this.cboComment2.ValueMember = "Key";
			// 
			// labelX3
			// 
			this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX3.Location = new System.Drawing.Point(3, 90);
			this.labelX3.Name = "labelX3";
			this.labelX3.Size = new System.Drawing.Size(151, 23);
			this.labelX3.TabIndex = 6;
			this.labelX3.Text = "Comment 5";
			// 
			// lblComment3
			// 
			this.lblComment3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblComment3.Location = new System.Drawing.Point(3, 61);
			this.lblComment3.Name = "lblComment3";
			this.lblComment3.Size = new System.Drawing.Size(151, 23);
			this.lblComment3.TabIndex = 4;
			this.lblComment3.Text = "Comment 4";
			// 
			// lblComment2
			// 
			this.lblComment2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lblComment2.Location = new System.Drawing.Point(3, 32);
			this.lblComment2.Name = "lblComment2";
			this.lblComment2.Size = new System.Drawing.Size(151, 23);
			this.lblComment2.TabIndex = 2;
			this.lblComment2.Text = "Comment 3";
			// 
			// cboComment1
			// 
			this.cboComment1.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", this.bsDstvBarHeaderExportOptions, "Comment1", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cboComment1.DataSource = this.bsComment1;
			this.cboComment1.DisplayMember = "DisplayText";
			this.cboComment1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboComment1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboComment1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboComment1.ForeColor = System.Drawing.Color.Black;
			this.cboComment1.FormattingEnabled = true;
			this.cboComment1.ItemHeight = 15;
			this.cboComment1.Location = new System.Drawing.Point(160, 5);
			this.cboComment1.Name = "cboComment1";
			this.cboComment1.Size = new System.Drawing.Size(177, 21);
			this.cboComment1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cboComment1.TabIndex = 1;
			this.cboComment1.ValueMember = "Key";
			// 
			// labelX1
			// 
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX1.Location = new System.Drawing.Point(3, 3);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new System.Drawing.Size(151, 23);
			this.labelX1.TabIndex = 0;
			this.labelX1.Text = "Comment 1";
			// 
			// bsComment1
			// 
			this.bsComment1.DataSource = typeof(ValvoNia.Cad.Dstv.Export.BarHeaderCommentOptionCollection);
			// 
			// bsComment2
			// 
			this.bsComment2.DataSource = typeof(ValvoNia.Cad.Dstv.Export.BarHeaderCommentOptionCollection);
			// 
			// bsComment3
			// 
			this.bsComment3.DataSource = typeof(ValvoNia.Cad.Dstv.Export.BarHeaderCommentOptionCollection);
			// 
			// bsComment4
			// 
			this.bsComment4.DataSource = typeof(ValvoNia.Cad.Dstv.Export.BarHeaderCommentOptionCollection);
			// 
			// bsDstvBarHeaderExportOptions
			// 
			this.bsDstvBarHeaderExportOptions.DataSource = typeof(ValvoNia.Cad.Dstv.Export.DstvBarHeaderExportOptions);
			// 
			// DstvBarHeaderExportOptionsControl
			// 
			this.Controls.Add(this.groupPanel1);
			this.Name = "DstvBarHeaderExportOptionsControl";
			this.Size = new System.Drawing.Size(353, 157);
			this.groupPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bsComment1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsComment2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsComment3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsComment4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bsDstvBarHeaderExportOptions)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
		internal SpComboBox cboComment4;
		internal SpComboBox cboComment3;
		internal SpComboBox cboComment2;
		private DevComponents.DotNetBar.LabelX labelX3;
		private DevComponents.DotNetBar.LabelX lblComment3;
		private DevComponents.DotNetBar.LabelX lblComment2;
		internal SpComboBox cboComment1;
		private DevComponents.DotNetBar.LabelX labelX1;
		internal System.Windows.Forms.BindingSource bsComment1;
		internal System.Windows.Forms.BindingSource bsComment2;
		internal System.Windows.Forms.BindingSource bsComment3;
		internal System.Windows.Forms.BindingSource bsComment4;
		/// <summary>
		/// Every list's SelectedItem binding points at this source, so replacing its DataSource
		/// retargets all four at once.
		/// </summary>
		internal System.Windows.Forms.BindingSource bsDstvBarHeaderExportOptions;
	}
}
