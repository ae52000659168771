/*
 * Options dialog for the stock-info import: the constructor runs the base import-options form
 * setup, then builds the designer controls, a binding source and a search box.
 */
using ElnoRa;
using Jalvavel.Forms;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Data.Link;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Link;
using ZalneBex.Enums;

namespace Jalvavel.Interfaces.Stock.BranoLia.ImportStockInfo
{
    public partial class FormImportStockInfoOptions : FormBaseImportOptions
    {
        public FormImportStockInfoOptions()
            : base()
        {
            InitializeComponent();
        }
    }
}
