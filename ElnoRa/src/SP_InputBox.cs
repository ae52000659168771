/*
 * Shows a modal prompt with a message and one text box prefilled with a value, and returns the
 * edited text through a ref string. Show builds the form, runs it with ShowDialog, copies the text
 * back on OK, then disposes the form. The message and title can first go through
 * Traduction.TradWord. InitializeComponent docks an icon panel on the left and the message and
 * text box beside it, above a button bar.
 */
using Traduction = ValvoNia.Base.Traduction;
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.UI;

namespace ElnoRa
{
    public class SP_InputBox : SpOffice2007Form
    {
        private IContainer components;
        private Panel panelButtons;
        private Panel panelMain;
        private Panel panelContent;
        private Panel panelIcon;
        private ButtonX buttonCancel;
        private ButtonX buttonOk;
        private SPTextBox spTB_Input;
        private LabelX labelX1;
        private PictureBox pictureBoxIcon;

        #region Constructeur
        #region SP_InputBox()
        public SP_InputBox()
        {
            InitializeComponent();
        }
        #endregion
        #region SP_InputBox(string message, string title, string input)
        /// <summary>
        /// Chains to the parameterless constructor so the label and text box exist before their
        /// text is set.
        /// </summary>
        public SP_InputBox(string message, string title, string input, bool trad = true) : this()
        {
            // When trad is false, message and title are shown exactly as given.
            if (trad)
            {
                labelX1.Text = Traduction.TradWord(message);
                Text = Traduction.TradWord(title);
            }
            else
            {
                labelX1.Text = message;
                Text = title;
            }
            // The current value fills the box, so the user edits it rather than retyping it.
            spTB_Input.Text = input;


        }
        #endregion
        #endregion
        #region Méthode
        #region Show(string Messages, string Title, ref string input)
        /// <summary>
        /// The result tells the caller whether the input was changed.
        /// </summary>
        public static DialogResult Show(string message, string title, ref string input, bool trad = true)
        {
            SP_InputBox frm = new SP_InputBox(message, title, input, trad);
            // This blocks until the dialog closes. OK and Cancel close it through their
            // DialogResult values, so no click handlers are needed.
            DialogResult result = frm.ShowDialog();
            // Only OK copies the typed text back. Cancel, Escape or closing the window leaves the
            // caller's string exactly as it was passed in.
            if (result == DialogResult.OK)
                input = frm.spTB_Input.Text;

            // Disposal comes only after the text has been read, because the text box is released
            // along with the form.
            frm.Dispose();
            return result;
        }
        #endregion
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The 141-pixel client height splits into a 35-pixel button bar at the bottom and 106
        /// pixels for panelMain. Inside panelMain, the 68-pixel icon panel leaves 308 of the
        /// 376-pixel width for the label and text box.
        /// </summary>
        private void InitializeComponent()
        {
            panelButtons = new Panel();
            buttonCancel = new ButtonX();
            panelMain = new Panel();
            panelContent = new Panel();
            panelIcon = new Panel();
            buttonOk = new ButtonX();
            labelX1 = new LabelX();
            spTB_Input = new SPTextBox();
            pictureBoxIcon = new PictureBox();
            panelButtons.SuspendLayout();
            panelMain.SuspendLayout();
            panelContent.SuspendLayout();
            panelIcon.SuspendLayout();
            ((ISupportInitialize)pictureBoxIcon).BeginInit();
            SuspendLayout();

            panelButtons.Controls.Add(buttonOk);
            panelButtons.Controls.Add(buttonCancel);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Location = new Point(0, 106);
            panelButtons.Name = "panelButtons";
            panelButtons.Size = new Size(376, 35);
            panelButtons.TabIndex = 0;

            buttonCancel.AccessibleRole = AccessibleRole.PushButton;
            buttonCancel.ColorTable = eButtonColor.OrangeWithBackground;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(298, 6);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            buttonCancel.TabIndex = 0;

            panelMain.Controls.Add(panelContent);
            panelMain.Controls.Add(panelIcon);
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(0, 0);
            panelMain.Name = "panelMain";
            panelMain.Size = new Size(376, 106);
            panelMain.TabIndex = 1;

            panelContent.Controls.Add(spTB_Input);
            panelContent.Controls.Add(labelX1);
            panelContent.Dock = DockStyle.Fill;
            panelContent.Location = new Point(68, 0);
            panelContent.Name = "panelContent";
            panelContent.Size = new Size(308, 106);
            panelContent.TabIndex = 1;

            panelIcon.Controls.Add(pictureBoxIcon);
            panelIcon.Dock = DockStyle.Left;
            panelIcon.Location = new Point(0, 0);
            panelIcon.Name = "panelIcon";
            panelIcon.Size = new Size(68, 106);
            panelIcon.TabIndex = 0;

            buttonOk.AccessibleRole = AccessibleRole.PushButton;
            buttonOk.ColorTable = eButtonColor.OrangeWithBackground;
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Location = new Point(217, 6);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new Size(75, 23);
            buttonOk.Style = eDotNetBarStyle.StyleManagerControlled;
            buttonOk.TabIndex = 1;

            labelX1.BackgroundStyle.Class = "";
            labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            labelX1.Location = new Point(6, 3);
            labelX1.Name = "labelX1";
            labelX1.Size = new Size(299, 67);
            labelX1.TabIndex = 0;
            labelX1.WordWrap = true;

            spTB_Input.Border.CornerType = eCornerType.Square;
            spTB_Input.Location = new Point(6, 80);
            spTB_Input.Name = "spTB_Input";
            spTB_Input.Size = new Size(299, 20);
            spTB_Input.TabIndex = 1;

            pictureBoxIcon.BackColor = Color.Transparent;
            pictureBoxIcon.BackgroundImageLayout = ImageLayout.None;
            pictureBoxIcon.Location = new Point(18, 37);
            pictureBoxIcon.Name = "pictureBoxIcon";
            pictureBoxIcon.Size = new Size(32, 32);
            pictureBoxIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBoxIcon.TabIndex = 8;
            pictureBoxIcon.TabStop = false;

            CancelButton = buttonCancel;
            ClientSize = new Size(376, 141);
            Controls.Add(panelMain);
            Controls.Add(panelButtons);
            DoubleBuffered = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SP_InputBox";
            StartPosition = FormStartPosition.CenterParent;
            panelButtons.ResumeLayout(false);
            panelMain.ResumeLayout(false);
            panelContent.ResumeLayout(false);
            panelIcon.ResumeLayout(false);
            ((ISupportInitialize)pictureBoxIcon).EndInit();
            ResumeLayout(false);
        }
    }
}
