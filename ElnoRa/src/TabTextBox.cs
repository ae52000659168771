/*
 * Text box built on SPTextBox that claims the Tab key as input, so pressing Tab does not move
 * focus to the next control. It creates an empty component container and releases it on disposal.
 */
using DevComponents.DotNetBar.Controls;
using System.ComponentModel;
using DevComponents.DotNetBar;
using ValvoNia.UI;
using ValvoNia.Base.Extensions;
using System.Windows.Forms.Layout;
using ZalneBex;

namespace ElnoRa
{
    public class TabTextBox : SPTextBox
    {
        private System.ComponentModel.IContainer components;

        public TabTextBox() : base()
        {
            InitializeComponent();

        }


        protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
        {
            base.IsInputKey(keyData);

            // Only a bare Tab matches; Shift+Tab and Ctrl+Tab carry modifier bits, so they fail
            // this test and fall through to the base decision.
            if (keyData == System.Windows.Forms.Keys.Tab)
            {
                return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Form Constructor
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
