namespace ElnoRa.SelectTextBox
{
    partial class SelectTextBoxControl
    {
         private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private TabTextBox _textBox;
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTextBoxControl));
            this._textBox = new TabTextBox();
            this.SuspendLayout();
            // 
            // textBoxX1
            // 
            this._textBox.Border.Class = "TextBoxBorder";
            this._textBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._textBox.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX1.ButtonCustom.Image")));
            this._textBox.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("textBoxX1.ButtonCustom2.Image")));
            this._textBox.ButtonCustom2.Visible = true;
            this._textBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this._textBox.DisabledBackColor = System.Drawing.Color.White;
            this._textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._textBox.FocusHighlightColor = System.Drawing.SystemColors.Window;
            this._textBox.FocusHighlightEnabled = true;
            this._textBox.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._textBox.Location = new System.Drawing.Point(0, 0);
            this._textBox.Margin = new System.Windows.Forms.Padding(0);
            this._textBox.Name = "textBoxX1";
            this._textBox.Size = new System.Drawing.Size(249, 22);
            this._textBox.TabIndex = 2;
            // 
            // SelectTextBoxControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._textBox);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SelectTextBoxControl";
            this.Size = new System.Drawing.Size(249, 20);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
