/*
 * Stamps newly added child rows with the current workstation's WS_ID just before their tables
 * save, rebuilds the storage/location check list, and turns checks in that list into Ws_Storage
 * rows. The BeforeSave handlers either read a table held in a field or take the table from sender,
 * and each touches only rows in the Added state, so rows that already exist keep their WS_ID.
 * LocationLoaded, WsStorageAdd and WsStorageRemove share one key format: "STR_ID" for a whole
 * storage and "STR_ID-LOC_ID" for one location. The tab-enter methods load cutting parameters only
 * for the matching workstation type, and ShowPlateBizLen and ClearPlateBizLen detach the save
 * handler from m_wsPlateBizLenExclTable before dropping it.
 */
using WorkstationType = ValvoNia.Base.WorkstationType;
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ElnoRa.Data;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using ZalneBex.Enums;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Interfaces;
using ElnoRa.Graphics;
using ValvoNia.Base.Exceptions;

namespace Jalvavel.Forms.Plm
{
   public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
   {
      private void BeforeSaveWsUZ(object sender, EventArgs e)
      {
         if (m_wsUnloadingZoneTable != null)
         {
            // Empty filter and sort with DataViewRowState.Added select only rows added since the
            // last accept, so modified or unchanged rows are left alone.
            DataRow[] drA = m_wsUnloadingZoneTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Added);

            if (drA != null && drA.Length > 0)
            {
               for (int i = 0; i < drA.Length; i++)
               {
                  // The column name is taken from Ws_Table although the rows belong to another
                  // table, so this relies on both tables naming the column the same way.
                  drA[i][NormeLin.Plm.Ws.Ws_Table.WS_ID] = m_currentWorkstation.WS_ID.ToInt32();
               }
            }
         }
      }

      private void BeforeSaveWsPlateBizLen(object sender, EventArgs e)
      {
         if (m_wsPlateBizLenExclTable != null)
         {
            DataRow[] drA = m_wsPlateBizLenExclTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.Added);

            if ((drA != null) && (drA.Length > 0))
            {
               for (int i = 0; i < drA.Length; i++)
               {
                  drA[i][NormeLin.Plm.Ws.Ws_Table.WS_ID] = m_currentWorkstation.WS_ID.ToInt32();
               }
            }
         }
      }

      private void BeforeSaveWsPlateGap(object sender, EventArgs e)
      {
         if (sender != null)
         {
            // The table comes from sender rather than a field, so this handler can be attached to
            // any WsPlateGap_Table instance; any other sender is ignored without error.
            if (sender is NormeLin.Plm.WsPlateGap.WsPlateGap_Table)
            {
               DataRow[] drA = ((NormeLin.Plm.WsPlateGap.WsPlateGap_Table)sender).SelectDataRows(string.Empty, string.Empty, DataViewRowState.Added);

               if ((drA != null) && (drA.Length > 0))
               {
                  for (int i = 0; i < drA.Length; i++)
                  {
                     drA[i][NormeLin.Plm.Ws.Ws_Table.WS_ID] = m_currentWorkstation.WS_ID.ToInt32();
                  }
               }
            }
         }
      }

      private void BeforeSaveWsTreatmentCnr(object sender, EventArgs e)
      {
         if (sender != null)
         {
            if (sender is NormeLin.Plm.WsTreatmentCnw.WsTreatmentCnw_Table)
            {
               DataRow[] drA = ((NormeLin.Plm.WsTreatmentCnw.WsTreatmentCnw_Table)sender).SelectDataRows(string.Empty, string.Empty, DataViewRowState.Added);

               if ((drA != null) && (drA.Length > 0))
               {
                  for (int i = 0; i < drA.Length; i++)
                  {
                     drA[i][NormeLin.Plm.Ws.Ws_Table.WS_ID] = m_currentWorkstation.WS_ID.ToInt32();
                  }
               }
            }
         }
      }

      private void BeforeSaveWsPaintingCnr(object sender, EventArgs e)
      {
         if (sender != null)
         {
            if (sender is NormeLin.Plm.WsPaintingCnw.WsPaintingCnw_Table)
            {
               DataRow[] drA = ((NormeLin.Plm.WsPaintingCnw.WsPaintingCnw_Table)sender).SelectDataRows(string.Empty, string.Empty, DataViewRowState.Added);

               if ((drA != null) && (drA.Length > 0))
               {
                  for (int i = 0; i < drA.Length; i++)
                  {
                     drA[i][NormeLin.Plm.Ws.Ws_Table.WS_ID] = m_currentWorkstation.WS_ID.ToInt32();
                  }
               }
            }
         }
      }

      /// <summary>
      /// Rebuilds the storage list from m_trashLocationTable, one entry per storage and one per
      /// location. An entry is checked when Ws_Storage already holds a matching row. This expects
      /// rows grouped by STR_ID; otherwise a storage can be listed more than once.
      /// </summary>
      private void LocationLoaded()
      {
         if (m_trashLocationTable != null)
         {
            // Layout is suspended while the list is cleared and refilled entry by entry, and
            // resumed once at the end.
            this.Form.SuspendLayout();

            Int32 strId;

            // -1 serves as "no storage seen yet", so the first row always counts as a new storage;
            // this assumes no real STR_ID is -1.
            strId = -1;
            this.Form.sourceDestStorage.Clear();
            foreach (NormeLin.Base.Location.Location_Row lR in m_trashLocationTable)
            {
               if (strId != lR.STR_ID.ToInt32())
               {
                  strId = lR.STR_ID.ToInt32();

                  // A storage-level entry is added here only when the first row of a new storage
                  // has a location; if that row has none, the branch below adds the storage entry
                  // instead. Example: rows (5,null),(5,2) give "5","5-2"; rows (5,1),(5,2) give
                  // "5","5-1","5-2".
                  if (lR.LOC_ID != DBNull.Value)
                  {
                     // LOC_ID -1 is the lookup used for storage-level entries, matching the -1
                     // WsStorageRemove passes for a key without a dash.
                     this.Form.sourceDestStorage.AddToListView(lR.STR_ID.ToString(), lR[STORAGE.STR_SHORT].ToString(), m_wsStorageTable.FindStrIdLocId(lR.STR_ID.ToInt32(), -1) != null);
                  }
               }

               if (lR.LOC_ID == DBNull.Value)
               {
                  this.Form.sourceDestStorage.AddToListView(lR.STR_ID.ToString(), lR[STORAGE.STR_SHORT].ToString(), m_wsStorageTable.FindStrIdLocId(lR.STR_ID.ToInt32(), -1) != null);
               }
               else
               {
                  // The display text joins the storage and location short names with "%", while
                  // the key uses "-".
                  this.Form.sourceDestStorage.AddToListView(lR.STR_ID.ToString() + "-" + lR.LOC_ID.ToString(), lR[STORAGE.STR_SHORT].ToString() + "%" + lR[LOCATION.LOC_SHORT].ToString(), m_wsStorageTable.FindStrIdLocId(lR.STR_ID.ToInt32(), lR.LOC_ID.ToInt32()) != null);
               }
            }

            this.Form.ResumeLayout();
         }
      }

      private void WsStorageAdd(object sender, SPRowMoveEventArgs e)
      {
         Int32 strId = -1;
         Object locId = DBNull.Value;

         // The key is split at its first dash: "5-2" gives strId 5 and locId 2, while "5" gives
         // strId 5 and leaves locId as DBNull, so the new row covers the whole storage.
         if (e.Key.IndexOf("-") >= 0)
         {
            strId = e.Key.Substring(0, e.Key.IndexOf("-")).ToInt32();
            locId = e.Key.Substring(e.Key.IndexOf("-") + 1).ToInt32();
         }
         else
         {
            strId = e.Key.ToInt32();
         }

         NormeLin.Plm.Ws_Storage.Ws_Storage_Row r;
         r = new NormeLin.Plm.Ws_Storage.Ws_Storage_Row(m_wsStorageTable.GetTable());

         r.STR_ID = strId;
         r.LOC_ID = locId;
         m_wsStorageTable.NewRow(r);
         // WS_ID is assigned on the same row object after it has been handed to NewRow.
         r.WS_ID = m_currentWorkstation.WS_ID;
      }

      private void WsStorageRemove(object sender, SPRowMoveEventArgs e)
      {
         Int32 strId = -1;
         // A key without a dash keeps locId at -1, the same value LocationLoaded uses when
         // checking storage-level entries, so removal finds the row that entry was checked
         // against.
         Int32 locId = -1;

         if (e.Key.IndexOf("-") >= 0)
         {
            strId = e.Key.Substring(0, e.Key.IndexOf("-")).ToInt32();
            locId = e.Key.Substring(e.Key.IndexOf("-") + 1).ToInt32();
         }
         else
         {
            strId = e.Key.ToInt32();
         }

         m_wsStorageTable.Remove(m_wsStorageTable.FindStrIdLocId(strId, locId));
      }

      private void tlpCutParams_Enter()
      {
         if (m_currentWorkstation.GetWorkstationType().Type == WorkstationType.WsType.BAR_CUTTING_WS)
         {
            LoadWsBarCutParams();
         }
         else
         {
            // Plate parameters are reloaded only when the grid is not already bound to
            // bsWsCutParamsetTable, so re-entering the tab keeps the current binding; bar-cutting
            // parameters reload on every entry.
            if (this.Form.dgvWsCutParamset.DataSource != this.Form.bsWsCutParamsetTable)
            {
               LoadWsPlateCutParams();
            }
         }
      }

      private void tlpBarCutSection_Enter()
      {
         if (m_currentWorkstation.GetWorkstationType().Type == WorkstationType.WsType.BAR_SECTION_CUTTING_WS)
         {
            LoadBarCuttingParams();
         }
      }

      private void tlpLaserCut_Enter()
      {
         if (m_currentWorkstation.GetWorkstationType().Type == WorkstationType.WsType.LaserCutting)
         {
            LoadLaserCuttingParams();
         }
      }

      private void ShowPlateBizLen()
      {
         UpdatePlateBizLen();

         if (m_wsPlateBizLenExclTable != null)
         {
            // Removing a newly created delegate works because delegate equality compares target
            // and method, so this detaches the handler added earlier.
            m_wsPlateBizLenExclTable.BeforeSave -= new EventHandler(BeforeSaveWsPlateBizLen);
            m_wsPlateBizLenExclTable = null;
         }

         // EnableFormPlateBizLen runs only while the tab item is visible and after the old table
         // has been released.
         if (base.Form.tiPlateBizLen.Visible)
         {
            EnableFormPlateBizLen();
         }
      }

      private void ClearPlateBizLen()
      {
         UpdatePlateBizLen();
         // Unlike ShowPlateBizLen, this also clears the editor and never calls
         // EnableFormPlateBizLen.
         base.Form.wsPlateBizLenEditor.Clear();

         if (m_wsPlateBizLenExclTable != null)
         {
            m_wsPlateBizLenExclTable.BeforeSave -= new EventHandler(BeforeSaveWsPlateBizLen);
            m_wsPlateBizLenExclTable = null;
         }
      }
   }
}
