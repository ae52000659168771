namespace Jalvavel.Forms.Plm.Palletizing
{
    using System.ComponentModel;
    using DevComponents.DotNetBar;
    using Jalvavel.Hmi;

    [DesignTimeVisible(false)]
    public partial class FormPalletizingCompareSlots
    {
        #region VARIABLES
        private IContainer components;
        #endregion



        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (this.components != null)
                {
                    this.components.Dispose();
                }

            base.Dispose(disposing);
        }

        #region Generated Code

        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
        }

        #endregion
    }
}
