/*
 * Clears or reloads the manager's lookup tables before a nesting form is opened or created, then
 * applies the nesting function's rights when one is set.
 */
using System.Windows.Forms;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.UI;
using NormeLin.Plm.Production;
using NormeLin.Base.Location;
using NormeLin.Base.Storage;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Nesting
{
  public abstract partial class FormNestingManager<T> : FormStandardManager<T> where T : FormNesting
  {
    protected override void BeforeOpenAndNew()
    {
      base.BeforeOpenAndNew();

      // The processing table is emptied here, not reloaded, so it holds null after this method
      // runs.
      this.processingTable = null;
      this.storageTable = NormeLin.Base.Storage.Storage_Factory.GetForCompany(CurrentCompany.ID);
      // Locations are loaded for all companies, unlike storage above, which is limited to the
      // current company.
      this.locationTable = NormeLin.Base.Location.Location_Factory.GetAll();

      // Permissions are applied only when nestingFunction is set; otherwise existing rights stay unchanged.
      if (this.nestingFunction != null)
      {
        this.SetDroits(this.nestingFunction);
      }
    }
  }
}
