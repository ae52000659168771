using DevComponents.DotNetBar;

namespace Jalvavel.Forms
{
    /// <summary>
    /// Base window for ribbon screens; it adds only a components container and designer defaults
    /// over the scaling form.
    /// </summary>
    public class FormRibbonBase : SpOffice2007RibbonForm
    {
        #region Fields (1)

        private System.ComponentModel.IContainer components = null;

        #endregion Fields

        #region Constructors (1)

        public FormRibbonBase()
            : base()
        {
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Methods (2)

        // Protected Methods (1) 

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        // Private Methods (1) 

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Text = "FormRibbonBase";
        }

        #endregion Methods
    }
}
