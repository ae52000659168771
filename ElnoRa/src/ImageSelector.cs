/*
 * A WinForms user control that shows one picture under a title bar with delete, export and import
 * buttons. The picture lives in _image: each change runs UpdateImage to refresh the shown copy,
 * which may be square-masked, then raises notices for both Image and ImageByte and re-enables the
 * buttons through UpdateOptions. ImageByte converts between that picture and a byte array for data
 * binding. Importing loads a file into a Bitmap that the control then owns and disposes when it is
 * replaced. Exporting saves a copy in the format tied to the chosen dialog filter, and ReadOnly
 * turns all three buttons off.
 */
using Log = ValvoNia.UI.Log;
using Traduction = ValvoNia.Base.Traduction;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using Jalvavel.Processes.Api.Model;

namespace ElnoRa {
	[DefaultBindingProperty("ImageByte"), Description("Permet d'importer, d'exporter ou de supprimer une image."), ToolboxItem(true)]
	public class ImageSelector : SpUserControl, INotifyPropertyChanged, SOLVEVANReadOnly, ICustomTradItem {
		private bool _squareMask;
		private Image _image;
		private bool _readOnly;
		/// <summary>
		/// True only for a Bitmap made by the import dialog; the Image setter disposes the outgoing
		/// picture only while this is set.
		/// </summary>
		private bool _ownsImage;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.PictureBox pictureBox;
		private DevComponents.DotNetBar.PanelEx _mainPanel;
		private DevComponents.DotNetBar.Bar _bar;
		private DevComponents.DotNetBar.ButtonItem _importButton;
		private DevComponents.DotNetBar.PanelEx _imagePanel;
		private DevComponents.DotNetBar.LabelX titleLabel;
		private DevComponents.DotNetBar.ControlContainerItem _titleContainer;
		private System.Windows.Forms.OpenFileDialog _openDialog;
		private DevComponents.DotNetBar.ButtonItem _deleteButton;
		private DevComponents.DotNetBar.ButtonItem _exportButton;
		private System.Windows.Forms.SaveFileDialog _saveDialog;

		/// <summary>
		/// Called by the SquareMask and Image setters after the stored picture or the mask flag
		/// changes; it can also be called directly to rebuild the masked copy.
		/// </summary>
		public void UpdateImage() {
			// The mask is applied only to the displayed copy; _image keeps the picture as set.
			pictureBox.Image = _image != null ? _squareMask ? _image.SquareMask() : _image : null;
		}

		[Category("SelbeRel")]
		[Description("Permet d'afficher un masque de forme carré.")]
		[Browsable(true)]
		public bool SquareMask {
			get { return _squareMask; }
			set {
				if (_squareMask != value) {
					_squareMask = value;
					UpdateImage();
					OnPropertyChanged("SquareMask");
				}
			}
		}

		[Category("SelbeRel")]
		[Description("Image à afficher.")]
		[Bindable(BindableSupport.No)]
		[Browsable(true)]
		public Image Image {
			get { return _image; }
			set {
				try {
					// Reference comparison: assigning the same instance again raises nothing and
					// disposes nothing.
					if(_image != value) {
						// The outgoing picture is captured now but disposed only at the end, after
						// pictureBox has been given the new one, so the box never paints a
						// disposed image.
						var previous = _ownsImage ? _image : null;
						// A picture assigned from outside belongs to the caller; the import
						// handler sets the flag back after its own assignment.
						_ownsImage = false;
						_image = value;
						UpdateImage();
						// ImageByte is derived from Image, so both names are raised on each change
						// to keep bindings on either property current.
						OnPropertyChanged("ImageByte");
						OnPropertyChanged("Image");
						UpdateOptions();
						if(previous != null) previous.Dispose();
					}
				} catch(Exception exception) {
					// On failure only the shown picture is cleared, and the notices and buttons
					// are refreshed to match; the exception is logged, not rethrown.
					if(pictureBox.Image != null) {
						pictureBox.Image = null;
						OnPropertyChanged("ImageByte");
						OnPropertyChanged("Image");
						UpdateOptions();
					}

					Log.WriteLog(exception, "ElnoRa.ImageSelector.Image.set", "", false);
				}
			}
		}

		[Category("SelbeRel")]
		[Description("Image à afficher (Byte[]).")]
		[Bindable(BindableSupport.Yes)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object ImageByte {
			// Reads the stored Image, not pictureBox.Image, so bound bytes never carry the square
			// mask.
			get { return Image != null ? (byte[]) TypeDescriptor.GetConverter(Image).ConvertTo(Image, typeof (byte[])) : null; }
			set {
				try {
					// Null, DBNull and any non-byte[] value all clear the picture instead of
					// failing, so a bound column of another type shows an empty control.
					if(ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(value)||!(value is byte[])) {
						Image = null;
					} else {
						// The stream is left open, as the Bitmap reads from it for as long as it
						// lives (converting or saving it later).
						Image = new Bitmap(new System.IO.MemoryStream((byte[])value), true);
					}
				} catch(Exception exception) {
					// Bytes that do not decode as an image make the Bitmap constructor throw,
					// which ends here with an empty control.
					Image = null;
					Log.WriteLog(exception, "ElnoRa.ImageSelector.ImageByte.set", "", false);
				}
			}
		}

		[Category("SelbeRel")]
		[Description("Permet de mettre le contrôle en mode lecture seule.")]
		[Bindable(BindableSupport.Yes)]
		[Browsable(true)]
		[DefaultValue(false)]
		public bool ReadOnly {
			get { return _readOnly; }
			set {
				// Only a real change refreshes the buttons and raises the notice.
				if(_readOnly != value) {
					_readOnly = value;
					UpdateOptions();
					OnPropertyChanged("ReadOnly");
				}
			}
		}

		[Category("SelbeRel")]
		[Description("Titre du contrôle.")]
		[Bindable(BindableSupport.Yes)]
		[Browsable(true)]
		public string Title {
			get { return titleLabel.Text; }
			set {
				// Text equal to the current title raises no notice.
				if(titleLabel.Text != value) {
					titleLabel.Text = value;
					OnPropertyChanged("Title");
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private List<ImageFilter> _filters;

		public ImageSelector() {
			// List order sets the save-dialog mapping: FilterIndex 1 is BMP, 2 JPEG, 3 PNG, 4 GIF.
			_filters = new List<ImageFilter>();
			_filters.Add(new ImageFilter("Image bitmap (*.bmp)|*.bmp", ImageFormat.Bmp));
			_filters.Add(new ImageFilter("Image jpeg (*.jpg)|*.jpg", ImageFormat.Jpeg));
			_filters.Add(new ImageFilter("Image Png (*.png)|*.png", ImageFormat.Png));
			_filters.Add(new ImageFilter("Image Gif (*.gif)|*.gif", ImageFormat.Gif));
			InitializeComponent();
			// Runs after InitializeComponent so the per-format filters replace the single combined
			// filter set by the designer on both dialogs.
			UpdateFilters();
		}

		/// <summary>
		/// Raised with the property name; ImageByte is announced by name even though it has no
		/// field of its own.
		/// </summary>
		protected virtual void OnPropertyChanged(string propertyName) {
			if(PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Joins every filter with "|", so the first two give "Image bitmap (*.bmp)|*.bmp|Image
		/// jpeg (*.jpg)|*.jpg"; each entry already holds its own label and pattern pair.
		/// </summary>
		private void UpdateFilters() {
			var filter = string.Empty;

			foreach(var item in _filters) {
				if(filter != string.Empty) filter += "|";
				filter += item.Filter;
			}

			_openDialog.Filter = filter;
			_saveDialog.Filter = filter;
		}

		/// <summary>
		/// Called after any change of the picture or of ReadOnly, so the buttons follow both.
		/// </summary>
		private void UpdateOptions() {
			_importButton.Enabled = !_readOnly;
			// Enablement follows pictureBox.Image, the shown picture; delete and export stay off
			// while read-only or while nothing is shown.
			_exportButton.Enabled = !_readOnly && pictureBox.Image != null;
			_deleteButton.Enabled = !_readOnly && pictureBox.Image != null;
		}

		private void _deleteButton_Click(object sender, EventArgs e) {
			// The Enabled check makes a click ignored while the button is off, even if the event
			// is raised in code.
			if(_deleteButton.Enabled)
				try {
					Image = null;
				} catch(Exception exception) {
					Log.WriteLog(exception, "ElnoRa.ImageSelector._deleteButton_Click", "", false);
				}
		}

		private void _importButton_Click(object sender, EventArgs e) {
			if(_importButton.Enabled)
				try {
					// Falls back to Parent when the control is not on a form, so the dialog still
					// gets an owner when possible.
					_openDialog.ShowDialog(ParentForm ?? Parent);
				} catch(Exception exception) {
					Log.WriteLog(exception, "ElnoRa.ImageSelector._importButton_Click", "", false);
				}
		}

		private void _exportButton_Click(object sender, EventArgs e) {
			// Export also needs a stored picture, since the saved copy is made from Image.
			if(_exportButton.Enabled && Image != null)
				try {
					_saveDialog.ShowDialog(ParentForm ?? Parent);
				} catch(Exception exception) {
					Log.WriteLog(exception, "ElnoRa.ImageSelector._exportButton_Click", "", false);
				}
		}

		private void _openDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e) {
			// Assigns a new Bitmap on each import; the previous imported Image is disposed when
			// replaced. The file is read into memory, so it is not locked while the Bitmap lives.
			Image = new Bitmap(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(_openDialog.FileName)));
			// Must follow the assignment, because the Image setter clears the flag on each change.
			_ownsImage = true;
		}

		private void _saveDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e) {
			try {
				if(Image != null)
					using(var image = new Bitmap(Image)) {
						// FilterIndex is 1-based and UpdateFilters joins the filters in list
						// order, so index 1 maps to _filters[0]; reordering _filters changes which
						// format each save choice writes.
						var filter = _filters[_saveDialog.FilterIndex - 1];
						// Only the chosen filter sets the encoding; the file name keeps whatever
						// extension was typed, so picking the PNG entry (FilterIndex 3) writes PNG
						// data under any name.
						image.Save(_saveDialog.FileName, filter.ImageFormat);
					}
			} catch(Exception exception) {
				Log.WriteLog(exception, "ElnoRa.ImageSelector._saveDialog_FileOk", "", false);
			}
		}

		/// <summary>
		/// Routes through ReadOnly so buttons are refreshed and the change is announced.
		/// </summary>
		void SOLVEVANReadOnly.SetReadOnly(bool p) {
			ReadOnly = p;
		}

		bool ICustomTradItem.TradSubItems {
			// False tells the translation pass that DoTrad handles the texts inside this control
			// itself.
			get { return false; }
		}
		
		/// <summary>
		/// Each text is replaced by its translation in place, so calling this again translates the
		/// already translated text.
		/// </summary>
		void ICustomTradItem.DoTrad() {
			titleLabel.Text = Traduction.TradWord(titleLabel.Text);
			_deleteButton.Tooltip = Traduction.TradWord(_deleteButton.Tooltip);
			_exportButton.Tooltip = Traduction.TradWord(_exportButton.Tooltip);
			_importButton.Tooltip = Traduction.TradWord(_importButton.Tooltip);
		}

		/// <summary>
		/// Releases the designer container; the child controls and dialogs are released through
		/// base disposal.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing) {
				if(components != null) components.Dispose();
				
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: _mainPanel holds _bar docked at the top and _imagePanel filling the
		/// rest, with pictureBox zooming inside it. The button and dialog handlers are wired here,
		/// so a renamed handler must be renamed here too.
		/// </summary>
		private void InitializeComponent() {
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageSelector));
			pictureBox = new System.Windows.Forms.PictureBox();
			_mainPanel = new DevComponents.DotNetBar.PanelEx();
			_imagePanel = new DevComponents.DotNetBar.PanelEx();
			_bar = new DevComponents.DotNetBar.Bar();
			titleLabel = new DevComponents.DotNetBar.LabelX();
			_titleContainer = new DevComponents.DotNetBar.ControlContainerItem();
			_deleteButton = new DevComponents.DotNetBar.ButtonItem();
			_exportButton = new DevComponents.DotNetBar.ButtonItem();
			_importButton = new DevComponents.DotNetBar.ButtonItem();
			_openDialog = new System.Windows.Forms.OpenFileDialog();
			_saveDialog = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)pictureBox).BeginInit();
			_mainPanel.SuspendLayout();
			_imagePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)_bar).BeginInit();
			_bar.SuspendLayout();
			SuspendLayout();
			// 
			// pictureBox
			// 
			pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			pictureBox.Location = new System.Drawing.Point(5, 5);
			pictureBox.Name = "pictureBox";
			pictureBox.Size = new System.Drawing.Size(178, 83);
			pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			pictureBox.TabIndex = 1;
			pictureBox.TabStop = false;
			// 
			// _mainPanel
			// 
			_mainPanel.CanvasColor = System.Drawing.SystemColors.Control;
			_mainPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			_mainPanel.Controls.Add(_imagePanel);
			_mainPanel.Controls.Add(_bar);
			_mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			_mainPanel.Location = new System.Drawing.Point(0, 0);
			_mainPanel.Name = "_mainPanel";
			_mainPanel.Padding = new System.Windows.Forms.Padding(1);
			_mainPanel.Size = new System.Drawing.Size(190, 120);
			_mainPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			_mainPanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			_mainPanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			_mainPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			_mainPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			_mainPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			_mainPanel.Style.GradientAngle = 90;
			_mainPanel.TabIndex = 2;
			// 
			// _imagePanel
			// 
			_imagePanel.CanvasColor = System.Drawing.SystemColors.Control;
			_imagePanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			_imagePanel.Controls.Add(pictureBox);
			_imagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			_imagePanel.Location = new System.Drawing.Point(1, 26);
			_imagePanel.Name = "_imagePanel";
			_imagePanel.Padding = new System.Windows.Forms.Padding(5);
			_imagePanel.Size = new System.Drawing.Size(188, 93);
			_imagePanel.Style.Alignment = System.Drawing.StringAlignment.Center;
			_imagePanel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			_imagePanel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			_imagePanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			_imagePanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			_imagePanel.Style.GradientAngle = 90;
			_imagePanel.TabIndex = 3;
			// 
			// _bar
			// 
			_bar.AntiAlias = true;
			_bar.Controls.Add(titleLabel);
			_bar.Dock = System.Windows.Forms.DockStyle.Top;
			_bar.DockSide = DevComponents.DotNetBar.eDockSide.Document;
			_bar.Font = new System.Drawing.Font("Segoe UI", 9F);
			_bar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
				_titleContainer,
				_deleteButton,
				_exportButton,
				_importButton});
			_bar.ItemSpacing = 2;
			_bar.Location = new System.Drawing.Point(1, 1);
			_bar.Name = "_bar";
			_bar.RoundCorners = false;
			_bar.Size = new System.Drawing.Size(188, 25);
			_bar.Stretch = true;
			_bar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			_bar.TabIndex = 2;
			_bar.TabStop = false;
			_bar.Text = "_bar";
			// 
			// titleLabel
			// 
			titleLabel.BackColor = System.Drawing.Color.Transparent;
			titleLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			titleLabel.Location = new System.Drawing.Point(3, 3);
			titleLabel.Name = "titleLabel";
			titleLabel.Size = new System.Drawing.Size(105, 18);
			titleLabel.TabIndex = 0;
			// 
			// _titleContainer
			// 
			_titleContainer.AllowItemResize = false;
			_titleContainer.Control = titleLabel;
			_titleContainer.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
			_titleContainer.Name = "_titleContainer";
			// 
			// _deleteButton
			// 
			_deleteButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			_deleteButton.Icon = (System.Drawing.Icon)resources.GetObject("_deleteButton.Icon");
			_deleteButton.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			_deleteButton.Name = "_deleteButton";
			_deleteButton.Tooltip = "Supprimer l'image";
			_deleteButton.Click += new System.EventHandler(_deleteButton_Click);
			// 
			// _exportButton
			// 
			_exportButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			_exportButton.Icon = (System.Drawing.Icon)resources.GetObject("_exportButton.Icon");
			_exportButton.Name = "_exportButton";
			_exportButton.Tooltip = "Exporter l'image";
			_exportButton.Click += new System.EventHandler(_exportButton_Click);
			// 
			// _importButton
			// 
			_importButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			_importButton.Icon = (System.Drawing.Icon)resources.GetObject("_importButton.Icon");
			_importButton.Image = (System.Drawing.Image)resources.GetObject("_importButton.Image");
			_importButton.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			_importButton.Name = "_importButton";
			_importButton.Tooltip = "Importer une image";
			_importButton.Click += new System.EventHandler(_importButton_Click);
			// 
			// _openDialog
			// 
			_openDialog.Filter = "Images|*.bmp;*.gif;*.jpg;*.png";
			_openDialog.FileOk += new System.ComponentModel.CancelEventHandler(_openDialog_FileOk);
			// 
			// _saveDialog
			// 
			_saveDialog.Filter = "Images|*.bmp;*.gif;*.jpg;*.png";
			_saveDialog.FileOk += new System.ComponentModel.CancelEventHandler(_saveDialog_FileOk);
			// 
			// ImageSelector
			// 
			Controls.Add(_mainPanel);
			MinimumSize = new System.Drawing.Size(190, 120);
			Name = "ImageSelector";
			Size = new System.Drawing.Size(190, 120);
			((System.ComponentModel.ISupportInitialize)pictureBox).EndInit();
			_mainPanel.ResumeLayout(false);
			_imagePanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)_bar).EndInit();
			_bar.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Pairs one dialog filter entry with the format used when saving under it.
		/// </summary>
		private class ImageFilter {
			private string _filter;
			private ImageFormat _imageFormat;

			public string Filter {
				get { return _filter; }
			}

			public ImageFormat ImageFormat {
				get { return _imageFormat; }
			}

			/// <summary>
			/// Both values are set once here and only read afterwards.
			/// </summary>
			public ImageFilter(string filter, ImageFormat imageFormat) {
				_filter = filter;
				_imageFormat = imageFormat;
			}
		}
	}
}
