using System;
using Jalvavel.Pni;
using Core = ValvoNia;

namespace Jalvavel.Interfaces.Solvivan.Base
{
  // The export format list, moved out of Commons.cs, which stays out of the build (it names the job import's ImportOptions
  // and the Jalvavel.Village namespaces) while the job export's options screen needs this list.
  #region Export Format
  public class ExportFormatItem : Core.Base.TradComboListItem
  {

  }

  public class ExportFormatCollection : Core.Base.TradComboList<ExportFormatItem>
  {
    #region Methods
    public static ExportFormatCollection GetAll()
    {
      ExportFormatCollection exportFormatCollection = new ExportFormatCollection();
      // One item per enum value, with the enum's integer as the item id.
      foreach (PartExportFormat format in Enum.GetValues(typeof(PartExportFormat)))
      {
        _ = exportFormatCollection.AddNewItem((int)format, Core.Base.Traduction.GetTradEnumKeyWord(format));
      }
      return exportFormatCollection;
    }
    #endregion
  }
  #endregion
}
