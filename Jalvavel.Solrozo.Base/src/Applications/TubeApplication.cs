/*
 * Abstract tube application whose operations all default to doing nothing: STEP import, machinable
 * tube list creation, nesting order creation and reading, bar and part deletion, amperage lookup,
 * workshop sheet export and part reference updates. Boolean operations return false and the others
 * return null, so derived classes override what they support.
 */
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using System;
using System.Collections.Generic;

namespace Jalvavel.Solrozo.Base.Applications
{
  internal abstract class TubeApplication : ActcutBaseApplication, ITubeApplication, IActcutBaseApplication
  {
    public override string Name
    {
      get
      {
        return nameof (TubeApplication);
      }
    }

    public virtual void Dispose()
    {
    }

    /// <summary>
    /// Returns null, not the materialData passed in.
    /// </summary>
    public virtual MaterialData ImportStepFileList(MaterialData materialData)
    {
      return (MaterialData) null;
    }

    public virtual bool CreateMachinableTubeList(MaterialData materialData)
    {
      return false;
    }

    public virtual List<PlateNesting> CreateNestingTubeBatchOrder(
      MaterialData materialData)
    {
      return (List<PlateNesting>) null;
    }

    public virtual bool DeleteBarList(List<string> removedBarList)
    {
      return false;
    }

    public virtual bool Delete3DPartList(List<int> removedPartList)
    {
      return false;
    }

    public virtual List<PlateNesting> ReadNestingTube(MaterialData materialData)
    {
      return (List<PlateNesting>) null;
    }

    /// <summary>
    /// Returns null rather than an empty dictionary, so callers indexing the result need a null
    /// check.
    /// </summary>
    public virtual Dictionary<MaterialData, List<Tuple<int, string>>> GetMaterialDataAmperage(
      List<MaterialData> materialDataList)
    {
      return (Dictionary<MaterialData, List<Tuple<int, string>>>) null;
    }

    public virtual List<string> ExportWorkshopSheet(List<string> barGuidList)
    {
      return (List<string>) null;
    }

    public virtual bool UpdatePartReference(Dictionary<int, int> partReferenceList)
    {
      return false;
    }
  }
}
