/*
 * Switches between a toolbar and a thin strip: clicking the strip shows the toolbar and hides the
 * strip, the toolbar's close button does the reverse, and each paint resizes the control to
 * whichever one is visible.
 */
using System;
using System.Windows.Forms;
using ValvoNia.UI;

namespace ElnoRa
{
    public partial class SP_DataGridViewBar : SpUserControl
    {
        #region methods

        public SP_DataGridViewBar()
        {
            InitializeComponent();
        }

        #endregion

        #region MethodsEvents

        private void SP_DataGridViewBar_Paint(object sender, PaintEventArgs e)
        {
            SuspendLayout();
            // With the designer sizes, a hidden toolbar shrinks the control to the strip's fixed
            // 7-pixel height, and a visible toolbar gives 28.
            if (bar1.Visible == false)
            {
                Size = new System.Drawing.Size(btnOuvrirBar.Size.Width, btnOuvrirBar.Size.Height);
            }
            else
            {
                Size = new System.Drawing.Size(bar1.Size.Width, bar1.Size.Height);
            }
            ResumeLayout();
        }

        private void MenuOuvrirBar(object sender, EventArgs e)
        {
            // Resizing is left to the next paint.
            bar1.Visible = true;
            btnOuvrirBar.Visible = false;
        }


        private void MenuFermerBar(object sender, EventArgs e)
        {
            bar1.Visible = false;
            btnOuvrirBar.Visible = true;
        }


        #endregion
    }
}
