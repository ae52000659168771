/*
 * A dialog with OK and Cancel items on its state bar; FormSelectManager turns clicks on them into
 * a DialogResult.
 */
namespace Jalvavel.Interfaces.Plm.Elrarel.Import
{
    using DevComponents.DotNetBar;
    using Jalvavel.Forms;
    using System.ComponentModel;
    
    public partial class FormSelect : FormBaseDialog
    {
        #region Components Designer

        /// <summary>
        /// Dispose releases this container only when it is not null.
        /// </summary>
        private IContainer components = null;

        #region Buttons

        internal ButtonItem btnOk;
        internal ButtonItem btnCancel;
        #endregion
        #endregion

        #region Construtor

        public FormSelect()
        {
            InitializeComponent();
        }
        #endregion
    }
}
