using ElnoRa;
using Jalvavel.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Drawing;
namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    public class FormDataImport : FormBase
    {

        //Wird vom Designer benötigt.
        private System.ComponentModel.IContainer components;
        private LabelX label1;
        internal CheckBoxX chbStockArticles;
        private LabelX label2;
        internal CheckBoxX chbSuppliers;
        private LabelX label3;
        internal CheckBoxX chbStorageLocations;
        private RadioButtonPanel radioButtonPanel1;
        internal System.Windows.Forms.RadioButton rbStorageCodes;
        internal System.Windows.Forms.RadioButton rbStorageLabels;
        private LabelX label4;
        internal CheckBoxX chbPurchaseRequests;
        private LabelX label6;
        internal CheckBoxX chbOrders;
        private LabelX label7;
        internal CheckBoxX chbTracking;
        private LabelX label8;
        internal CheckBoxX chbStock;
        private LabelX label9;
        internal CheckBoxX chbBookings;
        private Bar bar1;
        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        internal RichTextBoxEx pnlMessage;

        public FormDataImport()
        {
            InitializeComponent();
        }

        //Die Überschreibung von Dispose wird vom Designer benötigt.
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

        //Für Designer erforderlich.
        //Die folgende Prozedur wird vom Designer benötigt.
        //Sie kann mit dem Designer modifiziert werden.
        //Verwenden Sie nicht den Code-Editor zur Bearbeitung.
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDataImport));
            this.label1 = new LabelX();
            this.chbStockArticles = new CheckBoxX();
            this.pnlMessage = new RichTextBoxEx();
            this.rbStorageCodes = new System.Windows.Forms.RadioButton();
            this.radioButtonPanel1 = new RadioButtonPanel();
            this.rbStorageLabels = new System.Windows.Forms.RadioButton();
            this.label2 = new LabelX();
            this.chbSuppliers = new CheckBoxX();
            this.label3 = new LabelX();
            this.chbStorageLocations = new CheckBoxX();
            this.label4 = new LabelX();
            this.chbPurchaseRequests = new CheckBoxX();
            this.label6 = new LabelX();
            this.chbOrders = new CheckBoxX();
            this.label7 = new LabelX();
            this.chbTracking = new CheckBoxX();
            this.label8 = new LabelX();
            this.chbStock = new CheckBoxX();
            this.label9 = new LabelX();
            this.chbBookings = new CheckBoxX();
            this.bar1 = new Bar();
            this.btnOk = new ButtonItem();
            this.btnCancel = new ButtonItem();
            this.radioButtonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.bar1).BeginInit();
            this.SuspendLayout();
            // label1
            this.label1.BackgroundStyle.CornerType = eCornerType.Square;
            this.label1.Location = new System.Drawing.Point(6, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(221, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Artikelbibliotheken";
            // chbStockArticles
            this.chbStockArticles.BackgroundStyle.CornerType = eCornerType.Square;
            this.chbStockArticles.Location = new System.Drawing.Point(233, 10);
            this.chbStockArticles.Name = "chbStockArticles";
            this.chbStockArticles.Size = new System.Drawing.Size(13, 23);
            this.chbStockArticles.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chbStockArticles.TabIndex = 1;
            // pnlMessage
            this.pnlMessage.BackgroundStyle.Class = "RichTextBoxBorder";
            this.pnlMessage.BackgroundStyle.CornerType = eCornerType.Square;
            this.pnlMessage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMessage.Location = new System.Drawing.Point(0, 251);
            this.pnlMessage.Name = "pnlMessage";
            this.pnlMessage.ReadOnly = true;
            this.pnlMessage.Rtf = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang1031{\\fonttbl{\\f0\\fnil\\fcharset0 Microsoft S" +
    "ans Serif;}{\\f1\\fnil\\fcharset0 Arial;}}\r\n{\\colortbl ;\\red0\\green0\\blue255;}\r\n\\vi" +
    "ewkind4\\uc1\\pard\\f0\\fs18 Bitte beachten Sie den Wertebereich in der Datenablage " +
    "f\\'fcr Zuk\\'fcnte M\\'e4rz-Importe:\\par\r\nhttps://my.cloudme.com/Mellerio/SP%20Stammd" +
    "aten/Z_Up-Download/Lager/M_rz_2009_Anpassung_aktuell_2008_05_20/\\par\r\n\\par\r\nBeac" +
    "hten Sie bitte beim Import der Lagerorte, dass Sie nur Lagerorte importieren,\\p" +
    "ar\r\nwenn diese noch NICHT in der aktuellen Lagerorte-Datenbank vorhanden sind " +
    "da\\par\r\nsons Doppelbez\\'fcge in der Lagerortebibliothek vorhanden sind.\\par\r\n\\par" +
    "\r\n\\f1\\'a9 2007 by PrideRen GmbH\\f0\\par\r\n}\r\n";
            this.pnlMessage.Size = new System.Drawing.Size(471, 154);
            this.pnlMessage.TabIndex = 59;
            // rbStorageCodes
            this.rbStorageCodes.AutoSize = true;
            this.rbStorageCodes.Location = new System.Drawing.Point(6, 10);
            this.rbStorageCodes.Name = "rbStorageCodes";
            this.rbStorageCodes.Size = new System.Drawing.Size(122, 17);
            this.rbStorageCodes.TabIndex = 60;
            this.rbStorageCodes.TabStop = true;
            this.rbStorageCodes.Text = "Lagerordnungscodes";
            this.rbStorageCodes.UseVisualStyleBackColor = true;
            // radioButtonPanel1
            this.radioButtonPanel1.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.radioButtonPanel1.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.radioButtonPanel1.Controls.Add(this.rbStorageLabels);
            this.radioButtonPanel1.Controls.Add(this.rbStorageCodes);
            this.radioButtonPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.radioButtonPanel1.Location = new System.Drawing.Point(12, 74);
            this.radioButtonPanel1.Name = "radioButtonPanel1";
            this.radioButtonPanel1.Size = new System.Drawing.Size(215, 53);
            this.radioButtonPanel1.Style.CornerType = eCornerType.Square;
            this.radioButtonPanel1.StyleMouseDown.CornerType = eCornerType.Square;
            this.radioButtonPanel1.StyleMouseOver.CornerType = eCornerType.Square;
            this.radioButtonPanel1.TabIndex = 0;
            this.radioButtonPanel1.Value = 0;
            this.radioButtonPanel1.ValueObject = 0;
            // rbStorageLabels
            this.rbStorageLabels.AutoSize = true;
            this.rbStorageLabels.Location = new System.Drawing.Point(6, 30);
            this.rbStorageLabels.Name = "rbStorageLabels";
            this.rbStorageLabels.Size = new System.Drawing.Size(134, 17);
            this.rbStorageLabels.TabIndex = 61;
            this.rbStorageLabels.TabStop = true;
            this.rbStorageLabels.Text = "Lagerplatzbezeichnung";
            this.rbStorageLabels.UseVisualStyleBackColor = true;
            // label2
            this.label2.BackgroundStyle.CornerType = eCornerType.Square;
            this.label2.Location = new System.Drawing.Point(6, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(221, 18);
            this.label2.TabIndex = 2;
            this.label2.Text = "Lieferanten";
            // chbSuppliers
            this.chbSuppliers.BackgroundStyle.CornerType = eCornerType.Square;
            this.chbSuppliers.Location = new System.Drawing.Point(233, 34);
            this.chbSuppliers.Name = "chbSuppliers";
            this.chbSuppliers.Size = new System.Drawing.Size(13, 23);
            this.chbSuppliers.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chbSuppliers.TabIndex = 3;
            // label3
            this.label3.BackgroundStyle.CornerType = eCornerType.Square;
            this.label3.Location = new System.Drawing.Point(6, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(221, 18);
            this.label3.TabIndex = 4;
            this.label3.Text = "Lagerorte";
            // chbStorageLocations
            this.chbStorageLocations.BackgroundStyle.CornerType = eCornerType.Square;
            this.chbStorageLocations.Location = new System.Drawing.Point(233, 58);
            this.chbStorageLocations.Name = "chbStorageLocations";
            this.chbStorageLocations.Size = new System.Drawing.Size(13, 23);
            this.chbStorageLocations.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chbStorageLocations.TabIndex = 5;
            // label4
            this.label4.BackgroundStyle.CornerType = eCornerType.Square;
            this.label4.Location = new System.Drawing.Point(6, 131);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(221, 18);
            this.label4.TabIndex = 6;
            this.label4.Text = "Bestellvorschlag";
            // chbPurchaseRequests
            this.chbPurchaseRequests.BackgroundStyle.CornerType = eCornerType.Square;
            this.chbPurchaseRequests.Location = new System.Drawing.Point(233, 129);
            this.chbPurchaseRequests.Name = "chbPurchaseRequests";
            this.chbPurchaseRequests.Size = new System.Drawing.Size(13, 23);
            this.chbPurchaseRequests.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chbPurchaseRequests.TabIndex = 7;
            // label6
            this.label6.BackgroundStyle.CornerType = eCornerType.Square;
            this.label6.Location = new System.Drawing.Point(6, 155);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(221, 18);
            this.label6.TabIndex = 8;
            this.label6.Text = "Bestellungen";
            // chbOrders
            this.chbOrders.BackgroundStyle.CornerType = eCornerType.Square;
            this.chbOrders.Location = new System.Drawing.Point(233, 153);
            this.chbOrders.Name = "chbOrders";
            this.chbOrders.Size = new System.Drawing.Size(13, 23);
            this.chbOrders.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chbOrders.TabIndex = 9;
            // label7
            this.label7.BackgroundStyle.CornerType = eCornerType.Square;
            this.label7.Location = new System.Drawing.Point(6, 179);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(221, 18);
            this.label7.TabIndex = 10;
            this.label7.Text = "Nachverfolgungskarten";
            // chbTracking
            this.chbTracking.BackgroundStyle.CornerType = eCornerType.Square;
            this.chbTracking.Location = new System.Drawing.Point(233, 177);
            this.chbTracking.Name = "chbTracking";
            this.chbTracking.Size = new System.Drawing.Size(13, 23);
            this.chbTracking.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chbTracking.TabIndex = 11;
            // label8
            this.label8.BackgroundStyle.CornerType = eCornerType.Square;
            this.label8.Location = new System.Drawing.Point(6, 203);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(221, 18);
            this.label8.TabIndex = 12;
            this.label8.Text = "Lagerbestände";
            // chbStock
            this.chbStock.BackgroundStyle.CornerType = eCornerType.Square;
            this.chbStock.Location = new System.Drawing.Point(233, 201);
            this.chbStock.Name = "chbStock";
            this.chbStock.Size = new System.Drawing.Size(13, 23);
            this.chbStock.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chbStock.TabIndex = 13;
            // label9
            this.label9.BackgroundStyle.CornerType = eCornerType.Square;
            this.label9.Location = new System.Drawing.Point(6, 227);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(221, 18);
            this.label9.TabIndex = 14;
            this.label9.Text = "Reservierungen";
            // chbBookings
            this.chbBookings.BackgroundStyle.CornerType = eCornerType.Square;
            this.chbBookings.Location = new System.Drawing.Point(233, 225);
            this.chbBookings.Name = "chbBookings";
            this.chbBookings.Size = new System.Drawing.Size(13, 23);
            this.chbBookings.Style = eDotNetBarStyle.StyleManagerControlled;
            this.chbBookings.TabIndex = 15;
            // bar1
            this.bar1.AntiAlias = true;
            this.bar1.BarType = eBarType.StatusBar;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.bar1.IsMaximized = false;
            this.bar1.Items.AddRange(new BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.bar1.Location = new System.Drawing.Point(0, 405);
            this.bar1.Name = "bar1";
            this.bar1.RoundCorners = false;
            this.bar1.Size = new System.Drawing.Size(471, 44);
            this.bar1.Stretch = true;
            this.bar1.Style = eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 58;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // btnOk
            this.btnOk.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "&OK";
            // btnCancel
            this.btnCancel.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Abbruch";
            // FormDataImport
            this.ButtonCloseEnabled = false;
            this.ClientSize = new System.Drawing.Size(471, 449);
            this.Controls.Add(this.chbBookings);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.chbStock);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.chbTracking);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.chbOrders);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.chbPurchaseRequests);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chbStorageLocations);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chbSuppliers);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.radioButtonPanel1);
            this.Controls.Add(this.pnlMessage);
            this.Controls.Add(this.chbStockArticles);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bar1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormDataImport";
            this.ShowInTaskbar = false;
            this.Sizable = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Datenimport tauschen";
            this.radioButtonPanel1.ResumeLayout(false);
            this.radioButtonPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
