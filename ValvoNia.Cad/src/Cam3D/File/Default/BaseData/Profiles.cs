/*
 * Defines XML-serializable dimension data for I, L, U and B section profiles as a small class tree
 * over _Profile. Each family base class holds the values its variants share, and each variant adds
 * its own. All values are plain double fields exposed through properties whose XmlElement names
 * equal the property names. Constructors write the section type and subtype into the inherited
 * type and subtype fields, so an object's class and its tags agree once construction finishes. The
 * XmlInclude lists let XmlSerializer write and read a variant where only the family base type is
 * declared.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
      /// <summary>
      /// A value declared as _I_Profile may be any of the three listed variants. The serializer
      /// marks which one with an xsi:type attribute and rebuilds that class when reading. A derived
      /// class not listed here cannot be serialized through this base type.
      /// </summary>
      [ObfuscationAttribute(Exclude = true, ApplyToMembers = true)]
    [Serializable]
    [XmlInclude(typeof(_I1_Profile))]
    [XmlInclude(typeof(_I2_Profile))]
    [XmlInclude(typeof(_I3_Profile))]
    public class _I_Profile : _Profile
    {
        /// <summary>
        /// No setter here has a default or a check. A value missing from the XML stays at 0, and
        /// any double, including a negative or NaN, is stored as given.
        /// </summary>
        private double a, e, h, b;
        [XmlElement("H")]
        public double H
        {
            get { return h; }
            set { this.h = value; }
        }
        [XmlElement("B")]
        public double B
        {
            get { return b; }
            set { this.b = value; }
        }
        [XmlElement("A")]
        public double A
        {
            get { return a; }
            set { this.a = value; }
        }
        [XmlElement("E")]
        public double E
        {
            get { return e; }
            set { this.e = value; }
        }

        public _I_Profile() : 
            base()
        {
            this.type = SectionType.I;
            this.subtype = SectionSubType.Unknown;
        }
    }
    [ObfuscationAttribute(Exclude = true, ApplyToMembers = true)]
    [Serializable]
    public class _I1_Profile : _I_Profile
    {
        private double r;
        [XmlElement("R")]
        public double R
        {
            get { return r; }
            set { this.r = value; }
        }

        /// <summary>
        /// Runs after the base constructor, so I1 overwrites the Unknown subtype set there. The
        /// repeated type assignment writes the same value again.
        /// </summary>
        public _I1_Profile() : 
            base()
        {
            this.type = SectionType.I;
            this.subtype = SectionSubType.I1;
        }
    }
    [ObfuscationAttribute(Exclude = true, ApplyToMembers = true)]
    [Serializable]
    public class _I2_Profile : _I_Profile
    {
        /// <summary>
        /// R is declared again here rather than inherited, because _I1_Profile and _I2_Profile
        /// share no class below _I_Profile. Each keeps its own field under the same element name R.
        /// </summary>
        private double r, r1, prc;
        [XmlElement("R")]
        public double R
        {
            get { return r; }
            set { this.r = value; }
        }
        [XmlElement("R1")]
        public double R1
        {
            get { return r1; }
            set { this.r1 = value; }
        }
        [XmlElement("PRC")]
        public double PRC
        {
            get { return prc; }
            set { this.prc = value; }
        }

        public _I2_Profile() : 
            base()
        {
            this.type = SectionType.I;
            this.subtype = SectionSubType.I2;
        }
    }
    [ObfuscationAttribute(Exclude = true, ApplyToMembers = true)]
    [Serializable]
    public class _I3_Profile : _I_Profile
    {
        /// <summary>
        /// _I3_Profile has no R. E1, B1 and C1 are separate fields with no link to E, B or C, so
        /// setting one leaves the other unchanged.
        /// </summary>
        private double c, e1, b1, c1, prc, prc1;
        [XmlElement("C")]
        public double C
        {
            get { return c; }
            set { this.c = value; }
        }
        [XmlElement("E1")]
        public double E1
        {
            get { return e1; }
            set { this.e1 = value; }
        }
        [XmlElement("B1")]
        public double B1
        {
            get { return b1; }
            set { this.b1 = value; }
        }
        [XmlElement("C1")]
        public double C1
        {
            get { return c1; }
            set { this.c1 = value; }
        }
        [XmlElement("PRC")]
        public double PRC
        {
            get { return prc; }
            set { this.prc = value; }
        }
        [XmlElement("PRC1")]
        public double PRC1
        {
            get { return prc1; }
            set { this.prc1 = value; }
        }

        public _I3_Profile() : 
            base()
        {
            this.type = SectionType.I;
            this.subtype = SectionSubType.I3;
        }
    }
    /// <summary>
    /// Only two variants are listed. A serialized L profile is therefore this base class,
    /// _L1_Profile or _L2_Profile.
    /// </summary>
    [ObfuscationAttribute(Exclude = true, ApplyToMembers = true)]
    [Serializable]
    [XmlInclude(typeof(_L1_Profile))]
    [XmlInclude(typeof(_L2_Profile))]
    public class _L_Profile : _Profile
    {
        private double a, h, b;
        [XmlElement("H")]
        public double H
        {
            get { return h; }
            set { this.h = value; }
        }
        [XmlElement("B")]
        public double B
        {
            get { return b; }
            set { this.b = value; }
        }
        [XmlElement("A")]
        public double A
        {
            get { return a; }
            set { this.a = value; }
        }

        public _L_Profile() : 
            base()
        {
            this.type = SectionType.L;
            this.subtype = SectionSubType.Unknown;
        }
    }
    [ObfuscationAttribute(Exclude = true, ApplyToMembers = true)]
    [Serializable]
    public class _L1_Profile : _L_Profile
    {
        /// <summary>
        /// R, R1 and R2 are three independent values, each written as its own element. Nothing
        /// keeps them in any order or relation.
        /// </summary>
        private double r, r1, r2;
        [XmlElement("R")]
        public double R
        {
            get { return r; }
            set { this.r = value; }
        }
        [XmlElement("R1")]
        public double R1
        {
            get { return r1; }
            set { this.r1 = value; }
        }
        [XmlElement("R2")]
        public double R2
        {
            get { return r2; }
            set { this.r2 = value; }
        }

        /// <summary>
        /// The base constructor first sets Unknown, then this body replaces it with L1. Whether the
        /// object is built directly or by the serializer, the final subtype is L1.
        /// </summary>
        public _L1_Profile() : 
            base()
        {
            this.type = SectionType.L;
            this.subtype = SectionSubType.L1;
        }
    }
    [ObfuscationAttribute(Exclude = true, ApplyToMembers = true)]
    [Serializable]
    public class _L2_Profile : _L_Profile
    {
        private double r;
        [XmlElement("R")]
        public double R
        {
            get { return r; }
            set { this.r = value; }
        }

        public _L2_Profile() : 
            base()
        {
            this.type = SectionType.L;
            this.subtype = SectionSubType.L2;
        }
    }
    [ObfuscationAttribute(Exclude = true, ApplyToMembers = true)]
    [Serializable]
    [XmlInclude(typeof(_U1_Profile))]
    [XmlInclude(typeof(_U2_Profile))]
    [XmlInclude(typeof(_U3_Profile))]
    public class _U_Profile : _Profile
    {
        private double a, e, h, b;
        [XmlElement("H")]
        public double H
        {
            get { return h; }
            set { this.h = value; }
        }
        [XmlElement("B")]
        public double B
        {
            get { return b; }
            set { this.b = value; }
        }
        [XmlElement("A")]
        public double A
        {
            get { return a; }
            set { this.a = value; }
        }
        [XmlElement("E")]
        public double E
        {
            get { return e; }
            set { this.e = value; }
        }

        public _U_Profile() : 
            base()
        {
            this.type = SectionType.U;
            this.subtype = SectionSubType.Unknown;
        }
    }
    [ObfuscationAttribute(Exclude = true, ApplyToMembers = true)]
    [Serializable]
    public class _U1_Profile : _U_Profile
    {
        private double r;
        [XmlElement("R")]
        public double R
        {
            get { return r; }
            set { this.r = value; }
        }

        public _U1_Profile() : 
            base()
        {
            this.type = SectionType.U;
            this.subtype = SectionSubType.U1;
        }
    }
    [ObfuscationAttribute(Exclude = true, ApplyToMembers = true)]
    [Serializable]
    public class _U2_Profile : _U_Profile
    {
        /// <summary>
        /// Same three members as _I2_Profile, but held in a separate class tree, so code that
        /// handles one cannot take the other as the same type.
        /// </summary>
        private double r, r1, prc;
        [XmlElement("R")]
        public double R
        {
            get { return r; }
            set { this.r = value; }
        }
        [XmlElement("R1")]
        public double R1
        {
            get { return r1; }
            set { this.r1 = value; }
        }
        [XmlElement("PRC")]
        public double PRC
        {
            get { return prc; }
            set { this.prc = value; }
        }

        public _U2_Profile() : 
            base()
        {
            this.type = SectionType.U;
            this.subtype = SectionSubType.U2;
        }
    }
    /// <summary>
    /// Its members match _U1_Profile exactly. Apart from the class itself, only the U3 subtype set
    /// in the constructor tells them apart after deserialization.
    /// </summary>
    [ObfuscationAttribute(Exclude = true, ApplyToMembers = true)]
    [Serializable]
    public class _U3_Profile : _U_Profile
    {
        private double r;
        [XmlElement("R")]
        public double R
        {
            get { return r; }
            set { this.r = value; }
        }

        public _U3_Profile() : 
            base()
        {
            this.type = SectionType.U;
            this.subtype = SectionSubType.U3;
        }
    }
    /// <summary>
    /// _B_Profile has no variants and no XmlInclude list.
    /// </summary>
    [ObfuscationAttribute(Exclude = true, ApplyToMembers = true)]
    [Serializable]
    public class _B_Profile : _Profile
    {
        private double h, a;
        [XmlElement("A")]
        public double A
        {
            get { return a; }
            set { this.a = value; }
        }
        [XmlElement("H")]
        public double H
        {
            get { return h; }
            set { this.h = value; }
        }

        /// <summary>
        /// Tags the subtype as Default rather than Unknown. It is the only profile here whose
        /// subtype is fixed in the class itself without a derived class.
        /// </summary>
        public _B_Profile() : 
            base()
        {
            this.type = SectionType.B;
            this.subtype = SectionSubType.Default;
        }
    }
}
