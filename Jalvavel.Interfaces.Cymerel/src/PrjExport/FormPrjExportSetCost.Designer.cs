namespace Jalvavel.Interfaces.Cymerel.PrjExport {
    public class FormPrjExportSetCost : Jalvavel.Forms.FormBaseDialog {
        private System.ComponentModel.IContainer components;

        public FormPrjExportSetCost() {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrjExportSetCost));
            this.btnCancel = new DevComponents.DotNetBar.ButtonItem();
            this.btnOk = new DevComponents.DotNetBar.ButtonItem();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.tbCstCut = new ValvoNia.UI.SpTextBox();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.tbCstRob = new ValvoNia.UI.SpTextBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.tbCstSlt = new ValvoNia.UI.SpTextBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.tbCstHol = new ValvoNia.UI.SpTextBox();
            this.lblPcName = new DevComponents.DotNetBar.LabelX();
            this.tbCstMat = new ValvoNia.UI.SpTextBox();
            this.chCstMat = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chCstHol = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chCstSlt = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chCstRob = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chCstCut = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).BeginInit();
            this.pnlPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateBar
            // 
            this.stateBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnOk,
            this.btnCancel});
            this.stateBar.Location = new System.Drawing.Point(0, 146);
            this.stateBar.Size = new System.Drawing.Size(405, 42);
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Отмена";
            // 
            // btnOk
            // 
            this.btnOk.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnOk.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOk.Icon")));
            this.btnOk.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.btnOk.Name = "btnOk";
            this.btnOk.Text = "Ок";
            //
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(12, 111);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(75, 23);
            this.labelX3.TabIndex = 24;
            this.labelX3.Text = "Резка";
            // 
            // tbCstCut
            // 
            this.tbCstCut.Border.Class = "TextBoxBorder";
            this.tbCstCut.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCstCut.DisabledBackColor = System.Drawing.Color.White;
            this.tbCstCut.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCstCut.FocusHighlightEnabled = true;
            this.tbCstCut.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCstCut.Location = new System.Drawing.Point(140, 114);
            this.tbCstCut.Name = "tbCstCut";
            this.tbCstCut.PreventEnterBeep = true;
            this.tbCstCut.Size = new System.Drawing.Size(100, 20);
            this.tbCstCut.TabIndex = 25;
            //
            // labelX4
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(12, 85);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(75, 23);
            this.labelX4.TabIndex = 22;
            this.labelX4.Text = "Роботы";
            // 
            // tbCstRob
            // 
            this.tbCstRob.Border.Class = "TextBoxBorder";
            this.tbCstRob.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCstRob.DisabledBackColor = System.Drawing.Color.White;
            this.tbCstRob.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCstRob.FocusHighlightEnabled = true;
            this.tbCstRob.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCstRob.Location = new System.Drawing.Point(140, 88);
            this.tbCstRob.Name = "tbCstRob";
            this.tbCstRob.PreventEnterBeep = true;
            this.tbCstRob.Size = new System.Drawing.Size(100, 20);
            this.tbCstRob.TabIndex = 23;
            //
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(12, 57);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 23);
            this.labelX2.TabIndex = 20;
            this.labelX2.Text = "Сварка";
            // 
            // tbCstSlt
            // 
            this.tbCstSlt.Border.Class = "TextBoxBorder";
            this.tbCstSlt.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCstSlt.DisabledBackColor = System.Drawing.Color.White;
            this.tbCstSlt.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCstSlt.FocusHighlightEnabled = true;
            this.tbCstSlt.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCstSlt.Location = new System.Drawing.Point(140, 60);
            this.tbCstSlt.Name = "tbCstSlt";
            this.tbCstSlt.PreventEnterBeep = true;
            this.tbCstSlt.Size = new System.Drawing.Size(100, 20);
            this.tbCstSlt.TabIndex = 21;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(12, 31);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 18;
            this.labelX1.Text = "Отверстия";
            // 
            // tbCstHol
            // 
            this.tbCstHol.Border.Class = "TextBoxBorder";
            this.tbCstHol.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCstHol.DisabledBackColor = System.Drawing.Color.White;
            this.tbCstHol.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCstHol.FocusHighlightEnabled = true;
            this.tbCstHol.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCstHol.Location = new System.Drawing.Point(140, 34);
            this.tbCstHol.Name = "tbCstHol";
            this.tbCstHol.PreventEnterBeep = true;
            this.tbCstHol.Size = new System.Drawing.Size(100, 20);
            this.tbCstHol.TabIndex = 19;
            // 
            // lblPcName
            // 
            this.lblPcName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblPcName.Location = new System.Drawing.Point(12, 5);
            this.lblPcName.Name = "lblPcName";
            this.lblPcName.Size = new System.Drawing.Size(75, 23);
            this.lblPcName.TabIndex = 16;
            this.lblPcName.Text = "Материал";
            // 
            // tbCstMat
            // 
            this.tbCstMat.Border.Class = "TextBoxBorder";
            this.tbCstMat.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbCstMat.DisabledBackColor = System.Drawing.Color.White;
            this.tbCstMat.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this.tbCstMat.FocusHighlightEnabled = true;
            this.tbCstMat.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCstMat.Location = new System.Drawing.Point(140, 8);
            this.tbCstMat.Name = "tbCstMat";
            this.tbCstMat.PreventEnterBeep = true;
            this.tbCstMat.Size = new System.Drawing.Size(100, 20);
            this.tbCstMat.TabIndex = 17;
            //
            // chCstCut
            // 
            this.chCstCut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chCstCut.Location = new System.Drawing.Point(246, 111);
            this.chCstCut.Name = "chCstCut";
            this.chCstCut.Size = new System.Drawing.Size(93, 23);
            this.chCstCut.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chCstCut.TabIndex = 30;
            this.chCstCut.Text = "пересчитать";
            // 
            // chCstRob
            // 
            this.chCstRob.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chCstRob.Location = new System.Drawing.Point(246, 85);
            this.chCstRob.Name = "chCstRob";
            this.chCstRob.Size = new System.Drawing.Size(93, 23);
            this.chCstRob.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chCstRob.TabIndex = 29;
            this.chCstRob.Text = "пересчитать";
            // 
            // chCstSlt
            // 
            this.chCstSlt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chCstSlt.Location = new System.Drawing.Point(246, 57);
            this.chCstSlt.Name = "chCstSlt";
            this.chCstSlt.Size = new System.Drawing.Size(93, 23);
            this.chCstSlt.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chCstSlt.TabIndex = 28;
            this.chCstSlt.Text = "пересчитать";
            // 
            // chCstHol
            // 
            this.chCstHol.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chCstHol.Location = new System.Drawing.Point(246, 31);
            this.chCstHol.Name = "chCstHol";
            this.chCstHol.Size = new System.Drawing.Size(93, 23);
            this.chCstHol.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chCstHol.TabIndex = 27;
            this.chCstHol.Text = "пересчитать";
            // 
            // chCstMat
            // 
            this.chCstMat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.chCstMat.Location = new System.Drawing.Point(246, 5);
            this.chCstMat.Name = "chCstMat";
            this.chCstMat.Size = new System.Drawing.Size(93, 23);
            this.chCstMat.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chCstMat.TabIndex = 26;
            this.chCstMat.Text = "пересчитать";
            //
            // FormPrjExportSetCost
            // 
            this.Name = "FormPrjExportSetCost";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Коэффициенты затрат";
            this.Controls.SetChildIndex(this.stateBar, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            this.ClientSize = new System.Drawing.Size(405, 188);
            this.DoubleBuffered = true;
            ((System.ComponentModel.ISupportInitialize)(this.stateBar)).EndInit();
            this.pnlPrincipal.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlPrincipal.Style.GradientAngle = 90;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top | DevComponents.DotNetBar.eBorderSide.Right));
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Size = new System.Drawing.Size(405, 146);
            this.pnlPrincipal.Controls.Add(this.chCstCut);
            this.pnlPrincipal.Controls.Add(this.chCstRob);
            this.pnlPrincipal.Controls.Add(this.chCstSlt);
            this.pnlPrincipal.Controls.Add(this.chCstHol);
            this.pnlPrincipal.Controls.Add(this.chCstMat);
            this.pnlPrincipal.Controls.Add(this.labelX3);
            this.pnlPrincipal.Controls.Add(this.tbCstCut);
            this.pnlPrincipal.Controls.Add(this.labelX4);
            this.pnlPrincipal.Controls.Add(this.tbCstRob);
            this.pnlPrincipal.Controls.Add(this.labelX2);
            this.pnlPrincipal.Controls.Add(this.tbCstSlt);
            this.pnlPrincipal.Controls.Add(this.labelX1);
            this.pnlPrincipal.Controls.Add(this.tbCstHol);
            this.pnlPrincipal.Controls.Add(this.lblPcName);
            this.pnlPrincipal.Controls.Add(this.tbCstMat);
            this.pnlPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        internal DevComponents.DotNetBar.ButtonItem btnCancel;
        internal DevComponents.DotNetBar.ButtonItem btnOk;
        internal DevComponents.DotNetBar.LabelX labelX3;
        internal ValvoNia.UI.SpTextBox tbCstCut;
        internal DevComponents.DotNetBar.LabelX labelX4;
        internal ValvoNia.UI.SpTextBox tbCstRob;
        internal DevComponents.DotNetBar.LabelX labelX2;
        internal ValvoNia.UI.SpTextBox tbCstSlt;
        internal DevComponents.DotNetBar.LabelX labelX1;
        internal ValvoNia.UI.SpTextBox tbCstHol;
        internal DevComponents.DotNetBar.LabelX lblPcName;
        internal ValvoNia.UI.SpTextBox tbCstMat;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chCstCut;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chCstRob;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chCstSlt;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chCstHol;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chCstMat;
    }
}
