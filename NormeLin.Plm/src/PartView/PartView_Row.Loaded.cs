/*
 * Exposes one part-view row's columns as untyped properties that read from and write to a backing
 * part row and, for type and supplier data, a sub-assembly row or a key-assembly row. While amv is
 * set, most getters return DBNull, null or an empty string, and most setters return without
 * writing. Setters that change a column usually raise OnPropertyChanged with that column's ident.
 * Supplier names are resolved through Supplier_Factory and cached in PROD_SUP_NAM. Part tools are
 * loaded at most once until ReinitReadParttool clears the flag, and are then attached to the part
 * row.
 */
namespace NormeLin.Plm.PartView
{
  using ValvoNia.Base.Extensions;

  using System;
  using System.Collections.Generic;
  using System.ComponentModel;

  using NormeLin.Base.Enums;
  using NormeLin.Base.Supplier;
  using NormeLin.Plm.Part;
  using NormeLin.Plm.PartTool;
  using NormeLin.Plm.SubAssembly;
  using ValvoNia.Base.Collections;
  using ValvoNia.Base.Data;
  using ValvoNia.Base.Tools;
  using NormeLin.Base.Material;
  using NormeLin.Base.Project;
  using NormeLin.Plm.KeyAss;

  public partial class PartView_Row : INotifyPropertyChanged, IDataErrorInfo, IExpandChildObject, IExpandObject, IExpandParentObject<PartView_Row>, IExpandParentObject,
                              IReadOnlyPropertyObject, IDisposable, IMandatoryPropertyObject, SOLVEVAN_MasterPartRow, SOLVEVAN_ProgressMonitorRow,
                              SOLVEVAN_LateLoading
  {
    /// <summary>
    /// The setter swaps the whole dictionary object, so a caller holding the old reference no
    /// longer sees this row's entries.
    /// </summary>
    public Dictionary<string, bool> Loaded
    {
      get => _loaded;
      set => _loaded = value;
    }

    #region "METHOD"

    #region "Prop_Plsql"


    #region "Part"
    /// <summary>
    /// When _partRow is null the getter yields null and writes are dropped without notification.
    /// </summary>
    public object EXC_CLS_ID { get => amv ? DBNull.Value : _partRow?.EXC_CLS_ID; set { if (amv) return; if (_partRow != null) { _partRow.EXC_CLS_ID = value; OnPropertyChanged(ColumnIdents.EXC_CLS_ID); } } }
    public object PCE_DEG_PREP { get => amv ? DBNull.Value : _partRow?.PCE_DEG_PREP; set { if (amv) return; if (_partRow != null) { _partRow.PCE_DEG_PREP = value; OnPropertyChanged(ColumnIdents.PCE_DEG_PREP); } } }
    /// <summary>
    /// Read-only here, and it yields an empty string rather than DBNull while amv is set.
    /// </summary>
    public object PCE_COD => amv ? "" : _partRow?.PCE_COD;
    /// <summary>
    /// These NUMBEROF setters write straight through without OnPropertyChanged, and under amv the
    /// getters give null rather than DBNull.
    /// </summary>
    public object NUMBEROFDRILLINGS { get => amv ? null : _partRow?.NUMBEROFDRILLINGS; set { if (amv) return; if (_partRow != null) { _partRow.NUMBEROFDRILLINGS = value; } } }
    public object NUMBEROFMARKINGS { get => amv ? null : _partRow?.NUMBEROFMARKINGS; set { if (amv) return; if (_partRow != null) { _partRow.NUMBEROFMARKINGS = value; } } }
    public object NUMBEROFCUTTINGS { get => amv ? null : _partRow?.NUMBEROFCUTTINGS; set { if (amv) return; if (_partRow != null) { _partRow.NUMBEROFCUTTINGS = value; } } }
    public object NUMBEROFCOPINGS { get => amv ? null : _partRow?.NUMBEROFCOPINGS; set { if (amv) return; if (_partRow != null) { _partRow.NUMBEROFCOPINGS = value; } } }
    public object NUMBEROFSCRIBINGS { get => amv ? null : _partRow?.NUMBEROFSCRIBINGS; set { if (amv) return; if (_partRow != null) { _partRow.NUMBEROFSCRIBINGS = value; } } }
    public object NUMBEROFBENDINGS { get => amv ? null : _partRow?.NUMBEROFBENDINGS; set { if (amv) return; if (_partRow != null) { _partRow.NUMBEROFBENDINGS = value; } } }
    public object NUMBEROFCHAMFERS { get => amv ? null : _partRow?.NUMBEROFCHAMFERS; set { if (amv) return; if (_partRow != null) { _partRow.NUMBEROFCHAMFERS = value; } } }


    public object CON_TYP => amv ? null : _partRow?.CON_TYP;



    /// <summary>
    /// Loads the part tools for this part's PCE_ID into the view table's part-tool table on the
    /// first call only, then by default attaches them through AddParttool.
    /// </summary>
    public void UpdateParttool(bool autoAdd = true)
    {
      if (!_partToolsRead)
      {
        PartTool_Factory.UpdateParttoolForPart(_partViewTable.GetParttoolTable(), PCE_ID.ToInt32(), false);

        // The flag is set only after the load returns, so a load that throws leaves it false and
        // the next call loads again.
        this._partToolsRead = true;
      }

      // Passing autoAdd false loads the tools without attaching any of them to the part row.
      if (autoAdd)
      {
        AddParttool();
      }
    }

    /// <summary>
    /// Each extra tool is added as a sub-assembly tool from its TOL_ID, PTO_QTY and four PTO_QT
    /// values, all converted with ToInt32, together with the table's ComNbRev; a null array skips
    /// this loop.
    /// </summary>
    public void AddParttool(PartTool_Row[] parttoolWithoutCor = null)
    {
      if (parttoolWithoutCor != null)
        foreach (var nextToolRow in parttoolWithoutCor)
        {
          AddPartToolSubAssembly(nextToolRow.TOL_ID.ToInt32(), nextToolRow.PTO_QTY.ToInt32(),
            nextToolRow.PTO_QT1.ToInt32(),
            nextToolRow.PTO_QT2.ToInt32(), nextToolRow.PTO_QT3.ToInt32(),
            nextToolRow.PTO_QT4.ToInt32(), PartViewTable.ComNbRev.ToInt32());
        }
      // Runs whether or not extra tools were given; it attaches the rows of the part-tool table,
      // and GetPartTool then refreshes from the updated part row.
      GetPartRow().AddParttool(_partViewTable.GetParttoolTable(), PartViewTable.ComNbRev.ToInt32());
      GetPartTool();
    }

    /// <summary>
    /// Only clears the flag; the reload happens on the next UpdateParttool call.
    /// </summary>
    public void ReinitReadParttool()
    {
      _partToolsRead = false;
    }



    /// <summary>
    /// Recomputed by GetMaxQuantity on every read, with no amv check here.
    /// </summary>
    public object MAX_QTY => GetMaxQuantity();
    /// <summary>
    /// Falls back to DBNull when there is no part row, where most neighbours give null.
    /// </summary>
    public object PCE_ANL => amv ? "" : _partRow != null ? _partRow.PCE_ANL : DBNull.Value;
    /// <summary>
    /// The read-only check runs before the amv check, so a read-only column is never written even
    /// outside amv.
    /// </summary>
    public object PCE_DOC_FLG { get => amv ? DBNull.Value : _partRow?.PCE_DOC_FLG; set { if (IsReadOnlyProperty(ColumnIdents.PCE_DOC_FLG)) return; if (amv) return; if (_partRow != null) { _partRow.PCE_DOC_FLG = value; OnPropertyChanged(ColumnIdents.PCE_DOC_FLG); } } }
    public object BPR_ID
    {
      get => amv ? null : _partRow?.BPR_ID;
      set { if (amv) return; if (_partRow != null) { _partRow.BPR_ID = value; OnPropertyChanged(ColumnIdents.BPR_ID); } }
    }

    /// <summary>
    /// Returns the stored macro as is, with no amv or part-row check.
    /// </summary>
    public PartCuttingMacro PartCuttingMacro => _partCuttingMacro;

    /// <summary>
    /// When _subAssemblyRow is present, its SPCE_TYP wins over _keyAssRow's KPCE_TYP. The setter follows the same
    /// priority so a read after a write returns the value just written.
    /// </summary>
    public object KPCE_TYP
    {
      // The sub-assembly type takes priority over the key-assembly type, and either one is boxed
      // as an int via ToInt32; with no part row, or with neither assembly row, the result is null.
      get => amv ? DBNull.Value : _partRow != null
        ? _subAssemblyRow != null
          ? (object)_subAssemblyRow.SPCE_TYP.ToInt32()
          : _keyAssRow != null
            ? (object)_keyAssRow.KPCE_TYP.ToInt32()
            : null
        : null;
      set
      {
        if (IsReadOnlyProperty(ColumnIdents.KPCE_TYP)) return;

        if (amv) return;
        if (_partRow != null)
        {
          if (_subAssemblyRow != null)
          {
            // A null or DBNull input is stored as 0, so after clearing, the getter returns 0
            // instead of null.
            _subAssemblyRow.SPCE_TYP = !CompareFunctions.NullOrDbNull(value) ? value : 0;
            OnPropertyChanged(ColumnIdents.KPCE_TYP);
          }
          else if (_keyAssRow != null)
          {
            _keyAssRow.KPCE_TYP = !CompareFunctions.NullOrDbNull(value) ? value : 0;
            OnPropertyChanged(ColumnIdents.KPCE_TYP);
          }
        }
      }
    }

    /// <summary>
    /// Reading this has a side effect: if the cached supplier name is empty and SUP_ID is a
    /// positive int, the name is looked up by id and written back into the PROD_SUP_NAM column.
    /// Later reads then return the cached name. The sub-assembly row is checked before _keyAssRow.
    /// </summary>
    public object SUP_NAM
    {
      // Example: PROD_SUP_NAM is DBNull and SUP_ID is boxed int 12, so GetById(12) runs and the
      // first supplier's trimmed name is stored and returned; with no match DBNull is stored. The
      // (int) cast requires SUP_ID to hold a boxed int.
      get => amv ? DBNull.Value : _partRow != null
        ? SubAssemblyRow != null
          ? (SubAssemblyRow[ColumnIdents.PROD_SUP_NAM] != DBNull.Value &&
             SubAssemblyRow[ColumnIdents.PROD_SUP_NAM] != null)
            ? SubAssemblyRow[ColumnIdents.PROD_SUP_NAM].ToStringTrim()
            : (SubAssemblyRow.SUP_ID != DBNull.Value && SubAssemblyRow.SUP_ID != null && (int)SubAssemblyRow.SUP_ID > 0)
              ? SubAssemblyRow[ColumnIdents.PROD_SUP_NAM] = Supplier_Factory
                .GetById((int)SubAssemblyRow.SUP_ID).GetFirst()?.SUP_NAM.ToStringTrim() ?? (object)DBNull.Value
              : DBNull.Value
          : _keyAssRow != null ? ((_keyAssRow[ColumnIdents.PROD_SUP_NAM] != DBNull.Value &&
                            _keyAssRow[ColumnIdents.PROD_SUP_NAM] != null)
            ? _keyAssRow[ColumnIdents.PROD_SUP_NAM].ToStringTrim()
            : (_keyAssRow.SUP_ID != DBNull.Value && _keyAssRow.SUP_ID != null && (int)_keyAssRow.SUP_ID > 0)
              ? (_keyAssRow[ColumnIdents.PROD_SUP_NAM] = Supplier_Factory.GetById((int)_keyAssRow.SUP_ID)
                .GetFirst()?.SUP_NAM.ToStringTrim() ?? (object)DBNull.Value)
              : DBNull.Value)
          : DBNull.Value
        : DBNull.Value;

      // Empty input or an unknown name clears both SUP_ID and the name. A name that matches a
      // supplier stores that supplier's id and the upper-cased name. This branch writes the
      // SUP_NAM column and clears PROD_SUP_NAM, so the getter looks the name up again.
      set
      {
        // Read-only and amv checks come first; when no part row exists, or neither assembly row
        // does, the setter changes nothing and raises no notification.
        if (IsReadOnlyProperty(ColumnIdents.SUP_NAM)) return;

        if (amv) return;
        if (_partRow != null)
        {
          if (_keyAssRow != null || _subAssemblyRow != null)
          {
            Supplier_Row sup = null;

            if (value == null || value == DBNull.Value)
            {
              if (_subAssemblyRow != null)
              {
                SubAssemblyRow.SUP_ID = DBNull.Value;
                SubAssemblyRow[ColumnIdents.SUP_NAM] = DBNull.Value;
              }
              else if (_keyAssRow != null)
              {
                _keyAssRow.SUP_ID = DBNull.Value;
                _keyAssRow[ColumnIdents.SUP_NAM] = DBNull.Value;
              }
            }
            else if ((sup = Supplier_Factory.GetByNam((string)value).GetFirst()) != null)
            {
              // The first supplier matching the name supplies the id, but the stored name is the
              // caller's input upper-cased, so "abc" is written as "ABC". A non-string value makes
              // the (string) cast throw.
              if (_subAssemblyRow != null)
              {
                SubAssemblyRow.SUP_ID = sup.SUP_ID;
                SubAssemblyRow[ColumnIdents.SUP_NAM] = ((string)value).ToUpper();
              }
              else if (_keyAssRow != null)
              {
                _keyAssRow.SUP_ID = sup.SUP_ID;
                _keyAssRow[ColumnIdents.SUP_NAM] = ((string)value).ToUpper();
              }
            }
            else
            {
              // An unmatched name clears the supplier rather than keeping the old one.
              if (_subAssemblyRow != null)
              {
                SubAssemblyRow.SUP_ID = DBNull.Value;
                SubAssemblyRow[ColumnIdents.SUP_NAM] = DBNull.Value;
              }
              else if (_keyAssRow != null)
              {
                _keyAssRow.SUP_ID = DBNull.Value;
                _keyAssRow[ColumnIdents.SUP_NAM] = DBNull.Value;
              }
            }

            // Clearing the cached name makes the next SUP_NAM read look the supplier up again from
            // the new SUP_ID.
            if (SubAssemblyRow != null) SubAssemblyRow[ColumnIdents.PROD_SUP_NAM] = DBNull.Value;
            else if (_keyAssRow != null) _keyAssRow[ColumnIdents.PROD_SUP_NAM] = DBNull.Value;

            OnPropertyChanged(ColumnIdents.SUP_NAM);
            // The id column is also announced, because every branch above rewrites SUP_ID.
            OnPropertyChanged(ColumnIdents.PROD_SUP_ID);
          }
        }
      }
    }

    public object SUP_ID
    {
      // Without a part row this yields null rather than DBNull. The sub-assembly row wins when
      // present.
      get => amv
        ? DBNull.Value
        : _partRow != null ? (SubAssemblyRow != null) ? SubAssemblyRow.SUP_ID : _keyAssRow?.SUP_ID : null;
      // Guarded by the PROD_SUP_ID read-only state; it does not clear PROD_SUP_NAM, so a cached
      // name from an earlier supplier stays until the SUP_NAM setter clears it.
      set { if (IsReadOnlyProperty(ColumnIdents.PROD_SUP_ID)) return; if (amv) return; if (_partRow != null) { if (_subAssemblyRow != null) _subAssemblyRow.SUP_ID = value; else if (_keyAssRow != null) _keyAssRow.SUP_ID = value; OnPropertyChanged(ColumnIdents.PROD_SUP_ID); } }
    }
    #endregion





    #region "IReadOnlyPropertyObject"

    /// <summary>
    /// These three properties only store and return their backing fields; the values are set by
    /// code that creates or configures the row.
    /// </summary>
    public bool CanDeleteSubassemblyPart
    {
      get => _canDeleteSubassemblyPart;
      set => _canDeleteSubassemblyPart = value;
    }

    public bool CanEditSubPartPRSQty
    {
      get => _canEditSubPartPRSQty;
      set => _canEditSubPartPRSQty = value;
    }

    public ProjectProductsMajorationType ProjectProductsMajorationType
    {
      get => _projectProductsMajorationType;
      set => _projectProductsMajorationType = value;
    }
    #endregion








    /// <summary>
    /// Unlike the Part-region setters, these four setters have no amv or read-only check, so writes
    /// go through while the getters still report DBNull.
    /// </summary>
    public object FFAM_ID { get => !amv && _partRow != null ? _partRow.FFAM_ID : DBNull.Value; set { if (_partRow != null) { _partRow.FFAM_ID = value; OnPropertyChanged(ColumnIdents.FFAM_ID); } } }

    public object PRD_CODE { get => !amv && _partRow != null ? _partRow.PRD_CODE : DBNull.Value; set { if (_partRow != null) { _partRow.PRD_CODE = value; OnPropertyChanged(ColumnIdents.PRD_CODE); } } }
    public object PRD_NAME { get => !amv && _partRow != null ? _partRow.PRD_NAME : DBNull.Value; set { if (_partRow != null) { _partRow.PRD_NAME = value; OnPropertyChanged(ColumnIdents.PRD_NAME); } } }
    public object PRD_UNI_WEIGHT { get => !amv && _partRow != null ? _partRow.PRD_UNI_WEIGHT : DBNull.Value; set { if (_partRow != null) { _partRow.PRD_UNI_WEIGHT = value; OnPropertyChanged(ColumnIdents.PRD_UNI_WEIGHT); } } }
    #endregion
    #endregion

  }








}
