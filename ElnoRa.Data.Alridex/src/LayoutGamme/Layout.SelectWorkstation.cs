/*
 * Workstation lookup, selection and filtering helpers for the Layout panel, which hosts
 * workstation, start-point and connection controls among its Controls. Most lookups scan Controls
 * in order, type-test each child with as, and compare ids taken from WS_ID or Id through ToInt32
 * with -1 as the fallback. Selection and filtering change control state and then call Refresh,
 * which this panel skips while ScaleAction is set.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.WorkstationView;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    public partial class Layout : Panel
    {
        /// <summary>
        /// Selecting null clears the selection, and a workstation that is not a child of this panel
        /// is ignored. Selecting the workstation that is already current returns early, so the
        /// selection is not cleared and rebuilt.
        /// </summary>
        public void SelectWorkstation(Workstation workstation) {
            if (workstation != null && !Controls.Contains(workstation)) return;

            if (currentWorkstation == workstation) return;

            // Selection is single: previously selected workstations are unselected before the new
            // one is added and CurrentWorksation is set.
            UnSelectAll(true);

            if (workstation != null) {
                (SelectedWorkstations).Add(workstation);
                workstation.Refresh();
            }
            CurrentWorksation = workstation;
        }

        /// <summary>
        /// With value false, every workstation is shown. With true, a workstation stays visible
        /// only if at least one of its connections has GrpChecked, so a workstation with no
        /// connections is hidden. Children that are not workstations are left alone.
        /// </summary>
        public void FilterWorkstationForCheckedGrp(bool value)
        {
            for (int j = 0;  j < Controls.Count; j++)
            {
                Workstation workstation = Controls[j] as Workstation;
                if (workstation == null) continue;

                if (!value)
                {
                    workstation.Visible = true;
                }
                else
                {
                    bool visible = false;
                    foreach (Connection c in Connections[workstation])
                    {
                        if (c.GrpChecked)
                        {
                            visible = true;
                        }
                    }
                    workstation.Visible = visible;
                }
            }
            Refresh();
        }

        /// <summary>
        /// Returns the first non-temporary outgoing connection whose start and end workstations
        /// carry the given WS_IDs, or null when none match.
        /// </summary>
        public Connection GetConnection(int startId, int endId)
        {
            foreach (Connection c in outgoingConnections)
            {
                if (c.IsTempConnection) continue;
                Workstation startWorkstation =
                    c.StartConnector.Control as Workstation;
                Workstation endWorkstation =
                    c.EndConnector.Control as Workstation;

                // A start connector that is not on a workstation keeps -1, so that connection
                // matches only when startId is -1.
                int temp = -1;
                int endId_ = endWorkstation.WorkstationViewRow.WS_ID.ToInt32(-1);

                if (startWorkstation != null)
                {
                    temp = startWorkstation.WorkstationViewRow.WS_ID.ToInt32(-1);
                }
                if (temp == startId)
                {
                    if (endId_ == endId) {
                        return c;
                    }
                }
            }
            return null;
        }

        public Workstation GetWorkstation(int id)
        {
            foreach (Control c in Controls)
            {
                Workstation workstation = c as Workstation;
                if (workstation == null)
                    continue;

                // A WS_ID that does not convert becomes -1, so a call with id -1 can return such a
                // workstation.
                if (workstation.WorkstationViewRow.WS_ID.ToInt32(-1) == id)
                    return workstation;
            }
            return null;
        }

        public Workstation GetWorkstation(WorkstationViewRow workstationViewRow)
        {
            foreach (Control c in Controls)
            {
                Workstation workstation = c as Workstation;
                if (workstation == null)
                    continue;

                // Matches the row object by reference, not by its id.
                if (workstation.WorkstationViewRow == workstationViewRow)
                    return workstation;
            }
            return null;
        }

        public List<WorkstationItem> GetAllWorkstation()
        {
            List<WorkstationItem> list = new List<WorkstationItem>();
            foreach (Control c in Controls)
            {
                Workstation workstation = c as Workstation;
                if (workstation == null )
                    continue;
                // Workstations without a view row or WsRow are skipped, so only those backed by a
                // data row are listed.
                if (workstation.WorkstationViewRow == null)
                    continue;
                if (workstation.WorkstationViewRow.WsRow == null)
                    continue;
                
                list.Add(workstation.WorkstationItem);
            }
            return list;
        }
         
        public List<WorkstationItem> GetListWorkstationItemBookmarked()
        {
            List<WorkstationItem> list = new List<WorkstationItem>();
            foreach (Control c in Controls)
            {
                Workstation workstation = c as Workstation;
                if (workstation == null)
                    continue;
                if (workstation.WorkstationViewRow == null)
                    continue;
                if (workstation.WorkstationViewRow.WsRow == null)
                    continue;
                // A WS_BKMRK below zero, or one that does not convert and so becomes -1, marks the
                // workstation as not bookmarked.
                if (workstation.WorkstationViewRow.WsRow.WS_BKMRK.ToInt32(-1) < 0) continue;

                list.Add(workstation.WorkstationItem);
            }
            return list;
        }

        /// <summary>
        /// Starts at -1, which is returned when no workstation qualifies. A workstation is skipped
        /// when its BookmarkIndex is not above the current result. Otherwise the result becomes its
        /// WS_BKMRK, or 0 when that value does not convert.
        /// </summary>
        public int GetMaxIdBookmarked()
        {
            int rsp = -1;
            foreach (Control c in Controls)
            {
                Workstation workstation = c as Workstation;
                if (workstation == null)
                    continue;
                if (workstation.WorkstationViewRow == null)
                    continue;
                if (workstation.WorkstationViewRow.WsRow == null)
                    continue;
                if (workstation.WorkstationViewRow.BookmarkIndex <= rsp) continue;

                rsp = workstation.WorkstationViewRow.WsRow.WS_BKMRK.ToInt32(0);
            }
            return rsp;
        }


        public StartPoint GetStartPoint(int id)
        {
            foreach (Control control in Controls)
            {
                StartPoint startPoint = control as StartPoint;
                if (startPoint == null)
                    continue;
                // Start points are matched on Id converted to int, with -1 as the fallback.
                if (startPoint.Id.ToInt32(-1) == id)
                    return startPoint;
            }
            return null;
        }

        /// <summary>
        /// While ScaleAction is set, repainting is skipped, and this includes the Refresh calls
        /// made by the methods above.
        /// </summary>
        public override void Refresh()
        {
            if (!ScaleAction)
                base.Refresh();
        }
    } 
}
