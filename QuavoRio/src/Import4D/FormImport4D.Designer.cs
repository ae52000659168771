using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;

namespace QuavoRio.Import4D
{
   public class FormImport4D : QuavoRio.Forms.FormMain
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      public FormImport4D()
      {
         InitializeComponent();
      }
      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.gbxImport = new DevComponents.DotNetBar.Controls.GroupPanel();
         this.cbxReadDebugFile = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.cbxWriteModelFolder = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.tbxWritePath = new ElnoRa.PathTextBox();
         this.lblSelectWritePath = new DevComponents.DotNetBar.LabelX();
         this.tbxImportFile = new ElnoRa.FileTextBox();
         this.lblSelectImportFile = new DevComponents.DotNetBar.LabelX();
         this.gbxUpdate = new DevComponents.DotNetBar.Controls.GroupPanel();
         this.cbxResetModel = new DevComponents.DotNetBar.Controls.CheckBoxX();
         this.pnlPrincipal.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
         this.gbxImport.SuspendLayout();
         this.gbxUpdate.SuspendLayout();
         this.SuspendLayout();
         // pnlPrincipal
         this.pnlPrincipal.Controls.Add(this.gbxUpdate);
         this.pnlPrincipal.Controls.Add(this.gbxImport);
         this.pnlPrincipal.Size = new System.Drawing.Size(678, 286);
         this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
         this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
         this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
         this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.pnlPrincipal.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
         this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Top)));
         this.pnlPrincipal.Style.GradientAngle = 90;
         // stateBar
         this.stateBar.Location = new System.Drawing.Point(5, 337);
         this.stateBar.Size = new System.Drawing.Size(678, 42);
         // gbxImport
         this.gbxImport.BackColor = System.Drawing.Color.Transparent;
         this.gbxImport.CanvasColor = System.Drawing.SystemColors.Control;
         this.gbxImport.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.gbxImport.Controls.Add(this.cbxReadDebugFile);
         this.gbxImport.Controls.Add(this.cbxWriteModelFolder);
         this.gbxImport.Controls.Add(this.tbxWritePath);
         this.gbxImport.Controls.Add(this.lblSelectWritePath);
         this.gbxImport.Controls.Add(this.tbxImportFile);
         this.gbxImport.Controls.Add(this.lblSelectImportFile);
         this.gbxImport.DisabledBackColor = System.Drawing.Color.Empty;
         this.gbxImport.Location = new System.Drawing.Point(12, 6);
         this.gbxImport.Name = "gbxImport";
         this.gbxImport.Size = new System.Drawing.Size(652, 180);
         this.gbxImport.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
         this.gbxImport.Style.BackColorGradientAngle = 90;
         this.gbxImport.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.gbxImport.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gbxImport.Style.BorderBottomWidth = 1;
         this.gbxImport.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         this.gbxImport.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gbxImport.Style.BorderLeftWidth = 1;
         this.gbxImport.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gbxImport.Style.BorderRightWidth = 1;
         this.gbxImport.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gbxImport.Style.BorderTopWidth = 1;
         this.gbxImport.Style.CornerDiameter = 4;
         this.gbxImport.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
         this.gbxImport.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
         this.gbxImport.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
         this.gbxImport.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
         this.gbxImport.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.gbxImport.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.gbxImport.TabIndex = 0;
         this.gbxImport.Text = "Import";
         // cbxReadDebugFile
         this.cbxReadDebugFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.cbxReadDebugFile.Location = new System.Drawing.Point(211, 126);
         this.cbxReadDebugFile.Name = "cbxReadDebugFile";
         this.cbxReadDebugFile.Size = new System.Drawing.Size(360, 23);
         this.cbxReadDebugFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.cbxReadDebugFile.TabIndex = 9;
         this.cbxReadDebugFile.Text = "Read additional debug file";
         // cbxWriteModelFolder
         this.cbxWriteModelFolder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.cbxWriteModelFolder.Location = new System.Drawing.Point(211, 55);
         this.cbxWriteModelFolder.Name = "cbxWriteModelFolder";
         this.cbxWriteModelFolder.Size = new System.Drawing.Size(415, 23);
         this.cbxWriteModelFolder.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.cbxWriteModelFolder.TabIndex = 8;
         this.cbxWriteModelFolder.Text = "Transfer temporary file to model folder after import";
         // tbxWritePath
         this.tbxWritePath.BackgroundStyle.Class = "TextBoxBorder";
         this.tbxWritePath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.tbxWritePath.Location = new System.Drawing.Point(211, 84);
         this.tbxWritePath.Name = "tbxWritePath";
         this.tbxWritePath.Size = new System.Drawing.Size(415, 19);
         this.tbxWritePath.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.tbxWritePath.TabIndex = 7;
         this.tbxWritePath.Text = "";
         // lblSelectWritePath
         this.lblSelectWritePath.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lblSelectWritePath.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblSelectWritePath.Location = new System.Drawing.Point(12, 80);
         this.lblSelectWritePath.Name = "lblSelectWritePath";
         this.lblSelectWritePath.Size = new System.Drawing.Size(193, 23);
         this.lblSelectWritePath.TabIndex = 6;
         this.lblSelectWritePath.Text = "Temporary file location";
         // tbxImportFile
         this.tbxImportFile.FillMode = ElnoRa.FileTextBoxFillMode.Simple;
         this.tbxImportFile.Filter = "";
         this.tbxImportFile.Border.Class = "TextBoxBorder";
         this.tbxImportFile.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.tbxImportFile.DirectoryErrorString = "Directory doesn\'t exist";
         this.tbxImportFile.InitialDirectory = "";
         this.tbxImportFile.Location = new System.Drawing.Point(211, 20);
         this.tbxImportFile.Name = "tbxImportFile";
         this.tbxImportFile.Size = new System.Drawing.Size(415, 20);
         this.tbxImportFile.TabIndex = 5;
         this.tbxImportFile.ValidateOnValidPath = false;
         // lblSelectImportFile
         this.lblSelectImportFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lblSelectImportFile.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblSelectImportFile.Location = new System.Drawing.Point(12, 16);
         this.lblSelectImportFile.Name = "lblSelectImportFile";
         this.lblSelectImportFile.Size = new System.Drawing.Size(193, 23);
         this.lblSelectImportFile.TabIndex = 4;
         this.lblSelectImportFile.Text = "Select import file";
         // gbxUpdate
         this.gbxUpdate.BackColor = System.Drawing.Color.Transparent;
         this.gbxUpdate.CanvasColor = System.Drawing.SystemColors.Control;
         this.gbxUpdate.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.gbxUpdate.Controls.Add(this.cbxResetModel);
         this.gbxUpdate.DisabledBackColor = System.Drawing.Color.Empty;
         this.gbxUpdate.Location = new System.Drawing.Point(12, 192);
         this.gbxUpdate.Name = "gbxUpdate";
         this.gbxUpdate.Size = new System.Drawing.Size(652, 77);
         this.gbxUpdate.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
         this.gbxUpdate.Style.BackColorGradientAngle = 90;
         this.gbxUpdate.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         this.gbxUpdate.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gbxUpdate.Style.BorderBottomWidth = 1;
         this.gbxUpdate.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         this.gbxUpdate.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gbxUpdate.Style.BorderLeftWidth = 1;
         this.gbxUpdate.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gbxUpdate.Style.BorderRightWidth = 1;
         this.gbxUpdate.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
         this.gbxUpdate.Style.BorderTopWidth = 1;
         this.gbxUpdate.Style.CornerDiameter = 4;
         this.gbxUpdate.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
         this.gbxUpdate.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
         this.gbxUpdate.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
         this.gbxUpdate.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
         this.gbxUpdate.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.gbxUpdate.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.gbxUpdate.TabIndex = 1;
         this.gbxUpdate.Text = "Update";
         // cbxResetModel
         this.cbxResetModel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.cbxResetModel.Location = new System.Drawing.Point(12, 17);
         this.cbxResetModel.Name = "cbxResetModel";
         this.cbxResetModel.Size = new System.Drawing.Size(213, 23);
         this.cbxResetModel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
         this.cbxResetModel.TabIndex = 0;
         this.cbxResetModel.Text = "Reset all phases before import";
         // FormImport4D
         ((System.Windows.Forms.ContainerControl)this).AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
         this.ClientSize = new System.Drawing.Size(688, 381);
         this.Name = "FormImport4D";
         this.Text = "Import 4D";
         this.pnlPrincipal.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
         this.gbxImport.ResumeLayout(false);
         this.gbxUpdate.ResumeLayout(false);
         this.ResumeLayout(false);

      }

      #endregion

      private DevComponents.DotNetBar.Controls.GroupPanel gbxImport;
      private DevComponents.DotNetBar.LabelX lblSelectImportFile;
      internal ElnoRa.FileTextBox tbxImportFile;
      internal DevComponents.DotNetBar.Controls.CheckBoxX cbxWriteModelFolder;
      internal ElnoRa.PathTextBox tbxWritePath;
      private DevComponents.DotNetBar.LabelX lblSelectWritePath;
      private DevComponents.DotNetBar.Controls.GroupPanel gbxUpdate;
      internal DevComponents.DotNetBar.Controls.CheckBoxX cbxResetModel;
      internal DevComponents.DotNetBar.Controls.CheckBoxX cbxReadDebugFile;


   }
}
