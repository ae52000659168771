/*
 * Defines a sealed stock product form deriving from FormProductBase whose InitializeComponent is
 * empty, so it keeps the inherited layout unchanged, plus a manager that binds
 * FormProductBaseManager to this form type.
 */
using Jalvavel.Forms.Data;
using System.ComponentModel;

namespace Jalvavel.Forms.Base.Product
{
    [DesignTimeVisible(false)]
    public sealed class FormStockProduct : FormProductBase
    {
        private IContainer components;

        public FormStockProduct()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }

    }
    public sealed class FormStockProductManager : FormProductBaseManager<FormStockProduct>
    {
        public FormStockProductManager() : base()
        {
        }
    }
}
