/*
 * Defines the fields shared by the profile kinds as an abstract base: id, name, section type and
 * subtype, description, unit and a section value. XmlSerializer handles it through the derived
 * types listed in its XmlInclude attributes. Type and SubType accept only the value they already
 * hold, and any other value throws. After construction, only code writing the protected fields can
 * change them.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.BaseData
{
    /// <summary>
    /// Each XmlInclude names a derived type the serializer may meet where a _Profile is declared,
    /// such as the items of _BaseData.Profiles. An object or element of an unlisted type cannot be
    /// written or read.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(_I_Profile))]
    [XmlInclude(typeof(_L_Profile))]
    [XmlInclude(typeof(_U_Profile))]
    [XmlInclude(typeof(_B_Profile))]
    [XmlInclude(typeof(_Plate_Profile))]
    [XmlInclude(typeof(_Plate1_Profile))]
    [XmlInclude(typeof(_Plate2_Profile))]
    [XmlInclude(typeof(_M_Profile))]
    [XmlInclude(typeof(_RO_Profile))]
    [XmlInclude(typeof(_RU_Profile))]
    [XmlInclude(typeof(_T_Profile))]
    [XmlInclude(typeof(_W_Profile))]
    [XmlInclude(typeof(_Z_Profile))]
    [XmlInclude(typeof(_C_Profile))]
    [XmlInclude(typeof(_BF_Profile))]
    [XmlInclude(typeof(_FB_Profile))]
    [XmlInclude(typeof(_HB_Profile))]
    [XmlInclude(typeof(_Custom_Profile))]
    [XmlInclude(typeof(_Unknown_Profile))]
    public abstract class _Profile
    {
        protected int id;
        protected String name;
        protected SectionType type;
        protected SectionSubType subtype;
        protected String description;
        protected Base.Enums.Unite unit;
        protected double section;

        [XmlAttribute("id")]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [XmlAttribute("name")]
        public String Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        [XmlElement("Type")]
        public SectionType Type
        {
            get { return this.type; }
            set
            {
                // Equal values pass, so the serializer can write back a Type element that matches
                // the current value. A differing Type element in the XML throws ArgumentException
                // during reading.
                if (this.type != value)
                    throw new ArgumentException("Sections of different types are no threatened !");
                this.type = value;
            }
        }

        [XmlElement("SubType")]
        public SectionSubType SubType
        {
            get { return this.subtype; }
            set
            {
                if (this.subtype != value)
                    throw new ArgumentException("Sections of different subtypes are no threatened !");
                this.subtype = value;
            }
        }
        
        [XmlElement("Description")]
        public String Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        [XmlElement("Unit")]
        public Base.Enums.Unite Unit
        {
            get { return this.unit; }
            set { this.unit = value; }
        }

        [XmlElement("Section")]
        public double Section
        {
            get { return this.section; }
            set { this.section = value; }
        }
    
        public _Profile()
        {
            // Only id, name, type and subtype get defaults here. Description stays null, and unit
            // and section keep their types' default values until set.
            this.id = -1;
            this.name = String.Empty;
            this.type = SectionType.Unknown;
            this.subtype = SectionSubType.Unknown;
        }
}
}
