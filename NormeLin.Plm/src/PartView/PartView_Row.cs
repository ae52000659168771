/*
 * PartView_Row exposes a grid row's piece name and quantities by reading and writing whichever row
 * backs it: a part row, a key assembly row or a subassembly row. The PCE_NAM setter normalizes the
 * name and checks it against the key assembly table, the parent, the siblings and the stored
 * parts, stopping without error when a check fails. When a name passes, it is written to both the
 * part row and the key assembly row. The KEYR_QTY setter checks the quantity's range, stores it,
 * and grows or shrinks the child item collections by the difference. PRD_QTY, LAN_QTY_CMP, LAN_QTY
 * and QTY_MAX derive values from these rows, multiplying by PCE_QTY when the table has an assembly
 * id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Objects;
using NormeLin.Plm.Part;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.SubAssembly;
using System.Data;
using NormeLin.Base.Queries;

namespace NormeLin.Plm.PartView
{
  public partial class PartView_Row: IExpandParentObject<PartView_Row>, SOLVEVAN_MasterPartRow, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading
  {
    #region Properties

    #region PCE_NAM
    public object PCE_NAM
    {
      // Part-only rows hold a pending name in _change_pce_nam_value; other rows read the name from
      // the part row, or get null when there is none.
      get { return (m_RowIsPart) ? _change_pce_nam_value : m_Part_Row?.PCE_NAM; }
      set
      {
        if(IsReadOnlyProperty(Fields.PCE_NAM))
          return;
        if(value != DBNull.Value && value != null)
        {
          // The incoming value is normalized before any check: " ab12 " becomes "AB12", then it is
          // cut to the part table's PCE_NAM_LENGTH.
          string oldValue = value.ToString().Trim().ToUpper();

          if(oldValue.Length > PartViewTable.GetPartTable().PCE_NAM_LENGTH)
            oldValue = oldValue.Substring(0, PartViewTable.GetPartTable().PCE_NAM_LENGTH);

          // Input that is only whitespace becomes empty after trimming and is ignored.
          if(string.IsNullOrEmpty(Convert.ToString(oldValue)))
            return;
          #region test for part naming or new sub assembly naming
          // A top-level row is rejected if the key assembly table already holds this name; a row
          // with a parent is rejected if the name equals the parent's name.
          if(ParentRow == null)// not a part for subass
          {
            if(m_PartViewTable.GetKeyAssTable().FindPceNamForPartView(oldValue) != null) // which is a row in keyass table
              return;
          }
          else if(ParentRow.PCE_NAM.ToString().Trim() == oldValue)
            return;
          else
          {

            // A sibling blocks the name only when it has the same name and the same PRE_PLANE;
            // siblings whose name is null or DBNull are skipped.
            for(int i = 0; i < ParentRow.SubAssemblyRowCollection.Count; i++)
            {
              if(ParentRow.SubAssemblyRowCollection[i].PCE_NAM == DBNull.Value || ParentRow.SubAssemblyRowCollection[i].PCE_NAM == null)
                continue;
              if(ParentRow.SubAssemblyRowCollection[i].PCE_NAM.ToString().Trim().ToUpper() == oldValue && ParentRow.SubAssemblyRowCollection[i].PRE_PLANE == PRE_PLANE)
              {
                return;
              }
            }
            // Under a PRS parent, a part that already uses this name is accepted only if it is in
            // the default category and has the same PCE_BOO_GUID as the parent's part.
            if(m_ParentRow.RowIsPRS)
            {
              List<DataRow> removed_rows = null;
              var row = Part_Factory.GetByPceNamAndComIdForPartView(oldValue,
              m_PartViewTable.GetComId(), out removed_rows, true);
              var partRow = new Part_Row(row);
              if(row != null && (partRow.PRF_CAT.ToString() != Prf_CatSteckLists.DefaultName || partRow.PCE_BOO_GUID.ToInt32(0) != m_ParentRow.m_Part_Row.PCE_BOO_GUID.ToInt32(0)))
                return;
            }
          }
          #endregion
          // A part-only row just keeps the pending name and calls AssignNamForOffcut; no part or
          // key assembly row is written.
          if(m_RowIsPart)
          {
            _change_pce_nam_value = oldValue;
            AssignNamForOffcut();
            return;
          }

          // This lookup uses the raw value, not the normalized one; the name is rejected when
          // there is no part row or the company already has a part with it.
          if(m_Part_Row == null || Part_Factory.GetByPceNamAndComId((string)value, (int)GetPartRow().COM_ID, null).GetFirst() != null)
            return;

          m_Part_Row.PCE_NAM = oldValue;
          if(m_KeyAss_Row != null)
            m_KeyAss_Row[Fields.PCE_NAM] = oldValue;
          // The rename mode flag is raised unless the table has turned off rename checking.
          if(!m_PartViewTable.DisableRenamePartModeChecking)
          {
            m_PartViewTable.RenamePartMode = true;
          }
          OnPropertyChanged(Fields.PCE_NAM);

          if(Param.MasterAuto != PartMasterAuto.None && !RowIsPartOfSubAssembly)
          {
            m_PartViewTable.SetMasterPartAuto();
          }
          return;
        }
        // A null or DBNull name deletes a part-only row, either from its subassembly collection or
        // from the table.
        if(m_RowIsPart)
        {
          if(RowIsPartOfSubAssembly)
            this.SubAssemblyRowCollection.Remove(this);
          else
            m_PartViewTable.Remove(this);
        }

      }

    }
    #endregion

    #region PCE_NAM_NO_TEST
    /// <summary>
    /// PCE_NAM_NO_TEST writes the trimmed, uppercased name with no length, duplicate or parent
    /// checks, and sends no change notice; null removes a part-only row from the table only.
    /// </summary>
    public object PCE_NAM_NO_TEST
    {
      get { return (m_RowIsPart) ? _change_pce_nam_value : m_Part_Row?.PCE_NAM; }
      set
      {
        if(IsReadOnlyProperty(Fields.PCE_NAM))
          return;
        if(value != DBNull.Value && value != null)
        {
          string o = value.ToString().Trim().ToUpper();

          if(!string.IsNullOrEmpty(Convert.ToString(o)))
          {
            m_Part_Row.PCE_NAM = o;
            if(m_KeyAss_Row != null)
              m_KeyAss_Row[Fields.PCE_NAM] = o;
            return;
          }
          return;
        }
        if(m_RowIsPart)
          m_PartViewTable.Remove(this);
      }

    }
    #endregion
    #region KEYR_QTY
    public object KEYR_QTY
    {

      // The order of checks sets the source: part-only rows give DBNull, then the subassembly
      // PREASS_QTE, then the key assembly KEYR_QTY, else null.
      get
      {
        if(m_RowIsPart)
          return DBNull.Value;
        if (m_Subass_Row != null)
          return m_Subass_Row.PREASS_QTE;
        if(m_KeyAss_Row != null)
          return m_KeyAss_Row.KEYR_QTY;
        else
          return null;
      }
      set
      {
        // Values below 1 or above GetMaxQuantity are dropped without error.
        if(value.ToInt32(0) < 1)
          return;

        if(value.ToInt32(0) > GetMaxQuantity())
          return;

        if (IsReadOnlyProperty(m_Column_KEYR_QTY)) return;
        if (m_RowIsPart) return;
        var diff = 0;

        if(m_Subass_Row != null)

        {
          // The difference is taken against the current item count, not the old quantity: a new
          // value of 5 with 3 items gives a difference of 2.
          diff = value.ToInt32(0) - m_ParentSubAssemblyCollection.Count;
          m_Subass_Row.PREASS_QTE = value;
          if (diff != 0)
            if (!RowIsProduct)
              DecreaseIncreaseAllSubAssemblyItems(diff);

        }
        else if(m_KeyAss_Row != null)

        {
          diff = value.ToInt32(0) - m_ParentPartItemCollection.Count;
          m_KeyAss_Row.KEYR_QTY = value;
          if(diff != 0)
          {
            if (!RowIsProduct)
            {
              DecreaseIncreaseAllPartItems(diff);
              // Automatic master assignment runs only in this MasterAuto mode, and only for rows
              // outside a subassembly.
              if(Param.MasterAuto==PartMasterAuto.DecreaseIncreaseAtKeyassAndSubassBlockSubassembly)
                if(!RowIsPartOfSubAssembly)
                {
                  PartViewTable.SetMasterPartAuto();
                }
            }
          }
        }
        // A changed quantity clears a not-stockable flag, setting PCE_DORREVIK to 0.
        if(diff != 0 && PCE_DORREVIK.ToEnumType<PartDorrevik>() == PartDorrevik.NotStockable)
          PCE_DORREVIK = 0;
        // With phase quantities on, the dependent PRD_QTY and LAN_QTY_CMP columns are notified as
        // well.
        OnPropertyChanged(m_Column_KEYR_QTY);
        if(PartViewTable.WithPhaseQuantity)
        {
          OnPropertyChanged(Fields.PRD_QTY);
          OnPropertyChanged(Fields.LAN_QTY_CMP);

        }
      }
    }

    public int GetMaxQuantity()
    {
      // Products have no upper limit; other rows are capped at MaxPartCount.
      return RowIsProduct ? int.MaxValue : MaxPartCount;
    }

    #endregion
    #region PRD_QTY
    public int PRD_QTY
    {
      // With an assembly id, the production quantity mirrors KEYR_QTY; otherwise it comes from the
      // stored PriductionQuantity.
      get { return PartViewTable.GetAssId() > 0 ? KEYR_QTY.ToInt32(0) : PriductionQuantity; }
      set
      {
        // Production quantity can only be set when the table has an assembly id.
        if(PartViewTable.GetAssId() <= 0)
        {
          throw new InvalidOperationException();
        }
        else
        {
          // An unchanged quantity returns early, so no notices are sent.
          if(KEYR_QTY.ToInt32(-1).CompareTo(value) == 0)
            return;
          KEYR_QTY = value;
          PriductionQuantity = value;
          QuantityPriductionReadOnly = false;
          OnPropertyChanged(Fields.PRD_QTY);
          OnPropertyChanged(Fields.LAN_QTY_CMP);
        }
      }
    }

    public int[] GetPceIdProductGroup()
    {
      return m_PceIdListForProductGroup.ToArray();
    }

    /// <summary>
    /// LAN_QTY_CMP gives -1 when the land quantity is above the required one, 1 when below, and 0
    /// when equal; for example PCE_QTY 2 and KEYR_QTY 3 require 6, so a land quantity of 4 gives 1.
    /// </summary>
    public object LAN_QTY_CMP
    {
      get
      {
        if(m_Part_Row != null)
          if(m_KeyAss_Row != null)
            if(PartViewTable.WithPhaseQuantity)
              if(!RowIsPartOfSubAssembly)
              {
                object ln = m_Part_Row[PRP_LAN_QTE.Name];
                object qt = m_KeyAss_Row[m_Column_KEYR_QTY];
                if (ln != DBNull.Value  && qt != DBNull.Value )
                  {
                    var v_land = Convert.ToInt32(m_Part_Row[PRP_LAN_QTE.Name].ToString());
                    object v;
                    if(PartViewTable.GetAssId() > 0)
                      v = Convert.ToInt32(m_KeyAss_Row[PCE_QTY.DBName]) * Convert.ToInt32(m_KeyAss_Row[m_Column_KEYR_QTY]);
                    else
                      v = Convert.ToInt32(m_KeyAss_Row[m_Column_KEYR_QTY].ToString());
                    if(v_land > (int)v)
                      return -1;
                    if(v_land < (int)v)
                      return 1;
                    return 0;

                  }
              }
        // DBNull is returned when any condition fails or either quantity is DBNull.
        return DBNull.Value;
      }
    }
    /// <summary>
    /// LAN_QTY formats as "land x  required", for example "4 x  6"; a land quantity that is DBNull
    /// or zero gives DBNull.
    /// </summary>
    public object LAN_QTY
    {
      get
      {
        if(m_RowIsPart)
          return DBNull.Value;

        if(m_Part_Row != null)
          if(PartViewTable.WithPhaseQuantity)
            if(!RowIsPartOfSubAssembly)
              if(m_Part_Row[LAN_QTE.DBName] != DBNull.Value)
                if(Convert.ToInt32(m_Part_Row[LAN_QTE.DBName].ToString()) != 0)
                  if(PartViewTable.GetAssId() > 0)
                    return m_Part_Row[LAN_QTE.DBName].ToString() + " x  " +
                      (Convert.ToInt32(m_KeyAss_Row[PCE_QTY.DBName]) * Convert.ToInt32(m_KeyAss_Row[m_Column_KEYR_QTY])).ToString();
                  else
                    return m_Part_Row[LAN_QTE.DBName].ToString() + " x  " + m_KeyAss_Row[m_Column_KEYR_QTY].ToString();
        return DBNull.Value;
      }

    }
    /// <summary>
    /// QTY_MAX scales KEYR_QTY_MAX by PCE_QTY when there is an assembly id: 2 × 5 gives 10; without
    /// one it is KEYR_QTY_MAX itself.
    /// </summary>
    public object QTY_MAX
    {
      get
      {
        if(m_KeyAss_Row != null)
          if(!RowIsPartOfSubAssembly)
            if(m_KeyAss_Row["KEYR_QTY_MAX"] != DBNull.Value)
            {
              int qtymax;
              if(PartViewTable.GetAssId() > 0)
                qtymax = Convert.ToInt32(m_KeyAss_Row["PCE_QTY"]) * Convert.ToInt32(m_KeyAss_Row["KEYR_QTY_MAX"]);
              else
                qtymax = Convert.ToInt32(m_KeyAss_Row["KEYR_QTY_MAX"].ToString());
              return qtymax;
            }

        return DBNull.Value;
      }

    }


    #endregion
    #endregion
  }
}
