/*
 * Exposes a profile's ID and name, plus the dimensions of an attached PrfEntity, as XML attributes
 * of a Profile element. Each dimension getter reads FncProfile and returns "" or 0 when no entity
 * is attached. Each setter discards its value, so deserialization restores only PrfId and PrfName.
 * Matching Specified properties make XmlSerializer write a dimension only when an entity is
 * attached and the value is positive, or non-empty for CP. Height and Width repeat SA and SB
 * without that check.
 */
using Jalvavel.Fnc.Entity;
using System;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.ProductionTree.Serialization
{
    [XmlRoot("Profile")]
    [Serializable]
    public class Profile
    {
        private string prfId = "";
        private string prfName = "";
        private PrfEntity fncProfile;

        [XmlAttribute("ProfileID")]
        public string PrfId
        {
            get { return prfId; }
            set { prfId = value; }
        }

        [XmlAttribute("Name")]
        public string PrfName
        {
            get { return prfName; }
            set { prfName = value; }
        }

        [XmlAttribute("ProfileType")]
        public string CP
        {
            get { return fncProfile == null ? "" : fncProfile.CP; }
            // The empty setter lets XmlSerializer, which handles only public members it can both
            // read and write, include the property; incoming values are dropped.
            set { }
        }

        [XmlIgnore]
        public bool CPSpecified
        {
            get
            {
                // Example: with no entity attached this is false, and the ProfileType attribute is
                // left out instead of being written as "".
                return fncProfile != null && fncProfile.CP.Length > 0;
            }
        }

        [XmlAttribute("SA")]
        public double SA
        {
            get { return fncProfile == null ? 0 : fncProfile.SA; }
            set { }
        }

        [XmlIgnore]
        public bool SASpecified
        {
            get
            {
                // A zero or negative SA suppresses the attribute, so the XML cannot tell 0 from
                // absent; the same rule holds for every dimension below.
                return fncProfile != null && fncProfile.SA > 0;
            }
        }

        [XmlAttribute("SB")]
        public double SB
        {
            get { return fncProfile == null ? 0 : fncProfile.SB; }
            set { }
        }

        [XmlIgnore]
        public bool SBSpecified
        {
            get
            {
                return fncProfile != null && fncProfile.SB > 0;
            }
        }

        [XmlAttribute("TA")]
        public double TA
        {
            get { return fncProfile == null ? 0 : fncProfile.TA; }
            set { }
        }

        [XmlIgnore]
        public bool TASpecified
        {
            get
            {
                return fncProfile != null && fncProfile.TA > 0;
            }
        }

        [XmlAttribute("TB")]
        public double TB
        {
            get { return fncProfile == null ? 0 : fncProfile.TB; }
            set { }
        }

        [XmlIgnore]
        public bool TBSpecified
        {
            get
            {
                return fncProfile != null && fncProfile.TB > 0;
            }
        }

        [XmlAttribute("R")]
        public double R
        {
            get { return fncProfile == null ? 0 : fncProfile.R; }
            set { }
        }

        [XmlIgnore]
        public bool RSpecified
        {
            get
            {
                return fncProfile != null && fncProfile.R > 0;
            }
        }
        [XmlAttribute("SBA")]
        public double SBA
        {
            get { return fncProfile == null ? 0 : fncProfile.SBA; }
            set { }
        }

        [XmlIgnore]
        public bool SBASpecified
        {
            get
            {
                return fncProfile != null && fncProfile.SBA > 0;
            }
        }

        [XmlAttribute("SBB")]
        public double SBB
        {
            get { return fncProfile == null ? 0 : fncProfile.SBB; }
            set { }
        }

        [XmlIgnore]
        public bool SBBSpecified
        {
            get
            {
                return fncProfile != null && fncProfile.SBB > 0;
            }
        }

        [XmlAttribute("TBA")]
        public double TBA
        {
            get { return fncProfile == null ? 0 : fncProfile.TBA; }
            set { }
        }

        [XmlIgnore]
        public bool TBASpecified
        {
            get
            {
                return fncProfile != null && fncProfile.TBA > 0;
            }
        }
        [XmlAttribute("TBB")]
        public double TBB
        {
            get { return fncProfile == null ? 0 : fncProfile.TBB; }
            set { }
        }

        [XmlIgnore]
        public bool TBBSpecified
        {
            get
            {
                return fncProfile != null && fncProfile.TBB > 0;
            }
        }

        [XmlAttribute("SAB")]
        public double SAB
        {
            get { return fncProfile == null ? 0 : fncProfile.SAB; }
            set { }
        }

        [XmlIgnore]
        public bool SABSpecified
        {
            get
            {
                return fncProfile != null && fncProfile.SAB > 0;
            }
        }

        [XmlAttribute("Height")]
        public double Height
        {
            // Reads SA, as the SA property does, but with no HeightSpecified the attribute is
            // always written, as 0 when no entity is attached.
            get { return fncProfile == null ? 0 : fncProfile.SA; }
            set { }
        }
        [XmlAttribute("Width")]
        public double Width
        {
            // Mirrors SB with no Specified check, so Width is always present in the output.
            get { return fncProfile == null ? 0 : fncProfile.SB; }
            set { }
        }

        /// <summary>
        /// Not serialized; assigning it is the only way the dimension properties get values, so set
        /// it before serializing.
        /// </summary>
        [XmlIgnore]
        public PrfEntity FncProfile
        {
            get { return fncProfile; }
            set { fncProfile = value; }
        }
    }
}
