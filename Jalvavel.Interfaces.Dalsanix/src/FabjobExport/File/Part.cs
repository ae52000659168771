/*
 * Holds one exported part row together with the assembly it belongs to, and is shaped for
 * XmlSerializer, with each serialized member tied to a fixed element name and position. Text
 * members turn null into an empty string, so reading one after any assignment never yields null.
 * Numeric measures are kept as doubles but reach the serializer through string properties that
 * format and parse with Fabjob.Culture. Matching XmlIgnore double properties give code direct
 * access to the same backing fields. The list of production steps written under "Gamme" is created
 * on first read.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Dalsanix.FabjobExport.File
{
    /// <summary>
    /// The root name applies only when a Part is serialized on its own; when it sits inside another
    /// serialized type, the element name of the containing member is used instead.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "Repere")]
    public class Part
    {
        /// <summary>
        /// Starts as empty rather than null, so an object that was never assigned still writes this
        /// element, as an empty element, instead of XmlSerializer leaving it out.
        /// </summary>
        private string projectName = string.Empty;
        /// <summary>
        /// Order runs from 0 to 21 across the serialized members, and XmlSerializer rejects a type
        /// where some serialized members carry Order and others do not, so any new serialized
        /// member needs its own Order while XmlIgnore members need none.
        /// </summary>
        [XmlElement(ElementName = "Affaire", Order = 0)]
        public string ProjectName
        {
            get { return projectName; }
            set
            {
                // Null is stored as empty so the element still appears on output; every text
                // property in this class repeats this pattern.
                if (value == null)
                {
                    projectName = string.Empty;
                    return;
                }

                projectName = value;
            }
        }

        private string drawingName = string.Empty;
        [XmlElement(ElementName = "Plan", Order = 1)]
        public string DrawingName
        {
            get { return drawingName; }
            set
            {
                if (value == null)
                {
                    drawingName = string.Empty;
                    return;
                }

                drawingName = value;
            }
        }

        private string assemblyName = string.Empty;
        [XmlElement(ElementName = "Assemblage", Order = 2)]
        public string AssemblyName
        {
            get { return assemblyName; }
            set
            {
                if (value == null)
                {
                    assemblyName = string.Empty;
                    return;
                }

                assemblyName = value;
            }
        }

        private string assemblyDescription = string.Empty;
        [XmlElement(ElementName = "NomAss", Order = 3)]
        public string AssemblyDescription
        {
            get { return assemblyDescription; }
            set
            {
                if (value == null)
                {
                    assemblyDescription = string.Empty;
                    return;
                }

                assemblyDescription = value;
            }
        }

        /// <summary>
        /// Integer quantities have no string wrapper, so XmlSerializer writes and reads them in its
        /// own invariant form rather than through Fabjob.Culture.
        /// </summary>
        private int assemblyQuantity = 0;
        [XmlElement(ElementName = "Qteass", Order = 4)]
        public int AssemblyQuantity { get => assemblyQuantity; set => assemblyQuantity = value; }

        /// <summary>
        /// Only the string property below is serialized; AssemblyWeight further down reads and
        /// writes this same field, so a value set through either one is seen by the other.
        /// </summary>
        private double assemblyWeight = 0.0;
        [XmlElement(ElementName = "Poidsass", Order = 5)]
        public string AssemblyWeightString
        {
            // The "{0}" pattern gives the default double formatting of Fabjob.Culture, so the
            // decimal separator that is written follows that culture; for example 12.5 becomes
            // "12,5" under a culture that uses a comma.
            get { return string.Format(Fabjob.Culture, "{0}", assemblyWeight); }
            set
            {
                double d = 0;
                // NumberStyles.Number accepts surrounding whitespace, a leading or trailing sign,
                // a decimal point and group separators as Fabjob.Culture defines them, but no
                // exponent, so "1e3" fails here, and a null string fails too.
                if (double.TryParse(value, System.Globalization.NumberStyles.Number, Fabjob.Culture, out d))
                {
                    assemblyWeight = d;
                    return;
                }

                // Text that fails to parse, including null or an empty element, becomes 0 rather
                // than throwing, so after reading, a zero may stand for either an explicit 0 or
                // unreadable text.
                assemblyWeight = 0;
            }
        }

        /// <summary>
        /// Uses the same string-over-double scheme as the assembly weight, and AssemblyArea shares
        /// this field.
        /// </summary>
        private double assemblyArea = 0.0;
        [XmlElement(ElementName = "Surfass", Order = 6)]
        public string AssemblyAreaString
        {
            get { return string.Format(Fabjob.Culture, "{0}", assemblyArea); }
            set
            {
                double d = 0;
                if (double.TryParse(value, System.Globalization.NumberStyles.Number, Fabjob.Culture, out d))
                {
                    assemblyArea = d;
                    return;
                }

                assemblyArea = 0;
            }
        }

        private string partName = string.Empty;
        [XmlElement(ElementName = "Piece", Order = 7)]
        public string PartName
        {
            get { return partName; }
            set
            {
                if (value == null)
                {
                    partName = string.Empty;
                    return;
                }

                partName = value;
            }
        }

        private string partDescription = string.Empty;
        [XmlElement(ElementName = "Nompiece", Order = 8)]
        public string PartDescription
        {
            get { return partDescription; }
            set
            {
                if (value == null)
                {
                    partDescription = string.Empty;
                    return;
                }

                partDescription = value;
            }
        }

        private int partQuantity = 0;
        [XmlElement(ElementName = "Qty", Order = 9)]
        public int PartQuantity { get => partQuantity; set => partQuantity = value; }

        /// <summary>
        /// A part counts as FinishedPart until it is set otherwise, and it keeps that value when
        /// the input has no "Finie" element.
        /// </summary>
        private PartState partState = PartState.FinishedPart;
        [XmlElement(ElementName = "Finie", Order = 10)]
        public PartState PartState { get => partState; set => partState = value; }

        private string partProfileName = string.Empty;
        [XmlElement(ElementName = "Profilpiece", Order = 11)]
        public string PartProfileName
        {
            get { return partProfileName; }
            set
            {
                if (value == null)
                {
                    partProfileName = string.Empty;
                    return;
                }

                partProfileName = value;
            }
        }

        private string partMaterialName = string.Empty;
        [XmlElement(ElementName = "Nuancepiece", Order = 12)]
        public string PartMaterialName
        {
            get { return partMaterialName; }
            set
            {
                if (value == null)
                {
                    partMaterialName = string.Empty;
                    return;
                }

                partMaterialName = value;
            }
        }

        private string partPaintingName = string.Empty;
        [XmlElement(ElementName = "Finitionpiece", Order = 13)]
        public string PartPaintingName
        {
            get { return partPaintingName; }
            set
            {
                if (value == null)
                {
                    partPaintingName = string.Empty;
                    return;
                }

                partPaintingName = value;
            }
        }

        private string partTreatmentName = string.Empty;
        [XmlElement(ElementName = "Traitementpiece", Order = 14)]
        public string PartTreatmentName
        {
            get { return partTreatmentName; }
            set
            {
                if (value == null)
                {
                    partTreatmentName = string.Empty;
                    return;
                }

                partTreatmentName = value;
            }
        }

        /// <summary>
        /// Length, part weight, part area and both dimensions below follow the same scheme:
        /// formatted with the culture on write, parsed with a fallback to 0 on read, and shared
        /// with a matching XmlIgnore double property.
        /// </summary>
        private double partLength = 0.0;
        [XmlElement(ElementName = "Longueurpiece", Order = 15)]
        public string PartLengthString
        {
            get { return string.Format(Fabjob.Culture, "{0}", partLength); }
            set
            {
                double d = 0;
                if (double.TryParse(value, System.Globalization.NumberStyles.Number, Fabjob.Culture, out d))
                {
                    partLength = d;
                    return;
                }

                partLength = 0;
            }
        }

        private string partCommentary = string.Empty;
        [XmlElement(ElementName = "Commentaire", Order = 16)]
        public string PartCommentary
        {
            get { return partCommentary; }
            set
            {
                if (value == null)
                {
                    partCommentary = string.Empty;
                    return;
                }

                partCommentary = value;
            }
        }

        private double partWeight = 0.0;
        [XmlElement(ElementName = "Poids", Order = 17)]
        public string PartWeightString
        {
            get { return string.Format(Fabjob.Culture, "{0}", partWeight); }
            set
            {
                double d = 0;
                if (double.TryParse(value, System.Globalization.NumberStyles.Number, Fabjob.Culture, out d))
                {
                    partWeight = d;
                    return;
                }

                partWeight = 0;
            }
        }

        private double partArea = 0.0;
        [XmlElement(ElementName = "Surf", Order = 18)]
        public string PartAreaString
        {
            get { return string.Format(Fabjob.Culture, "{0}", partArea); }
            set
            {
                double d = 0;
                if (double.TryParse(value, System.Globalization.NumberStyles.Number, Fabjob.Culture, out d))
                {
                    partArea = d;
                    return;
                }

                partArea = 0;
            }
        }

        private double partDim1 = 0.0;
        [XmlElement(ElementName = "DIM1", Order = 19)]
        public string PartDim1String
        {
            get { return string.Format(Fabjob.Culture, "{0}", partDim1); }
            set
            {
                double d = 0;
                if (double.TryParse(value, System.Globalization.NumberStyles.Number, Fabjob.Culture, out d))
                {
                    partDim1 = d;
                    return;
                }

                partDim1 = 0;
            }
        }

        private double partDim2 = 0.0;
        [XmlElement(ElementName = "DIM2", Order = 20)]
        public string PartDim2String
        {
            get { return string.Format(Fabjob.Culture, "{0}", partDim2); }
            set
            {
                double d = 0;
                if (double.TryParse(value, System.Globalization.NumberStyles.Number, Fabjob.Culture, out d))
                {
                    partDim2 = d;
                    return;
                }

                partDim2 = 0;
            }
        }


        private List<ProductionWorkflowEntity> productionWorkflow;
        /// <summary>
        /// XmlElement on a list writes each entry as its own "Gamme" element directly inside the
        /// part, with no wrapping element, and an empty list writes none.
        /// </summary>
        [XmlElement(ElementName = "Gamme", Order = 21)]
        public List<ProductionWorkflowEntity> ProductionWorkflow
        {
            get
            {
                // Creating the list on read lets callers add steps at once without a null check.
                if (productionWorkflow == null)
                {
                    productionWorkflow = new List<ProductionWorkflowEntity>();
                }
                return productionWorkflow;
            }
            set
            {
                // Whatever is given is stored, including null; if null is assigned, the next read
                // hands out a fresh empty list.
                productionWorkflow = value;
            }
        }


        /// <summary>
        /// These XmlIgnore properties are the numeric side of the string properties above and are
        /// kept out of the XML, so each measure appears only once in the output.
        /// </summary>
        [XmlIgnore]
        public double AssemblyWeight { get => assemblyWeight; set => assemblyWeight = value; }

        [XmlIgnore]
        public double AssemblyArea { get => assemblyArea; set => assemblyArea = value; }

        [XmlIgnore]
        public double PartLength { get => partLength; set => partLength = value; }

        [XmlIgnore]
        public double PartWeight { get => partWeight; set => partWeight = value; }

        [XmlIgnore]
        public double PartArea { get => partArea; set => partArea = value; }

        [XmlIgnore]
        public double PartDim1 { get => partDim1; set => partDim1 = value; }

        [XmlIgnore]
        public double PartDim2 { get => partDim2; set => partDim2 = value; }
    }
}
