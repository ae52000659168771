/*
 * Applies translations to string properties of arbitrary objects by reflection, keeping each
 * property's first-seen value so later calls retranslate from it. TradProperty and TradControl
 * find or create one TradListProperty per object in a TradListControl, then hand each property
 * name to the static TradProperty. That method stores the current value under the property name on
 * first sight, reuses the stored value afterwards, and writes back the result of TradWord. With a
 * null TradListControl nothing is stored, so the property's current value is passed to TradWord
 * each time.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ValvoNia.Base.Extensions;

namespace ElnoRa
{
    /// <summary>
    /// Maps each handled object to the saved original values of its translated properties.
    /// </summary>
    public class TradListControl : Dictionary<object, TradListProperty>
    {

    }

    /// <summary>
    /// Maps a property name to the value that property held when it was first translated.
    /// </summary>
    public class TradListProperty : Dictionary<string, string>
    {
        public TradListProperty()
        {
        }
    }

    public class CustomTradManager
    {
        // Fields
        TradListControl tradListProperties;
        object trad;

        // Methods
        public CustomTradManager(object item)
        {
            tradListProperties = new TradListControl();
            trad = item;
        }

        /// <summary>
        /// Uses this instance's own store, so repeated calls on the same object reuse the originals
        /// saved by the first call.
        /// </summary>
        public void TradProperty(object ctrl, params string[] propertyNames)
        {
            TradControl(tradListProperties, ctrl, propertyNames);
        }

        public static void TradControl(TradListControl tradListCtrl, object ctrl, params string[] propertyNames)
        {
            TradListProperty tradPropertyListCtrl = null;
            // A null store skips caching; TradListProperty stays null and every property is
            // translated from its live value.
            if (tradListCtrl != null)
            {
                if (tradListCtrl.ContainsKey(ctrl))
                {
                    tradPropertyListCtrl = tradListCtrl[ctrl];
                }
                else
                {
                    tradPropertyListCtrl = new TradListProperty();
                    tradListCtrl.Add(ctrl, tradPropertyListCtrl);
                }
            }

            foreach (var str in propertyNames)
            {
                TradProperty(ctrl, str, tradPropertyListCtrl);
            }
        }

        /// <summary>
        /// Throws if the runtime type has no public property of that name or if it is not typed
        /// string.
        /// </summary>
        public static void TradProperty(object control, string PropertyName, TradListProperty TradListProperty)
        {
            PropertyInfo info = control.GetType().GetProperty(PropertyName);
            if (info != null)
            {
                if (info.PropertyType == typeof(String))
                {
                    string text = (String)info.GetValue(control, null);
                    if (TradListProperty != null)
                    {
                        // Example: Text "Save" is stored on the first call; on a second call the
                        // stored "Save" is read back instead of the already translated text.
                        if (!TradListProperty.ContainsKey(PropertyName))
                        {
                            TradListProperty.Add(PropertyName, text);
                        }
                        else
                        {
                            text = TradListProperty[PropertyName];
                        }
                    }
                    // A null property value throws here, since TradWord is called on it.
                    info.SetValue(control, text.TradWord(), null);
                }
                else
                {
                    throw new Exception("Translate element must be type string!");
                }
            }
            else
            {
                throw new Exception("Translate element not found.");
            }
        }
    }
}
