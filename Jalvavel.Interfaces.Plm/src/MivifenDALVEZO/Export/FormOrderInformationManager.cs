/*
 * Runs a dialog that collects two info strings and an order name. The second constructor pre-fills
 * the text boxes from an existing OrderInformation. OK copies the current box texts into a new
 * OrderInformation exposed through Information, while Cancel resets Information to null, and each
 * sets the matching dialog result.
 */
using ElnoRa;
using ValvoNia.Services;
using Jalvavel.Forms;
using System;
using Jalvavel.Solrozo.Base;

namespace Jalvavel.Interfaces.Plm.ZalmeTix.Export
{
    public sealed class FormOrderInformationManager : FormBaseDialogManager<FormOrderInformation>
    {
        #region Public Properties

        /// <summary>
        /// Stays null until OK succeeds and is reset to null by Cancel, so callers should check the
        /// dialog result or null before using it.
        /// </summary>
        private OrderInformation _Information;
        public OrderInformation Information
        {
            get { return _Information; }
            private set { _Information = value; }
        }

        #endregion Public Properties

        #region Constructor

        public FormOrderInformationManager()
        {
        }

        /// <summary>
        /// A null argument, or any null member of it, leaves the matching text box at its default
        /// text rather than clearing it.
        /// </summary>
        public FormOrderInformationManager(OrderInformation bsOptionsInfo)
        {
            if (bsOptionsInfo != null)
            {
                if (bsOptionsInfo.Info1 != null)
                {
                    form.tbInfo1.Text = bsOptionsInfo.Info1;
                }
                if (bsOptionsInfo.Info2 != null)
                {
                    form.tbInfo2.Text = bsOptionsInfo.Info2;
                }
                if (bsOptionsInfo.OrderName != null)
                {
                    Form.tbOrderName.Text = bsOptionsInfo.OrderName;
                }
            }
        }

        #endregion Constructor

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.btnCancel.Click += BtnCancel_Click;
            Form.btnOK.Click += BtnOK_Click;
        }

        /// <summary>
        /// Detaches the same two handlers attached in HandleEvents, so both lists must be kept in
        /// step when buttons are added.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.btnCancel.Click -= BtnCancel_Click;
            Form.btnOK.Click -= BtnOK_Click;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            try
            {

                // A fresh object is built on every OK click, so the one passed to the constructor
                // is never changed.
                Information = new OrderInformation(form.tbInfo1.Text, form.tbInfo2.Text, Form.tbOrderName.Text);

                Form.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                // If building the result throws, the OK result is not set and the exception is
                // shown instead.
                MessageBox.Show(ex);
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Information = null;
            Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
