using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Tooling;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Part;
using NormeLin.Plm.ToolStd;
using Jalvavel.Logic.Objects;
using Jalvavel.Processes.Plm.PartAction.Actions;

namespace Jalvavel.Processes.Plm.Nesting
{
  public class SplitNestdetProcessResultItem
  {

    /// <summary>
    /// Nedus for each component
    /// When this is a full assembly (i.e. nesting) there are no direct components.
    /// </summary>
    public HashSet<Int32> SubAssemblyNedIdComponents { get; private set; }

    /// <summary>
    /// This is the new created nedid for this component.
    /// </summary>
    public int SubAssemblyNedId { get; }

    /// <summary>
    /// Lmfids for each component
    /// When this is a full assembly (i.e. nesting) there are no direct components.
    /// </summary>
    public HashSet<Int32> SubAssemblyLmfIdComponents { get; private set; }

    /// <summary>
    /// Nedids for each component in the correct order.
    /// When this is a full assembly (i.e. nesting) there are no direct components.
    /// </summary>
    public HashSet<Int32> SubAssemblyNedIdComponentsOrder { get; private set; }

    /// <summary>
    /// The hash sets are stored as given, not copied, so later changes by the caller show through
    /// here.
    /// </summary>
    public SplitNestdetProcessResultItem(int subAssemblyNedId,
                                         HashSet<Int32> subAssemblyNedIdComponents,
                                         HashSet<Int32> subAssemblyLmfIdComponents,
                                         HashSet<Int32> subAssemblyNedIdComponentsOrder)
    {
      SubAssemblyNedId = subAssemblyNedId;
      SubAssemblyNedIdComponents = subAssemblyNedIdComponents;
      SubAssemblyLmfIdComponents = subAssemblyLmfIdComponents;
      SubAssemblyNedIdComponentsOrder = subAssemblyNedIdComponentsOrder;
    }
  }

  public class SplitNestdetProcessResult
  {
    public SplitNestdetProcessResultItem[] Items { get; private set; }

    public SplitNestdetProcessResult(SplitNestdetProcessResultItem[] items)
    {

      // Items must not be null. An empty array is accepted.
      if (items == null) throw new ArgumentNullException(nameof(items));
      Items = items;
    }
  }

  /// <summary>
  /// Caches per-company lookups for one split run. Most caches have no expiry.
  /// </summary>
  public class SplitNestdetProcessContext : ISplitNestdetProcessContext
  {
    private Boolean? _hasToolStd;
    private Tooling_Table _tooling;
    private int? _cut_ToolId;
    /// <summary>
    /// this has only a small performance boost (about 0.0036seconds per call (if in dictionary)
    /// )
    /// Flase if pceId never called otherwise true if pce has guid in sub assy level
    /// </summary>
    private Dictionary<int, bool> _dicPartHaveGuid = new Dictionary<int, bool>();
    /// <summary>
    /// this has only a small performance boost (about 0.0036seconds per call (if in dictionary)
    /// )
    /// </summary>
    private Dictionary<int, Nesting_Row> _dicNestingRow = new Dictionary<int, Nesting_Row>();
    /// <summary>
    /// this has only a small performance boost (about 0.0036seconds per call (if in dictionary)
    /// )
    /// </summary>
    private Dictionary<int, Assembly_Row> _dicAssemblyRow = new Dictionary<int, Assembly_Row>();
    private DataSet _dataSet;

    private AutoMarkOptions _autoMarkOptions;

    public SplitNestdetProcessContext()
    {

    }

    

    /// <summary>
    /// Loaded once for the current company on the first call and reused afterwards. The cpyId
    /// argument is not read.
    /// </summary>
    public AutoMarkOptions GetAutoMarkOptions(int cpyId)
    {
      if (_autoMarkOptions == null)
        _autoMarkOptions = AutoMarkOptions.LoadFromCompany(CurrentCompany.ID);
      return _autoMarkOptions;
    }

    public Assembly_Row GetAssemblyRow(int assId)
    {
      if (_dicAssemblyRow.ContainsKey(assId))
        return _dicAssemblyRow[assId];
      // The row is stored after the first lookup. The context should be short lived, because later
      // database changes to that assembly are not seen.
      var row = Assembly_Factory.GetById(assId).GetFirst();
      _dicAssemblyRow.Add(assId, row);
      return row;
    }

    public DataSet GetDataSetGrpFab()
    {
      if (_dataSet == null)
      {
        // Built once from the company's fabrication groups ordered by name, then shared by all
        // callers of this context.
        _dataSet = GrpFab_Factory.GetDataSetGrpFab(GrpFab_Factory.GetForCompany_OrderByNam(CurrentCompany.ID).GetTable(), CurrentCompany.ID);
      }
      return _dataSet;
    }

    public Fabjob_Row GetFabJobRow(int nedId)
    {
      // Not cached; every call queries again and returns null when the nedid has no fabrication
      // job.
      return Fabjob_Factory.GetByNedId(nedId).FirstOrDefault();
    }

    public Nestdet_Row GetNestDetRow(int nedId)
    {
      // Not cached, so each call reads the current detail row with its part name.
      return Nestdet_Factory.GetByIdWithPceName(nedId).GetFirst();
    }

    public Nesting_Row GetNestingRow(int nesId)
    {
      if (_dicNestingRow.ContainsKey(nesId))
        return _dicNestingRow[nesId];
      // Cached the same way as assemblies, so each nesting id is read once per context.
      var row = Nesting_Factory.GetById(nesId).GetFirst();
      _dicNestingRow.Add(nesId, row);
      return row;
    }

    public Tooling_Table GetTooling()
    {
      if (_tooling == null)
      {
        _tooling = Tooling_Factory.GetAll();
        // Keying on TOL_ID lets callers find tooling rows by id in the cached table.
        _tooling.SetPrimaryKey("TOL_ID");
      }
      return _tooling;
    }

    public Boolean PartHaveGuid(int pceId)
    {
      if (_dicPartHaveGuid.ContainsKey(pceId))
        return _dicPartHaveGuid[pceId];
      // A part counts as having a guid only when the lookup converts to exactly 2. Every other
      // value is cached as false.
      var haveGuid = Part_Factory.GetGuidForPart(pceId).ToInt32() == 2;

      // Both outcomes are cached, so each part id reaches the database at most once per context.
      _dicPartHaveGuid.Add(pceId, haveGuid);
      return haveGuid;
    }

    public Boolean HasToolStd()
    {
      // The nullable flag separates "not yet checked" from a real false answer, so the check runs
      // only once.
      if (_hasToolStd == null)
        _hasToolStd = ToolStd_Factory.HasRow(CurrentCompany.ID);
      return _hasToolStd.Value;
    }

    public int GetCutToolId()
    {

      if (_cut_ToolId == null)
      {
        // Searches only the current company's tooling for the row flagged TOL_COR = 1. If none is
        // found, the id stays unset, so later calls search again and return 0 each time.
        var cutTool = GetTooling().FirstOrDefault(t => t.CPY_ID.ToInt32() == CurrentCompany.ID && t.TOL_COR.ToInt32() == 1);
        if (cutTool != null)
          _cut_ToolId = cutTool.TOL_ID.ToInt32();
      }
      if (_cut_ToolId != null)
        return _cut_ToolId.Value;
      else
        return 0;
    }
  }
}
