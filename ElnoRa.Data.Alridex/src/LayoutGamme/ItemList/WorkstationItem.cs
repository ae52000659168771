/*
 * Presents one workstation view row as a DotNetBar button whose text, name and icon come from the
 * row, and whose flag, id and bookmark properties are read from the row's columns on each call.
 * The item listens to the row's PropertyChanged and ToolingCollectionChanged events and to its own
 * WSSupervisorData, and re-raises them through its own PropertyChanged and ToolingColectionChanged
 * events so bound views can refresh. The Layout setter keeps a two-way link by pointing the
 * layout's ParentWorkstation back at this item. A static method copies a monitoring message into
 * WSSupervisorData, and Dispose detaches the handlers attached in the constructor.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;

using DevComponents.DotNetBar;

using ElnoRa.Data.Alridex.LayoutGamme.Serialization;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.ProgressMonitor;
using NormeLin.Plm;
using Jalvavel.Processes.Api.Model;



using Core = ValvoNia;
using WorkstationView = NormeLin.Plm.WorkstationView;

namespace ElnoRa.Data.Alridex.LayoutGamme.ItemList
{
    [DebuggerDisplay("Name={this.Name}, Text={this.Text}")]
    [DesignTimeVisible(false)]
    public class WorkstationItem : ButtonItem, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing row for most properties here; set by the constructor and cleared to null by
        /// Dispose.
        /// </summary>
        NormeLin.Plm.WorkstationView.WorkstationViewRow _workstationViewRow;
        /// <summary>
        /// May be null; when present, its Id is kept equal to the row's WS_ID, both in the
        /// constructor and whenever the row reports a WS_ID change.
        /// </summary>
        WorkstationXmlSerialize _workstationXmlSerialize;
        ElnoRa.Data.Alridex.LayoutGamme.Layout _layout;

        public WSSupervisorData WSSupervisorData { get; set; }

        public DevComponents.DotNetBar.SuperTabItem TabItem { get; set; }

        public Layout Layout
        {
            get { return _layout; }
            // Moving from layout A to layout B first clears A.ParentWorkstation, then sets
            // B.ParentWorkstation to this item; assigning the current layout again does nothing.
            set
            {
                if (_layout != value)
                {
                    // remove previous link (if any)
                    if (_layout != null)
                    {
                        _layout.ParentWorkstation = null;
                    }

                    _layout = value;

                    // set new link (if any)
                    if (_layout != null)
                    {
                        _layout.ParentWorkstation = this;
                    }
                }
            }
        }

        public WorkstationXmlSerialize WorkstationXmlSerialize
        {
            get
            {
                return _workstationXmlSerialize;
            }
        }

        public NormeLin.Plm.WorkstationView.WorkstationViewRow WorkstationViewRow
        {
            get
            {
                return _workstationViewRow;
            }
        }

        public Core.Base.WorkstationType.WorkstationType WorkstationType
        {
            get
            {
                // Not cached: the type is derived from the row on every read.
                return _workstationViewRow.GetWorkstationType();
            }
        }

        /// <summary>
        /// Text, Icon and Name all assign the base value first and then raise PropertyChanged with
        /// the property name, so listeners read the new value.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                OnPropertyChanged("Text");
            }
        }

        public override System.Drawing.Icon Icon
        {
            get
            {
                return base.Icon;
            }
            set
            {
                base.Icon = value;
                OnPropertyChanged("Icon");
            }
        }

        public override string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
                OnPropertyChanged("Name");
            }
        }

        public NormeLin.Plm.WorkstationView.ProductionInfo DisplayedInfo
        {
            get { return _workstationViewRow.DisplayedInfo; }
        }

        public ProgressMonitorData ProgressValue
        {
            get { return _workstationViewRow.ProgressValue; }
        }

        public bool EntryBenchEnabled
        {
            get
            {
                // Compares the string form, so any value whose ToString is not exactly "True"
                // reads as false instead of throwing; the two bench flags and LayoutExitEnabled
                // share this rule.
                return _workstationViewRow.BENCH_ENTRY.ToString() == "True";
            }
        }

        public bool ExitBenchEnabled
        {
            get
            {
                return _workstationViewRow.BENCH_EXIT.ToString() == "True";
            }
        }

        public bool LayoutExitEnabled
        {
            get
            {
                return _workstationViewRow.WS_END.ToString() == "True";
            }
        }

        public int WsId
        {
            get
            {
                return ((object)_workstationViewRow.WS_ID).ToInt32(0);
            }
        }

        public bool IsBookmarked
        {
            get
            {
                // BookmarkIndex passes -1 to ToInt32, and any negative index counts as not
                // bookmarked, while index 0 counts as bookmarked.
                return BookmarkIndex >= 0;
            }
        }

        public int BookmarkIndex
        {
            get
            {
                return ((object)_workstationViewRow.WS_BKMRK).ToInt32(-1);
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;


        public event ListChangedEventHandler ToolingColectionChanged;

        public WorkstationItem(NormeLin.Plm.WorkstationView.WorkstationViewRow workstationViewRow, WorkstationXmlSerialize workstationXmlSerialize)
        {
            _workstationXmlSerialize = workstationXmlSerialize;
            _workstationViewRow = workstationViewRow;

            if (workstationXmlSerialize != null)
                _workstationXmlSerialize.Id = Convert.ToInt32(_workstationViewRow.WS_ID);
            // The row handler is attached before Text, Name and the icon are first set from the
            // row.
            _workstationViewRow.PropertyChanged += new PropertyChangedEventHandler(WorkstationRowPropertyChanged);

            ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            Text = _workstationViewRow.WS_NAM.ToString();

            // Created before UpdateImage and before its handler is attached, so the handler is
            // bound to this instance.
            WSSupervisorData = new WSSupervisorData();

            this.UpdateImage();

            this.WSSupervisorData.PropertyChanged += new PropertyChangedEventHandler(WSSupervisorDataChanged);

            this._workstationViewRow.ToolingCollectionChanged += WorkstationItem_ToolingCollectionChanged;
            Name = (_workstationViewRow.WS_NAM.ToString());
        }

        private void UpdateImage()
        {
            // A null result selects the fallback icon of the workstation type below.
            var img = ((object)_workstationViewRow.WS_IMG).ToBitmap(null);

            if (img != null)
            {
                using (var square = img.MakeSquare(32))
                using (var bmp = new Bitmap(square))
                {
                    // GetHicon creates an unmanaged icon handle that the Icon built by FromHandle
                    // does not own, so it is cloned into a separate Icon before DestroyIcon
                    // releases the handle.
                    var hicon = bmp.GetHicon();
                    using (var tmp = Icon.FromHandle(hicon))
                    {
                        this.Icon = (Icon)tmp.Clone();
                    }
                    ValvoNia.Base.Tools.WinApi.DestroyIcon(hicon);
                }
                // The source bitmap from ToBitmap is released here, after the square copy and icon
                // clone are done with it.
                img.Dispose();
            }
            else
            {
                this.Icon = this._workstationViewRow.GetWorkstationType().Icon32;
            }
        }

        private void WSSupervisorDataChanged(object sender, PropertyChangedEventArgs e)
        {
            // Forwards supervisor changes under a prefixed name, so an Alarm change reaches
            // listeners as "WsItemStatusAlarm".
            this.OnPropertyChanged("WsItemStatus" + e.PropertyName);
        }

        protected virtual void OnToolingColectionChanged(ListChangedEventArgs e)
        {
            if (this.ToolingColectionChanged != null)
            {
                this.ToolingColectionChanged(this, e);
            }
        }
        /// <summary>Raises the <see cref="PropertyChanged"/> event.</summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if(PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        } 
        /// <summary>
        /// Removing with a fresh delegate works because delegates compare by target and method; the
        /// supervisor handler is detached after base.Dispose runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_workstationViewRow != null)
            {
                this._workstationViewRow.PropertyChanged -= new PropertyChangedEventHandler(WorkstationRowPropertyChanged);
                _workstationViewRow.ToolingCollectionChanged -= this.WorkstationItem_ToolingCollectionChanged;
                _workstationViewRow = null;
            }
            _workstationXmlSerialize = null;
            base.Dispose(disposing);


            this.WSSupervisorData.PropertyChanged -= new PropertyChangedEventHandler(WSSupervisorDataChanged);
        }

        private void WorkstationItem_ToolingCollectionChanged(object sender, ListChangedEventArgs e)
        {
            this.OnToolingColectionChanged(e);
        }

        /// <summary>
        /// A WS_NAM change refreshes text, name, parent and tab; DisplayedInfo or WS_IMG reloads
        /// the icon and returns; every other name goes through the chain after it, which forwards
        /// some names to this item's listeners.
        /// </summary>
        void WorkstationRowPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "WS_NAM")
            {
                //NOTE: when deleted from  collection we still can get notifications from his child objects
                // check if he's still member of the collection
                if (this.Parent != null)
                {
                    Text = _workstationViewRow.WS_NAM.ToString();
                    Name = (_workstationViewRow.WS_NAM.ToString());
                }
                if (this.Parent != null)
                {
                    this.Parent.Refresh();
                }

                if (this.TabItem != null)
                {
                    // Copies Text even when Parent is null, so the tab shows the current Text,
                    // which may not yet reflect the new WS_NAM.
                    this.TabItem.Text = this.Text;
                }
            }
            else
            {
                if (e.PropertyName == "DisplayedInfo" || e.PropertyName == "WS_IMG")
                {
                    this.UpdateImage();
                    // Returns early, so these two names never reach the forwarding chain below.
                    return;
                }
            }

            // WS_NAM also reaches this chain but matches no branch.
            if (e.PropertyName == "WS_ID")
            {
                if (this._workstationXmlSerialize != null)
                    this._workstationXmlSerialize.Id = Convert.ToInt32(_workstationViewRow.WS_ID);
            }
            else if (e.PropertyName == "CheckingProductionTooltip")
            {
                this.OnPropertyChanged("CheckingProductionTooltip");
            }
            else if (e.PropertyName == "Employee")
            {
                this.OnPropertyChanged("Employee");
            }
            else if (e.PropertyName == "LastElement")
            {
                this.OnPropertyChanged("LastElement");
            }
            else if (e.PropertyName == "UnknownSourceProperty1")
            {
                // These two source names are re-raised under different names, unlike the three
                // branches above, which keep the same name.
                this.OnPropertyChanged("UnknownRaisedProperty1");
            }
            else if (e.PropertyName == "UnknownSourceProperty2")
            {
                this.OnPropertyChanged("UnknownRaisedProperty2");
            }
        }


        /// <summary>
        /// Update workstation item with monitoring message
        /// </summary>
        public static void UpdateWorkstationItem(WorkstationItem wsItem, MonitoringWorkstationItem monitorWsItem)
        {
            // Only wsItem is checked for null here. Each WSSupervisorData assignment below that
            // raises PropertyChanged reaches this item's listeners as "WsItemStatus" plus the
            // property name, through WSSupervisorDataChanged.
            if (wsItem == null)
            {
                throw new ArgumentNullException("layoutItem");
            }

            //update controls with message
            if (!string.IsNullOrEmpty(monitorWsItem.Name))
            { wsItem.Name = monitorWsItem.Name; }

            // Unlike Name, Employee and LastElement, this and the other text fields are
            // overwritten even when the message holds null or an empty string.
            wsItem.WSSupervisorData.AlarmTooltip = monitorWsItem.AlarmTooltip;

            wsItem.WSSupervisorData.Drawing = monitorWsItem.Drawing;
            wsItem.WSSupervisorData.Bundle = monitorWsItem.Bundle;
            // Measurements are narrowed to float, so high-precision values from the message can be
            // rounded.
            wsItem.WSSupervisorData.PlateThickness = (float)monitorWsItem.PlateThickness;
            // The value is passed to the single-argument DateTime constructor, which takes ticks;
            // zero or a negative value keeps the previous date, and a tick count beyond
            // DateTime.MaxValue makes that constructor throw.
            if(monitorWsItem.FeedbackEndDate>0)
            wsItem.WSSupervisorData.FeedbackEndDate = new System.DateTime(monitorWsItem.FeedbackEndDate);
            wsItem.WSSupervisorData.Capacity = monitorWsItem.Capacity;
            wsItem.WSSupervisorData.Material = monitorWsItem.Material;
            wsItem.WSSupervisorData.Profile = monitorWsItem.Profile;
            wsItem.WSSupervisorData.Project = monitorWsItem.Project;
            wsItem.WSSupervisorData.Assembly = monitorWsItem.Assembly;

            wsItem.WSSupervisorData.CheckingProductionTooltip = monitorWsItem.CheckingProductionTooltip;
            wsItem.WSSupervisorData.Program = monitorWsItem.Program;

            wsItem.WSSupervisorData.BarLength = (float)monitorWsItem.BarLength;
            wsItem.WSSupervisorData.Part = monitorWsItem.Part;
            wsItem.WSSupervisorData.PlateWidth = (float)monitorWsItem.PlateWidth;

            wsItem.WSSupervisorData.Alarm = monitorWsItem.Alarm;

            wsItem.WSSupervisorData.BladeBladeRotationSpeed = (float)monitorWsItem.BladeBladeRotationSpeed;
            wsItem.WSSupervisorData.BladeBladeForwardSpeed = (float)monitorWsItem.BladeBladeForwardSpeed;
            // The message's WsItemStatus is stored as Status.
            wsItem.WSSupervisorData.Status = monitorWsItem.WsItemStatus;
            wsItem.WSSupervisorData.FeedrateSpeed = (float)monitorWsItem.FeedrateSpeed;
            // A null, empty or whitespace-only Employee or LastElement keeps the value already
            // shown instead of clearing it.
            if(!string.IsNullOrWhiteSpace(monitorWsItem.Employee))
            wsItem.WSSupervisorData.Employee = monitorWsItem.Employee;
            if (!string.IsNullOrWhiteSpace(monitorWsItem.LastElement))
                wsItem.WSSupervisorData.LastElement = monitorWsItem.LastElement;
            wsItem.WSSupervisorData.BladeLife = monitorWsItem.BladeLife;
            wsItem.WSSupervisorData.BladeMaxLife = monitorWsItem.BladeMaxLife;
            wsItem.WSSupervisorData.BladeAlarmLimit = monitorWsItem.BladeAlarmLimit;
        }
    }
}
