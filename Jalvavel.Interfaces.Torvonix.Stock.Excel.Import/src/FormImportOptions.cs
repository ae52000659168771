/*
 * Options dialog whose controls edit the ImportOptions column indexes, error-log flag and backup
 * folder.
 */
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Torvonix.Stock.Excel.Import
{
  
  public partial class FormImportOptions : Jalvavel.Forms.Data.Link.FormBaseImportOptions
  {
    #region Construction


    public FormImportOptions()
    {
      // Binds controls to bsOptions typed as ImportOptions, so values appear only once an instance
      // is assigned.
      InitializeComponent();
    }



    #endregion


  }
}
