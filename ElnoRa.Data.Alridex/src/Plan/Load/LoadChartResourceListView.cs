/*
 * Wraps an embedded WpfLoadChartResourceListView in the TimeLineView base and exposes its context
 * menu, grid view, item sources and task manager as pass-through properties. The OnControlBuilding
 * override configures the inner control and subscribes to its context menu, preview double-click
 * and load chart scroll events. OnControlDisposing removes those same three handlers, so the two
 * overrides must stay paired. The handlers re-raise the inner events to host code as
 * ContextMenuOpening, TaskDoubleClic and ViewScrollChanged. The class also translates column
 * headers, builds a print paginator, and reads or sets the timeline scroll date so other views can
 * be kept in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using DlhSoft.Windows.Controls;
using DlhSoft.Windows.Data;
using ValvoNia.Base;
using ElnoRa.Printing;
using ElnoRa.Data.Alridex.Plan.DataControl;
using ElnoRa.Data.Alridex.Plan.TimeLineViewSync;

namespace ElnoRa.Data.Alridex.Plan.Load
{
    /// <summary>
    /// Wrapper WPF de l'objet "WpfScheduleChartResourceListView".
    /// </summary>
    [Description("Wrapper WPF de l'objet \"WpfScheduleChartResourceListView\".")]
    [DesignTimeVisible(true)]
    public partial class LoadChartResourceListView : TimeLineView<WpfLoadChartResourceListView>, ICustomTradItem, IPrintable, ITimeLineViewSyncControl
    {
        #region Local properties

        // ----- ContextMenu -----

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Windows.Controls.ContextMenu ContextMenuControl
        {
            get
            {
                return WpfControl.ContextMenu;
            }
            set
            {
                WpfControl.ContextMenu = value;
            }
        }

        // ----- GridView -----

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridView GridView
        {
            get
            {
                // The as cast yields null when the inner control's View is not a GridView.
                return WpfControl.View as System.Windows.Controls.GridView;
            }
        }

        // ----- ItemSource -----

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Collections.IEnumerable ItemsSource
        {
            get 
            { 
                return WpfControl.ItemsSource; 
            }
            set 
            { 
                WpfControl.ItemsSource = value; 
            }
        }

        // ----- AssignableTaskItemsSource -----

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Collections.IEnumerable AssignableTaskItemsSource
        {
            get 
            { 
                return WpfControl.AssignableTaskItemsSource; 
            }
            set 
            { 
                WpfControl.AssignableTaskItemsSource = value; 
            }
        }

        // ----- ResourceHeaderColumnText -----

        string resourceHeaderColumnText = "Ressource";

        /// <summary>
        /// The value is only stored here and changes no header when set; DoTrad later applies its
        /// translation to the resource column.
        /// </summary>
        [Browsable(true)]
        [DefaultValue("Ressource")]
        [Description("Permet de saisir le titre de la colonne \"Nom de la ressource\".")]
        [Category("Fabrikam-Works")]
        public string ResourceHeaderColumnText
        {
            get
            {
                return resourceHeaderColumnText;
            }
            set
            {
                resourceHeaderColumnText = value;
            }
        }

        // ----- TaskManagerSource -----

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TaskManager TaskManagerSource
        {
            get
            {
                return WpfControl.TaskManagerSource;
            }
            set
            {
                WpfControl.TaskManagerSource = value;
            }
        }

        #endregion

        #region Constructeur

        public LoadChartResourceListView():
            base()
        {
            // Turns off asynchronous presentation on the inner load chart view as soon as the
            // wrapper is constructed.
            WpfControl.LoadChartView.IsAsyncPresentationEnabled = false;
        }

        #endregion

        #region Local events

        /// <summary>
        /// Hides the inherited event; OnContextMenuOpening raises it with the inner WPF control as
        /// sender, not with this wrapper.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new event ContextMenuEventHandler ContextMenuOpening;

        [Browsable(true)]
        [Description("Indique que l'utilisateur à double cliquer sur une tache.")]
        [Category("Fabrikam-Works")]
        public event TaskEventHandler TaskDoubleClic; 

          /// <summary>
          /// Raised for every ScrollChanged of the load chart scroll viewer, passing the original
          /// event arguments unchanged.
          /// </summary>
          [Browsable(true)]
        [Description("Indique un changement sur la position des scroll bar.")]
        [Category("Fabrikam-Works")]
        public event ScrollChangedEventHandler ViewScrollChanged;

        #endregion

        #region Wpf Control Events

        protected override WpfLoadChartResourceListView OnControlBuilding(Type type)
        {
            WpfLoadChartResourceListView wpfControl = base.OnControlBuilding(type);
            // Every control built through this override gets a bar height of 25 before any handler
            // is attached.
            wpfControl.BarHeight = 25;

            // Each subscription here has a matching removal in OnControlDisposing; adding one
            // without the other would leave the inner control holding a reference to this wrapper.
            wpfControl.ContextMenuOpening += WpfControl_ContextMenuOpening;
            // The tunnelling preview event lets the wrapper see the double click before the inner
            // control handles it.
            wpfControl.PreviewMouseDoubleClick += WpfControl_MouseDoubleClic;
            wpfControl.LoadChartViewScrollViewer.ScrollChanged += LoadChartViewScrollViewer_ScrollChanged;

            return wpfControl;
        }

        /// <summary>
        /// Coté double clic sur une tâche
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WpfControl_MouseDoubleClic(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The position is taken relative to GanttChartViewBase, and the four checks drop
            // clicks outside its bounds. For example, X = -3 or Y equal to ActualHeight both
            // return early, because the upper bounds are exclusive.
            Point position = e.GetPosition(WpfControl.GanttChartViewBase);

            if (position.X < 0)
            {
                return;
            }

            if (position.Y < 0)
            {
                return;
            }

            if (position.Y >= WpfControl.GanttChartViewBase.ActualHeight)
            {
                return;
            }

            if (position.X >= WpfControl.GanttChartViewBase.ActualWidth)
            {
                return;
            }

            // OriginalSource is the deepest element hit. Sources that are not FrameworkElements,
            // such as content elements, end the handler.
            FrameworkElement element = e.OriginalSource as FrameworkElement;

            if (element == null)
            {
                return;
            }

            // The task is found through the hit element's DataContext, which WPF inherits from
            // ancestor elements.
            object item = element.DataContext;

            // A panel with no data context is treated as empty chart area. Beyond that, only a
            // Task data context raises the event, and any other item is ignored silently.
            if (element is Panel &&  item == null)
            {
                return;
            }

            if (item is Task)
            {
                Task task = (Task)item;

                OnTaskDoubleClic(task);
            }
        }

        /// <summary>
        /// Detaches exactly the three handlers attached in OnControlBuilding, from the control
        /// being disposed.
        /// </summary>
        protected override void OnControlDisposing(WpfLoadChartResourceListView wpfControl)
        {
            wpfControl.ContextMenuOpening -= WpfControl_ContextMenuOpening;
            wpfControl.PreviewMouseDoubleClick -= WpfControl_MouseDoubleClic;
            wpfControl.LoadChartViewScrollViewer.ScrollChanged -= LoadChartViewScrollViewer_ScrollChanged;
        }

        #endregion

        #region Local Events Designer

        /// <summary>
        /// Raises TaskDoubleClic with this wrapper as sender and does nothing when there are no
        /// subscribers. Derived classes can override it to intercept the event.
        /// </summary>
        protected virtual void OnTaskDoubleClic(Task task)
        {
            if (TaskDoubleClic != null)
            {
                TaskDoubleClic.Invoke(this, new TaskEventArgs(task));
            }
        }

        /// <summary>
        /// Déclanche l'event ViewScrollChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoadChartViewScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Each scroll change of the load chart viewer is forwarded unfiltered, for both
            // horizontal and vertical offsets.
            OnViewScrollChanged(e);
        }

        /// <summary>
        /// Déclanche l'event ViewScrollChanged
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnViewScrollChanged(ScrollChangedEventArgs e)
        {
            if (ViewScrollChanged != null)
            {
                ViewScrollChanged(this, e);
            }
        }
            
        /// <summary>
        /// Déclanche l'event WpfControl_ContextMenuOpening
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WpfControl_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            OnContextMenuOpening(e);
        }

        protected virtual void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            if (ContextMenuOpening != null)
            {
                // Unlike the other events, this one passes the inner WpfControl as sender.
                ContextMenuOpening(this.WpfControl, e);
            }
        }

        #endregion

        #region ICustomTradItem
            
        bool ICustomTradItem.TradSubItems
        {
            get
            {
                // Returning false tells the translation mechanism not to descend into sub-items,
                // since DoTrad handles the column headers itself.
                return false;
            }
        }

        void ICustomTradItem.DoTrad()
        {
            // A header equal to "Resource" or "Ressource" is replaced by the translation of
            // ResourceHeaderColumnText, and any other string header is translated in place. For
            // example, "Ressource" with the property set to "Machine" becomes TradWord("Machine").
            // Non-string and null headers are left untouched.
            foreach (GridViewColumn item in GridView.Columns)
            {
                if (item.Header != null && (item.Header.ToString() == "Resource" || item.Header.ToString() == "Ressource"))
                {
                    item.Header = Traduction.TradWord(resourceHeaderColumnText);
                }
                else if (item.Header is string)
                {
                    item.Header = Traduction.TradWord((string)item.Header);
                }
            }
        }

        #endregion

        #region IPrintable membres

        public System.Windows.Documents.DocumentPaginator GetDocumentPaginator(double margesTop, double margesBottom, double margesLeft, double margesRight)
        {
            // Each call creates a new paginator over the live inner control with a gray border one
            // unit wide. The margin arguments arrive as top, bottom, left, right and are reordered
            // to match Thickness(left, top, right, bottom).
            LoadChartResourceListViewDocumentPaginator paginator = new LoadChartResourceListViewDocumentPaginator(WpfControl);

            paginator.Border = new System.Windows.Media.Pen(System.Windows.Media.Brushes.Gray, 1);
            paginator.Margin = new Thickness(margesLeft, margesTop, margesRight, margesBottom);

            return paginator;
        }

        #endregion

        #region ITimeLineViewSyncControl

        /// <summary>
        /// met à jour la date de début du scroll de la timelineView
        /// </summary>
        /// <param name="dateTime"></param>        
        public void ScrollTo(DateTime dateTime)
        {
            // Delegates directly to the inner control, which moves the visible timeline to start
            // at the given date.
            WpfControl.ScrollTo(dateTime);
        }

        /// <summary>
        /// Récupère la date de début du scroll de la timelineView
        /// </summary>
        /// <returns></returns>
        public DateTime GetStartScroll()
        {            
            // Converts the scroll viewer's horizontal offset into a date with the inner control's
            // GetDateTime. It is the counterpart of ScrollTo when aligning synchronized views.
            return WpfControl.GetDateTime(WpfControl.LoadChartViewScrollViewer.HorizontalOffset);
        }

        #endregion
    }
}
