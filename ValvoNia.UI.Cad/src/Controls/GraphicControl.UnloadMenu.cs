/*
 * Manages a graphics control's menu, options and data source, along with its setup, teardown and
 * XML configuration. The constructor sets defaults and registers a ControlOptions entry under the
 * control's name in a new GraphicsOptions. Initialize must run afterwards to load the menu, scale
 * the control, apply its style and hook events. Data-source changes go through the current
 * manager, and the control keeps whatever data source the manager reports back. Dispose unhooks
 * events, unloads the menu and disposes each manager before calling the base class.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Options;
using ValvoNia.UI.Cad.Events;
using ValvoNia.UI.Cad.Managers;
using ValvoNia.UI.Cad.Menu;
using ValvoNia.UI.Cad.Properties;
using ValvoNia.UI.Cad.Viewports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ValvoNia.UI.Cad.Controls
{
    public partial class GraphicControl : Control, IGraphicEvents, ElnoRa.ICustomTradItem
    {
        #region Virtual Methods
        /// <summary>
        /// Stops the menu's event handling, then detaches its bar, disposes the menu and clears the
        /// field so that LoadMenu can build a fresh one. Nothing happens when no menu is loaded.
        /// </summary>
        protected internal virtual void UnloadMenu()
        {
            if (menu != null)
            {
                menu.UnhandleEvents();

                // The bar is removed from the bar manager only when the dock site held it.
                // RecalcLayout re-lays out the bars that remain after the removal.
                if (menuDockSite.Contains(menu.BarMenu))
                {
                    this.menuDockSite.Controls.Remove(menu.BarMenu);
                    menuDockSite.RecalcLayout();

                    if (barManager.Bars.Contains(menu.BarMenu))
                    {
                        barManager.Bars.Remove(menu.BarMenu);
                    }
                }

                menu.Dispose();
                menu = null;
            }
        }

        /// <summary>
        /// Passes this control's options to the menu, but only while a viewport is activated.
        /// </summary>
        protected internal virtual void UpdateMenuActivation()
        {
            if (activatedViewport != null)
            {
                menu.UpdateWithOptions(ControlOptions);
            }
        }

        /// <summary>
        /// These are empty hooks that derived controls can override.
        /// </summary>
        protected internal virtual void UpdateDisplayMenu() { }
        protected internal virtual void UpdateDisplay3DMenu() { }
        protected internal virtual void UpdateDisplay2DMenu() { }
        protected internal virtual void UpdateCommandsMenu() { }
        #endregion

        #region Properties
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GraphicsData DataSource
        {
            get { return dataSource; }
            set { SetDataSource(value); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GraphicsOptions GraphicsOptions
        {
            get { return graphicsOptions; }
            set { graphicsOptions = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ControlOptions ControlOptions
        {
            // Options are looked up by the control's current Name, which matches the entry the
            // constructor registered under the initial name.
            get { return graphicsOptions[Name]; }
            set { graphicsOptions[Name] = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ViewportOptions ActiveViewportOptions
        {
            // Viewport options are nested, first by control name and then by viewport name. With
            // no activated viewport, the getter returns null and the setter drops the value.
            get { return activatedViewport != null ? graphicsOptions[Name][activatedViewport.Name] : null; }
            set { if (activatedViewport != null) graphicsOptions[Name][activatedViewport.Name] = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IGraphicViewport ActiveViewport { get { return activatedViewport; } }

        internal GraphicMenu Menu { get { return menu; } }
        #endregion

        public GraphicControl() : this(nameof(GraphicControl))
        {

        }
        /// <summary>
        /// The name given here is both assigned to Name and used for the ControlOptions entry,
        /// which lets the ControlOptions property resolve. The managers dictionary starts empty and
        /// no menu is created.
        /// </summary>
        public GraphicControl(string name)
        {
            InitializeComponent();

            this.type = ControlType.Unknown;

            this.Name = name;

            this.graphicsOptions = new GraphicsOptions();

            graphicsOptions.Controls.Add(new ControlOptions(name));

            this.currentManager = ManagerType.Unknown;

            this.managers = new Dictionary<ManagerType, GraphicManager>();

            this.Size = new Size(200, 200);

            this.Margin = new Padding(0);

            this.Padding = new Padding(0);

            this.Dock = DockStyle.Fill;

            this.dataSource = null;

            this.activatedViewport = null;
        }

        /// <summary>
        /// The menu is loaded before Scale, so scaling reaches the child controls that exist by
        /// then. Events are hooked last, once style and layout are set.
        /// </summary>
        public void Initialize()
        {
            zl();

            LoadMenu();

            SetAutoSizeMode(AutoSizeMode.GrowAndShrink);

            // For example, factors of 1.25 on both axes would scale the default 200 by 200 size to
            // 250 by 250.
            Scale(new SizeF((float)DpiManager.GetDefault().XFactor, (float)DpiManager.GetDefault().YFactor));

            UpdateControlStyle();

            HandleEvents();
        }
        /// <summary>
        /// Looks only at the current manager's viewports and aborts any modeler that is modeling.
        /// Nothing happens when there is no manager or the manager has no viewports.
        /// </summary>
        public void Abort()
        {
            GraphicManager genericManager = GetCurrentManager();

            if (genericManager != null)
            {
                List<IGraphicViewport> viewports = genericManager.GetAllViewports();
                if (viewports != null && viewports.Count > 0)
                {
                    foreach (var viewport in viewports)
                    {
                        if (viewport is IGraphicEyeshotModeler modeler)
                        {
                            if (modeler.IsModeling)
                            {
                                modeler.AbortModeler();
                            }
                        }
                    }
                }
            }
        }

        public void ClearDataSource()
        {
            SetDataSource(null);
        }
        /// <summary>
        /// The field takes the manager's DataSource rather than the argument, so it mirrors what
        /// the manager kept. With no current manager the call is ignored, so setting DataSource has
        /// no effect until a manager is current.
        /// </summary>
        public void SetDataSource(GraphicsData data)
        {
            GraphicManager current = GetCurrentManager();
            if (current != null)
            {
                current.SetDataSource(data);
                dataSource = current.DataSource;
            }
        }

        #region Protected methods
        protected internal virtual void UpdateControlStyle()
        {
            BackColor = Variables.ColorTable.TabControl.Default.BottomBackground.End;
        }
        /// <summary>
        /// A key is forwarded to the menu as a shortcut only while a viewport is activated.
        /// </summary>
        protected internal virtual void SetKeyDown(Keys keys)
        {
            if (GetActivatedViewport() != null)
            {
                menu.RaiseShortCutEvent(keys);
            }
        }
        /// <summary>
        /// The menu is unloaded before the managers are disposed. Each manager's events are
        /// unhooked before it is disposed. Nulling the dictionary makes a later call skip this
        /// block.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            UnhandleEvents();

            UnloadMenu();

            if (managers != null)
            {
                foreach (var m in managers.Values)
                {
                    UnhandleManagerEvents(m);
                    m.Dispose();
                }
                managers.Clear();
                managers = null;
            }

            dataSource = null;

            zm();

            base.Dispose(disposing);
        }
        bool ElnoRa.ICustomTradItem.TradSubItems => false;
        /// <summary>
        /// Rebuilds the menu only once managers exist, then reapplies the activation state so the
        /// new menu reflects the current options.
        /// </summary>
        void ElnoRa.ICustomTradItem.DoTrad()
        {
            if (managers != null && managers.Count > 0)
            {
                UnloadMenu();

                LoadMenu();

                UpdateMenuActivation();
            }
        }
        #endregion

        #region Configuration
        /// <summary>
        /// A null or empty string is ignored. Each manager receives every entry whose Type equals
        /// its ManagerType, applied in list order. Entries with no matching manager are skipped.
        /// </summary>
        public void LoadConfiguration(string xmlConfiguration)
        {
            if (!string.IsNullOrEmpty(xmlConfiguration))
            {
                StringReader stringReader = new StringReader(xmlConfiguration);

                XmlSerializer serializer = new XmlSerializer(typeof(GraphicControlConfiguration));

                object obj = serializer.Deserialize(stringReader);

                stringReader.Close();
                stringReader = null;

                if (obj != null)
                {
                    GraphicControlConfiguration graphicControlConfiguration = (GraphicControlConfiguration)obj;
                    foreach (GraphicManager manager in managers.Values)
                    {
                        for (int i = 0; i < graphicControlConfiguration.Managers.Count; i++)
                        {
                            if (manager.ManagerType == graphicControlConfiguration.Managers[i].Type)
                            {
                                manager.LoadConfiguration(graphicControlConfiguration.Managers[i]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Activated managers unload their dock elements before their configuration is taken. Every
        /// manager's entry is added in dictionary order, and the resulting XML is the format that
        /// LoadConfiguration reads.
        /// </summary>
        public string GetConfiguration()
        {
            GraphicControlConfiguration configuration = new GraphicControlConfiguration();

            foreach (GraphicManager manager in managers.Values)
            {
                if (manager.IsActivated)
                {
                    manager.UnloadDockElements();
                }

                configuration.Managers.Add(manager.GetConfiguration());
            }

            StringWriter stringWriter = new StringWriter();
            XmlSerializer serializer = new XmlSerializer(typeof(GraphicControlConfiguration));

            serializer.Serialize(stringWriter, configuration);
            string result = stringWriter.ToString();
            stringWriter.Close();
            stringWriter = null;

            return result;
        }
        #endregion

        /// <summary>
        /// The constructor calls this first, before any other setup, to create the components
        /// container.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
