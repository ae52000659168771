/*
 * Pairs a Langue value with a link string, both written by XmlSerializer as attributes of one
 * element. XmlSerializer builds the object with the parameterless constructor when reading, and
 * then fills the fields through the setters.
 */
using System;
using ValvoNia.Base.Enums;
using System.Xml.Serialization;

namespace ElnoRa.SpInfo
{
    [Serializable]
    public class SpInfoLanguageImage
    {
        /// <summary>
        /// Defaults to Langue.FRANCAIS when the attribute is absent from saved XML.
        /// </summary>
        private Langue laguage = Langue.FRANCAIS;

        [XmlAttribute]
        public Langue Laguage
        {
            get { return laguage; }
            set { laguage = value; }
        }

        private string link;

        [XmlAttribute]
        public string Link
        {
            get { return link; }
            set { link = value; }
        }

        public SpInfoLanguageImage()
        {
        }

        /// <summary>
        /// Assigns the fields directly, bypassing the property setters.
        /// </summary>
        public SpInfoLanguageImage(Langue laguage, String link)
        {
            this.laguage = laguage;
            this.link = link;
        }
    }
}
