/*
 * Defines the options dialog and the manager that opens it. The form lays out three text boxes
 * bound through bsOptions to the Directory, Name and Program properties. The manager points
 * bsOptions at the ExportOptions instance it is given, so edits land in that same object.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using Jalvavel.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Forms.Data.Link;
using ValvoNia.UI;

using ElnoRa;

namespace Jalvavel.Interfaces.WA.Tranmission.Export
{
    public class FormExportOptions : FormBaseExportOptions
    {
        private IContainer components;
        /// <summary>
        /// Typed to ExportOptions at design time; the manager replaces the data source with the
        /// live options object.
        /// </summary>
        public BindingSource bsOptions;
        internal DevComponents.DotNetBar.LabelX lblDirectory;
        internal SpTextBox tbName;
        internal DevComponents.DotNetBar.LabelX lblName;
        internal DevComponents.DotNetBar.LabelX lblProgram;
        internal PathTextBox tbDirectory;
        internal FileTextBox tbProgExe;


        public FormExportOptions()
        {
            InitializeComponent();
        }

        
        protected override void Dispose(bool disposing)
        {

            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// All three boxes force upper-case input, so values typed here reach the options in
        /// capitals.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsOptions = new System.Windows.Forms.BindingSource(this.components);
            this.tbDirectory = new ElnoRa.PathTextBox();
            this.tbProgExe = new ElnoRa.FileTextBox();
            this.tbName = new ValvoNia.UI.SpTextBox();
            this.lblDirectory = new DevComponents.DotNetBar.LabelX();
            this.lblName = new DevComponents.DotNetBar.LabelX();
            this.lblProgram = new DevComponents.DotNetBar.LabelX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Controls.Add(this.tbProgExe);
            this.pnlPrincipal.Controls.Add(this.tbDirectory);
            this.pnlPrincipal.Controls.Add(this.tbName);
            this.pnlPrincipal.Controls.Add(this.lblDirectory);
            this.pnlPrincipal.Controls.Add(this.lblName);
            this.pnlPrincipal.Controls.Add(this.lblProgram);
            this.pnlPrincipal.Size = new System.Drawing.Size(468, 144);
            // 
            // stateBar
            // 
            this.stateBar.Location = new System.Drawing.Point(0, 144);
            this.stateBar.Size = new System.Drawing.Size(468, 42);
            this.bsOptions.DataSource = typeof(Jalvavel.Interfaces.WA.Tranmission.Export.ExportOptions);
            this.tbDirectory.BackgroundStyle.Class = "TextBoxBorder";
            this.tbDirectory.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbDirectory.CharacterCasing = CharacterCasing.Upper;
            this.tbDirectory.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Directory", true));
            this.tbDirectory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDirectory.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbDirectory.Location = new System.Drawing.Point(148, 30);
            this.tbDirectory.MandatoryField = false;
            this.tbDirectory.Name = "tbDirectory";
            this.tbDirectory.ShowNewFolderButton = false;
            this.tbDirectory.Size = new System.Drawing.Size(308, 20);
            this.tbDirectory.SupportFilterExtension = true;
            this.tbDirectory.TabIndex = 3;
            this.tbDirectory.Text = "";
            // 
            // tbProgExe
            // 
            this.tbProgExe.Border.Class = "TextBoxBorder";
            this.tbProgExe.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbProgExe.CharacterCasing = CharacterCasing.Upper;
            this.tbProgExe.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Program", true));
            this.tbProgExe.DirectoryErrorString = "DirectoryNotExist";
            this.tbProgExe.DisabledBackColor = System.Drawing.Color.White;
            this.tbProgExe.FillMode = ElnoRa.FileTextBoxFillMode.Lower;
            this.tbProgExe.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbProgExe.FocusHighlightEnabled = true;
            this.tbProgExe.Filter = "";
            this.tbProgExe.InitialDirectory = "";
            this.tbProgExe.Location = new System.Drawing.Point(148, 114);
            this.tbProgExe.Name = "tbProgExe";
            this.tbProgExe.PreventEnterBeep = true;
            this.tbProgExe.Size = new System.Drawing.Size(308, 20);
            this.tbProgExe.TabIndex = 8;
            this.tbProgExe.ValidateOnValidPath = false;
            // 
            // tbName
            // 
            this.tbName.BackColor = System.Drawing.Color.White;
            this.tbName.Border.Class = "TextBoxBorder";
            this.tbName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbName.CharacterCasing = CharacterCasing.Upper;
            this.tbName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "Name", true));
            this.tbName.DisabledBackColor = System.Drawing.Color.White;
            this.tbName.ForeColor = System.Drawing.Color.Black;
            this.tbName.Location = new System.Drawing.Point(148, 70);
            this.tbName.Name = "tbName";
            this.tbName.PreventEnterBeep = true;
            this.tbName.Size = new System.Drawing.Size(139, 20);
            this.tbName.TabIndex = 5;
            // 
            // lblDirectory
            // 
            this.lblDirectory.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblDirectory.Location = new System.Drawing.Point(13, 27);
            this.lblDirectory.Name = "lblDirectory";
            this.lblDirectory.Size = new System.Drawing.Size(115, 23);
            this.lblDirectory.TabIndex = 2;
            this.lblDirectory.Text = "Dir Export";
            // 
            // lblName
            // 
            this.lblName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblName.Location = new System.Drawing.Point(13, 70);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(75, 23);
            this.lblName.TabIndex = 4;
            this.lblName.Text = "Nome";
            // 
            // lblProgram
            // 
            this.lblProgram.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblProgram.Location = new System.Drawing.Point(13, 111);
            this.lblProgram.Name = "lblProgram";
            this.lblProgram.Size = new System.Drawing.Size(75, 23);
            this.lblProgram.TabIndex = 6;
            this.lblProgram.Text = "Programma";
            // 
            // FormExportOptions
            // 
            this.ClientSize = new System.Drawing.Size(468, 186);
            this.Name = "FormExportOptions";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsOptions)).EndInit();
            this.ResumeLayout(false);

        }
    }

    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        private ExportOptions options;
        public FormExportOptionsManager(ExportOptions options, bool isReadOnly)
            : base(isReadOnly)
        {
            this.options = options;

            base.Form.tbDirectory.FontManager.Mode = FontSizeMode.CanGrow;
            base.Form.tbName.FontManager.Mode = FontSizeMode.CanGrow;
            base.Form.tbProgExe.FontManager.Mode = FontSizeMode.CanGrow;

            // Points the bindings at the passed object itself rather than a copy, so the Export
            // that owns it sees the edited values.
            base.Form.bsOptions.DataSource = this.options;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }
    }
}
