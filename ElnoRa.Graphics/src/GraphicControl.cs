using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

// Devcomponents
using DevComponents.DotNetBar;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ElnoRa.Graphics.Options;
using ElnoRa.Graphics.Tools;
using ElnoRa.Graphics.Viewports;
using Jalvavel.Fnc;
using Jalvavel.Graphics;
using Jalvavel.Graphics.Items;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// GraphicControl
    /// </summary>
    public abstract partial class GraphicControl : Control, ICustomTradItem, IGraphicEvents
    {
        #region Attributes

        /// <summary>
        /// Kind of control this instance represents.
        /// </summary>
        protected ControlType type;

        /// <summary>
        /// The options
        /// </summary>
        protected GraphicOptions options;

        /// <summary>
        /// Menu shown in the menu dock site.
        /// </summary>
        protected GraphicMenu menu;

        /// <summary>
        /// The graphic managers for each type of manager
        /// </summary>
        protected Dictionary<ManagerType, GraphicManager> managers;

        /// <summary>
        /// The current manager (2D/3D)
        /// </summary>
        protected ManagerType currentManager;

        /// <summary>
        /// Graphic objects
        /// </summary>
        protected GraphicsObject graphics;

        /// <summary>
        /// Active viewport name
        /// </summary>
        protected String activeViewport;

        /// <summary>
        /// Items currently selected in the drawing; may be null until something assigns it.
        /// </summary>
        protected List<Item> selectedItems;

        /// <summary>
        /// Set while the control is waiting for the user to pick items.
        /// </summary>
        protected bool waitSelection;

        #region Dock sites

        /// <summary>
        /// The bar manager for the dock sites
        /// </summary>
        protected DotNetBarManager barManager;

        /// <summary>
        /// The central fill dock site
        /// </summary>
        protected DockSite fillDockSite;

        /// <summary>
        /// The menu dock site in top position
        /// </summary>
        protected DockSite menuDockSite;

        /// <summary>
        /// The left dock site
        /// </summary>
        protected DockSite leftDockSite;

        /// <summary>
        /// The right dock site
        /// </summary>
        protected DockSite rightDockSite;

        /// <summary>
        /// The bottom dock site
        /// </summary>
        protected DockSite bottomDockSite;

        /// <summary>
        /// The top dock site
        /// </summary>
        protected DockSite topDockSite;

        #endregion

        /// <summary>
        /// Container for designer-created components owned by this control.
        /// </summary>
        protected IContainer components;

        #endregion

        #region Deleagtes & Events

        /// <summary>
        /// Raised when a viewport receives the focus.
        /// </summary>
        public event ViewportEventHandler ViewportGotFocus;
        /// <summary>
        /// Raised when a viewport loses the focus.
        /// </summary>
        public event ViewportEventHandler ViewportLostFocus;
        /// <summary>
        /// Raised when the visibility of a viewport changes.
        /// </summary>
        public event ViewportEventHandler ViewportVisibleChanged;
        /// <summary>
        /// Raised when a button on a viewport toolbar is clicked.
        /// </summary>
        public event ViewportToolbarClickEventHandler ViewportToolbarClick;
        /// <summary>
        /// Raised when a viewport is shown.
        /// </summary>
        public event ViewportEventHandler ViewportShown;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the graphic objects for this control
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GraphicsObject Graphics
        {
            get { return graphics; }
            // The setter goes through SetGraphics instead of assigning the field, so whatever
            // SetGraphics does on a new object happens on every assignment, while the getter
            // returns the field directly.
            set { SetGraphics(value); }
        }

        /// <summary>
        /// Gets or sets the options
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GraphicOptions Options
        {
            get
            {
                return options;
            }
            set
            {
                // Assigned as is, with no check for null and nothing refreshed, so a caller
                // replacing the options must trigger any redraw itself.
                options = value;
            }
        }

        /// <summary>
        /// Gets the current number of viewports
        /// </summary>
        public int NbCurrentViewports
        {
            get
            {
                // Counts the same list as NbAllViewports, so the two properties always return the
                // same number; a null list from GetAllViewports counts as zero rather than
                // throwing.
                var l = GetAllViewports();

                if (l != null)
                    return l.Count;

                return 0;
            }
        }

        /// <summary>
        /// Gets the number of all viewports
        /// </summary>
        public int NbAllViewports
        {
            get
            {
                var l = GetAllViewports();

                if (l != null)
                    return l.Count;

                return 0;
            }
        }

        /// <summary>
        /// Gets the number of tabs
        /// </summary>
        public int NbTabs
        {
            get
            {
                // Only the 3D tabs are counted here, and a null list from GetTabs3D gives zero.
                var l = GetTabs3D();

                if (l != null)
                    return l.Count;

                return 0;
            }
        }

        /// <summary>
        /// Gets the bar manager
        /// </summary>
        internal DotNetBarManager BarManager
        {
            // Internal so panels and viewports in this assembly can dock their bars without
            // exposing the manager publicly.
            get
            {
                return barManager;
            }
        }

        /// <summary>
        /// Gets the fill dock site
        /// </summary>
        internal DockSite FillDockSite
        {
            get
            {
                return fillDockSite;
            }
        }

        /// <summary>
        /// Gets the menu dock site
        /// </summary>
        internal DockSite MenuDockSite
        {
            get
            {
                return menuDockSite;
            }
        }

        /// <summary>
        /// Gets the left dock site
        /// </summary>
        internal DockSite LeftDockSite
        {
            get
            {
                return leftDockSite;
            }
        }

        /// <summary>
        /// Gets the right dock site
        /// </summary>
        internal DockSite RightDockSite
        {
            get
            {
                return rightDockSite;
            }
        }

        /// <summary>
        /// Gets the top dock site
        /// </summary>
        internal DockSite TopDockSite
        {
            get
            {
                return topDockSite;
            }
        }

        /// <summary>
        /// Gets the bottom dock site
        /// </summary>
        internal DockSite BottomDockSite
        {
            get
            {
                return bottomDockSite;
            }
        }

        /// <summary>
        /// Gets the graphic menu
        /// </summary>
        internal GraphicMenu Menu
        {
            // Internal accessor; the menu field cannot be replaced from outside this class.
            get { return menu; }
        }

        /// <summary>
        /// The list reference itself is exposed and replaceable, so callers inside the assembly
        /// share and may mutate the same list, and a null value is not rejected here.
        /// </summary>
        internal List<Item> SelectedItems { get => selectedItems; set => selectedItems = value; }
        /// <summary>
        /// Plain flag with no side effects; setting it raises no event and changes no state
        /// elsewhere in this file.
        /// </summary>
        internal bool WaitSelection { get => waitSelection; set => waitSelection = value; }
        #endregion
    }
}
