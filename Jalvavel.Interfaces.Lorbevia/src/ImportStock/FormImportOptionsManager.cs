/*
 * Options manager that pairs ImportOptions with FormImportOptions and passes the options and
 * read-only flag unchanged to the base manager.
 */
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.Lorbevia.ImportStock
{
  public class FormImportOptionsManager : FormBaseOptionsManager<FormImportOptions>, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly
  {
    public FormImportOptionsManager(ImportOptions options, bool readOnly) : base(options, readOnly) { }
  }
}
