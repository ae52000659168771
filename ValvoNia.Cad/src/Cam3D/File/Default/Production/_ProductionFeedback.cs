/*
 * Serializable XML form of one production feedback record. The four ids are written as attributes
 * of the ProductionFeedback element, while quantity, feedback type and the two timestamps are
 * child elements. The constructor gives every field a default value. XmlSerializer overwrites a
 * default only when the matching attribute or element is present in the input.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.Production
{
    [Serializable]
    public class _ProductionFeedback
    {
        int id;
        [XmlAttribute("id")]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        int drawingId;
        [XmlAttribute("drawingId")]
        public int DrawingId
        {
            get { return this.drawingId; }
            set { this.drawingId = value; }
        }

        int assemblyId;
        [XmlAttribute("assemblyId")]
        public int AssemblyId
        {
            get { return this.assemblyId; }
            set { this.assemblyId = value; }
        }

        int partId;
        [XmlAttribute("partId")]
        public int PartId
        {
            get { return this.partId; }
            set { this.partId = value; }
        }

        int quantity;
        [XmlElement("Quantity")]
        public int Quantity
        {
            get { return this.quantity; }
            set { this.quantity = value; }
        }

        int feedbackTypeId;
        [XmlElement("FeedbackTypeId")]
        public int FeedbackTypeId
        {
            get { return this.feedbackTypeId; }
            set { this.feedbackTypeId = value; }
        }

        DateTime startDateTime;
        [XmlElement("StartDateTime")]
        public DateTime StartDateTime
        {
            get { return this.startDateTime; }
            set { this.startDateTime = value; }
        }

        DateTime endDateTime;
        [XmlElement("EndDateTime")]
        public DateTime EndDateTime
        {
            get { return this.endDateTime; }
            set { this.endDateTime = value; }
        }

        public _ProductionFeedback()
        {
            // An id attribute missing from the XML therefore reads back as -1 instead of the int
            // default of 0.
            this.id = -1;
            this.drawingId = -1;
            this.assemblyId = -1;
            this.partId = -1;
            this.quantity = 0;
            this.feedbackTypeId = -1;
            // DateTime.MinValue is also the default value of DateTime, so a missing StartDateTime
            // or EndDateTime element yields that value.
            this.startDateTime = DateTime.MinValue;
            this.endDateTime = DateTime.MinValue;
        }
    }
}
