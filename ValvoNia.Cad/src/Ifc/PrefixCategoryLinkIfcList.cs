/*
 * Pairs a profile prefix string with a Profile_Category and is marked for serialization. For XML
 * the enum property is ignored, so the category is carried only by ProfileCategoryLetter as one
 * character. The getter and setter convert between the character and the enum's numeric value.
 */
using System;
using ValvoNia.Base.Enums;

namespace ValvoNia.Cad.Ifc
{
    /// <summary>
    /// Klasse zur Abbildung der rudimentären Infos, die für
    /// Ifc-Profile-Zuordnung und Abweichungen bei der ClassificationReference benötigt werden
    /// </summary>
    [Serializable]
    public class PrefixCategoryLinkIfcList
    {
        private string profilePrefix;
        /// <summary>
        /// z.B. IFBM ...
        /// </summary>
     
        public string ProfilePrefix { get => profilePrefix; set => profilePrefix = value; }
        /// <summary>
        /// Stays Null unless the constructor or one of the setters assigns a category.
        /// </summary>
        private Profile_Category profileCategory = Profile_Category.Null;
        /// <summary>
        /// z.B. 'd' für Deutschland
        /// </summary>
        [System.Xml.Serialization.XmlIgnore] 
        public Profile_Category ProfileCategory { get => profileCategory; set => profileCategory = value; }
      
        public string ProfileCategoryLetter
        {
            // The enum's numeric value becomes a character, so a category holding the value of 'd'
            // is written as "d".
            get => ((char)profileCategory).ToString();
            set
            {
                try
                {
                    // A null, empty or multi-character string cannot name a single letter, so the
                    // category falls back to Null.
                    if (value == null || value.Length != 1)
                    {
                        profileCategory = Profile_Category.Null;
                        return;
                    }

                    // The cast does not check the value against the defined members, so any single
                    // character is stored as its numeric value, e.g. "d" gives the value of 'd'.
                    profileCategory = (Profile_Category)value[0];
                }
                catch
                {
                    // If the conversion throws, the category is set to Null instead of passing the
                    // exception on.
                    profileCategory = Profile_Category.Null;
                }

            }
        }

        /// <summary>
        /// Gives the XML serializer a parameterless constructor; the fields keep their defaults
        /// until it sets the properties.
        /// </summary>
        public PrefixCategoryLinkIfcList()
        {

        }

        public PrefixCategoryLinkIfcList(string profilePrefix, Profile_Category profileCategory)
        {
            this.profilePrefix = profilePrefix;
            this.profileCategory = profileCategory;
        }
  
 
    }
}
