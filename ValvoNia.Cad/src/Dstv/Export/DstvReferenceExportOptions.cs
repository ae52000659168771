/*
 * Holds eight reference-structure settings, split into mark and outline choices for the web, top,
 * bottom and back web, for change-aware binding and XML storage. Each setting is a private enum
 * field behind an enum property and an int property. The int property converts the number and
 * forwards it to the enum setter, so every change goes through one path that stores the value and
 * raises change events for both names. The int properties carry XmlIgnore, so XmlSerializer writes
 * and reads only the enum properties. The constructor fills all eight fields directly, giving mark
 * settings Refs and outline settings Refu without raising events.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Dstv.Export
{
    /// <summary>
    /// Setters raise events only on a real change, so assigning the current value, whether as an
    /// enum or as an int, raises nothing.
    /// </summary>
    public class DstvReferenceExportOptions : DstvOptions
    {
        /// <summary>
        /// Backing field read by both RefMarkWeb and RefMarkWebValue; the other seven settings
        /// repeat this pattern of field, enum property and int property.
        /// </summary>
        DstvReferenceStructure refMarkWeb;
        public DstvReferenceStructure RefMarkWeb
        {
            get { return refMarkWeb; }
            set 
            { 
                // The equality check keeps repeated assignments silent, such as XmlSerializer
                // setting a stored value that equals the default.
                if (refMarkWeb != value)
                {
                    refMarkWeb = value;
                    OnPropertyChanged();
                    // The int view changes together with the enum, so its name is raised too;
                    // without this, a listener bound to RefMarkWebValue would not refresh.
                    OnPropertyChanged(nameof(RefMarkWebValue));
                }
            }
        }

        /// <summary>
        /// XmlIgnore keeps this duplicate of RefMarkWeb out of the XML, so the setting is stored
        /// only once, under the enum property.
        /// </summary>
        [XmlIgnore]
        public  int RefMarkWebValue
        {
            get { return (int)refMarkWeb; }
            set 
            { 
                // Comparing as int skips the enum conversion when nothing changes; the enum setter
                // then checks again on its own.
                if ((int)refMarkWeb != value)
                {
                    // Enum.ToObject accepts any int, including one that has no named member, and
                    // the enum setter then raises both notifications. For example, if the field
                    // holds 1, assigning 3 stores the value 3 and raises RefMarkWeb and then
                    // RefMarkWebValue.
                    RefMarkWeb = (DstvReferenceStructure)System.Enum.ToObject(typeof(DstvReferenceStructure),value);
                }
            }
        }
        DstvReferenceStructure refMarkTop;
        public DstvReferenceStructure RefMarkTop
        {
            get { return refMarkTop; }
            set 
            { 
                if (refMarkTop != value)
                {
                    refMarkTop = value;
                    OnPropertyChanged();
                    // This uses the same paired notification as RefMarkWeb: the enum name first,
                    // then its int view.
                    OnPropertyChanged(nameof(RefMarkTopValue));
                }
            }
        }
        [XmlIgnore]
        public int RefMarkTopValue
        {
            get { return (int)refMarkTop; }
            set 
            {
                if ((int)refMarkTop != value)
                {
                    RefMarkTop = (DstvReferenceStructure)System.Enum.ToObject(typeof(DstvReferenceStructure), value);
                }
            }
        }
        DstvReferenceStructure refMarkBottom;
        public DstvReferenceStructure RefMarkBottom
        {
            get { return refMarkBottom; }
            set 
            { 
                if (refMarkBottom != value)
                {
                    refMarkBottom = value;
                    OnPropertyChanged();
                    OnPropertyChanged(nameof(RefMarkBottomValue));
                }
            }
        }
        [XmlIgnore]
        public int RefMarkBottomValue
        {
            get { return (int)refMarkBottom; }
            set 
            {
                if ((int)refMarkBottom != value)
                {
                    RefMarkBottom = (DstvReferenceStructure)System.Enum.ToObject(typeof(DstvReferenceStructure), value);
                }
            }
        }
        DstvReferenceStructure refMarkBackWeb;
        public DstvReferenceStructure RefMarkBackWeb
        {
            get { return refMarkBackWeb; }
            set 
            { 
                if (refMarkBackWeb != value)
                {
                    refMarkBackWeb = value;
                    OnPropertyChanged();
                    OnPropertyChanged(nameof(RefMarkBackWebValue));
                }
            }
        }
        [XmlIgnore]
        public int RefMarkBackWebValue
        {
            get { return (int)refMarkBackWeb; }
            set 
            {
                if ((int)refMarkBackWeb != value)
                {
                    RefMarkBackWeb = (DstvReferenceStructure)System.Enum.ToObject(typeof(DstvReferenceStructure), value);
                }
            }
        }
        DstvReferenceStructure refOutlineWeb;
        public DstvReferenceStructure RefOutlineWeb
        {
            get { return refOutlineWeb; }
            set 
            { 
                if (refOutlineWeb != value)
                {
                    refOutlineWeb = value;
                    OnPropertyChanged();
                    // Outline settings follow the same pattern; only their constructor defaults
                    // differ from those of the mark settings.
                    OnPropertyChanged(nameof(RefOutlineWebValue));
                }
            }
        }
        [XmlIgnore]
        public int RefOutlineWebValue
        {
            get { return (int)refOutlineWeb; }
            set 
            {
                if ((int)refOutlineWeb != value)
                {
                    RefOutlineWeb = (DstvReferenceStructure)System.Enum.ToObject(typeof(DstvReferenceStructure), value);
                }
            }
        }
        DstvReferenceStructure refOutlineTop;
        public DstvReferenceStructure RefOutlineTop
        {
            get { return refOutlineTop; }
            set 
            { 
                if (refOutlineTop != value)
                {
                    refOutlineTop  = value;
                    OnPropertyChanged();
                    OnPropertyChanged(nameof(RefOutlineTopValue));
                }
            }
        }
        [XmlIgnore]
        public int RefOutlineTopValue
        {
            get { return (int)refOutlineTop; }
            set 
            {
                if ((int)refOutlineTop != value)
                {
                    RefOutlineTop = (DstvReferenceStructure)System.Enum.ToObject(typeof(DstvReferenceStructure), value);
                }
            }
        }
        DstvReferenceStructure refOutlineBottom;
        public DstvReferenceStructure RefOutlineBottom
        {
            get { return refOutlineBottom; }
            set 
            { 
                if (refOutlineBottom != value)
                {
                    refOutlineBottom = value;
                    OnPropertyChanged();
                    OnPropertyChanged(nameof(RefOutlineBottomValue));
                }
            }
        }
        [XmlIgnore]
        public int RefOutlineBottomValue
        {
            get { return (int)refOutlineBottom; }
            set 
            {
                if ((int)refOutlineBottom != value)
                {
                    RefOutlineBottom = (DstvReferenceStructure)System.Enum.ToObject(typeof(DstvReferenceStructure), value);
                }
            }
        }
        DstvReferenceStructure refOutlineBackWeb;
        public DstvReferenceStructure RefOutlineBackWeb
        {
            get { return refOutlineBackWeb; }
            set 
            { 
                if (refOutlineBackWeb != value)
                {
                    refOutlineBackWeb = value;
                    OnPropertyChanged();
                    OnPropertyChanged(nameof(RefOutlineBackWebValue));
                }
            }
        }
        [XmlIgnore]
        public int RefOutlineBackWebValue
        {
            get { return (int)refOutlineBackWeb; }
            set 
            {
                if ((int)refOutlineBackWeb != value)
                {
                    // This is the last of the eight int views; like the others, it forwards to its
                    // enum property so that notification stays in one place.
                    RefOutlineBackWeb = (DstvReferenceStructure)System.Enum.ToObject(typeof(DstvReferenceStructure), value);
                }
            }
        }
        
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create the object before it
        /// applies the stored values. Writing to the fields rather than the properties sets the
        /// defaults without raising any PropertyChanged event.
        /// </summary>
        public DstvReferenceExportOptions()
        {
            // Each assignment writes its own field, so their order has no effect. Mark settings
            // start as Refs and outline settings as Refu.
            refMarkWeb = DstvReferenceStructure.Refs;
            refMarkBackWeb = DstvReferenceStructure.Refs;
            refOutlineWeb = DstvReferenceStructure.Refu;
            refOutlineBackWeb = DstvReferenceStructure.Refu;
            refMarkBottom = DstvReferenceStructure.Refs;
            refOutlineBottom = DstvReferenceStructure.Refu;
            refMarkTop = DstvReferenceStructure.Refs;
            refOutlineTop = DstvReferenceStructure.Refu;
        }
    }
}
