/*
 * Attaches a SpDockProperties setting to every Control on a design surface, and keeps one
 * SpDockingExtenderProperties object per control in a dictionary. The designer or runtime code
 * reads that object through GetSpDockProperties, which creates and stores it on first request, so
 * each control has a single shared settings instance. Other code can walk the stored pairs either
 * sorted by Order or as an array snapshot. On disposal, controls marked for docking and their dock
 * panels are disposed, then the dictionary is cleared and dropped, after which
 * GetControlsProperties returns null.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using ValvoNia.Base.Enums;
using ValvoNia.Base;
using System.Linq;


namespace ElnoRa
{
    [ProvideProperty("SpDockProperties", typeof(Control))]
    public class SpDockingExtender : Component, IExtenderProvider, IDisposable
    {
        /// <summary>
        /// Keyed by the extended control; filled lazily by GetSpDockProperties and set to null by
        /// Dispose.
        /// </summary>
        private Dictionary<Control, SpDockingExtenderProperties> _storageControlProperties;
        private DockingMode formDockingMode;

        public SpDockingExtender()
        {
            _storageControlProperties = new Dictionary<Control, SpDockingExtenderProperties>();
        }

        public DockingMode FormDockingMode
        {
            get
            {
                return formDockingMode;
            }
            set
            {
                formDockingMode = value;
            }
        }

        /// <summary>
        /// Sorts by Order ascending; OrderBy is stable, so controls with equal Order keep the
        /// dictionary's enumeration order, and the sort runs only when the result is enumerated.
        /// </summary>
        public IOrderedEnumerable<KeyValuePair<Control, SpDockingExtenderProperties>> ControlsNExtProps()
        {
            return _storageControlProperties.OrderBy(kvp => kvp.Value.Order);
        }

        /// <summary>
        /// Copies the pairs into a fixed array in dictionary enumeration order, unsorted; the array
        /// is a snapshot that later additions do not change.
        /// </summary>
        public Tuple<Control, SpDockingExtenderProperties>[] GetControlsProperties()
        {
            int i = 0;

            if (_storageControlProperties != null)
            {
                var returnValue = new Tuple<Control, SpDockingExtenderProperties>[_storageControlProperties.Count];

                foreach (var item in _storageControlProperties)
                {
                    returnValue[i] = new Tuple<Control, SpDockingExtenderProperties>(item.Key, item.Value);
                    i++;
                }

                return returnValue;
            }
            else
                return null;
        }

        /// <summary>
        /// Backs the SpDockProperties extender property: a control never asked for before gets a
        /// new default settings object, stored at once so the designer's later edits land on the
        /// same instance. Content serialization makes the designer write out that object's members
        /// rather than replace it.
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Paramètres pour le dockage automatique")]
        public SpDockingExtenderProperties GetSpDockProperties(Control control)
        {
            SpDockingExtenderProperties returnValue = null;

            if (_storageControlProperties.ContainsKey(control))
            {
                returnValue = _storageControlProperties[control];
            }
            else
            {
                returnValue = new SpDockingExtenderProperties();
                _storageControlProperties.Add(control, returnValue);
            }

            return returnValue;
        }

        /// <summary>
        /// Offers the extended property on any Control; other component types are refused.
        /// </summary>
        bool IExtenderProvider.CanExtend(object extendee)
        {
            if ((extendee is Control) && !(extendee is SpDockingExtender))
            {
                return true;
            }

            return false;
        }

        protected override void Dispose(bool disposing)
        {
            Log.WriteLog(LogEventType.Information, $"SpDockingExtender > Dispose: {disposing}");

            if (disposing)
            {
                Log.WriteLog(LogEventType.Information, $"SpDockingExtender > Dispose: _storageControlProperties != null {_storageControlProperties != null}");
                if (_storageControlProperties != null)
                {
                    Log.WriteLog(LogEventType.Information, $"SpDockingExtender > Dispose: _storageControlProperties.Count: {_storageControlProperties.Count}");
                    int i = 0;
                    foreach (KeyValuePair<Control, SpDockingExtenderProperties> item in _storageControlProperties)
                    {
                        i++;
                        Log.WriteLog(LogEventType.Information, $"---- {i}: {item.ToString()}");
                        // Only controls whose DockSite is not None are disposed by this extender;
                        // those left at None are not touched here.
                        if ((item.Value.DockSite != DockStyle.None))
                        {
                            try
                            {
                                if (item.Key != null)
                                {
                                    if (!item.Key.IsDisposed)
                                    {
                                        Log.WriteLog(LogEventType.Information, "Dispose controling panel");
                                        item.Key.Dispose();
                                    }
                                    else
                                        Log.WriteLog(LogEventType.Information, "Control already disposed");
                                }
                                else
                                    Log.WriteLog(LogEventType.Information, "Control is null");
                            }
                            catch (Exception ex)
                            {
                                // The exception is rethrown after logging, so the remaining
                                // entries are neither disposed nor cleared.
                                Log.WriteLog(ex, "Error on SpDockingExtender dispose controlling panel: " + ex.Message);
                                throw;
                            }
                        }
                        // The DockPanel is disposed for every entry that has one, whatever its
                        // DockSite.
                        if(item.Value != null)
                        {
                            if( item.Value.DockPanel != null)
                            {
                                if (!item.Value.DockPanel.IsDisposed)
                                {
                                    Log.WriteLog(LogEventType.Information, "Dispose DockPanel");
                                    item.Value.DockPanel.Dispose();
                                }
                            }
                        }
                    }

                    Log.WriteLog(LogEventType.Information, "Clear collection");
                    // Clearing and then nulling the field makes GetControlsProperties return null
                    // afterwards.
                    _storageControlProperties.Clear();
                    _storageControlProperties = null;
                    Log.WriteLog(LogEventType.Information, "collection cleared");
                }
            }
            base.Dispose(disposing);
            Log.WriteLog(LogEventType.Information, "Base.Dispose Exit");
        }
    }
}
