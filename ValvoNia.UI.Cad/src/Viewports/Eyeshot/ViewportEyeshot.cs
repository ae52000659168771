using devDept.Eyeshot;
using ValvoNia.UI.Cad.Events;
using ValvoNia.UI.Cad.Managers;
using ValvoNia.UI.Cad.Viewports.Tabs;
using ValvoNia.Cad.Graphics;
using System.Collections.Generic;
using System.Drawing;
using ValvoNia.UI.Cad.WorkUnits;
using ValvoNia.UI.Cad.Menu;
using System.Windows.Forms;
using ValvoNia.UI.Cad.Controls;
using ValvoNia.UI.Cad.Properties;
using ValvoNia.UI.Cad.Viewports;
using ValvoNia.Base;
using ValvoNia.UI.Cad.Engines;

namespace ValvoNia.UI.Cad.Viewports.Eyeshot
{
    public abstract partial class ViewportEyeshot : Engines.Eyeshot,
        IGraphicEyeshotModeler,
        IGraphicEyeshotViewport
    {
        #region Properties
        /// <summary>
        /// The debug offset x
        /// </summary>
        internal const int DEBUG_OFFSET_X = 140;
        /// <summary>
        /// The debug offset y
        /// </summary>
        internal const int DEBUG_OFFSET_Y = 40;
        /// <summary>
        /// The debug sp h r
        /// </summary>
        internal const int DEBUG_SP_HR = 14;
        /// <summary>
        /// The debug sp r r
        /// </summary>
        internal const int DEBUG_SP_RR = 10;
        /// <summary>
        /// The debug sp r h
        /// </summary>
        internal const int DEBUG_SP_RH = 16;
        /// <summary>
        /// The sn a p_ symbo l_ size
        /// </summary>
        internal const double SNAP_SYMBOL_SIZE = 12.0;
        /// <summary>
        /// The mous e_ preci sio n2 d
        /// </summary>
        internal const double MOUSE_PRECISION2D = 30.0;
        /// <summary>
        /// The mous e_ prec is i on3 d
        /// </summary>
        internal const double MOUSE_PRECISION3D = 10.0;
        /// <summary>
        /// The offse t_ lin e_ length
        /// </summary>
        internal const double OFFSET_LINE_LENGTH = 99999.0;
        /// <summary>
        /// The ma x_ perpendicula r_ length
        /// </summary>
        internal const double MAX_PERPENDICULAR_LENGTH = 150.0;
        /// <summary>
        /// The default layer
        /// </summary>
        internal const string LAYER_DEFAULT = "Default";
        #endregion

        #region Fields
        /// <summary>
        /// The key
        /// </summary>
        protected Keys currentPressedKey;
        /// <summary>
        /// The device position
        /// </summary>
        protected Point mouseLocation;
        #endregion

        #region Events

        /// <summary>
        /// Erzeugt Event wenn Viewport Fokus bekommt
        /// </summary>
        public event ViewportEventHandler ViewportGotFocus;

        /// <summary>
        /// Erzeugt Event wenn Viewport Fokus verliert
        /// </summary>
        public event ViewportEventHandler ViewportLostFocus;

        /// <summary>
        /// Erzeugt Event wenn Viewport sichtbar geändert wird
        /// </summary>
        public event ViewportEventHandler ViewportVisibleChanged;

        /// <summary>
        /// Erzeugt Event wenn Viewport Toolbar angeklickt wird
        /// </summary>
        public event ViewportToolbarClickEventHandler ViewportToolbarClick;

        /// <summary>
        /// Erzeugt Event wenn Grafik in tab refreshed wird (Grafik ist fertig geladen)
        /// </summary>
        public event ViewportEventHandler ViewportRefreshed;
        #endregion

        #region Fields
        /// <summary>
        /// The handler lists behind the events whose accessors are written out (ViewportEyeshot.ViewportMouseDoubleClick and .ModelerCompleted),
        /// and the names of the ViewportOptions properties that reapply the view settings (ViewportEyeshot.Manager).
        /// </summary>
        private ViewportMouseEventHandler jk;
        private ViewportKeyEventHandler jl;
        private ViewportKeyEventHandler jm;
        private ViewportKeyPressEventHandler jn;
        private ViewportEventHandler jo;
        private ViewportEventHandler jp;
        private List<string> jq;
        /// <summary>
        /// The data
        /// </summary>
        protected GraphicsData data;
        /// <summary>
        /// The status
        /// </summary>
        protected ModelerStatus status;
        /// <summary>
        /// The is aborting
        /// </summary>
        protected bool isAborting;
        /// <summary>
        /// The exception
        /// </summary>
        protected GraphicException exception;
        /// <summary>
        /// The timer
        /// </summary>
        protected GraphicDataTimer timer;
        /// <summary>
        /// The waiting time
        /// </summary>
        protected int waitingTime;
        /// <summary>
        /// The usetimer
        /// </summary>
        protected bool useTimer;
        /// <summary>
        /// The timer changed
        /// </summary>
        protected GraphicTimerChangedHandler timerChanged;

        /// <summary>
        /// The work unit
        /// </summary>
        protected IGraphicWorkUnit workUnit;
        /// <summary>
        /// The manager
        /// </summary>
        protected GraphicManager manager;
        /// <summary>
        /// The tab
        /// </summary>
        protected GraphicTab tab;
        /// <summary>
        /// The modeller
        /// </summary>
        protected ModellerType modeller;
        /// <summary>
        /// The name
        /// </summary>
        protected string name;
        /// <summary>
        /// The is initialized
        /// </summary>
        protected bool isInitialized;
        /// <summary>
        /// The is activated
        /// </summary>
        protected bool isActivated;
        /// <summary>
        /// The is resized
        /// </summary>
        protected bool isResized;
        /// <summary>
        /// The do zoom fit
        /// </summary>
        protected bool doZoomFit;
        /// <summary>
        /// The assigned layers
        /// </summary>
        private List<string> assignedLayers;

        /// <summary>
        /// The background color
        /// </summary>
        protected Color backgroundColor;
        /// <summary>
        /// The debug
        /// </summary>
        protected GraphicDebug debug;
        /// <summary>
        /// The show debug
        /// </summary>
        protected bool showDebug;
        /// <summary>
        /// The legend
        /// </summary>
        protected GraphicLegend legend;
        /// <summary>
        /// The show legends
        /// </summary>
        protected bool showLegends;
        #endregion
    }
}
