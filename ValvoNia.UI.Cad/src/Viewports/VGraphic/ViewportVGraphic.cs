using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI.Cad.Events;
using ValvoNia.UI.Cad.Viewports.Tabs;
using ValvoNia.Base.Ini;
using ValvoNia.UI.Cad.Engines;
using ValvoNia.UI.Cad.Managers;
using System.Drawing;
using ValvoNia.UI.Cad.Properties;

namespace ValvoNia.UI.Cad.Viewports.VGraphic
{
    /// <summary>
    /// Represents base class for any graphic engine viewport that uses VGraphic engine.
    /// </summary>
    public abstract class ViewportVGraphic : Engines.VGraphic, IGraphicEvents, IGraphicModeler, IGraphicViewport, IGraphicEngine, IDisposable, IEquatable<IGraphicViewport>
    {
        #region Fields

        /// <summary>
        /// The <see cref="GraphicManager"/> that contains current viewport.
        /// </summary>
        protected GraphicManager manager;

        /// <summary>
        /// The <see cref="GraphicTab"/> that contains current viewport.
        /// </summary>
        protected GraphicTab tab;

        /// <summary>
        /// The <see cref="ModellerType"/> of current viewport indicates specific generator should be used for modelling.
        /// </summary>
        protected ModellerType modeller;

        /// <summary>
        /// The name of viewport.
        /// By default, name of viewport is combination of <see cref="EngineType"/>, <see cref="ModellerType"/> and <see cref="DisplayType"/>.
        /// </summary>
        protected string name;

        /// <summary>
        /// Indicates viewport shape is initialized, so it ready to show graphics.
        /// Defult value set to <see cref="false"/>.
        /// </summary>
        protected bool isInitialized;

        /// <summary>
        /// Indicates viewport is focused and contains mouse cursor.
        /// Default value set to <see cref="false"/>.
        /// </summary>
        protected bool isActivated;

        /// <summary>
        /// Indicates current <see cref="ViewportVGraphic"/> control is resized after creation and used to repaint background color.
        /// Default value <see cref="false"/> is set.
        /// </summary>
        protected bool isResized;

        /// <summary>
        /// Represents default color of background for autoCAD canvas area.
        /// Normaly this color set to black.
        /// </summary>
        protected Color backgroundColor;

        /// <summary>
        /// This event occurs whenever WinForms control got focus.
        /// </summary>
        private ViewportEventHandler viewportGotFocus;

        /// <summary>
        /// This event occurs whenever WinForms control lost focus.
        /// </summary>
        private ViewportEventHandler viewportLostFocus;
        
        /// <summary>
        /// This event occurs whenever WinForms control visible changed.
        /// </summary>
        private ViewportEventHandler viewportVisibleChanged;
        
        /// <summary>
        /// This event handler occurs whenever WinForms toolButton clicked.
        /// </summary>
        private ViewportToolbarClickEventHandler viewportToolbarClick;
        
        /// <summary>
        /// This event handler occurs whenever WinForms control mouse button got down.
        /// </summary>
        private ViewportMouseEventHandler viewportMouseDown;
        
        /// <summary>
        /// This event handler occurs whenever WinForms control mouse button got up.
        /// </summary>
        private ViewportMouseEventHandler viewportMouseUp;
        
        /// <summary>
        /// This event handler occurs whenever WinForms control mouse moved.
        /// </summary>
        private ViewportMouseEventHandler viewportMouseMove;
        
        /// <summary>
        /// This event handler occurs whenever WinForms control mouse scrolled.
        /// </summary>
        private ViewportMouseEventHandler viewportMouseWheel;
        
        /// <summary>
        /// This event handler occurs whenever WinForms control mouse clicked.
        /// </summary>
        private ViewportMouseEventHandler viewportMouseClick;
        
        /// <summary>
        /// This event handler occurs whenever WinForms control mouse double clicked.
        /// </summary>
        private ViewportMouseEventHandler viewportMouseDoubleClick;
        
        /// <summary>
        /// This event handler occurs whenever WinForms control keyboard key got down.
        /// </summary>
        private ViewportKeyEventHandler viewportKeyDown;
        
        /// <summary>
        /// This event handler occurs whenever WinForms control keyboard key got up.
        /// </summary>
        private ViewportKeyEventHandler viewportKeyUp;
        
        /// <summary>
        /// This event handler occurs whenever WinForms control keyboard key got pressed.
        /// </summary>
        private ViewportKeyPressEventHandler viewportKeyPress;
        
        /// <summary>
        /// This event handler occurs whenever <see cref="GraphicModeler"/> is started regenration shape and graphics.
        /// </summary>
        private ViewportEventHandler modelerStarted;
        
        /// <summary>
        /// This event handler occurs whenever <see cref="GraphicModeler"/> successfully end regenration shape and graphics.
        /// </summary>
        private ViewportEventHandler modelerCompleted;

        /// <summary>
        /// The background data of current viewport.
        /// </summary>
        protected GraphicsData data;

        /// <summary>
        /// The status of viewport while regenerate shape and graphics.
        /// </summary>
        protected ModelerStatus status;

        /// <summary>
        /// Represents whether modeler is in process of aborting to regenerate graphics.
        /// </summary>
        protected bool isAborting;

        /// <summary>
        /// The exception occured while modeler is running.
        /// </summary>
        protected GraphicException exception;

        #endregion

        #region Properties

        /// <summary>
        /// Gets parent <see cref="GraphicManager"/> instance.
        /// </summary>
        internal GraphicManager Manager { get { return manager; } }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates an instance of <see cref="ViewportVGraphic"/> class by specified <see cref="GraphicManager"/> and name.
        /// </summary>
        /// <param name="manager">
        /// The <see cref="GraphicManager"/> instance to initializes parent manager.
        /// </param>
        /// <param name="name">
        /// The name of viewport.
        /// By default, name of viewport is combination of <see cref="EngineType"/>, <see cref="ModellerType"/> and <see cref="DisplayType"/>.
        /// </param>
        public ViewportVGraphic(GraphicManager manager, string name = "")
        {
            // Initialize viewport properties
            this.manager = manager; // Seting parent manager
            // These defaults make up the automatic name and decide equality through the engine and
            // modeller types.
            displayType = DisplayType.Color; // Seting viewport drowing display type to color
            engineType = EngineType.VGraphic; // Setting graphic engine type
            modeller = ModellerType.Cam; // Seting type of graphic modeler for generating graphics
            this.name = name; // Seting viewport name
            isActivated = false; // Default value should be set to "false".

            // The data stays null until SetData is called, so nothing is drawn before real data
            // arrives.
            data = null; // Defult value should be "null" to prevent regenerating 2D or 3D graphics.
        }

        #endregion

        #region Methods

        /// <summary>
        /// Updates config file for current viewport by configuratin file from parent <see cref="GraphicManager"/>.
        /// </summary>
        public void UpdateConfigFile()
        {
            // Any failure while opening, reading or saving the settings file is ignored, and the
            // viewport keeps working with its current color.
            Dictionary<string, string> colors = default;
            try
            {
                IniFile iniFile = new IniFile();
                if (iniFile.Open(ValvoNia.Base.Variables.LocalIniFile, TrimValueStyle.NONE))
                {
                    colors = GetBGRColors(iniFile); // Initialize BGR colors
                    // The file is saved only when the stored value differs from the current
                    // background, which avoids rewriting an unchanged file.
                    if (ReadBGRColors(colors))
                    {
                        SaveBGRColors(iniFile, colors);
                    }
                }
            }
            catch
            {
                // Continue execution
            }
        }

        /// <summary>
        /// Dispose the <see cref="ViewportVGraphic"/> instance and release any managed resources.
        /// </summary>
        /// <param name="disposing">
        /// True to indicates that the instance is being disposed.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Handlers are detached before the base dispose, while the tab and manager references
            // still exist, so the manager's DataSourceChanged no longer calls into a disposed
            // control.
            UnhandleEvents(); // Unhandle control, keyboard, mouse and modeler events.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Updates viewport control style to match with soft style configuration.
        /// </summary>
        protected virtual void UpdateControlStyle()
        {
            // Updates background colors if viewport control is initialized.
            Color color = Variables.ColorTable.TabControl.Default.BottomBackground.End; // Defualt graphic background color
            if (isInitialized)
            {
                // The new color is assigned before the config file is written, so it stores the
                // background color applied by this call.
                backgroundColor = color;
                UpdateConfigFile();
                RefreshViewport(false);
            }
        }

        /// <summary>
        /// Gets BRG values for background color of <see cref="GraphicLegend"/>.
        /// </summary>
        /// <param name="iniFile">
        /// The instance of <see cref="IniFile"/> to load settings from under generated profile.
        /// </param>
        /// <returns>
        /// The instance of <see cref="Dictionary{TKey, TValue}"/> which represents the name of colors as Key and their BGR valuse as Value.
        /// </returns>
        protected virtual Dictionary<string, string> GetBGRColors(IniFile iniFile)
        {
            Dictionary<string, string> colors = new Dictionary<string, string>();
            if (iniFile != null)
            {
                // When the key is missing from the file, an empty string is stored. It never
                // matches a formatted color, so the first call always writes the key.
                colors.Add(Constants.BACKGROUND_COLOR, iniFile.GetString(Constants.DATA_MANAGER_SECTION, Constants.BACKGROUND_COLOR, string.Empty));
            }
            return colors;
        }

        /// <summary>
        /// Reads <see cref="Color"/> settings by their BRG values.
        /// </summary>
        /// <param name="colors">
        /// The instance of <see cref="Dictionary{TKey, TValue}"/> which represens name of colors as Key and BGR tha valus as Value.
        /// </param>
        /// <returns>
        /// True if the stored BGR value differs from the current background color and was updated in the dictionary.
        /// </returns>
        protected virtual bool ReadBGRColors(Dictionary<string, string> colors)
        {
            bool result = false;
            // This returns false for a null or empty dictionary, or one without the background
            // key. In those cases nothing is saved.
            if (colors != null)
            {
                if (colors.Count > 0 && backgroundColor != null)
                {
                    if (colors.ContainsKey(Constants.BACKGROUND_COLOR))
                    {
                        if (colors[Constants.BACKGROUND_COLOR] != GetBGRColor(backgroundColor))
                        {
                            result = true;
                            // The new value replaces the stored one in the same dictionary, and
                            // SaveBGRColors writes that dictionary back to the file.
                            colors[Constants.BACKGROUND_COLOR] = GetBGRColor(backgroundColor);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Saves current colors settings as BRG values.
        /// </summary>
        /// <param name="iniFile">
        /// The instance of <see cref="IniFile"/> to save settings to current generated profile.
        /// </param>
        /// <param name="colors">
        /// The instance of <see cref="Dictionary{TKey, TValue}"/> which represents the name of colors as Key and their BGR values as Value.
        /// </param>
        protected virtual void SaveBGRColors(IniFile iniFile, Dictionary<string, string> colors)
        {
            if (iniFile != null)
            {
                if (colors != null)
                {
                    // An empty dictionary leaves the file untouched. A non-empty one is saved even
                    // without the background key.
                    if (colors.Count > 0)
                    {
                        if (colors.ContainsKey(Constants.BACKGROUND_COLOR))
                        {
                            iniFile.SetString(Constants.DATA_MANAGER_SECTION, Constants.BACKGROUND_COLOR, colors[Constants.BACKGROUND_COLOR]);
                        }
                        iniFile.Save();
                    }
                }
            }
        }

        /// <summary>
        /// Converts color to BGR value.
        /// </summary>
        /// <param name="color">
        /// The instance of <see cref="Color"/> structure to reprsent ARGB value.
        /// </param>
        /// <returns>
        /// The string value of color's BGR value.
        /// </returns>
        protected string GetBGRColor(Color color)
        {
            // The channel order is blue, green, red, and alpha is dropped. For example, R=0x12,
            // G=0x34, B=0x56 gives the prefix followed by "563412".
            return Prefix.POUND + GetHexColor(color.B) + GetHexColor(color.G) + GetHexColor(color.R);
        }

        /// <summary>
        /// Converts given color to Hex value.
        /// </summary>
        /// <param name="color">
        /// The RGB color value to convert.
        /// </param>
        /// <returns>
        /// The string value of hexidecimal color format.
        /// </returns>
        protected string GetHexColor(byte color)
        {
            string msg = color.ToString(Formatter.N_HEX).ToUpperInvariant();
            // A single-digit result gets a leading character, so each channel always takes two
            // characters and the string has a fixed length.
            if (msg.Length < 2)
            {
                msg = Constants.APPEND_NUMBER_ZERO + msg;
            }
            return msg;
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when viewport got got focus.
        /// </summary>
        public event ViewportEventHandler ViewportGotFocus
        {
            #region Add Events
            add
            {
                ViewportEventHandler handler, current;
                current = viewportGotFocus; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    // CompareExchange returns the value that was in the field. The loop ends only
                    // when that value equals the one the new list was built from, which means the
                    // write succeeded.
                    current = Interlocked.CompareExchange(ref viewportGotFocus, (ViewportEventHandler)Delegate.Combine(handler, value), handler);
                } while (current != handler);
            }
            #endregion

            #region Remove Events
            // The remove accessors use the same retry loop. Removing a handler that was never
            // added leaves the list unchanged, and removing the last handler sets the field back
            // to null.
            remove
            {
                ViewportEventHandler handler, current;
                current = viewportGotFocus; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    // Delegate.Remove drops the last matching occurrence only, so a handler added
                    // twice has to be removed twice.
                    current = Interlocked.CompareExchange(ref viewportGotFocus, (ViewportEventHandler)Delegate.Remove(handler, value), handler);
                } while (current != handler);
            }
            #endregion
        }

        /// <summary>
        /// Occurs when viewport lost focus.
        /// </summary>
        public event ViewportEventHandler ViewportLostFocus
        {
            #region Add Events
            add
            {
                ViewportEventHandler handler, current;
                current = viewportLostFocus; // Save current event handler.
                do
                {
                    handler = current; // Returns current event handler.
                    current = Interlocked.CompareExchange(ref viewportLostFocus, (ViewportEventHandler)Delegate.Combine(handler, value), handler);
                } while (current != handler);
            }
            #endregion

            #region Remove Events
            remove
            {
                ViewportEventHandler handler, current;
                current = viewportLostFocus; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref viewportLostFocus, (ViewportEventHandler)Delegate.Remove(handler, value), handler);
                } while (current != handler);
            }
            #endregion
        }

        /// <summary>
        /// Occurs when viewport visible status changed.
        /// </summary>
        public event ViewportEventHandler ViewportVisibleChanged
        {
            #region Add Events
            add
            {
                ViewportEventHandler handler, current;
                current = viewportVisibleChanged; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref viewportVisibleChanged, (ViewportEventHandler)Delegate.Combine(handler, value), handler);
                } while (current != handler);
            }
            #endregion

            #region Remove Events
            remove
            {
                ViewportEventHandler handler, current;
                current = viewportVisibleChanged; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref viewportVisibleChanged, (ViewportEventHandler)Delegate.Remove(handler, value), handler);
                } while (current != handler);
            }
            #endregion
        }

        /// <summary>
        /// Occurs when viewport toolbar button got clicked.
        /// </summary>
        public event ViewportToolbarClickEventHandler ViewportToolbarClick
        {
            #region Add Events
            add
            {
                ViewportToolbarClickEventHandler handler, current;
                current = viewportToolbarClick; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref viewportToolbarClick, (ViewportToolbarClickEventHandler)Delegate.Combine(handler, value), handler);
                } while (current != handler);
            }
            #endregion

            #region Remove Events
            remove
            {
                ViewportToolbarClickEventHandler handler, current;
                current = viewportToolbarClick; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref viewportToolbarClick, (ViewportToolbarClickEventHandler)Delegate.Remove(handler, value), handler);
                } while (current != handler);
            }
            #endregion
        }

        /// <summary>
        /// Occurs when viewport mouse got down.
        /// </summary>
        public event ViewportMouseEventHandler ViewportMouseDown
        {
            #region Add Events
            add
            {
                ViewportMouseEventHandler handler, current;
                current = viewportMouseDown; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref viewportMouseDown, (ViewportMouseEventHandler)Delegate.Combine(handler, value), handler);
                } while (current != handler);
            }
            #endregion

            #region Remove Events
            remove
            {
                ViewportMouseEventHandler handler, current;
                current = viewportMouseDown; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref viewportMouseDown, (ViewportMouseEventHandler)Delegate.Remove(handler, value), handler);
                } while (current != handler);
            }
            #endregion
        }

        /// <summary>
        /// Occurs when viewport mouse got up.
        /// </summary>
        public event ViewportMouseEventHandler ViewportMouseUp
        {
            #region Add Events
            add
            {
                ViewportMouseEventHandler handler, current;
                current = viewportMouseUp; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref viewportMouseUp, (ViewportMouseEventHandler)Delegate.Combine(handler, value), handler);
                } while (current != handler);
            }
            #endregion

            #region Remove Events
            remove
            {
                ViewportMouseEventHandler handler, current;
                current = viewportMouseUp; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref viewportMouseUp, (ViewportMouseEventHandler)Delegate.Remove(handler, value), handler);
                } while (current != handler);
            }
            #endregion
        }

        /// <summary>
        /// Occurs when viewport mouse changed it's position.
        /// </summary>
        public event ViewportMouseEventHandler ViewportMouseMove
        {
            #region Add Events
            add
            {
                ViewportMouseEventHandler handler, current;
                current = viewportMouseMove; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref viewportMouseMove, (ViewportMouseEventHandler)Delegate.Combine(handler, value), handler);
                } while (current != handler);
            }
            #endregion

            #region Remove Events
            remove
            {
                ViewportMouseEventHandler handler, current;
                current = viewportMouseMove; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref viewportMouseMove, (ViewportMouseEventHandler)Delegate.Remove(handler, value), handler);
                } while (current != handler);
            }
            #endregion
        }

        /// <summary>
        /// Occurs when viewport mouse wheel got changed.
        /// </summary>
        public event ViewportMouseEventHandler ViewportMouseWheel
        {
            #region Add Events
            add
            {
                ViewportMouseEventHandler handler, current;
                current = viewportMouseWheel; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref viewportMouseWheel, (ViewportMouseEventHandler)Delegate.Combine(handler, value), handler);
                } while (current != handler);
            }
            #endregion

            #region Remove Events
            remove
            {
                ViewportMouseEventHandler handler, current;
                current = viewportMouseWheel; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref viewportMouseWheel, (ViewportMouseEventHandler)Delegate.Remove(handler, value), handler);
                } while (current != handler);
            }
            #endregion
        }

        /// <summary>
        /// Occurs when viewport mouse clicked.
        /// </summary>
        public event ViewportMouseEventHandler ViewportMouseClick
        {
            #region Add Events
            add
            {
                ViewportMouseEventHandler handler, current;
                current = viewportMouseClick; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref viewportMouseClick, (ViewportMouseEventHandler)Delegate.Combine(handler, value), handler);
                } while (current != handler);
            }
            #endregion

            #region Remove Events
            remove
            {
                ViewportMouseEventHandler handler, current;
                current = viewportMouseClick; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref viewportMouseClick, (ViewportMouseEventHandler)Delegate.Remove(handler, value), handler);
                } while (current != handler);
            }
            #endregion
        }

        /// <summary>
        /// Occurs when viewport mouse double clicked.
        /// </summary>
        public event ViewportMouseEventHandler ViewportMouseDoubleClick
        {
            #region Add Events
            add
            {
                ViewportMouseEventHandler handler, current;
                current = viewportMouseDoubleClick; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref viewportMouseDoubleClick, (ViewportMouseEventHandler)Delegate.Combine(handler, value), handler);
                } while (current != handler);
            }
            #endregion

            #region Remove Events
            remove
            {
                ViewportMouseEventHandler handler, current;
                current = viewportMouseDoubleClick; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref viewportMouseDoubleClick, (ViewportMouseEventHandler)Delegate.Remove(handler, value), handler);
                } while (current != handler);
            }
            #endregion
        }

        /// <summary>
        /// Occurs when viewport keyboard key got down.
        /// </summary>
        public event ViewportKeyEventHandler ViewportKeyDown
        {
            #region Add Events
            add
            {
                ViewportKeyEventHandler handler, current;
                current = viewportKeyDown; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref viewportKeyDown, (ViewportKeyEventHandler)Delegate.Combine(handler, value), handler);
                } while (current != handler);
            }
            #endregion

            #region Remove Events
            remove
            {
                ViewportKeyEventHandler handler, current;
                current = viewportKeyDown; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref viewportKeyDown, (ViewportKeyEventHandler)Delegate.Remove(handler, value), handler);
                } while (current != handler);
            }
            #endregion
        }

        /// <summary>
        /// Occurs when viewport keyboard key got up.
        /// </summary>
        public event ViewportKeyEventHandler ViewportKeyUp
        {
            #region Add Events
            add
            {
                ViewportKeyEventHandler handler, current;
                current = viewportKeyUp; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref viewportKeyUp, (ViewportKeyEventHandler)Delegate.Combine(handler, value), handler);
                } while (current != handler);
            }
            #endregion

            #region Remove Events
            remove
            {
                ViewportKeyEventHandler handler, current;
                current = viewportKeyUp; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref viewportKeyUp, (ViewportKeyEventHandler)Delegate.Remove(handler, value), handler);
                } while (current != handler);
            }
            #endregion
        }

        /// <summary>
        /// Occurs when viewport keyboard key got pressed.
        /// </summary>
        public event ViewportKeyPressEventHandler ViewportKeyPress
        {
            #region Add Events
            add
            {
                ViewportKeyPressEventHandler handler, current;
                current = viewportKeyPress; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref viewportKeyPress, (ViewportKeyPressEventHandler)Delegate.Combine(handler, value), handler);
                } while (current != handler);
            }
            #endregion

            #region Remove Events
            remove
            {
                ViewportKeyPressEventHandler handler, current;
                current = viewportKeyPress; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref viewportKeyPress, (ViewportKeyPressEventHandler)Delegate.Remove(handler, value), handler);
                } while (current != handler);
            }
            #endregion
        }

        /// <summary>
        /// Occurs when modeler started creating shape and graphics.
        /// </summary>
        public event ViewportEventHandler ModelerStarted
        {
            #region Add Events
            add
            {
                ViewportEventHandler handler, current;
                current = modelerStarted; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref modelerStarted, (ViewportEventHandler)Delegate.Combine(handler, value), handler);
                } while (current != handler);
            }
            #endregion

            #region Remove Events
            remove
            {
                ViewportEventHandler handler, current;
                current = modelerStarted; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref modelerStarted, (ViewportEventHandler)Delegate.Remove(handler, value), handler);
                } while (current != handler);
            }
            #endregion
        }

        /// <summary>
        /// Occurs when modeler completed creating shape and graphics.
        /// </summary>
        public event ViewportEventHandler ModelerCompleted
        {
            #region Add Events
            add
            {
                ViewportEventHandler handler, current;
                current = modelerCompleted; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref modelerCompleted, (ViewportEventHandler)Delegate.Combine(handler, value), handler);
                } while (current != handler);
            }
            #endregion

            #region Remove Events
            remove
            {
                ViewportEventHandler handler, current;
                current = modelerCompleted; // Save current event handler.
                do
                {
                    handler = current; // Return current event handler.
                    current = Interlocked.CompareExchange(ref modelerCompleted, (ViewportEventHandler)Delegate.Remove(handler, value), handler);
                } while (current != handler);
            }
            #endregion
        }

        #endregion

        #region Handlers

        /// <summary>
        /// Handles any events must be fired into the created <see cref="GraphicViewport"/> control.
        /// </summary>
        protected virtual void HandleEvents()
        {
            HandleControlEvents();       // Handle WinForms control events.
            HandleKeyboardEvents();      // Handle keyboard events.
            HandleMouseEvents();         // Handle mouse events.
            HandleModelerEvents();       // Handle regeneraing modeler events.
        }

        /// <summary>
        /// Unhandles any events those handled by cuurent instance of <see cref="GraphicViewport"/> control.
        /// </summary>
        protected virtual void UnhandleEvents()
        {
            UnhandleControlEvents();     // Unhandle WinForms control events.
            UnhandleKeyboardEvents();    // Unhandle keyboard events.
            UnhandleMouseEvents();       // Unhandle mouse events.
            UnhandleModelerEvents();     // Unhandle regenereting modeler events.
            UnhandleManagerEvents();     // Unhandle <see cref="GraphicManager"/> instance events.
        }

        /// <summary>
        /// Handles <see cref="VGraphic"/> WinForms control events and triggers handlers.
        /// </summary>
        protected virtual void HandleControlEvents()
        {
            Variables.SoftStyleChanged += new EventHandler(ViewportSoftStyleChangedHandler);

            GotFocus += ViewportGotFocusHandler;
            LostFocus += ViewportLostFocusHandler;
            VisibleChanged += ViewportVisibleChangedHandler;
        }

        /// <summary>
        /// Unhandles any WinForms control events those handled by <see cref="VGraphic"/> instance.
        /// </summary>
        protected virtual void UnhandleControlEvents()
        {
            // The soft style event is a static member of Variables. Without this unsubscribe, the
            // static event would keep the viewport reachable after it is disposed.
            Variables.SoftStyleChanged -= new EventHandler(ViewportSoftStyleChangedHandler);

            GotFocus -= ViewportGotFocusHandler;
            LostFocus -= ViewportLostFocusHandler;
            VisibleChanged -= ViewportVisibleChangedHandler;
        }

        /// <summary>
        /// Handles any keyboard events such as KeyDown, KeyUp and KeyPress events and triggers the handlers.
        /// </summary>
        protected virtual void HandleKeyboardEvents()
        {
            KeyDown += ViewportKeyDownHandler;
            KeyUp += ViewportKeyUpHandler;
            KeyPress += ViewportKeyPressHandler;
        }

        /// <summary>
        /// Unhandles any keyboard events handled by <see cref="VGraphic"/> instance.
        /// </summary>
        protected virtual void UnhandleKeyboardEvents()
        {
            KeyDown -= ViewportKeyDownHandler;
            KeyUp -= ViewportKeyUpHandler;
            KeyPress -= ViewportKeyPressHandler;
        }

        /// <summary>
        /// Handles mouse events such as MouseDown, MouseUp, MouseMove, MouseClick, MouseDoubleClick and MouseWheel events and triggers the handlers.
        /// </summary>
        protected virtual void HandleMouseEvents()
        {
            MouseDown += ViewportMouseDownHandler;
            MouseUp += ViewportMouseUpHandler;
            MouseMove += ViewportMouseMoveHandler;
            MouseClick += ViewportMouseClickHandler;
            MouseDoubleClick += ViewportMouseDoubleClickHandler;
            MouseWheel += ViewportMouseWheelHandler;
        }

        /// <summary>
        /// Unhandles any mouse events handled by <see cref="VGraphic"/> instance.
        /// </summary>
        protected virtual void UnhandleMouseEvents()
        {
            MouseDown -= ViewportMouseDownHandler;
            MouseUp -= ViewportMouseUpHandler;
            MouseMove -= ViewportMouseMoveHandler;
            MouseClick -= ViewportMouseClickHandler;
            MouseDoubleClick -= ViewportMouseDoubleClickHandler;
            MouseWheel -= ViewportMouseWheelHandler;
        }

        /// <summary>
        /// Handles the modeler events raised while regenerating the shape and graphics.
        /// </summary>
        protected virtual void HandleModelerEvents()
        {
            ModelerStarted += ModelerStartedHandler;
            ModelerCompleted += ModelerCompletedHandler;
        }

        /// <summary>
        /// Unhandles any event those handles while regenerating shape and graphics.
        /// </summary>
        protected virtual void UnhandleModelerEvents()
        {
            ModelerStarted -= ModelerStartedHandler;
            ModelerCompleted -= ModelerCompletedHandler;
        }

        /// <summary>
        /// Handles any events of <see cref="GraphicManager"/> those can be use in the <see cref="VGraphic"/>.
        /// </summary>
        protected virtual void HandleManagerEvents()
        {
            if (tab != null)
            {
                if (tab.Manager != null)
                {
                    tab.Manager.DataSourceChanged += new DataSourceChangedEventHandler(ManagerDataSourceChanged);
                }
            }
        }

        /// <summary>
        /// Unhandles any event of <see cref="GraphicManager"/>.
        /// </summary>
        protected virtual void UnhandleManagerEvents()
        {
            if (tab != null)
            {
                if (tab.Manager != null)
                {
                    // A new delegate built from the same target and method compares equal to the
                    // one added, so this removes the earlier subscription.
                    tab.Manager.DataSourceChanged -= new DataSourceChangedEventHandler(ManagerDataSourceChanged);
                }
            }
        }

        /// <summary>
        /// Handles the <see cref="VGraphic.SoftStyleChanged"/> event of the <see cref="VGraphic"/> and updates settings.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance which called this method.
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="EventArgs"/> to work with event.
        /// </param>
        protected virtual void ViewportSoftStyleChangedHandler(object sender, EventArgs e)
        {
            UpdateControlStyle();
        }

        /// <summary>
        /// Handles the <see cref="GraphicManager.DataSourceChanged"/> event to update viewport.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="GraphicManager"/> instance which called this method.
        /// </param>
        /// <param name="e">
        /// The <see cref="DataSourceChangedEventArgs"/> of data source which changed when handling event.
        /// </param>
        protected virtual void ManagerDataSourceChanged(object sender, DataSourceChangedEventArgs e)
        {
            UpdateViewport(e.Data);
        }

        /// <summary>
        /// Handles the <see cref="VGraphic.ViewportGotFocus"/> event of the <see cref="VGraphic"/> to fire the <see cref="ViewportGotFocus"/> event of the <see cref="GraphicManager"/>.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance raising the event.
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="EventArgs"/> containing event data.
        /// </param>
        /// <remarks>
        /// This method handles the <see cref="VGraphic.ViewportLostFocus"/> event of the <see cref="VGraphic"/> and calls the <see cref="VGraphic.OnViewportGotFocus"/> event handler.
        /// The <see cref="VGraphic.OnViewportGotFocus"/> raises the <see cref="VGraphic.ViewportGotFocus"/> event to the <see cref="GraphicManager"/> instance ources such as Graphics objects as needed.
        /// If called from <see cref="VGraphic"/> class, <paramref name="e"/> will be pass with <see cref="ViewportEventArgs"/> instance containing data related to the event.
        /// Derived classes should pass other information in the derived event data instead by <paramref name="sender"/>.
        /// Protected overriden of this method allows derived classes to specify custom methods to execution when the event fired to the parent <see cref="GraphicManager"/>.
        /// </remarks>
        protected virtual void ViewportGotFocusHandler(object sender, EventArgs e)
        {
            // The activated flag is set before the event is raised, so subscribers already see
            // IsActivated as true.
            isActivated = true; // Set viewport activated

            // Calling the OnViewportGotFocus event handler
            if (viewportGotFocus != null) { viewportGotFocus(this, GetEventArgs()); }
        }

        /// <summary>
        /// Handles the <see cref="VGraphic.ViewportLostFocus"/> event of the <see cref="VGraphic"/> to fire <see cref="VGraphic.ViewportLostFocus"/> event of the <see cref="GraphicManager"/>.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance raising the event.
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="EventArgs"/> containing event data.
        /// </param>
        /// <remarks>
        /// This method handles the <see cref="VGraphic.ViewportLostFocus"/> event of the <see cref="VGraphic"/> and calls the <see cref="VGraphic.OnViewportLostFocus"/> event handler.
        /// If called from <see cref="VGraphic"/> class, <paramref name="e"/> will be pass with <see cref="ViewportEventArgs"/> instance containing data related to the event.
        /// Derived classes should pass other information in the derived event data instead by <paramref name="sender"/>.
        /// Protected overridden of this method allows derived classes to specify custom methods to execution when the event fired to the parent <see cref="GraphicManager"/>.
        /// </remarks>
        protected virtual void ViewportLostFocusHandler(object sender, EventArgs e)
        {
            // The flag is cleared before the event is raised, so subscribers already see
            // IsActivated as false.
            isActivated = false; // Set viewport deactivated

            // Calling the OnViewportLostFocus event handler
            if (viewportLostFocus != null) { viewportLostFocus(this, GetEventArgs()); }
        }

        /// <summary>
        /// Handles the <see cref="VGraphic.ViewportVisibleChanged"/> event of the <see cref="VGraphic"/> to fire the <see cref="ViewportVisibleChanged"/> event of the <see cref="GraphicManager"/>.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance raising the event.
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="EventArgs"/> containing event data.
        /// </param>
        /// <remarks>
        /// This method handles the <see cref="VGraphic.VisibleChanged"/> event of the <see cref="VGraphic"/> and calls the <see cref="VGraphic.OnViewportVisibleChanged"/> event handler.
        /// The <see cref="VGraphic.OnViewportVisibleChanged"/> raises the <see cref="VGraphic.ViewportVisibleChanged"/> event to the <see cref="GraphicManager"/> to load or release resources such as Graphics objects as needed.
        /// If called from <see cref="VGraphic"/> class, <paramref name="e"/> will be pass with <see cref="ViewportEventArgs"/> instance containing data related to the event.
        /// Derived classes should pass other information in the derived event data instead by <paramref name="sender"/>.
        /// Protected overriden of this method allows derived classes to specify custom methods to execution when the event fired to the parent <see cref="GraphicManager"/>.
        /// </remarks>
        protected virtual void ViewportVisibleChangedHandler(object sender, EventArgs e)
        {
            // Calling the OnViewportVisibleChanged event handler
            if (viewportVisibleChanged != null) { viewportVisibleChanged(this, GetEventArgs()); }
        }

        /// <summary>
        /// Handles the <see cref="VGraphic.ToolBarButtonClick"/> event of the <see cref="VGraphic"/> to fire <see cref="VGraphic.ViewportToolbarClick"/> event of the <see cref="GraphicManager"/>.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance raising the event.
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="ToolBarButtonClickEventHandler"/> containing event data.
        /// </param>
        /// <remarks>
        /// This method handles the <see cref="VGraphic.ToolBarButtonClick"/> event of the <see cref="VGraphic"/> and calls the <see cref="VGraphic.OnViewportToolbarClick"/> event handler.
        /// The <see cref="VGraphic.OnViewportToolbarClick"/> raises the <see cref="VGraphic.ViewportToolbarClick"/> event to the <see cref="GraphicManager"/>.
        /// If called from <see cref="VGraphic"/> class, <paramref name="e"/> will be pass with <see cref="ViewportToolbarEventArgs"/> instance containing data related to the event.
        /// Derived classes should pass the other information in the derived event data instead by <paramref name="sender"/>.
        /// Protected virtual of this method allows derived classes to specify custom methods to execution when the event fired to the parent <see cref="GraphicManager"/>.
        /// </remarks>
        protected virtual void ViewportToolBarButtonClickHandler(object sender, ToolBarButtonClickEventArgs e)
        {
            // Calling the OnViewportToolbarClick event handler
            if (viewportToolbarClick != null)
            {
                viewportToolbarClick(this, new ViewportToolbarEventArgs(e, GetEventArgs()));
            }
        }

        /// <summary>
        /// Handles the <see cref="VGraphic.KeyDown"/> event of the <see cref="VGraphic"/> to fire the <see cref="VGraphic.ViewportKeyDown"/> event of the <see cref="GraphicManager"/>.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance raising the event.
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="KeyEventArgs"/> containing event data.
        /// </param>
        /// <remarks>
        /// This method handles the <see cref="VGraphic.KeyDownHandler"/> event of the <see cref="VGraphic"/> and calls the <see cref="VGraphic.OnViewportKeyDown"/> event handler.
        /// The <see cref="VGraphic.OnViewportKeyDowb"/> raises the <see cref="VGraphic.ViewportKeyDown"/> event to the <see cref="GraphicManager"/>.
        /// If called from <see cref="VGraphic"/> class, <paramref name="e"/> parameter will be pass with <see cref="ViewportKeyEventArgs"/> instance containing data related to the event.
        /// Derived classes should pass the other information in the derived event data instead by <paramref name="sender"/>.
        /// Protected virtual of this method allows derived classes to specify custom methods to execution when the event fired to the parent <see cref="GraphicManager"/>.
        /// </remarks>
        protected virtual void ViewportKeyDownHandler(object sender, KeyEventArgs e)
        {
            if (viewportKeyDown != null)
            {
                viewportKeyDown(this, new ViewportKeyEventArgs(e, GetEventArgs()));
            }
        }

        /// <summary>
        /// Handles the <see cref="VGraphic.KeyUp"/> event of the <see cref="VGraphic"/> to fire <see cref="VGraphic.ViewportKeyUp"/> event of the <see cref="GraphicManager"/>.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance raising the event.
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="KeyEventArgs"/> containing event data.
        /// </param>
        /// <remarks>
        /// This method handles the <see cref="VGraphic.KeyUp"/> event of the <see cref="VGraphic"/> and calls the <see cref="VGraphic.OnViewportKeyUp"/> event handler.
        /// The <see cref="VGraphic.OnViewportKeyUp"/> raises the <see cref="VGraphic.ViewportKeyUp"/> eventto the <see cref="GraphicManager"/>.
        /// If called from <see cref="VGraphic"/> class, <paramref name="e"/> will be pass with <see cref="ViewportKeyEventArgs"/> instance containing data related to the event.
        /// Derived classes should pass the other information in the derived event data instead by <paramref name="sender"/>.
        /// Protected virtual of this method allows derived classes to specify custom methods to execution when the event fired to the parent <see cref="GraphicManager"/>.
        /// </remarks>
        protected virtual void ViewportKeyUpHandler(object sender, KeyEventArgs e)
        {
            if (viewportKeyUp != null)
            {
                viewportKeyUp(this, new ViewportKeyEventArgs(e, GetEventArgs()));
            }
        }

        /// <summary>
        /// Handles the <see cref="VGraphic.KeyPress"/> event of the <see cref="VGraphic"/> to fire the <see cref="VGraphic.ViewportKeyPress"/> event of the <see cref="GraphicManager"/>.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance raising the event.
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="KeyPressEventArgs"/> containing event data.
        /// </param>
        /// <remarks>
        /// This method handles the <see cref="VGraphic.KeyPress"/> event of the <see cref="VGraphic"/> and calls the <see cref="VGraphic.OnViewportKeyPress"/> event handler.
        /// The <see cref="VGraphic.OnViewportKeyPress"/> raises the <see cref="VGraphic.ViewportKeyPress"/> event to the <see cref="GraphicManager"/>.
        /// If called from <see cref="VGraphic"/> class, <paramref name="e"/> will be pass with <see cref="ViewportKeyPressEventArgs"/> instance containing data related to the event.
        /// Derived classes should pass the other information in the derived event data instead by <paramref name="sender"/>.
        /// Protected virtual of this method allows derived classes to specify custom methods to execution when the event fired to the parent <see cref="GraphicManager"/>.
        /// </remarks>
        protected virtual void ViewportKeyPressHandler(object sender, KeyPressEventArgs e)
        {
            if (viewportKeyPress != null)
            {
                viewportKeyPress(this, new ViewportKeyPressEventArgs(e, GetEventArgs()));
            }
        }

        /// <summary>
        /// Handles the <see cref="VGraphic.MouseDown"/> event of the <see cref="VGraphic"/> to fire the <see cref="VGraphic.ViewportMouseDown"/> event of the <see cref="GraphicManager"/>
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance raising the event.
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="MouseEventArgs"/> containing event data.
        /// </param>
        /// <remarks>
        /// This method handles the <see cref="VGraphic.ViewportMouseDown"/> eveht of the <see cref="VGraphic"/> and calls the <see cref="VGraphic.OnViewportMouseDown"/> event handler.
        /// The <see cref="VGraphic.OnViewportMouseDown"/> raises the <see cref="VGraphic.ViewportMouseDown"/> event to the <see cref="GraphicManager"/>.
        /// If called from <see cref="VGraphic"/> class, <paramref name="e"/> will be pass with <see cref="ViewportMouseEventArgs"/> instance conatining data related to the event.
        /// Derived classes should pass the other information in derived event data instead by <paramref name="sender"/>.
        /// Protected virtual of this method allows derived classes to specify custom methods to execution when the event fired to the parent <see cref="GraphicManager"/>.
        /// </remarks>
        protected virtual void ViewportMouseDownHandler(object sender, MouseEventArgs e)
        {
            // The per-button hook runs before the relayed event, so derived classes update their
            // state before the manager is notified. Other buttons, and moves with no button held,
            // go only to the relay.
            switch (e.Button)
            {
                case MouseButtons.Left:
                    ViewportLeftMouseDownHandler(sender, e); // Call viewport left mouse down handler
                    break;
                case MouseButtons.Middle:
                    ViewportMiddleMouseDownHandler(sender, e); // Call viewport middle mouse down handler
                    break;
                case MouseButtons.Right:
                    ViewportRightMouseDownHandler(sender, e); // Call viewport right mouse down handler
                    break;
            }

            // Calling the OnViewportMouseDown event handler
            if (viewportMouseDown != null)
            {
                viewportMouseDown(this, new ViewportMouseEventArgs(e, GetEventArgs()));
            }
        }

        /// <summary>
        /// Handles left button of <see cref="VGraphic.MouseDown"/> event.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance raising the event.
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="MouseEventArgs"/> containing event data.
        /// </param>
        protected virtual void ViewportLeftMouseDownHandler(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Handles middle button of <see cref="VGraphic.MouseDown"/> event.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance raising the event.
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="MouseEventArgs"/> containing event data.
        /// </param>
        protected virtual void ViewportMiddleMouseDownHandler(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Handles right button of <see cref="VGraphic.MouseDown"/> event.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance raising the event.
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="MouseEventArgs"/> containing event data.
        /// </param>
        protected virtual void ViewportRightMouseDownHandler(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Handles the <see cref="VGraphic.MouseUp"/> event of the <see cref="VGraphic"/> to fire the <see cref="VGraphic.ViewportMouseUp"/> event of the <see cref="GraphicManager"/>.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance raising the event.
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="MouseEventArgs"/> containing data related to the event.
        /// </param>
        /// <remarks>
        /// This method handles the <see cref="VGraphic.MouseUp"/> event of the <see cref="VGraphic"/> and calls the <see cref="VGraphic.OnViewportMouseUp"/> event handler.
        /// The <see cref="VGraphic.OnViewportMouseUp"/> raises the <see cref="VGraphic.ViewportMouseUp"/> event to the <see cref="GraphicManager"/> to update parent graphic manager instance for specifying new mouse up state as needed.
        /// If called from <see cref="VGraphic"/> class, <paramref name="e"/> will be pass with <see cref="ViewportMouseEventArgs"/> instance containing data related to the event.
        /// Derived classes should pass the other information in the derived event data instead by <paramref name="sender"/>.
        /// Protected virtual of this method allows derived classes to specify custom methods to execution when the event fired to the parent <see cref="GraphicManager"/>.
        /// </remarks>
        protected virtual void ViewportMouseUpHandler(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    ViewportLeftMouseUpHandler(sender, e); // Call viewport left mouse up handler.
                    break;
                case MouseButtons.Middle:
                    ViewportMiddleMouseUpHandler(sender, e); // Call viewport middle mouse up handler.
                    break;
                case MouseButtons.Right:
                    ViewportRightMouseUpHandler(sender, e); // Call viewport right mouse up handler.
                    break;
            }

            // Calling the OnViewportMouseUp event handler
            if (viewportMouseUp != null)
            {
                viewportMouseUp(this, new ViewportMouseEventArgs(e, GetEventArgs()));
            }
        }

        /// <summary>
        /// Handles left button of <see cref="VGraphic.MouseUp"/> event.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance raising the event.
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="MouseEventArgs"/> containing event data.
        /// </param>
        protected virtual void ViewportLeftMouseUpHandler(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Handles middle button of <see cref="VGraphic.MouseUp"/> event.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance raising the event ..
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="MouseEventArgs"/> containing event data.
        /// </param>
        protected virtual void ViewportMiddleMouseUpHandler(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Handles right button of <see cref="VGraphic.MouseUp"/> event.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance raising the event.
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="MouseEventArgs"/> containing event data.
        /// </param>
        protected virtual void ViewportRightMouseUpHandler(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Handles the <see cref="VGraphic.MouseMove"/> event of the <see cref="VGraphic"/> to fire the <see cref="VGraphic.ViewportMouseMove"/> event of the <see cref="GraphicManager"/>.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance raising the event.
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="MouseEventArgs"/> containing event data.
        /// </param>
        /// <remarks>
        /// This method handles the <see cref="VGraphic.MouseMove"/> event of the <see cref="VGraphic"/> and calls the <see cref="VGraphic.OnViewportMouseMove"/> event handler.
        /// The <see cref="VGraphic.OnViewportMouseMove"/> raises the <see cref="VGraphic.ViewportMouseMove"/> event to the <see cref="GraphicManager"/> to update parent graphic manager instance for specifying new mouse move state as needed.
        /// If called from <see cref="VGraphic"/> class, <paramref name="e"/> will be pass with <see cref="ViewportMouseEventArgs"/> instance containing data related to the event.
        /// Derived classes should pass the other information in the derived event data instead by <paramref name="sender"/>.
        /// Protected virtual of this method allows derived classes to specify custom methods to execution when the event fired to the parent <see cref="GraphicManager"/>.
        /// </remarks>
        protected virtual void ViewportMouseMoveHandler(object sender, MouseEventArgs e)
        {
            // MouseMove reports the button held during the move. With no button held, no
            // per-button hook runs.
            switch (e.Button)
            {
                case MouseButtons.Left:
                    ViewportLeftMouseMoveHandler(sender, e); // Call viewport left mouse move handler.
                    break;
                case MouseButtons.Middle:
                    ViewportMiddleMouseMoveHandler(sender, e); // Call viewport middle mouse move handler.
                    break;
                case MouseButtons.Right:
                    ViewportRightMouseMoveHandler(sender, e); // Call viewport right mouse move handler.
                    break;
            }

            // Calling the OnViewportMouseMove event handler
            if (viewportMouseMove != null)
            {
                viewportMouseMove(this, new ViewportMouseEventArgs(e, GetEventArgs()));
            }
        }

        /// <summary>
        /// Handles left button of <see cref="VGraphic.MouseMove"/> event.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance raising the event.
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="MouseEventArgs"/> containing event data.
        /// </param>
        protected virtual void ViewportLeftMouseMoveHandler(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Handles middle button of <see cref="VGraphic.MouseMove"/> event.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance raising the event.
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="MouseEventArgs"/> containing event data.
        /// </param>
        protected virtual void ViewportMiddleMouseMoveHandler(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Handles right button of <see cref="VGraphic.MouseMove"/> event.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance raising the event.
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="MouseEventArgs"/> containing event data.
        /// </param>
        protected virtual void ViewportRightMouseMoveHandler(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Handles the <see cref="VGraphic.MouseWheel"/> event of the <see cref="VGraphic"/> and fires the <see cref="VGraphic.ViewportMouseWheel"/> event of the <see cref="GraphicManager"/>.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance raising the event.
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="MouseEventArgs"/> containing event data.
        /// </param>
        /// <remarks>
        /// This method handles the <see cref="VGraphic.MouseWheel"/> event of the <see cref="VGraphic"/> and calls the <see cref="VGraphic.OnViewportMouseWheel"/> event handler.
        /// The <see cref="VGraphic.OnViewportMouseWheel"/> raises the <see cref="VGraphic.ViewportMouseWhee"/> event to the <see cref="GraphicManager"/>.
        /// If called from <see cref="VGraphic"/> class, <paramref name="e"/> will be pass with <see cref="ViewportMouseEventArgs"/> instance containing data related to the event.
        /// Derived classes should pass the other information in the derived event data instead by <paramref name="sender"/>.
        /// Protected virtual of this method allows derived classes to specify custom methods to execution when the event fired to the <see cref="GraphicManager"/> parent instance.
        /// </remarks>
        protected virtual void ViewportMouseWheelHandler(object sender, MouseEventArgs e)
        {
            // Calling the OnViewportMouseWheel event handler
            if (viewportMouseWheel != null)
            {
                viewportMouseWheel(this, new ViewportMouseEventArgs(e, GetEventArgs()));
            }
        }

        /// <summary>
        /// Handles the <see cref="VGraphic.MouseClick"/> event of the <see cref="VGraphic"/> to fire the <see cref="VGraphic.ViewportMouseClick"/> event of the <see cref="GraphicManager"/>.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance raising the event.
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="MouseEventArgs"/> containing event data.
        /// </param>
        /// <remarks>
        /// This method handles the <see cref="VGraphic.MouseClick"/> event of the <see cref="VGraphic"/> and calls the <see cref="VGraphic.OnViewportMouseClick"/> event handler.
        /// The <see cref="VGraphic.OnViewportMouseClick"/> raises the <see cref="VGraphic.ViewportMouseClick"/> event to the <see cref="GraphicManager"/>.
        /// If called from <see cref="VGraphic"/> class, <paramref name="e"/> will be pass with <see cref="ViewportMouseEventArgs"/> instance containing data related to the event.
        /// Derived classes should pass the other inforamtion in the derived event data instead by <paramref name="sender"/>.
        /// Protected virtual of this method allows derived classes to specify custom methods to execution when the event fired to the <see cref="GraphicManager"/> parent instance.
        /// </remarks>
        protected virtual void ViewportMouseClickHandler(object sender, MouseEventArgs e)
        {
            // The viewport takes focus on click before relaying it, so GotFocus can set
            // isActivated ahead of the manager's click handling.
            Focus();
            // Calling the OnViewportMouseClick event handler
            if (viewportMouseClick != null)
            {
                viewportMouseClick(this, new ViewportMouseEventArgs(e, GetEventArgs()));
            }
        }

        /// <summary>
        /// Handleds the <see cref="VGraphic.MouseDoubleClick"/> event of the <see cref="VGraphic"/> to fire the <see cref="ViewportMouseDoubleClick"/> event of the <see cref="GraphicManager"/>.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance raising the event.
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="MouseEventArgs"/> containing event data.
        /// </param>
        /// <remarks>
        /// This method handles the <see cref="VGraphic.MouseDoubleClick"/> event of the <see cref="VGraphic"/> and calls the <see cref="VGraphic.OnViewportMouseDoubleClick"/> event handler.
        /// The <see cref="VGraphic.OnViewportMouseDoubleClick"/> raises the <see cref="VGraphic.ViewportMouseDoubleClick"/> event to the <see cref="GraphicManager"/> to load or release resources such as Graphics objects as needed.
        /// If called from <see cref="VGraphic"/> class, <paramref name="e"/> will be pass with <see cref="ViewportMouseEventArgs"/> instance containing data related to the event.
        /// Derived classes should pass the other information in the derived evetn data insetead by <paramref name="sender"/>.
        /// Protected virtual of this method allows derived classes to specify custom methods to execution when the event fired to the <see cref="GraphicManager"/> parent instance.
        /// </remarks>
        protected virtual void ViewportMouseDoubleClickHandler(object sender, MouseEventArgs e)
        {
            // Calling the OnViewportMouseDoubleClick event handler
            if (viewportMouseDoubleClick != null)
            {
                viewportMouseDoubleClick(this, new ViewportMouseEventArgs(e, GetEventArgs()));
            }
        }

        /// <summary>
        /// Handles the <see cref="ModelerStarted"/> event of <see cref="VGraphic"/> passes <see cref="ViewportEventArgs"/> to the <see cref="VGraphic"/> eventhandler registered to that event.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance raising the event.
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="ViewportEventArgs"/> containing event data.
        /// </param>
        /// <remarks>
        /// This method handles the <see cref="ModelerStarted"/> event of the <see cref="GraphicModeler"/> engine and calls the <see cref="ViewportVGraphic.OnModelerStarted"/> event handler.
        /// The <see cref="VGraphic.OnModelerStarted"/> raises the <see cref="ViewportVGraphic.ModelerStarted"/> event to the <see cref="ViewportVGraphic"/> instance to show Waite cursor while generating graphics and shape as needed.
        /// If called from <see cref="ViewportVGraphic"/> class, <paramref name="e"/> will be pass with <see cref="ViewportEventArgs"/> instance containing data related to the event.
        /// Derived classes should pass the other information in the derived event data instead by <paramref name="sender"/>.
        /// Protected virtual of this method allows derived classes to specify custom methods to execution when the event fired to the inhearited <see cref="IGraphicViewport"/> instance.
        /// </remarks>
        protected virtual void ModelerStartedHandler(object sender, ViewportEventArgs e)
        {
        }

        /// <summary>
        /// Handles the <see cref="ModelerCompleted"/> event of <see cref="VGraphic"/> passes <see cref="ViewportEventArgs"/> to the <see cref="VGraphic"/> eventhandler registered to that event.
        /// </summary>
        /// <param name="sender">
        /// The <see cref="VGraphic"/> instance raising the event.
        /// </param>
        /// <param name="e">
        /// The instance of <see cref="ViewportEventArgs"/> containing event data.
        /// </param>
        /// <remarks>
        /// This method handles the <see cref="ModelerCompleted"/> event of the <see cref="GraphicModeler"/> engine and calls the <see cref="ViewportVGraphic.OnModelerCompleted"/> event handler.
        /// The <see cref="VGraphic.OnModelerCompleted"/> raises the <see cref="ViewportVGraphic.ModelerCompleted"/> event to the <see cref="ViewportVGraphic"/> instance to hide Waite cursor with completion of generating graphics and shape as needed.
        /// If called from <see cref="ViewportVGraphic"/> class, <paramref name="e"/> will be pass with <see cref="ViewportEventArgs"/> instance containing data related to the event.
        /// Derived classes should pass the other information in the derived event data instead by <paramref name="sender"/>.
        /// Protected virtual of this method allows derived classes to specify custom methods to execution when the event fired to the inhearited <see cref="IGraphicViewport"/> instance.
        /// </remarks>
        protected virtual void ModelerCompletedHandler(object sender, ViewportEventArgs e)
        {
        }

        #endregion

        #region Equals

        /// <summary>
        /// Determines whether the specified <see cref="ViewportVGraphic"/> instances are considered equal.
        /// </summary>
        /// <param name="left">
        /// The left instance of the <see cref="ViewportVGraphic"/> to compare.
        /// </param>
        /// <param name="right">
        /// The right instance of the <see cref="ViewportVGraphic"/> to compare.
        /// </param>
        /// <returns>
        /// true if both <see cref="ViewportVGraphic"/>. Objects left and right are equal; otherwise false.
        /// </returns>
        public static bool operator ==(ViewportVGraphic left, ViewportVGraphic right)
        {
            // Two null references are equal here. Casting to object avoids calling this operator
            // recursively.
            if ((object)left == null && (object)right == null) { return true; } // Reference are equal.
            if ((object)left == null) { return false; }
            if ((object)right == null) { return false; }
            // Equality compares only the engine type and the modeller type, not the instance. Any
            // two viewports of this class built with the constructor defaults (VGraphic, Cam)
            // compare equal even when they are separate controls.
            if (left.EngineType == right.EngineType
                && left.Modeller == right.Modeller)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines whether the specified <see cref="ViewportVGraphic"/> instances are not considered equal.
        /// </summary>
        /// <param name="left">
        /// The left instance of the <see cref="ViewportVGraphic"/> to compare.
        /// </param>
        /// <param name="right">
        /// The right instance of the <see cref="ViewportVGraphic"/> to compare.
        /// </param>
        /// <returns>
        /// true if both <see cref="ViewportVGraphic"/>. Objects left and right are not equal; otherwise false.
        /// </returns>
        public static bool operator !=(ViewportVGraphic left, ViewportVGraphic right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Determines whether the specified <see cref="ViewportVGraphic"/> instance are considered equal.
        /// </summary>
        /// <param name="other">
        /// The <see cref="ViewportVGraphic"/> instance to compare with current instance.
        /// </param>
        /// <returns>
        /// true if current <see cref="ViewportVGraphic"/> instance and specified instance have the same value. Otherwise returns false.
        /// </returns>
        public bool Equals(IGraphicViewport other)
        {
            // The "as" cast turns any non-ViewportVGraphic viewport into null. Since this instance
            // is not null, the operator then returns false.
            return this == other as ViewportVGraphic; // Calling equal operator
        }

        /// <summary>
        /// Determines whether the specified <see cref="ViewportVGraphic"/> instance are considered equal.
        /// </summary>
        /// <param name="other">
        /// The <see cref="ViewportVGraphic"/> insatnce to compare with current instance.
        /// </param>
        /// <returns>
        /// true if current <see cref="ViewportVGraphic"/> instance and specified instance have the same value. Otherwise returns false.
        /// </returns>
        public override bool Equals(object other)
        {
            // Objects of any other type, and null, are never equal to a viewport.
            if (other is ViewportVGraphic)
            {
                return this == (ViewportVGraphic)other; // Calling equal operator
            }
            return false;
        }

        /// <summary>
        /// Gets hash code of current <see cref="ViewportVGraphic"/> instance.
        /// </summary>
        /// <return>
        /// A 32-bit signed integer code had been generated.
        /// </return>
        /// <remarks>
        /// This function is required if function <see cref="Equals(ViewportVGraphic)"/> is overrided which returns true or equals.
        /// Because an instance of <see cref="Object"/> has same value in its functional logic.
        /// When an instance of <see cref="Object"/> used for keyboard value in hashtable or dictionary collection, this function should be implemented to generate unique has code for each keyboard value to prevent result conflict.
        /// The hash is built from the engine type and the modeller that the equality operator compares, so equal instances give equal hash codes.
        /// </remarks>
        public override int GetHashCode()
        {
            return unchecked((EngineType.GetHashCode() * 397) ^ Modeller.GetHashCode());
        }

        #endregion

        #region IGraphicViewport

        #region IGraphicModeler

        /// <summary>
        /// Gets drawing data to load viewport in to the OpenGL environment.
        /// If set to null, nothing to show in the viewport control.
        /// </summary>
        public GraphicsData Data { get { return data; } }

        /// <summary>
        /// Gets the status of viewport while modeler is runniing.
        /// </summary>
        public ModelerStatus Status { get { return status; } }

        /// <summary>
        /// Gets whether the modeler is in proces of aborting while updating the drawing.
        /// </summary>
        public bool IsAborting { get { return isAborting; } }

        /// <summary>
        /// Checks whether the modeler is generating chape or graphics.
        /// Returns true if the status is not Idle.
        /// </summary>
        public bool IsModeling { get { return status != ModelerStatus.Idle; } }

        /// <summary>
        /// Gets exception during the modeler running.
        /// </summary>
        public GraphicException Exception { get { return exception; } }

        /// <summary>
        /// Updates the drawing data to viewport.
        /// </summary>
        /// <param name="data">
        /// The drawing data to be set.
        /// </param>
        public void UpdateViewport(GraphicsData data)
        {
            // Nothing happens until InitializeViewport has run, so data passed earlier is dropped
            // rather than stored.
            if (isInitialized)
            {
                if (Visible)
                {
                    // For a visible viewport, new data is stored and drawn at once, while null
                    // clears both the screen and the stored data.
                    if (data != null)
                    {
                        SetData(data, true);
                    }
                    else
                    {
                        ClearViewport(true); // Clear viewport control.
                    }
                }
                else
                {
                    // For a hidden viewport, the screen is cleared and the data is stored without
                    // regenerating, null included. Redrawing is left for when the viewport is
                    // shown.
                    ClearViewport(); // Clear viewport control.
                    SetData(data, false);
                }
            }
        }

        /// <summary>
        /// Sets background drawing database as GraphicsData to be drawen on the space.
        /// </summary>
        /// <param name="data">
        /// The drawing data to be set.
        /// </param>
        /// <param name="update">
        /// Determines whether update viewport after setting background data.
        /// Default value is set to true that updates regenerate drawing.
        /// </param>
        public virtual void SetData(GraphicsData data, bool update = true)
        {
            // The data is stored before the update call, so UpdateViewport() in a derived class
            // already sees the new value.
            this.data = data;
            if (update)
            {
                UpdateViewport(); // Update viewport
            }
        }

        /// <summary>
        /// Starts the modeler to generating space for driwing before the modelr starts.
        /// </summary>
        public void StartModeler()
        {
            // The status moves Initializing, then Starting, then Modelling (RunModeler), then
            // Completed (EndModeler), then Idle (ResetModeler). IsModeling is true for every state
            // except Idle.
            status = ModelerStatus.Initializing; // Initilize status as modeler is running

            // The previous run's exception is cleared first, so Exception only reports a failure
            // from the current run.
            exception = default;
            ClearViewport(); // Clear viewport control.
            // The manager and its Control must be set here, or this line throws. The status then
            // stays at Initializing, which IsModeling reports as still modeling.
            manager.Control.SetActiveViewport(this);
            status = ModelerStatus.Starting; // Update modeler status to starting
        }

        /// <summary>
        /// Ends the modeler to completing drawing after modeler ends.
        /// </summary>
        public void EndModeler()
        {
            // Completed is set before the event fires, so handlers read Completed from
            // GetEventArgs. The status only returns to Idle afterwards, in ResetModeler.
            status = ModelerStatus.Completed; // Update modeler status to completed
            if (modelerCompleted != null) { modelerCompleted(this, GetEventArgs()); }
            ResetModeler();
        }

        /// <summary>
        /// Runs the modeler to regenerate drawing.
        /// </summary>
        public void RunModeler()
        {
            // ModelerStarted is raised while the status is still Starting. Handlers see Modelling
            // only after they return.
            if (modelerStarted != null) { modelerStarted(this, GetEventArgs()); }
            status = ModelerStatus.Modelling; // Update modeler status to modelling
        }

        /// <summary>
        /// Aborts the modeler drawer if currently drawing.
        /// </summary>
        /// <remarks>
        /// The aborting flag is always cleared when this method returns.
        /// </remarks>
        public void AbortModeler()
        {
            // Exceptions from the wait loop are swallowed, so the line after the try always runs
            // and isAborting is cleared on every exit path.
            try
            {
                if (IsModeling)
                {
                    isAborting = true;
                    // This loop pumps the message queue until the status becomes Idle. Other UI
                    // events, including re-entrant calls into this viewport, can run inside it.
                    while (status != ModelerStatus.Idle)
                    {
                        Application.DoEvents();
                    }
                }
            }
            catch
            {
            }
            isAborting = false;
        }

        /// <summary>
        /// Resets the modeler to reratin to default state.
        /// </summary>
        public void ResetModeler()
        {
            // The aborting flag is cleared together with the return to Idle, so a finished or
            // reset run never leaves the flag set.
            isAborting = false;
            status = ModelerStatus.Idle; // Update modeler status to idle
        }

        #endregion

        #region IGraphicViewport

        #region IGraphicModeler

        /// <summary>
        /// Gets control of viewport to update in WinForms application.
        /// </summary>
        public Control Control { get { return this; } }

        /// <summary>
        /// Gets modeler type to generating space drwing
        /// </summary>
        public ModellerType Modeller { get { return modeller; } }

        /// <summary>
        /// Gets whether the viewport control is initialized.
        /// </summary>
        public bool IsInitialized { get { return isInitialized; } }

        /// <summary>
        /// Gets name of viewport and returns <see cref="EngineType"/>+<see cref="ModellerType"/>+<see cref="DisplayType"/>.
        /// </summary>
        public string Name
        {
            get
            {
                // With no explicit name, the name is built from the enum names. The constructor
                // defaults give "VGraphicCamColor".
                if (string.IsNullOrEmpty(name))
                {
                    return Enum.GetName(typeof(EngineType), engineType) + Enum.GetName(typeof(ModellerType), modeller) + Enum.GetName(typeof(DisplayType), displayType);
                }
                return name;
            }
        }

        /// <summary>
        /// Gets whether the viewport control is visible or invisible.
        /// </summary>
        public bool IsVisible { get { return Visible; } }

        /// <summary>
        /// Gets wheter the viewport control got focus.
        /// </summary>
        public bool IsActivated { get { return isActivated; } }

        /// <summary>
        /// Gets or sets wheter the viewport control is resized after created.
        /// </summary>
        public bool IsResized { get { return isResized; } set { isResized = value; } }

        /// <summary>
        /// Gets parent <see cref="GraphicTab"/> instance.
        /// </summary>
        public GraphicTab Tab { get { return tab; } }

        /// <summary>
        /// Initializes viewport control and started to drawing.
        /// </summary>
        public void InitializeViewport()
        {
            // The guard makes initialization a one-time step. Later calls change nothing, so the
            // event handlers are subscribed only once.
            if (!isInitialized)
            {
                Dock = DockStyle.Fill;

                Padding = new Padding(0); // Setting padding for viewport control
                // isInitialized is still false at this point, so the guarded body of
                // UpdateControlStyle does not run on this first pass. No config write or
                // background change happens during initialization.
                UpdateControlStyle();
                // The control starts hidden. ShowViewport only adds it to the tab panel when
                // Visible is false, so this line lets the first show go through.
                Visible = false;

                HandleEvents(); // Handle event for  viewport.

                Margin = new Padding(0);

                // The flag is set last. Calls that check isInitialized (UpdateViewport,
                // RefreshViewport, UpdateControlStyle) therefore stay inactive until all setup
                // above is done.
                isInitialized = true;
            }
        }

        /// <summary>
        /// Refresh viewport control if viewport control have been created.
        /// </summary>
        public void RefreshViewport(bool zoomFit = false)
        {
            // Refresh is skipped until the window handle exists and initialization has finished.
            // Calling it earlier is harmless.
            if (Created)
            {
                if (isInitialized)
                {
                    Refresh(); // Refresh control
                }
            }
        }

        /// <summary>
        /// Clears viewport control to be ready to draw graphics.
        /// If clearData is set to true, clear drawing data source also.
        /// </summary>
        /// <param name="clearData">
        /// Indicates whether the current drawing data source should be removed current instance.
        /// </param>
        public virtual void ClearViewport(bool clearData = false)
        {
            // Errors from refreshing are swallowed. When a refresh throws, the data is not cleared
            // even if clearData is true, because the assignment comes after the refresh.
            try
            {
                RefreshViewport();
                if (clearData == true)
                {
                    data = null;
                }
            }
            catch
            {
                // Continue execution
            }
        }

        /// <summary>
        /// Updates viewport control to reflect any pending changes.
        /// </summary>
        /// <param name="force">
        /// Determines whether the viewport should update even if the viewport background status is false. Status
        /// is refresh(redraw) the viewport area.
        /// </param>
        /// <param name="fullUpdate">
        /// Determines whether updates the entire backgroud of viewport control.
        /// </param>
        public virtual void UpdateViewport(bool force = false, bool fullUpdate = true)
        {
        }

        /// <summary>
        /// Shows current <see cref="ViewportVGraphic"/> instance within parent <see cref="GraphicTab"/>.
        /// </summary>
        public void ShowViewport()
        {
            // Showing needs a tab with a panel, and does nothing if the viewport is already
            // visible, so repeated calls do not add the control twice.
            if (tab != null)
            {
                Control panel = tab.GetPanel();
                if (panel != null)
                {
                    if (!Visible)
                    {
                        // A hidden panel's parent container is made visible first, which requires
                        // the panel to have a parent at this point.
                        if (!panel.Visible)
                        {
                            panel.Parent.Visible = true; // Show Container
                        }

                        // The control is added to the panel before it is made visible, so it is
                        // docked and sized by the panel when it first appears.
                        panel.Controls.Add(this);
                        Visible = true; // Show viewport
                    }
                }
            }
        }

        /// <summary>
        /// Hides current <see cref="ViewportVGraphic"/> instance within parent <see cref="GraphicTab"/>.
        /// </summary>
        public void HideViewport()
        {
            if (tab != null)
            {
                Control panel = tab.GetPanel();
                if (panel != null)
                {
                    // A visible viewport is cleared, hidden, and then removed from the panel, and
                    // the method returns.
                    if (Visible)
                    {
                        ClearViewport(); // Clear viewport control
                        Visible = false; // Hide viewport control
                        panel.Controls.Remove(this); // Remove from panel controls
                        return;
                    }

                    // A viewport that is already hidden but still sits in the panel is only
                    // removed. It is not cleared, because it was cleared when it was first hidden.
                    if (panel.Controls.Contains(this))
                    {
                        panel.Controls.Remove(this); // Remove from panel controls
                        Visible = false; // Hide viewport control
                    }
                }
            }
        }

        /// <summary>
        /// Sets parent <see cref="GraphicTab"/> of current <see cref="VGraphic"/> instance.
        /// </summary>
        /// <param name="tab">
        /// The <see cref="GraphicTab"/> instance to initializes parent tab.
        /// </param>
        public void SetTab(GraphicTab tab)
        {
            // The tab must be set before subscribing to the manager events, because
            // HandleManagerEvents reads the manager through the tab. The old tab's manager is
            // unhooked first.
            UnhandleManagerEvents();
            this.tab = tab; // Sets parent tab.
            HandleManagerEvents(); // Handles control manager events.
        }

        /// <summary>
        /// Gets manual rotation ability.
        /// This viewport control doesn't support rotation and always returns false.
        /// </summary>
        /// <param name="vptIndex">
        /// Index of viewport.
        /// </param>
        public bool CanRotate(int vptIndex)
        {
            // This viewport reports no rotation support for any index.
            return false;
        }

        /// <summary>
        /// Sets the views of viewport control.
        /// </summary>
        public void SetViews()
        {
        }

        /// <summary>
        /// Returns an intiger value which represents index of current viewport control.
        /// </summary>
        /// <returns>
        /// The index of viewport, which is always 0 for this viewport.
        /// </returns>
        public int GetActiveView()
        {
            // Only a single view exists here, so its index is 0.
            return 0;
        }

        /// <summary>
        /// Sets focus to viewport.
        /// </summary>
        public void SetFocus()
        {
            Focus();
        }

        /// <summary>
        /// Gets current instance of <see cref="ViewportEventArgs"/>.
        /// </summary>
        public ViewportEventArgs GetEventArgs()
        {
            ViewportEventArgs e = new ViewportEventArgs();

            e.DisplayType = displayType; // Setting current display type.
            e.Modeller = modeller; // Setting modeler type to generate doring.
            e.ModelerStatus = status; // Setting viewport modeler status.
            e.ActiveViewport = this; // Setting current viewport.
            // TabName and the manager fields stay unset until a tab and a manager exist.
            if (tab != null)
            {
                e.TabName = tab.Name; // Setting tab name
            }
            // The raw field is sent here, not the Name property, so ViewportName can be empty when
            // no name was given in the constructor.
            e.ViewportName = name; // Setting viewport name.

            if (manager != null)
            {
                e.ManagerType = manager.ManagerType; // Setting manager type
                e.ControlType = manager.ControlType; // Set WinForms controller type
            }

            return e;
        }

        /// <summary>
        /// Sets legend control to show below viewport control.
        /// </summary>
        /// <param name="legend">
        /// The <see cref="GraphicLegend"/> instance to show below viewport.
        /// </param>
        public void SetLegend(GraphicLegend legend)
        {
        }

        #endregion       

        #endregion

        #endregion
    }
}
