using Core = ValvoNia;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.UI;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Stock
{
   [global::System.ComponentModel.DesignTimeVisible(false)]
   public class FormStockInternalMovementBookings : FormStandardForApi
   {
      public FormStockInternalMovementBookings()
      {
         this.InitializeComponent();
      }
      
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
      
      private global::System.ComponentModel.IContainer components;
      internal GroupPanel gpInternalMovement;
      private LabelX lblProfile;
      internal SP_DataGridView dgvBookings;
      internal SPTextBox tbxProfile;
      internal SPTextBox tbxDestinationLocation;
      private LabelX label11;
      internal SPTextBox tbxLocation;
      private LabelX lblLocation;
      internal SPTextBox tbxDestinationStorage;
      private LabelX label8;
      internal SPTextBox tbxPlateOffcut;
      private LabelX label10;
      internal SPTextBox tbxTreatment;
      private LabelX label9;
      internal SPTextBox tbxStorage;
      private LabelX label7;
      private LabelX lblWidth;
      internal SPTextBox tbxMaterial;
      private LabelX label6;
      internal SPTextBox tbxTracking;
      private LabelX label5;
      private LabelX lblLength;
      internal SPTextBox tbxDestinationBookedQuantity;
      private LabelX label2;
      internal SPTextBox tbxDestinationQuantity;
      private LabelX label1;
      internal SPTextBox tbxQuantity;
      private LabelX lblQuantity;
      internal global::System.Windows.Forms.ImageList ilCheckBoxImages;
      internal SPTextBox tbxBookedQuantity;
      private LabelX label12;
      internal SPTextBox tbxFinalQuantity;
      private LabelX label3;
      internal SPTextBox tbxFinalBookedQuantity;
      private LabelX label4;
      internal DevComponents.DotNetBar.Controls.CheckBoxX chkOnlyMoveNonbooked;
      internal TexteBoxMesure tbmWidth;
      internal TexteBoxMesure tbmLength;
      
      private void InitializeComponent()
      {
         global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FormStockInternalMovementBookings));
         components = new global::System.ComponentModel.Container();
         gpInternalMovement = new GroupPanel();
         tbmWidth = new TexteBoxMesure();
         tbmLength = new TexteBoxMesure();
         chkOnlyMoveNonbooked = new DevComponents.DotNetBar.Controls.CheckBoxX();
         tbxFinalBookedQuantity = new SPTextBox();
         label4 = new LabelX();
         tbxBookedQuantity = new SPTextBox();
         label12 = new LabelX();
         tbxFinalQuantity = new SPTextBox();
         label3 = new LabelX();
         tbxDestinationBookedQuantity = new SPTextBox();
         label2 = new LabelX();
         tbxDestinationQuantity = new SPTextBox();
         label1 = new LabelX();
         tbxQuantity = new SPTextBox();
         lblQuantity = new LabelX();
         tbxDestinationLocation = new SPTextBox();
         label11 = new LabelX();
         tbxLocation = new SPTextBox();
         lblLocation = new LabelX();
         tbxDestinationStorage = new SPTextBox();
         label8 = new LabelX();
         tbxPlateOffcut = new SPTextBox();
         label10 = new LabelX();
         tbxTreatment = new SPTextBox();
         label9 = new LabelX();
         tbxStorage = new SPTextBox();
         label7 = new LabelX();
         lblWidth = new LabelX();
         tbxMaterial = new SPTextBox();
         label6 = new LabelX();
         tbxTracking = new SPTextBox();
         label5 = new LabelX();
         lblLength = new LabelX();
         tbxProfile = new SPTextBox();
         lblProfile = new LabelX();
         dgvBookings = new SP_DataGridView();
         ilCheckBoxImages = new global::System.Windows.Forms.ImageList(components);
         ((global::System.ComponentModel.ISupportInitialize)tsButtonBar).BeginInit();
         pnlRecherche.SuspendLayout();
         pnlPrincipal.SuspendLayout();
         ((global::System.ComponentModel.ISupportInitialize)errorProviderForm).BeginInit();
         gpInternalMovement.SuspendLayout();
         ((global::System.ComponentModel.ISupportInitialize)dgvBookings).BeginInit();
         SuspendLayout();

         tsButtonBar.Size = new global::System.Drawing.Size(1140, 43);

         pnlRecherche.Style.Alignment = global::System.Drawing.StringAlignment.Center;
         pnlRecherche.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         pnlRecherche.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
         pnlRecherche.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         pnlRecherche.Style.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Bottom;
         pnlRecherche.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
         pnlRecherche.Style.GradientAngle = 90;

         pnlPrincipal.Controls.Add(this.gpInternalMovement);
         pnlPrincipal.Controls.Add(this.dgvBookings);
         pnlPrincipal.Location = new global::System.Drawing.Point(0, 43);
         pnlPrincipal.Padding = new global::System.Windows.Forms.Padding(20);
         pnlPrincipal.Size = new global::System.Drawing.Size(1140, 507);
         pnlPrincipal.Style.Alignment = global::System.Drawing.StringAlignment.Center;
         pnlPrincipal.Style.BackColor1.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         pnlPrincipal.Style.Border = global::DevComponents.DotNetBar.eBorderType.SingleLine;
         pnlPrincipal.Style.BorderColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         pnlPrincipal.Style.BorderSide = global::DevComponents.DotNetBar.eBorderSide.Left | global::DevComponents.DotNetBar.eBorderSide.Right | global::DevComponents.DotNetBar.eBorderSide.Bottom;
         pnlPrincipal.Style.ForeColor.ColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelText;
         pnlPrincipal.Style.GradientAngle = 90;

         this.lblCle0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lblCle0.Text = "STOCK";
         this.lblCle1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.dockSiteTop.Size = new System.Drawing.Size(1140, 0);
         this.dockSiteBottom.Location = new System.Drawing.Point(0, 550);
         this.dockSiteBottom.Size = new System.Drawing.Size(1140, 0);
         this.dockSiteLeft.Size = new System.Drawing.Size(0, 550);
         this.dockSiteRight.Location = new System.Drawing.Point(1140, 0);
         this.dockSiteRight.Size = new System.Drawing.Size(0, 550);
         this.toolBarDockSiteLeft.Size = new System.Drawing.Size(0, 550);
         this.toolBarDockSiteRight.Location = new System.Drawing.Point(1140, 0);
         this.toolBarDockSiteRight.Size = new System.Drawing.Size(0, 550);
         this.toolBarDockSiteTop.Size = new System.Drawing.Size(1140, 0);
         this.toolBarDockSiteBottom.Location = new System.Drawing.Point(0, 550);
         this.toolBarDockSiteBottom.Size = new System.Drawing.Size(1140, 0);

         gpInternalMovement.BackColor = System.Drawing.Color.Transparent;
         gpInternalMovement.CanvasColor = System.Drawing.SystemColors.Control;
         gpInternalMovement.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
         gpInternalMovement.Controls.Add(this.tbxStorage);
         gpInternalMovement.Controls.Add(this.label7);
         gpInternalMovement.Controls.Add(this.lblWidth);
         gpInternalMovement.Controls.Add(this.tbxMaterial);
         gpInternalMovement.Controls.Add(this.label6);
         gpInternalMovement.Controls.Add(this.tbxTracking);
         gpInternalMovement.Controls.Add(this.label5);
         gpInternalMovement.Controls.Add(this.lblLength);
         gpInternalMovement.Controls.Add(this.tbxProfile);
         gpInternalMovement.Controls.Add(this.lblProfile);
         gpInternalMovement.DisabledBackColor = global::System.Drawing.Color.Empty;
         gpInternalMovement.Dock = global::System.Windows.Forms.DockStyle.Top;
         gpInternalMovement.Location = new global::System.Drawing.Point(20, 20);
         gpInternalMovement.Name = "gpInternalMovement";
         gpInternalMovement.Size = new global::System.Drawing.Size(1100, 209);
         gpInternalMovement.Style.BackColor2SchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
         gpInternalMovement.Style.BackColorGradientAngle = 90;
         gpInternalMovement.Style.BackColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
         gpInternalMovement.Style.BorderBottom = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
         gpInternalMovement.Style.BorderBottomWidth = 1;
         gpInternalMovement.Style.BorderColorSchemePart = global::DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
         gpInternalMovement.Style.BorderLeft = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
         gpInternalMovement.Style.BorderLeftWidth = 1;
         gpInternalMovement.Style.BorderRight = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
         gpInternalMovement.Style.BorderRightWidth = 1;
         gpInternalMovement.Style.BorderTop = global::DevComponents.DotNetBar.eStyleBorderType.Solid;
         gpInternalMovement.Style.BorderTopWidth = 1;
         gpInternalMovement.Style.CornerDiameter = 4;
         gpInternalMovement.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
         gpInternalMovement.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
         gpInternalMovement.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
         gpInternalMovement.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
         gpInternalMovement.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         gpInternalMovement.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         gpInternalMovement.TabIndex = 106;
         gpInternalMovement.Controls.Add(tbmWidth);
         gpInternalMovement.Controls.Add(tbmLength);
         gpInternalMovement.Controls.Add(chkOnlyMoveNonbooked);
         gpInternalMovement.Controls.Add(tbxFinalBookedQuantity);
         gpInternalMovement.Controls.Add(label4);
         gpInternalMovement.Controls.Add(tbxBookedQuantity);
         gpInternalMovement.Controls.Add(label12);
         gpInternalMovement.Controls.Add(tbxFinalQuantity);
         gpInternalMovement.Controls.Add(label3);
         gpInternalMovement.Controls.Add(tbxDestinationBookedQuantity);
         gpInternalMovement.Controls.Add(label2);
         gpInternalMovement.Controls.Add(tbxDestinationQuantity);
         gpInternalMovement.Controls.Add(label1);
         gpInternalMovement.Controls.Add(tbxQuantity);
         gpInternalMovement.Controls.Add(lblQuantity);
         gpInternalMovement.Controls.Add(tbxDestinationLocation);
         gpInternalMovement.Controls.Add(label11);
         gpInternalMovement.Controls.Add(tbxLocation);
         gpInternalMovement.Controls.Add(lblLocation);
         gpInternalMovement.Controls.Add(tbxDestinationStorage);
         gpInternalMovement.Controls.Add(label8);
         gpInternalMovement.Controls.Add(tbxPlateOffcut);
         gpInternalMovement.Controls.Add(label10);
         gpInternalMovement.Controls.Add(tbxTreatment);
         gpInternalMovement.Controls.Add(label9);

         tbmWidth.BackColor = System.Drawing.Color.Transparent;
         tbmWidth.Location = new Point(169, 119);
         tbmWidth.Margin = new global::System.Windows.Forms.Padding(0);
         tbmWidth.MaximumSize = new Size(1000, 20);
         tbmWidth.MinimumSize = new Size(60, 20);
         tbmWidth.Name = "tbmWidth";
         tbmWidth.ReadOnly = true;
         tbmWidth.Size = new Size(162, 20);
         tbmWidth.TabIndex = 131;
         tbmWidth.TextBoxBackColor = SystemColors.Window;
         tbmWidth.TextBoxForeColor = Color.Black;

         tbmLength.BackColor = System.Drawing.Color.Transparent;
         tbmLength.Location = new Point(169, 93);
         tbmLength.Margin = new global::System.Windows.Forms.Padding(0);
         tbmLength.MaximumSize = new Size(1000, 20);
         tbmLength.MinimumSize = new Size(60, 20);
         tbmLength.Name = "tbmLength";
         tbmLength.ReadOnly = true;
         tbmLength.Size = new Size(162, 20);
         tbmLength.TabIndex = 130;
         tbmLength.TextBoxBackColor = SystemColors.Window;
         tbmLength.TextBoxForeColor = Color.Black;

         // 
         // chkOnlyMoveNonbooked
         // 
         this.chkOnlyMoveNonbooked.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.chkOnlyMoveNonbooked.Location = new System.Drawing.Point(717, 118);
         this.chkOnlyMoveNonbooked.Name = "chkOnlyMoveNonbooked";
         this.chkOnlyMoveNonbooked.Size = new System.Drawing.Size(348, 32);
         this.chkOnlyMoveNonbooked.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
         this.chkOnlyMoveNonbooked.TabIndex = 129;
         this.chkOnlyMoveNonbooked.Text = "Ne déplacer que les quantités non réservées";
         // 
         // tbxFinalBookedQuantity
         // 
         this.tbxFinalBookedQuantity.Border.Class = "TextBoxBorder";
         this.tbxFinalBookedQuantity.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.tbxFinalBookedQuantity.CharacterCasing = CharacterCasing.Upper;
         this.tbxFinalBookedQuantity.DisabledBackColor = Color.White;
         this.tbxFinalBookedQuantity.FocusHighlightColor = SystemColors.Control;
         this.tbxFinalBookedQuantity.FocusHighlightEnabled = true;
         this.tbxFinalBookedQuantity.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.tbxFinalBookedQuantity.Location = new System.Drawing.Point(528, 173);
         this.tbxFinalBookedQuantity.MaxLength = 80;
         this.tbxFinalBookedQuantity.Name = "tbxFinalBookedQuantity";
         this.tbxFinalBookedQuantity.ReadOnly = true;
         this.tbxFinalBookedQuantity.Size = new System.Drawing.Size(162, 20);
         this.tbxFinalBookedQuantity.TabIndex = 128;
         // 
         // label4
         // 
         this.label4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.label4.Location = new System.Drawing.Point(362, 170);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(160, 23);
         this.label4.TabIndex = 127;
         this.label4.Text = "Quantité Réservée Finale";
         // 
         // tbxBookedQuantity
         // 
         this.tbxBookedQuantity.Border.Class = "TextBoxBorder";
         this.tbxBookedQuantity.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.tbxBookedQuantity.CharacterCasing = CharacterCasing.Upper;
         this.tbxBookedQuantity.DisabledBackColor = Color.White;
         this.tbxBookedQuantity.FocusHighlightColor = SystemColors.Control;
         this.tbxBookedQuantity.FocusHighlightEnabled = true;
         this.tbxBookedQuantity.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.tbxBookedQuantity.Location = new System.Drawing.Point(528, 98);
         this.tbxBookedQuantity.MaxLength = 80;
         this.tbxBookedQuantity.Name = "tbxBookedQuantity";
         this.tbxBookedQuantity.ReadOnly = true;
         this.tbxBookedQuantity.Size = new System.Drawing.Size(162, 20);
         this.tbxBookedQuantity.TabIndex = 128;
         // 
         // label12
         // 
         this.label12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.label12.Location = new System.Drawing.Point(362, 95);
         this.label12.Name = "label12";
         this.label12.Size = new System.Drawing.Size(160, 23);
         this.label12.TabIndex = 127;
         this.label12.Text = "Quantité Réservée";
         // 
         // tbxFinalQuantity
         // 
         this.tbxFinalQuantity.Border.Class = "TextBoxBorder";
         this.tbxFinalQuantity.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.tbxFinalQuantity.CharacterCasing = CharacterCasing.Upper;
         this.tbxFinalQuantity.DisabledBackColor = Color.White;
         this.tbxFinalQuantity.FocusHighlightColor = SystemColors.Control;
         this.tbxFinalQuantity.FocusHighlightEnabled = true;
         this.tbxFinalQuantity.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.tbxFinalQuantity.Location = new System.Drawing.Point(528, 147);
         this.tbxFinalQuantity.MaxLength = 80;
         this.tbxFinalQuantity.Name = "tbxFinalQuantity";
         this.tbxFinalQuantity.ReadOnly = true;
         this.tbxFinalQuantity.Size = new System.Drawing.Size(162, 20);
         this.tbxFinalQuantity.TabIndex = 126;
         // 
         // label3
         // 
         this.label3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.label3.Location = new System.Drawing.Point(362, 144);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(160, 23);
         this.label3.TabIndex = 125;
         this.label3.Text = "Quantité Finale";
         // 
         // tbxDestinationBookedQuantity
         // 
         this.tbxDestinationBookedQuantity.Border.Class = "TextBoxBorder";
         this.tbxDestinationBookedQuantity.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.tbxDestinationBookedQuantity.CharacterCasing = CharacterCasing.Upper;
         this.tbxDestinationBookedQuantity.DisabledBackColor = Color.White;
         this.tbxDestinationBookedQuantity.FocusHighlightColor = SystemColors.Control;
         this.tbxDestinationBookedQuantity.FocusHighlightEnabled = true;
         this.tbxDestinationBookedQuantity.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.tbxDestinationBookedQuantity.Location = new System.Drawing.Point(903, 173);
         this.tbxDestinationBookedQuantity.MaxLength = 80;
         this.tbxDestinationBookedQuantity.Name = "tbxDestinationBookedQuantity";
         this.tbxDestinationBookedQuantity.ReadOnly = true;
         this.tbxDestinationBookedQuantity.Size = new System.Drawing.Size(162, 20);
         this.tbxDestinationBookedQuantity.TabIndex = 124;
         // 
         // label2
         // 
         this.label2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.label2.Location = new System.Drawing.Point(717, 170);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(180, 23);
         this.label2.TabIndex = 123;
         this.label2.Text = "Quantité Réservée Béneficiaire";
         // 
         // tbxDestinationQuantity
         // 
         this.tbxDestinationQuantity.Border.Class = "TextBoxBorder";
         this.tbxDestinationQuantity.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.tbxDestinationQuantity.CharacterCasing = CharacterCasing.Upper;
         this.tbxDestinationQuantity.DisabledBackColor = Color.White;
         this.tbxDestinationQuantity.FocusHighlightColor = SystemColors.Control;
         this.tbxDestinationQuantity.FocusHighlightEnabled = true;
         this.tbxDestinationQuantity.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.tbxDestinationQuantity.Location = new System.Drawing.Point(903, 69);
         this.tbxDestinationQuantity.MaxLength = 80;
         this.tbxDestinationQuantity.Name = "tbxDestinationQuantity";
         this.tbxDestinationQuantity.ReadOnly = true;
         this.tbxDestinationQuantity.Size = new System.Drawing.Size(162, 20);
         this.tbxDestinationQuantity.TabIndex = 122;
         // 
         // label1
         // 
         this.label1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.label1.Location = new System.Drawing.Point(717, 66);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(180, 23);
         this.label1.TabIndex = 121;
         this.label1.Text = "Quantité Béneficiaire";
         // 
         // tbxQuantity
         // 
         this.tbxQuantity.Border.Class = "TextBoxBorder";
         this.tbxQuantity.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.tbxQuantity.CharacterCasing = CharacterCasing.Upper;
         this.tbxQuantity.DisabledBackColor = Color.White;
         this.tbxQuantity.FocusHighlightColor = SystemColors.Control;
         this.tbxQuantity.FocusHighlightEnabled = true;
         this.tbxQuantity.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.tbxQuantity.Location = new System.Drawing.Point(528, 72);
         this.tbxQuantity.MaxLength = 80;
         this.tbxQuantity.Name = "tbxQuantity";
         this.tbxQuantity.ReadOnly = true;
         this.tbxQuantity.Size = new System.Drawing.Size(162, 20);
         this.tbxQuantity.TabIndex = 120;
         // 
         // lblQuantity
         // 
         this.lblQuantity.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lblQuantity.Location = new System.Drawing.Point(362, 69);
         this.lblQuantity.Name = "lblQuantity";
         this.lblQuantity.Size = new System.Drawing.Size(160, 23);
         this.lblQuantity.TabIndex = 119;
         this.lblQuantity.Text = "Quantité";
         // 
         // tbxDestinationLocation
         // 
         this.tbxDestinationLocation.Border.Class = "TextBoxBorder";
         this.tbxDestinationLocation.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.tbxDestinationLocation.CharacterCasing = CharacterCasing.Upper;
         this.tbxDestinationLocation.DisabledBackColor = Color.White;
         this.tbxDestinationLocation.FocusHighlightColor = SystemColors.Control;
         this.tbxDestinationLocation.FocusHighlightEnabled = true;
         this.tbxDestinationLocation.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.tbxDestinationLocation.Location = new System.Drawing.Point(903, 43);
         this.tbxDestinationLocation.MaxLength = 80;
         this.tbxDestinationLocation.Name = "tbxDestinationLocation";
         this.tbxDestinationLocation.ReadOnly = true;
         this.tbxDestinationLocation.Size = new System.Drawing.Size(162, 20);
         this.tbxDestinationLocation.TabIndex = 118;
         // 
         // label11
         // 
         this.label11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.label11.Location = new System.Drawing.Point(717, 40);
         this.label11.Name = "label11";
         this.label11.Size = new System.Drawing.Size(180, 23);
         this.label11.TabIndex = 117;
         this.label11.Text = "Emplacements Béneficiaire";
         // 
         // tbxLocation
         // 
         this.tbxLocation.Border.Class = "TextBoxBorder";
         this.tbxLocation.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.tbxLocation.CharacterCasing = CharacterCasing.Upper;
         this.tbxLocation.DisabledBackColor = Color.White;
         this.tbxLocation.FocusHighlightColor = SystemColors.Control;
         this.tbxLocation.FocusHighlightEnabled = true;
         this.tbxLocation.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.tbxLocation.Location = new System.Drawing.Point(528, 46);
         this.tbxLocation.MaxLength = 80;
         this.tbxLocation.Name = "tbxLocation";
         this.tbxLocation.ReadOnly = true;
         this.tbxLocation.Size = new System.Drawing.Size(162, 20);
         this.tbxLocation.TabIndex = 116;
         // 
         // lblLocation
         // 
         this.lblLocation.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lblLocation.Location = new System.Drawing.Point(362, 43);
         this.lblLocation.Name = "lblLocation";
         this.lblLocation.Size = new System.Drawing.Size(160, 23);
         this.lblLocation.TabIndex = 115;
         this.lblLocation.Text = "Emplacements";
         // 
         // tbxDestinationStorage
         // 
         this.tbxDestinationStorage.Border.Class = "TextBoxBorder";
         this.tbxDestinationStorage.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.tbxDestinationStorage.CharacterCasing = CharacterCasing.Upper;
         this.tbxDestinationStorage.DisabledBackColor = Color.White;
         this.tbxDestinationStorage.FocusHighlightColor = SystemColors.Control;
         this.tbxDestinationStorage.FocusHighlightEnabled = true;
         this.tbxDestinationStorage.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.tbxDestinationStorage.Location = new System.Drawing.Point(903, 17);
         this.tbxDestinationStorage.MaxLength = 80;
         this.tbxDestinationStorage.Name = "tbxDestinationStorage";
         this.tbxDestinationStorage.ReadOnly = true;
         this.tbxDestinationStorage.Size = new System.Drawing.Size(162, 20);
         this.tbxDestinationStorage.TabIndex = 114;
         // 
         // label8
         // 
         this.label8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.label8.Location = new System.Drawing.Point(717, 14);
         this.label8.Name = "label8";
         this.label8.Size = new System.Drawing.Size(180, 23);
         this.label8.TabIndex = 113;
         this.label8.Text = "Magasin Béneficiaire";
         // 
         // tbxPlateOffcut
         // 
         this.tbxPlateOffcut.Border.Class = "TextBoxBorder";
         this.tbxPlateOffcut.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.tbxPlateOffcut.CharacterCasing = CharacterCasing.Upper;
         this.tbxPlateOffcut.DisabledBackColor = Color.White;
         this.tbxPlateOffcut.FocusHighlightColor = SystemColors.Control;
         this.tbxPlateOffcut.FocusHighlightEnabled = true;
         this.tbxPlateOffcut.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.tbxPlateOffcut.Location = new System.Drawing.Point(169, 147);
         this.tbxPlateOffcut.MaxLength = 80;
         this.tbxPlateOffcut.Name = "tbxPlateOffcut";
         this.tbxPlateOffcut.ReadOnly = true;
         this.tbxPlateOffcut.Size = new System.Drawing.Size(162, 20);
         this.tbxPlateOffcut.TabIndex = 112;
         // 
         // label10
         // 
         this.label10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.label10.Location = new System.Drawing.Point(12, 144);
         this.label10.Name = "label10";
         this.label10.Size = new System.Drawing.Size(151, 23);
         this.label10.TabIndex = 111;
         this.label10.Text = "Chute Plane";
         // 
         // tbxTreatment
         // 
         this.tbxTreatment.Border.Class = "TextBoxBorder";
         this.tbxTreatment.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.tbxTreatment.CharacterCasing = CharacterCasing.Upper;
         this.tbxTreatment.DisabledBackColor = Color.White;
         this.tbxTreatment.FocusHighlightColor = SystemColors.Control;
         this.tbxTreatment.FocusHighlightEnabled = true;
         this.tbxTreatment.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.tbxTreatment.Location = new System.Drawing.Point(169, 69);
         this.tbxTreatment.MaxLength = 80;
         this.tbxTreatment.Name = "tbxTreatment";
         this.tbxTreatment.ReadOnly = true;
         this.tbxTreatment.Size = new System.Drawing.Size(162, 20);
         this.tbxTreatment.TabIndex = 110;
         // 
         // label9
         // 
         this.label9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.label9.Location = new System.Drawing.Point(12, 66);
         this.label9.Name = "label9";
         this.label9.Size = new System.Drawing.Size(151, 23);
         this.label9.TabIndex = 109;
         this.label9.Text = "Traitement";
         // 
         // tbxStorage
         // 
         this.tbxStorage.Border.Class = "TextBoxBorder";
         this.tbxStorage.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.tbxStorage.CharacterCasing = CharacterCasing.Upper;
         this.tbxStorage.DisabledBackColor = Color.White;
         this.tbxStorage.FocusHighlightColor = SystemColors.Control;
         this.tbxStorage.FocusHighlightEnabled = true;
         this.tbxStorage.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.tbxStorage.Location = new System.Drawing.Point(528, 17);
         this.tbxStorage.MaxLength = 80;
         this.tbxStorage.Name = "tbxStorage";
         this.tbxStorage.ReadOnly = true;
         this.tbxStorage.Size = new System.Drawing.Size(162, 20);
         this.tbxStorage.TabIndex = 108;
         // 
         // label7
         // 
         this.label7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.label7.Location = new System.Drawing.Point(362, 14);
         this.label7.Name = "label7";
         this.label7.Size = new System.Drawing.Size(160, 23);
         this.label7.TabIndex = 107;
         this.label7.Text = "Magasins";
         // 
         // lblWidth
         // 
         this.lblWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lblWidth.Location = new System.Drawing.Point(12, 118);
         this.lblWidth.Name = "lblWidth";
         this.lblWidth.Size = new System.Drawing.Size(151, 23);
         this.lblWidth.TabIndex = 105;
         this.lblWidth.Text = "Largeur";
         // 
         // tbxMaterial
         // 
         this.tbxMaterial.Border.Class = "TextBoxBorder";
         this.tbxMaterial.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.tbxMaterial.CharacterCasing = CharacterCasing.Upper;
         this.tbxMaterial.DisabledBackColor = Color.White;
         this.tbxMaterial.FocusHighlightColor = SystemColors.Control;
         this.tbxMaterial.FocusHighlightEnabled = true;
         this.tbxMaterial.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.tbxMaterial.Location = new System.Drawing.Point(169, 43);
         this.tbxMaterial.MaxLength = 80;
         this.tbxMaterial.Name = "tbxMaterial";
         this.tbxMaterial.ReadOnly = true;
         this.tbxMaterial.Size = new System.Drawing.Size(162, 20);
         this.tbxMaterial.TabIndex = 104;
         // 
         // label6
         // 
         this.label6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.label6.Location = new System.Drawing.Point(12, 40);
         this.label6.Name = "label6";
         this.label6.Size = new System.Drawing.Size(151, 23);
         this.label6.TabIndex = 103;
         this.label6.Text = "Matière";
         // 
         // tbxTracking
         // 
         this.tbxTracking.Border.Class = "TextBoxBorder";
         this.tbxTracking.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.tbxTracking.CharacterCasing = CharacterCasing.Upper;
         this.tbxTracking.DisabledBackColor = Color.White;
         this.tbxTracking.FocusHighlightColor = SystemColors.Control;
         this.tbxTracking.FocusHighlightEnabled = true;
         this.tbxTracking.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.tbxTracking.Location = new System.Drawing.Point(169, 173);
         this.tbxTracking.MaxLength = 80;
         this.tbxTracking.Name = "tbxTracking";
         this.tbxTracking.ReadOnly = true;
         this.tbxTracking.Size = new System.Drawing.Size(162, 20);
         this.tbxTracking.TabIndex = 102;
         // 
         // label5
         // 
         this.label5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.label5.Location = new System.Drawing.Point(12, 170);
         this.label5.Name = "label5";
         this.label5.Size = new System.Drawing.Size(151, 23);
         this.label5.TabIndex = 101;
         this.label5.Text = "Suivi";
         // 
         // lblLength
         // 
         this.lblLength.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lblLength.Location = new System.Drawing.Point(12, 92);
         this.lblLength.Name = "lblLength";
         this.lblLength.Size = new System.Drawing.Size(151, 23);
         this.lblLength.TabIndex = 99;
         this.lblLength.Text = "Longueur";
         // 
         // tbxProfile
         // 
         this.tbxProfile.Border.Class = "TextBoxBorder";
         this.tbxProfile.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.tbxProfile.CharacterCasing = CharacterCasing.Upper;
         this.tbxProfile.DisabledBackColor = Color.White;
         this.tbxProfile.FocusHighlightColor = SystemColors.Control;
         this.tbxProfile.FocusHighlightEnabled = true;
         this.tbxProfile.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.tbxProfile.Location = new System.Drawing.Point(169, 17);
         this.tbxProfile.MaxLength = 80;
         this.tbxProfile.Name = "tbxProfile";
         this.tbxProfile.ReadOnly = true;
         this.tbxProfile.Size = new System.Drawing.Size(162, 20);
         this.tbxProfile.TabIndex = 96;
         // 
         // lblProfile
         // 
         this.lblProfile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
         this.lblProfile.Location = new System.Drawing.Point(12, 14);
         this.lblProfile.Name = "lblProfile";
         this.lblProfile.Size = new System.Drawing.Size(151, 23);
         this.lblProfile.TabIndex = 4;
         this.lblProfile.Text = "Profil";
         // 
         // dgvBookings
         // 
         this.dgvBookings.AllowExpandButtons = false;
         this.dgvBookings.AllowUserToAddRows = false;
         this.dgvBookings.AllowUserToChangeEditGrid = true;
         this.dgvBookings.AllowUserToDeleteRows = false;
         this.dgvBookings.AllowUserToResizeColumns = true;
         this.dgvBookings.AllowUserToResizeRows = false;
         this.dgvBookings.AutoGenerateColumns = false;
         this.dgvBookings.BackgroundColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
         this.dgvBookings.CanEditGrid = false;
         this.dgvBookings.CanShowToolBar = true;
         this.dgvBookings.ColumnHeaderVisible = true;
         this.dgvBookings.DataMember = "";
         this.dgvBookings.DataSource = null;
         var dgvBookingsDefaultCellStyle = new global::System.Windows.Forms.DataGridViewCellStyle();
         dgvBookingsDefaultCellStyle.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
         dgvBookingsDefaultCellStyle.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
         dgvBookingsDefaultCellStyle.Font = new global::System.Drawing.Font("Arial", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         dgvBookingsDefaultCellStyle.ForeColor = global::System.Drawing.Color.Black;
         dgvBookingsDefaultCellStyle.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
         dgvBookingsDefaultCellStyle.SelectionForeColor = global::System.Drawing.Color.Black;
         dgvBookingsDefaultCellStyle.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
         this.dgvBookings.DefaultCellStyle = dgvBookingsDefaultCellStyle;
         this.dgvBookings.Dock = global::System.Windows.Forms.DockStyle.Bottom;
         this.dgvBookings.EditGrid = false;
         this.dgvBookings.EnableButtonNewInBar = false;
         this.dgvBookings.EnableButtonSupprInBar = true;
         this.dgvBookings.EnableWaitAnim = false;
         this.dgvBookings.GridColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
         this.dgvBookings.Location = new global::System.Drawing.Point(20, 236);
         this.dgvBookings.Margin = new global::System.Windows.Forms.Padding(4);
         this.dgvBookings.MultiSelect = false;
         this.dgvBookings.Name = "dgvBookings";
         this.dgvBookings.RowHeadersVisible = true;
         this.dgvBookings.SaveConfig = true;
         this.dgvBookings.ShowColumnContextMenu = true;
         this.dgvBookings.ShowToolBar = true;
         this.dgvBookings.Size = new System.Drawing.Size(1100, 251);
         this.dgvBookings.SortString = null;
         this.dgvBookings.StringAlphaNumeric = true;
         this.dgvBookings.SupportFiltering = false;
         this.dgvBookings.TabIndex = 105;
         this.dgvBookings.TradContext = 0;
         this.dgvBookings.VirtualMode = false;
         // 
         // ilCheckBoxImages
         // 
         this.ilCheckBoxImages.ImageStream = ((global::System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilCheckBoxImages.ImageStream")));
         this.ilCheckBoxImages.TransparentColor = System.Drawing.Color.Transparent;
         this.ilCheckBoxImages.Images.SetKeyName(0, "");
         this.ilCheckBoxImages.Images.SetKeyName(1, "");
         this.ilCheckBoxImages.Images.SetKeyName(2, "");
         this.ilCheckBoxImages.Images.SetKeyName(3, "");
         // 
         // FormStockInternalMovementBookings
         // 

         LabelKey1 = "STOCK";
         this.MinimumSize = new Size(1140, 550);
         this.Name = "FormStockInternalMovementBookings";
         this.SearchPanelVisible = Core.Base.Enums.PnlRechercheStatus.Visible;
         this.Size = new global::System.Drawing.Size(1140, 550);
         this.Title = "Mouvements Interne";
         this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
         this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
         this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
         this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
         this.Controls.SetChildIndex(this.dockSiteRight, 0);
         this.Controls.SetChildIndex(this.dockSiteLeft, 0);
         this.Controls.SetChildIndex(this.dockSiteBottom, 0);
         this.Controls.SetChildIndex(this.dockSiteTop, 0);
         this.Controls.SetChildIndex(this.tsButtonBar, 0);
         this.Controls.SetChildIndex(this.pnlRecherche, 0);
         this.Controls.SetChildIndex(this.pnlPrincipal, 0);
         ((global::System.ComponentModel.ISupportInitialize)tsButtonBar).EndInit();
         pnlRecherche.ResumeLayout(false);
         pnlPrincipal.ResumeLayout(false);
         ((global::System.ComponentModel.ISupportInitialize)errorProviderForm).EndInit();
         gpInternalMovement.ResumeLayout(false);
         ((global::System.ComponentModel.ISupportInitialize)dgvBookings).EndInit();
         ResumeLayout(false);
      }
   }
}
