/*
 * Keeps the horizontal time position of several timeline controls aligned. Add registers a control
 * and subscribes to its scroll-changed event. While the manager is enabled, a horizontal scroll in
 * any control makes that control the master, and every other control is scrolled to the master's
 * start date. Changing Enabled aligns all controls to the first registered one, which is also the
 * master for newly added controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using ElnoRa.Data.Alridex.Plan.Gantt;

namespace ElnoRa.Data.Alridex.Plan.TimeLineViewSync
{
    public class TimeLineViewSyncManager : IDisposable
    {

        #region Members

        /// <summary>
        /// Registration order matters because index 0 is the default master; Add rejects
        /// duplicates.
        /// </summary>
        private List<ITimeLineViewSyncControl> syncControls;

        #endregion

        #region Properties

        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                // Sync runs on both transitions, so setting Enabled to false also aligns the
                // controls to the first one once.
                if (enabled != value)
                {
                    enabled = value;

                    Sync();
                }
            }
        }
        private bool enabled;

        #endregion

        #region Constructors

        public TimeLineViewSyncManager()
        {
            syncControls = new List<ITimeLineViewSyncControl>();
        }

        #endregion

        #region Add and Remove

        public void Add(ITimeLineViewSyncControl control)
        {
            if (!syncControls.Contains(control))
            {
                syncControls.Add(control);

                control.ViewScrollChanged += ViewScrollChanged;

                // A new control is aligned to the first registered control; if it is itself the
                // first, SyncNewControl does nothing.
                if (Enabled)                
                    SyncNewControl(control);
            }
        }

        public void Remove(ITimeLineViewSyncControl control)
        {
            if (syncControls.Contains(control))
            {
                control.ViewScrollChanged -= ViewScrollChanged;
                syncControls.Remove(control);
            }
        }

        public void Clear()
        {
            // Iterates backwards because Remove shrinks the list while it runs.
            for (int i = syncControls.Count - 1; i >= 0; i--)
            {
                Remove(syncControls[i]);
            }            
        }

        #endregion

        #region Snyc Control Scrolling
        
        private ITimeLineViewSyncControl GetMaster()
        {
            if (syncControls.Count > 0)
                return syncControls[0];
            
            return null;
        }

        private void SyncNewControl(ITimeLineViewSyncControl control, ITimeLineViewSyncControl master = null)
        {
            if (master == null)
                master = GetMaster();

            // The master is skipped, and ScrollTo is called only when the start dates differ,
            // which avoids redundant scroll requests.
            if (master != control)
            {
                DateTime masterStart = master.GetStartScroll();
                DateTime controlStart = control.GetStartScroll();

                if (masterStart != controlStart)
                    control.ScrollTo(masterStart);

            }
        }

        private void Sync(ITimeLineViewSyncControl master = null)
        {
            if (master == null)
                master = GetMaster();

            foreach (var control in syncControls)
            {
                if (control != master)
                    SyncNewControl(control, master);
            }
        }

        private void ViewScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if(Enabled)
            {
                if (e.HorizontalChange != 0) // only listen for and redispatch if the horizontal scroll has changed
                {
                    // The sender becomes the master, so the control that was scrolled drives all
                    // the others; senders that don't implement the interface are ignored.
                    var sent = sender as ITimeLineViewSyncControl;
                    if (sent != null)
                        Sync(sent);
                }
            }
        }

        #endregion


        #region IDisposable Members

        public void Dispose()
        {
            // Clear runs first so each control's handler is detached before the list reference is
            // dropped.
            Clear();
            syncControls = null;
            enabled = false;
        }

        #endregion
    }

}
