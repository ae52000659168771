using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VelviLor.Assist
{
	public class LicenseActivationError : OfficeForm
	{
		private IContainer components = null;

		private PictureBox pictureBox1;

		private LabelX labelX1;

		private LabelX labelX2;

		private LabelX labelX3;

		private TextBoxX textBoxX1;

		private LabelX labelX4;

		private ButtonX use_default;

		public LicenseActivationError()
		{
			this.InitializeComponent();
		}

		public static DialogResult ShowModal(string errorMessage, string license)
		{
			LicenseActivationError licenseActivationError = new LicenseActivationError();
			licenseActivationError.labelX2.Text = string.Format(global::s.lz(11156), errorMessage);
			licenseActivationError.textBoxX1.Text = license;
			return licenseActivationError.ShowDialog();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(LicenseActivationError));
			this.pictureBox1 = new PictureBox();
			this.labelX1 = new LabelX();
			this.labelX2 = new LabelX();
			this.labelX3 = new LabelX();
			this.textBoxX1 = new TextBoxX();
			this.labelX4 = new LabelX();
			this.use_default = new ButtonX();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			base.SuspendLayout();
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
			resources.ApplyResources(this.labelX1, "labelX1");
			this.labelX1.Name = "labelX1";
			this.labelX2.BackgroundStyle.CornerType = eCornerType.Square;
			resources.ApplyResources(this.labelX2, "labelX2");
			this.labelX2.Name = "labelX2";
			this.labelX3.BackgroundStyle.CornerType = eCornerType.Square;
			resources.ApplyResources(this.labelX3, "labelX3");
			this.labelX3.Name = "labelX3";
			this.textBoxX1.BackColor = Color.White;
			this.textBoxX1.Border.Class = "TextBoxBorder";
			this.textBoxX1.Border.CornerType = eCornerType.Square;
			this.textBoxX1.DisabledBackColor = Color.White;
			resources.ApplyResources(this.textBoxX1, "textBoxX1");
			this.textBoxX1.ForeColor = Color.Black;
			this.textBoxX1.Name = "textBoxX1";
			this.textBoxX1.PreventEnterBeep = true;
			this.labelX4.BackgroundStyle.CornerType = eCornerType.Square;
			resources.ApplyResources(this.labelX4, "labelX4");
			this.labelX4.Name = "labelX4";
			this.use_default.AccessibleRole = AccessibleRole.PushButton;
			this.use_default.ColorTable = eButtonColor.OrangeWithBackground;
			this.use_default.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(this.use_default, "use_default");
			this.use_default.Name = "use_default";
			this.use_default.Style = eDotNetBarStyle.StyleManagerControlled;
			base.AcceptButton = this.use_default;
			this.BackColor = Color.White;
			resources.ApplyResources(this, "$this");
			base.ControlBox = false;
			base.Controls.Add(this.use_default);
			base.Controls.Add(this.labelX4);
			base.Controls.Add(this.textBoxX1);
			base.Controls.Add(this.labelX3);
			base.Controls.Add(this.labelX2);
			base.Controls.Add(this.labelX1);
			base.Controls.Add(this.pictureBox1);
			base.DoubleBuffered = true;
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Name = "LicenseActivationError";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			this.TitleText = global::s.lz(10666);
			((ISupportInitialize)this.pictureBox1).EndInit();
			base.ResumeLayout(false);
		}
	}
}
