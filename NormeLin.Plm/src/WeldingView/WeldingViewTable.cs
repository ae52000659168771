/*
 * Builds an editable, sortable list of weld rows for one assembly and keeps it in step with the
 * underlying weld table. The constructor loads the assembly's weld, key-item, part and assembly
 * tables, and optionally the GUID tables. It registers them in a shared database object with named
 * parent-child relations, then fills the list through Build. AddNew and RemoveItem change the list
 * and the weld table together, and item-level changes to the weld table raise WeldsChanged. A
 * second row type shows sub-assembly welds by resolving its parts, items and weld through parent
 * relations.
 */
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Services.Cad;
using NormeLin.Plm.AssemblyWeld;
using NormeLin.Plm.AssemblyWeldGuid;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.KeyAss_Guid;
using NormeLin.Plm.KeyDwg_Guid;
using NormeLin.Plm.KeyAss_Item;
using NormeLin.Plm.KeyDwg_Item;
using NormeLin.Plm.Weld;
using NormeLin.Plm.Part;
using NormeLin.Plm.SubAssembly_Item;
using NormeLin.Plm.SubAssembly_Weld;
using ZalneBex.Enums;
using Jalvavel.Processes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NormeLin.Plm.WeldingView
{
  public class WeldingViewTable : SortableExpandBindingList<BaseWeldingViewRow, PartWeldingViewRow, PartInstanceWeldingViewRow>, IWeldingViewTable
  {
    /// <summary>
    /// Private backing delegate for WeldsChanged; it is invoked only from OnWeldsChanged.
    /// </summary>
    event EventHandler _WeldsChanged;
    public event EventHandler WeldsChanged { add { this._WeldsChanged += value; } remove { this._WeldsChanged -= value; } }
    /// <summary>
    /// Assembly id used as a filter: Build skips weld rows whose ASS_ID differs, and AddNew stamps
    /// it on every new weld row.
    /// </summary>
    private int _assId = -1;
    Nullable<ProjectGuid> _AssemblyGuid;
    public Nullable<ProjectGuid> AssemblyGuid => this._AssemblyGuid;
    private SP_Database _DataBase;
    KeyAss_Item_Table _KeyassItemTable;
    public KeyAss_Item_Table KeyassItemTable => this._KeyassItemTable;
    Part_Table _PartTable;
    public Part_Table PartTable { get { return this._PartTable; } }
    private AssemblyWeld_Table _AssemblyWeldTable;
    AssemblyWeldGuid_Table _AssemblyWeldGuidTable;
    KeyDwg_Item_Table _KeyDwgItemTable;
    private Assembly_Table _AssemblyTable;
    KeyAss_Guid_Table _KeyAssGuidTable;
    KeyDwg_Guid_Table _KeyDwgGuidTable;

    /// <summary>
    /// A caller can pass an existing database and weld table so they are shared; otherwise a new
    /// database is created and the welds are loaded by assembly id. When guid is false the three
    /// GUID tables stay null.
    /// </summary>
    public WeldingViewTable(int assId, Nullable<ProjectGuid> assemblyGuid = null, SP_Database database = null, AssemblyWeld_Table assemblyWeldTable = null, bool guid = true)
    {
      this._assId = assId;
      this._AssemblyGuid = assemblyGuid;

      if (database != null) this._DataBase = database;
      else this._DataBase = new SP_Database(null);
      if (assemblyWeldTable != null) this._AssemblyWeldTable = assemblyWeldTable;
      else this._AssemblyWeldTable = AssemblyWeld_Factory.GetById(assId, true);
      this._KeyassItemTable = KeyAss_Item_Factory.GetByAssIdAndInstanceNumber(assId);
      this._KeyDwgItemTable = KeyDwg_Item_Factory.GetByAssIdAndInstanceNumber(assId);
      this._PartTable = Part_Factory.GetByAssId(assId);
      this._AssemblyTable = Assembly_Factory.GetById(assId);

      // The GUID tables are loaded whenever guid is true, but the block below registers them only
      // when Param.GestionGuid also holds.
      if (guid)
      {
        this._AssemblyWeldGuidTable = AssemblyWeldGuid_Factory.GetById(assId);
        this._KeyAssGuidTable = KeyAss_Guid_Factory.GetByAssId(assId);
        this._KeyDwgGuidTable = KeyDwg_Guid_Factory.GetByAssId(assId);
      }

      this._DataBase.Add(this._KeyassItemTable);
      this._DataBase.Add(this._KeyDwgItemTable);
      this._DataBase.Add(this._PartTable);
      this._DataBase.Add(this._AssemblyWeldTable);
      this._DataBase.Add(this._AssemblyTable);
      // A weld joins two ends, so each end gets its own relation: KEYRI_ID1 and KEYRI_ID2 to key
      // items, and PCE_ID1 and PCE_ID2 to parts.
      this._DataBase.AddDependency(this._AssemblyWeldTable, new string[1] { "KEYRI_ID1" }, this._KeyassItemTable, new string[1] { "KEYRI_ID" }, "KEYASSITEMs");
      this._DataBase.AddDependency(this._AssemblyWeldTable, new string[1] { "KEYRI_ID2" }, this._KeyassItemTable, new string[1] { "KEYRI_ID" }, "KEYASSITEMs2");
      this._DataBase.AddDependency(this._AssemblyWeldTable, new string[1] { "PCE_ID1" }, this._PartTable, new string[1] { "PCE_ID" }, "PARTs1");
      this._DataBase.AddDependency(this._AssemblyWeldTable, new string[1] { "PCE_ID2" }, this._PartTable, new string[1] { "PCE_ID" }, "PARTs2");
      this._DataBase.AddDependency(this._AssemblyWeldTable, new string[1] { "ASS_ID" }, this._AssemblyTable, new string[1] { "ASS_ID" }, "ASSEMBLYs");
      this._DataBase.AddDependency(this._KeyassItemTable, new string[1] { "PCE_ID" }, this._PartTable, new string[1] { "PCE_ID" }, "KEYASSITEMs");
      this._DataBase.AddDependency(this._KeyDwgItemTable, new string[1] { "ASS_ID" }, this._AssemblyTable, new string[1] { "ASS_ID" }, "KEYDWGITEMSASS");

      if (guid)
      {
        if (Param.GestionGuid)
        {
          this._DataBase.Add(this._AssemblyWeldGuidTable);
          this._DataBase.Add(this._KeyDwgGuidTable);
          this._DataBase.Add(this._KeyAssGuidTable);

          this._DataBase.AddDependency(this._AssemblyWeldGuidTable, new string[1] { "KEYRI_ID" }, this._KeyDwgItemTable, new string[1] { "KEYRI_ID" }, "KEYDWGITEMs");
          this._DataBase.AddDependency(this._AssemblyWeldGuidTable, new string[1] { "ASS_ID" }, this._AssemblyWeldTable, new string[1] { "ASS_ID" }, "ASSWELDS");//1 assemblyWeld = plusieur assemblyWeldGuid
          this._DataBase.AddDependency(this._KeyDwgGuidTable, new string[1] { "KEYRI_ID" }, this._KeyDwgItemTable, new string[1] { "KEYRI_ID" }, "KEYDWGITEMs");
          this._DataBase.AddDependency(this._KeyAssGuidTable, new string[1] { "KEYRI_ID" }, this._KeyDwgGuidTable, new string[1] { "KEYRI_ID" }, "KEYDWGGUIDs");
          this._DataBase.AddDependency(this._KeyAssGuidTable, new string[1] { "KEYRI_ID" }, this._KeyassItemTable, new string[1] { "KEYRI_ID" }, "KEYASSITEMs2");//1 keyassitem = plusieur keyassGuid
        }
      }

      this.Build();

      this.AllowEdit = true;
      this.AllowNew = true;
      this.AllowRemove = true;
      // The subscription is made last, so nothing done to the weld table during construction
      // raises WeldsChanged.
      this._AssemblyWeldTable.ListChanged += _AssemblyWeldTable_ListChanged;
    }

    public void Build()
    {
      // Clear and refill sit between BeginProcess and EndProcess, so each call rebuilds the list
      // from scratch rather than merging.
      this.BeginProcess();
      this.Clear();
      foreach (AssemblyWeld_Row asw_Row in this._AssemblyWeldTable)
      {
        PartWeldingViewRow row;
        // ASS_ID is converted with fallback 0, so a weld row whose ASS_ID does not convert is kept
        // only when _assId is 0.
        if (asw_Row.ASS_ID.ToInt32(0) != this._assId) continue;
        row = new PartWeldingViewRow(this, asw_Row);
        this.Add(row);
      }

      this.EndProcess();
    }

    /// <summary>
    /// Looks up both key items by primary key, then their parts, and fills a new weld row from
    /// them. The weld row is handed to the weld table through NewRow before the view row wrapping
    /// it is added to this list.
    /// </summary>
    public void AddNew(int keyriId1, int keyriId2)
    {
      Part_Row part2 = this._PartTable.FindPrimaryKey(this._KeyassItemTable.FindPrimaryKey(keyriId2).PCE_ID);
      Part_Row part1 = this._PartTable.FindPrimaryKey(this._KeyassItemTable.FindPrimaryKey(keyriId1).PCE_ID);
      AssemblyWeld_Row row_Aw = new AssemblyWeld_Row(this._AssemblyWeldTable.GetTable());
      row_Aw.KEYRI_ID1 = keyriId1;
      row_Aw.KEYRI_ID2 = keyriId2;
      row_Aw.ASS_ID = this._assId;
      // MAX is computed over the whole underlying DataTable, not only this assembly's rows. For
      // example, a largest ABT_ORD of 4 gives 5, and a result that falls back to 0 gives 1.
      row_Aw.ABT_ORD = ((this._AssemblyWeldTable.GetTable()).Compute("MAX(ABT_ORD)", null)).ToInt32(0) + 1;
      row_Aw.PCE_ID1 = part1.PCE_ID;
      row_Aw.PCE_ID2 = part2.PCE_ID;
      row_Aw.PCE_UNI1 = part1.PCE_UNI;
      row_Aw.PCE_NAM1 = part1.PCE_NAM;
      row_Aw.PCE_NAM2 = part2.PCE_NAM;
      this._AssemblyWeldTable.NewRow(row_Aw);
      PartWeldingViewRow row = new PartWeldingViewRow(this, row_Aw);
      this.Add(row);
    }

    /// <summary>
    /// For a part row, the row is collapsed, its GUID rows are deleted, and then its weld row is
    /// deleted before the list entry goes. Any other row type is removed from the list only.
    /// </summary>
    protected override void RemoveItem(int index)
    {
      PartWeldingViewRow a_Row = this[index] as PartWeldingViewRow;
      if (a_Row != null)
      {
        a_Row.Expand = string.Empty;
        if (a_Row.ChildRows != null)
        {
          // The GUID rows are taken as an array first, and each element is removed from the GUID
          // table in turn.
          AssemblyWeldGuid_Row[] awgr_Row = a_Row.AssemblyWeldGuidList;
          for (int i = 0; i < awgr_Row.Length; i++)
          {
            AssemblyWeldGuid_Row awGuidr_Row = awgr_Row[i];
            this._AssemblyWeldGuidTable.Remove(awGuidr_Row);
          }
        }

        this._AssemblyWeldTable.Remove(a_Row.AssemblyWeldRow as AssemblyWeld_Row);
      }

      base.RemoveItem(index);
    }

    protected virtual void OnWeldsChanged() { if (this._WeldsChanged != null) this._WeldsChanged(this, new EventArgs()); }

    private void _AssemblyWeldTable_ListChanged(object sender, ListChangedEventArgs e)
    {
      // Only item-level changes (changed, deleted, added) raise WeldsChanged; resets, moves and
      // schema changes are ignored.
      if (e.ListChangedType != ListChangedType.ItemChanged
        && e.ListChangedType != ListChangedType.ItemDeleted
        && e.ListChangedType != ListChangedType.ItemAdded)
        return;
      this.OnWeldsChanged();
    }

    public IEnumerable<IItem> GetItems()
    {
      // Exposes the key-assembly items as IItem values, converted to a list.
      return this._KeyassItemTable.ToList<KeyAss_Item_Row>();
    }

    /// <summary>
    /// Explicit interface implementation that forwards to the base ExpandRow, so it is reachable
    /// only through an IWeldingViewTable reference.
    /// </summary>
    void IWeldingViewTable.ExpandRow(PartWeldingViewRow row, bool expanded)
    {
      base.ExpandRow(row, expanded);
    }
  }

  /// <summary>
  /// Row for a sub-assembly weld. Its parts, items and weld are resolved once in the constructor,
  /// and the overridden display properties read from those cached rows.
  /// </summary>
  public class SubAssemblyWeldingViewRow : BaseWeldingViewRow
  {
    public SubAssembly_Weld_Row SubAssemblyWeldRow => _SubAssemblyWeldRow;
    private SubAssembly_Weld_Row _SubAssemblyWeldRow;
    public Weld_Row WeldRow => _WeldRow;
    private Weld_Row _WeldRow;
    private Part_Row _PartRow1;
    public Part_Row PartRow1 => _PartRow1;
    private Part_Row _PartRow2;
    public Part_Row PartRow2 => _PartRow2;
    private SubAssembly_Item_Row _SubAssemblyItemRow1;
    public SubAssembly_Item_Row SubAssemblyItemRow1 => _SubAssemblyItemRow1;
    private SubAssembly_Item_Row _SubAssemblyItemRow2;
    public SubAssembly_Item_Row SubAssemblyItemRow2 => _SubAssemblyItemRow2;

    public override IWeldDetails AssemblyWeldRow => _WeldRow;
    /// <summary>
    /// The getter always returns an empty string, so this row never reports an expanded state.
    /// </summary>
    public override object Expand
    {
      get { return  string.Empty; }
      set { throw new NotImplementedException(); }
    }
    /// <summary>
    /// Yields an empty string when either part is missing and null when both are present.
    /// </summary>
    public override object CHECK => PartRow1 == null || PartRow2 == null ? "" : null;
    /// <summary>
    /// Formats the trimmed part name and the instance number as "name:instance". For example, a
    /// name "PL10 " with instance 2 gives "PL10:2". It gives DBNull when the first part is missing.
    /// </summary>
    public override object PART1 => _PartRow1 != null ? $"{_PartRow1.PCE_NAM.ToString().Trim()}:{_SubAssemblyItemRow1.INSTANCE_NUMBER}" : DBNull.Value;
    public override object PART2 => _PartRow2 != null ? $"{_PartRow2.PCE_NAM.ToString().Trim()}:{_SubAssemblyItemRow2.INSTANCE_NUMBER}" : DBNull.Value;
    /// <summary>
    /// The assembly shown is the PRE_ID of the first sub-assembly item.
    /// </summary>
    public override object ASSEMBLY => _SubAssemblyItemRow1.PRE_ID;
    public override object GUID => null;
    public override object NUMBER => null;
    /// <summary>
    /// Each parent is fetched by relation name: RPCE_ID1 and RPCE_ID2 for parts, RKEYRI_ID1 and
    /// RKEYRI_ID2 for items, and RWEL_ID for the weld. These values are captured here and not
    /// looked up again.
    /// </summary>
    public SubAssemblyWeldingViewRow(IWeldingViewTable table, SubAssembly_Weld_Row subAssemblyWeldRow) : base(table)
    {
      this._SubAssemblyWeldRow = subAssemblyWeldRow;
      this._PartRow1 = this._SubAssemblyWeldRow.GetParentRow<Part_Row>("RPCE_ID1");
      this._PartRow2 = this._SubAssemblyWeldRow.GetParentRow<Part_Row>("RPCE_ID2");
      this._SubAssemblyItemRow1 = this._SubAssemblyWeldRow.GetParentRow<SubAssembly_Item_Row>("RKEYRI_ID1");
      this._SubAssemblyItemRow2 = this._SubAssemblyWeldRow.GetParentRow<SubAssembly_Item_Row>("RKEYRI_ID2");
      this._WeldRow = this._SubAssemblyWeldRow.GetParentRow<Weld_Row>("RWEL_ID");
    }

    /// <summary>
    /// Sub-assembly weld rows always report that they can be deleted.
    /// </summary>
    protected override bool CanDelete()
    {
      return true;
    }
  }

}
