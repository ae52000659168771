/*
 * Serializable record tying one nesting to a part and its surrounding records through integer ids
 * for nesting, project, drawing, assembly, part, phase and job, plus a quantity and a guid string.
 * Every id is written as an XML attribute, and Quantity and Guid are written as child elements.
 * The class is a flat data holder: properties store and return their fields with no validation,
 * lookup or cross-check between ids, so consistency between them depends on whoever fills the
 * record.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.Optimizing
{
    [Serializable]
    public class _NestingPart
    {
        // Fields
        private int id;
        private int nestingId;
        private int projectId;
        private int drawingId;
        private int assemblyId;
        private int partId;
        private int phaseId;
        private int jobId;
        private int quantity;
        private string guid;


        // Constructors
        public _NestingPart()
        {
            // All eight identifiers start at -1, and these values stay whenever the XML lacks the
            // matching attribute.
            this.id = -1;
            this.nestingId = -1;
            this.projectId = -1;
            this.drawingId = -1;
            this.assemblyId = -1;
            this.partId = -1;
            this.phaseId = -1;
            this.jobId = -1;
            // Quantity starts at 0 here, unlike the 1 used by _CuttingNesting and _NestingItem.
            this.quantity = 0;
            // guid starts empty rather than null, so a Guid element is still written; it is an
            // ordinary string, and nothing here parses or checks its format.
            this.guid = string.Empty;
        }


        // Properties
        [XmlAttribute("id")]
        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        [XmlAttribute("nestingId")]
        public int NestingId
        {
            get
            {
                return this.nestingId;
            }
            set
            {
                this.nestingId = value;
            }
        }

        [XmlAttribute("projectId")]
        public int ProjectId
        {
            get
            {
                return this.projectId;
            }
            set
            {
                this.projectId = value;
            }
        }

        [XmlAttribute("drawingId")]
        public int DrawingId
        {
            get
            {
                return this.drawingId;
            }
            set
            {
                this.drawingId = value;
            }
        }

        [XmlAttribute("assemblyId")]
        public int AssemblyId
        {
            get
            {
                return this.assemblyId;
            }
            set
            {
                this.assemblyId = value;
            }
        }

        [XmlAttribute("partId")]
        public int PartId
        {
            get
            {
                return this.partId;
            }
            set
            {
                this.partId = value;
            }
        }

        [XmlAttribute("phaseId")]
        public int PhaseId
        {
            get
            {
                return this.phaseId;
            }
            set
            {
                this.phaseId = value;
            }
        }

        [XmlAttribute("jobId")]
        public int JobId
        {
            get
            {
                return this.jobId;
            }
            set
            {
                this.jobId = value;
            }
        }


        [XmlElement("Quantity")]
        public int Quantity
        {
            get
            {
                return this.quantity;
            }
            set
            {
                this.quantity = value;
            }
        }

        [XmlElement("Guid")]
        public string Guid
        {
            get
            {
                return this.guid;
            }
            set
            {
                this.guid = value;
            }
        }


    }
}
