/*
 * Serializable header of one nesting run: identifiers, a cutting sheet number, a type, a status
 * and a reference string, each exposed through a plain property with no checks. Nothing in it
 * points at the cutting nestings or parts; those records carry their own nestingId integers
 * instead.
 */
using ValvoNia.Base.Enums;
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.Optimizing
{
    [Serializable]
    public class _Nesting
    {
        // Fields
        private int id;
        private int fabricationJobId;
        private int cuttingSheet;
        private NestingType type;
        private DrawingStatus status;
        private string reference;


        // Constructors
        public _Nesting()
        {
            // Id and fabricationJobId start at -1 and cuttingSheet at 0, and these defaults stay
            // when deserialized XML omits the matching attribute or element.
            this.id = -1;
            this.fabricationJobId = -1;
            this.cuttingSheet = 0;
            // New runs are section (bar) nestings with the Creation status.
            this.type = NestingType.Section;
            this.status = DrawingStatus.Creation;
            // Starting empty instead of null keeps a Reference element in the output, because
            // XmlSerializer leaves out null strings.
            this.reference = string.Empty;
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

        [XmlAttribute("fabricationJobId")]
        public int FabricationJobId
        {
            get
            {
                return this.fabricationJobId;
            }
            set
            {
                this.fabricationJobId = value;
            }
        }

        [XmlElement("CuttingSheet")]
        public int CuttingSheet
        {
            get
            {
                return this.cuttingSheet;
            }
            set
            {
                this.cuttingSheet = value;
            }
        }

        [XmlElement("Type")]
        public NestingType Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        [XmlElement("Status")]
        public DrawingStatus Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }

        [XmlElement("Reference")]
        public string Reference
        {
            get
            {
                return this.reference;
            }
            set
            {
                this.reference = value;
            }
        }


    }
}
