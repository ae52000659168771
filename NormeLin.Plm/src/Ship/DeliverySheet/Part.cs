/*
 * Describes a part as a ProjectItem with its profile, length, width, unit count, manual group,
 * weight, surface, optional category, stock and profile group. XmlSerializer writes these in Order
 * 0 to 9, after the inherited members. Only Category is optional by way of a Specified flag.
 */
using System;
using System.Xml.Serialization;
using Jalvavel.Fnc;

namespace NormeLin.Plm.Ship.DeliverySheet
{
    [Serializable]
    [XmlRoot("Part")]
    [System.Diagnostics.DebuggerDisplay("Id={Id}, Name={Name}")]
    public class Part : ProjectItem
    {
        /// <summary>
        /// Profile is a reference, so when it is null XmlSerializer omits the Profile element;
        /// ProfileGroup behaves the same way.
        /// </summary>
        [XmlElement("Profile", Order = 0)]
        public Profile Profile
        {
            get { return _profile; }
            set { _profile = value; }
        }

        [XmlElement("Length", Order = 1)]
        public double Length
        {
            get { return _length; }
            set { _length = value; }
        }

        [XmlElement("Width", Order = 2)]
        public double Width
        {
            get { return _width; }
            set { _width = value; }
        }

        [XmlElement("Unity", Order = 3)]
        public int Unity
        {
            get { return _unity; }
            set { _unity = value; }
        }

        [XmlElement("ManualGroup", Order = 4)]
        public int ManualGroup
        {
            get { return _manualGroup; }
            set { _manualGroup = value; }
        }

        [XmlElement("Weight", Order = 5)]
        public double Weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

        [XmlElement("Surface", Order = 6)]
        public double Surface
        {
            get { return _surface; }
            set { _surface = value; }
        }

        [XmlElement("Category", Order = 7)]
        public int? Category
        {
            get { return _category; }
            set { _category = value; }
        }
        /// <summary>
        /// XmlSerializer writes Category only when this flag is true. Length, Width, Unity,
        /// ManualGroup, Weight, Surface and Stock have no flag, so they are always written, as 0
        /// when never assigned.
        /// </summary>
        [XmlIgnore]
        public bool CategorySpecified => Category.HasValue;

        [XmlElement("Stock", Order = 8)]
        public int Stock
        {
            get { return _stock; }
            set { _stock = value; }
        }

        [XmlElement("ProfileGroup", Order = 9)]
        public ProfileGroup ProfileGroup
        {
            get { return _profileGroup; }
            set { _profileGroup = value; }
        }

        #region Private Vars

        /// <summary>
        /// Runtime serialization through [Serializable] reads and writes these fields directly,
        /// without going through the property setters.
        /// </summary>
        private Profile _profile;
        private double _length;
        private double _width;
        private int _unity;
        private int _manualGroup;
        private double _weight;
        private double _surface;
        private int? _category;
        private int _stock;
        private ProfileGroup _profileGroup;

        #endregion
    }
}
