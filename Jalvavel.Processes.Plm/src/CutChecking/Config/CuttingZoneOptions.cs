/*
 * Holds cutting-zone settings per profile category and converts them to and from XML text.
 * CuttingZoneOptions owns a list of items, each pairing a Profile_Category with a CuttingZones set
 * of zones, variables and hole zones, and FindConfig picks the set for one category. Deserialize
 * and Serialize go through XmlSerializer with UTF-16 text, and LoadFromCompany feeds Deserialize
 * the string stored on CurrentCompany. CuttingZoneVar raises PropertyChanged only when Name or
 * Value really changes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.Plm.CutChecking.Config
{
    [Serializable]
    public class CuttingZoneOptions
    {
        public List<CuttingZoneConfigItem> ConfigurationList { get; set; }
        /// <summary>
        /// Linear search in which the first item with the category wins; returns null when the list
        /// is null or nothing matches, and a matching item's Zones may itself be null.
        /// </summary>
        public CuttingZones FindConfig(Profile_Category category)
        {
            if (ConfigurationList != null)
            {
                foreach (CuttingZoneConfigItem item in ConfigurationList)
                {
                    if (item.Category == category)
                    {
                        return item.Zones;
                    }
                }
            }
            return null;
        }

        public static CuttingZoneOptions LoadFromCompany(int cpyId)
        {
            // Empty or unreadable stored XML still yields an options object, because Deserialize
            // never returns null.
            return Deserialize(CurrentCompany.CuttingZoneOptions);
        }

        public static CuttingZoneOptions Deserialize(string xml)
        {
            CuttingZoneOptions ret = null;

            // A null or empty string gives new options whose ConfigurationList is null.
            if (string.IsNullOrEmpty(xml))
            {
                ret = new CuttingZoneOptions();
            }
            else
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(CuttingZoneOptions));
                    // The text is encoded as UTF-16 bytes, the same encoding Serialize uses to
                    // decode its output.
                    using (var ms = new MemoryStream(new System.Text.UnicodeEncoding().GetBytes(xml)))
                    {
                        ret = (CuttingZoneOptions)serializer.Deserialize(ms);
                        ms.Close();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    // Malformed XML is written to the console and replaced by empty options.
                    ret = new CuttingZoneOptions();
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the XML as a UTF-16 decoded string, or null when serialization fails.
        /// </summary>
        public static string Serialize(CuttingZoneOptions options)
        {
            string ret = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(CuttingZoneOptions));
                System.Text.UnicodeEncoding enc = new System.Text.UnicodeEncoding();

                using (var ms = new MemoryStream())
                {
                    using (XmlTextWriter writer = new XmlTextWriter(ms, System.Text.Encoding.Unicode))
                    {
                        serializer.Serialize(writer, options);
                        // The writer's base stream is ms, so its bytes are read before the writer
                        // is closed.
                        ret = enc.GetString(((MemoryStream)writer.BaseStream).ToArray());
                        writer.Close();
                    }
                    ms.Close();
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                ret = null;
            }
            return ret;
        }
    }
    [Serializable]
    public class CuttingZones
    {
        /// <summary>
        /// Lists and hole zones are child elements and stay null when absent from the XML.
        /// </summary>
        public List<CuttingZone> ZoneList { get; set; }
        public List<CuttingZoneVar> VarList { get; set; }
        public CuttingZoneHole HoleZones { get; set; }
    }

    [Serializable, DebuggerDisplay("{Name} = {Value}")]
    public class CuttingZoneVar : System.ComponentModel.INotifyPropertyChanged
    {
        #region Fields

        private string name;
        [XmlAttribute]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // Assigning the same name raises no event.
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        private double value;
        /// <summary>
        /// Value is the element text and Name an attribute, e.g. &lt;CuttingZoneVar
        /// Name="L"&gt;12.5&lt;/CuttingZoneVar&gt;.
        /// </summary>
        [XmlText]
        public double Value
        {
            get
            {
                return value;
            }
            set
            {
                // Exact double comparison, so any difference at all, however small, raises the
                // event.
                if (this.value != value)
                {
                    this.value = value;
                    OnPropertyChanged(nameof(Value));
                }
            }
        }
        #endregion

        #region Event pour notification


        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Does nothing when there are no subscribers; CallerMemberName supplies the property
            // name when none is passed.
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }

    [Serializable, DebuggerDisplay("[{Category}]")]
    public class CuttingZoneConfigItem
    {
        /// <summary>
        /// Category is written as an attribute and Zones as a child element.
        /// </summary>
        [XmlAttribute]
        public Profile_Category Category { get; set; }

        [XmlElement]
        public CuttingZones Zones { get; set; }
    }
}
