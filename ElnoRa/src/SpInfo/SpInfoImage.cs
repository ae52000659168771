/*
 * Describes one stored image for XML: its Guid as the Name attribute, a large flag, optional
 * minimum and maximum dates, and its per-language entries. The ShouldSerialize methods follow the
 * XmlSerializer convention, so false and null values are left out of the output and come back as
 * defaults when read.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElnoRa.SpInfo
{
    [Serializable]
    public class SpInfoImage
    {
        System.Guid guid = Guid.Empty;
        bool isLarge;
        DateTime? dateMin;
        DateTime? dateMax;

        /// <summary>
        /// This stays null after the parameterless constructor; only the Guid constructor creates
        /// the list.
        /// </summary>
        List<SpInfoLanguageImage> languageImage;

        [XmlAttribute("Name")]
        public Guid Guid
        {
            get => guid;
            set
            {
                guid = value;
            }
        }

        [XmlElement]
        public bool IsLarge
        {
            get => isLarge;
            set
            {
                isLarge = value;
            }
        }
        [XmlElement(Type = typeof(XmlDateTime))]
        public DateTime? DateMin
        {
            get => dateMin;
            set
            {
                dateMin = value;
            }
        }
        [XmlElement(Type = typeof(XmlDateTime))]
        public DateTime? DateMax
        {
            get => dateMax;
            set
            {
                dateMax = value;
            }
        }

        public List<SpInfoLanguageImage> LanguageImage { get => languageImage; set => languageImage = value; }

        /// <summary>
        /// XmlSerializer needs this constructor, which it uses to create the object before filling
        /// its properties.
        /// </summary>
        public SpInfoImage()
        {

        }
        public SpInfoImage(Guid guid)
        {
            this.guid = guid;

            languageImage = new List<SpInfoLanguageImage>();
        }

        /// <summary>
        /// A false flag is omitted, and it reads back as the default false.
        /// </summary>
        public bool ShouldSerializeIsLarge()
        {
            return isLarge;
        }

        /// <summary>
        /// A null date returns false, so no DateMin element is written.
        /// </summary>
        public bool ShouldSerializeDateMin()
        {
            if (this.DateMin != null)
            {

                var dateMin = DateMin;

                return dateMin.Value.Year > 0 ||
                    dateMin.Value.Month > 0 ||
                    dateMin.Value.Day > 0 ||
                    dateMin.Value.Hour > 0 ||
                    dateMin.Value.Minute > 0 ||
                    dateMin.Value.Second > 0 ||
                    dateMin.Value.Millisecond > 0;
            }
            return false;
        }
        /// <summary>
        /// DateMax follows the same rule as DateMin.
        /// </summary>
        public bool ShouldSerializeDateMax()
        {
            if (this.DateMax != null)
            {

                var dateMax = this.DateMax;
                return dateMax.Value.Year > 0 ||
                        dateMax.Value.Month > 0 ||
                        dateMax.Value.Day > 0 ||
                        dateMax.Value.Hour > 0 ||
                        dateMax.Value.Minute > 0 ||
                        dateMax.Value.Second > 0 ||
                        dateMax.Value.Millisecond > 0;
            }

            return false;
        }
    }
}
