/*
 * Designer-built layout for the import options dialog. It places two labelled text boxes on the
 * inherited panel and binds them through bsOptions to an ImportOptions object's DataBase and
 * WorkstationName properties.
 */
namespace Jalvavel
{
    namespace Interfaces
    {
        namespace Feedback
        {
            namespace Sicam
            {
                namespace Import
                {
                    using DevComponents.DotNetBar;
                    using ElnoRa;
                    using Jalvavel.Forms;
                    using Jalvavel.Forms.Data.Link;
                    using System.ComponentModel;
                    using System.Drawing;
                    using System.Windows.Forms;

                    public class FormImportOptions : FormBaseImportOptions
                    {
                        private IContainer components;
                        /// <summary>
                        /// Internal so the manager can replace its design-time type with the real
                        /// ImportOptions instance.
                        /// </summary>
                        internal BindingSource bsOptions;
                        private SPTextBox tbWorkstation;
                        private DevComponents.DotNetBar.LabelX lblWorkstation;
                        private SPTextBox tbDatabase;
                        private DevComponents.DotNetBar.LabelX lblDataBase;

                        public FormImportOptions()
                        {
                            this.InitializeComponent();
                        }

                        /// <summary>
                        /// Disposes the designer container, which owns bsOptions, before the base
                        /// form.
                        /// </summary>
                        protected override void Dispose(bool disposing)
                        {
                            if (disposing && (this.components != null))
                            {
                                this.components.Dispose();
                            }
                            base.Dispose(disposing);
                        }

                        /// <summary>
                        /// Both bindings use OnPropertyChanged, so each edit in either text box is
                        /// written to the bound object at once rather than only on validation.
                        /// </summary>
                        private void InitializeComponent()
                        {
                            this.components = new Container();
                            this.bsOptions = new BindingSource(this.components);
                            this.lblDataBase = new DevComponents.DotNetBar.LabelX();
                            this.tbDatabase = new SPTextBox();
                            this.lblWorkstation = new DevComponents.DotNetBar.LabelX();
                            this.tbWorkstation = new SPTextBox();
                            ((ISupportInitialize) this.stateBar).BeginInit();
                            this.pnlPrincipal.SuspendLayout();
                            ((ISupportInitialize) this.bsOptions).BeginInit();
                            base.SuspendLayout();
                            base.stateBar.Location = new Point(0, 0x61);
                            base.stateBar.Size = new Size(0x15d, 0x2a);
                            this.pnlPrincipal.Controls.Add(this.tbWorkstation);
                            this.pnlPrincipal.Controls.Add(this.lblWorkstation);
                            this.pnlPrincipal.Controls.Add(this.tbDatabase);
                            this.pnlPrincipal.Controls.Add(this.lblDataBase);
                            this.pnlPrincipal.Size = new Size(0x15d, 0x61);
                            this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
                            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
                            this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
                            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
                            this.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Top;
                            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
                            this.pnlPrincipal.Style.GradientAngle = 90;
                            this.bsOptions.DataSource = typeof(ImportOptions);
                            this.lblDataBase.BackgroundStyle.CornerType = eCornerType.Square;
                            this.lblDataBase.Location = new Point(0x13, 0x13);
                            this.lblDataBase.Name = "lblDataBase";
                            this.lblDataBase.Size = new Size(0x58, 0x17);
                            this.lblDataBase.TabIndex = 0;
                            this.lblDataBase.Text = "Database";
                            this.tbDatabase.BackColor = Color.White;
                            this.tbDatabase.Border.Class = "TextBoxBorder";
                            this.tbDatabase.Border.CornerType = eCornerType.Square;
                            this.tbDatabase.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "DataBase", true, DataSourceUpdateMode.OnPropertyChanged));
                            this.tbDatabase.DisabledBackColor = Color.White;
                            this.tbDatabase.ForeColor = Color.Black;
                            this.tbDatabase.Location = new Point(0x8d, 0x16);
                            this.tbDatabase.Name = "tbDatabase";
                            this.tbDatabase.PreventEnterBeep = true;
                            this.tbDatabase.Size = new Size(190, 20);
                            this.tbDatabase.TabIndex = 1;
                            this.lblWorkstation.BackgroundStyle.CornerType = eCornerType.Square;
                            this.lblWorkstation.Location = new Point(0x13, 0x37);
                            this.lblWorkstation.Name = "lblWorkstation";
                            this.lblWorkstation.Size = new Size(0x58, 0x17);
                            this.lblWorkstation.TabIndex = 2;
                            this.lblWorkstation.Text = "Workstation";
                            this.tbWorkstation.BackColor = Color.White;
                            this.tbWorkstation.Border.Class = "TextBoxBorder";
                            this.tbWorkstation.Border.CornerType = eCornerType.Square;
                            this.tbWorkstation.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bsOptions, "WorkstationName", true, DataSourceUpdateMode.OnPropertyChanged));
                            this.tbWorkstation.DisabledBackColor = Color.White;
                            this.tbWorkstation.ForeColor = Color.Black;
                            this.tbWorkstation.Location = new Point(0x8d, 0x3a);
                            this.tbWorkstation.Name = "tbWorkstation";
                            this.tbWorkstation.PreventEnterBeep = true;
                            this.tbWorkstation.Size = new Size(190, 20);
                            this.tbWorkstation.TabIndex = 3;
                            base.ClientSize = new Size(0x15d, 0x8b);
                            base.HelpId = 0x95;
                            base.Name = "FormImportOptions";
                            base.ShowInTaskbar = false;
                            base.Controls.SetChildIndex(this.stateBar, 0);
                            base.Controls.SetChildIndex(this.pnlPrincipal, 0);
                            ((ISupportInitialize) this.stateBar).EndInit();
                            this.pnlPrincipal.ResumeLayout(false);
                            ((ISupportInitialize) this.bsOptions).EndInit();
                            base.ResumeLayout(false);
                        }
                    }
                }
            }
        }
    }
}
