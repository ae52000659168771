/*
 * Carries the active viewport and its surroundings as event data: the display, viewport, tab,
 * manager and control kinds, plus the viewport and tab names. Outside code can only read these
 * properties, because their setters are internal. The default constructor fills every field with
 * Unknown, an empty string or null, and the copy constructor clones another instance field by
 * field.
 */
using System;
using ElnoRa.Graphics;

namespace ElnoRa.Graphics
{
    public class ViewportEventArgs : System.EventArgs
    {
        protected IGraphicViewport activeViewport;
        protected DisplayType displayType;
        protected ViewportType viewportType;
        protected string viewportName;
        protected TabType tabType;
        protected string tabName;
        protected ManagerType managerType;
        protected ControlType controlType;

        public IGraphicViewport ActiveViewport { get => activeViewport; internal set => activeViewport = value; }
        public DisplayType DisplayType { get => displayType; internal set => displayType = value; }
        public ViewportType ViewportType { get => viewportType; internal set => viewportType = value; }
        public string ViewportName { get => viewportName; internal set => viewportName = value; }
        public TabType TabType { get => tabType; internal set => tabType = value; }
        public string TabName { get => tabName; internal set => tabName = value; }
        public ManagerType ManagerType { get => managerType; internal set => managerType = value; }
        public ControlType ControlType { get => controlType; internal set => controlType = value; }

        public ViewportEventArgs()
        {
            // Strings start empty and enums start at Unknown rather than unset, so handlers can
            // read any field without a null check except ActiveViewport, which stays null until
            // assigned.
            this.activeViewport = null;
            this.viewportType = ViewportType.Unknown;
            this.viewportName = string.Empty;
            this.tabType = TabType.Unknown;
            this.tabName = string.Empty;
            this.displayType = DisplayType.Unknown;
            this.controlType = ControlType.Unknown;
            this.managerType = ManagerType.Unknown;
        }

        /// <summary>
        /// Makes a shallow copy: ActiveViewport refers to the same object as in other and is not
        /// cloned. A null other throws NullReferenceException at the first read.
        /// </summary>
        public ViewportEventArgs(ViewportEventArgs other)
        {
            this.activeViewport = other.ActiveViewport;
            this.viewportType = other.viewportType;
            this.viewportName = other.ViewportName;
            this.tabType = other.TabType;
            this.tabName = other.TabName;
            this.displayType = other.displayType;
            this.controlType = other.ControlType;
            this.managerType = other.ManagerType;
        }
    }
}
