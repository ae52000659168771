/*
 * Reads an assembly record (line id M) from a Kiss file line into eleven text fields, then in
 * Check validates those fields and converts the numeric ones to int and double values. Every
 * problem is reported through the owning file's SetInvalidFile, so Check does not stop at the
 * first error and never throws for bad field content. Check also links the record to the lines
 * around it: it requires part (D) and drawing (W) lines from GetPreviousLines, and it appends the
 * last drawing line to Drawings. The constructor only stores raw strings, so the numeric Value
 * properties stay at their defaults until Check has run.
 */
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Plm.Kiss.File
{
    /// <summary>
    /// Définition de la ligne de définition Assemblage
    /// </summary>
    internal class AssemblyLine : KissFileLine
    {
        /// <summary>
        /// Liste des références associées
        /// </summary>
        private List<DrawingLine> drawings;

        /// <summary>
        /// Liste des reférence associées a une séquence de fabrication
        /// </summary>
        private List<SequenceLine> sequences;

        /// <summary>
        /// Liste des référence associée a une sous-préparation
        /// </summary>
        private List<DetailLine> details;

        /// <summary>
        /// =0 . NO : Correspond au pièce habituelle 
        /// =1. YE : Couple assemblagerepete NEDI lignes repetees de types Correspond au pièce repetees EDI 7,8,9 et D
        /// </summary>
        private bool isDefault;

        /// <summary>
        /// Record identifier
        /// </summary>
        private FileLineId lineId;

        /// <summary>
        /// Mark de l'assemblage
        /// </summary>
        private String mark;

        /// <summary>
        /// Nombre d'assemblage identique
        /// </summary>
        private String quantity;

        /// <summary>
        /// Quantité au format numérique
        /// </summary>
        private int quantityValue;

        /// <summary>
        /// Product name
        /// </summary>
        private String name;

        /// <summary>
        /// Type ou nuance de la pièce
        /// </summary>
        private String type;

        /// <summary>
        /// Description libre
        /// </summary>
        private String description;

        /// <summary>
        /// Poids unitaire
        /// </summary>
        private String weight;

        /// <summary>
        /// Poids unitaire dans le format number
        /// </summary>
        private double weightValue;

        /// <summary>
        /// Poids net total
        /// </summary>
        private String netWeight;

        /// <summary>
        /// Poids net total au format Number
        /// </summary>
        private double netWeightValue;

        /// <summary>
        /// Longeur brute de la piece
        /// </summary>
        private String grossLength;

        /// <summary>
        /// Longeur brute de la pice au format Number
        /// </summary>
        private double grossLengthValue;

        /// <summary>
        /// Epaiseur de la pièce
        /// </summary>
        private String grossDepth;

        /// <summary>
        /// Epaiseur de la pièce au format Number
        /// </summary>
        private double grossDepthValue;

        /// <summary>
        /// Hauteur brute de la pièce
        /// </summary>
        private String grossWidth;

        /// <summary>
        /// Hauteur brute de la pièce au format Number
        /// </summary>
        private double grossWidthValue;

        /// <summary>
        /// Cost code category
        /// </summary>
        private String costCodeCategory;

        /// <summary>
        /// Methode public sdes proprietes 
        /// </summary>
        public List<DrawingLine> Drawings { get => drawings; internal set => drawings = value; }
        public List<SequenceLine> Sequences { get => sequences; internal set => sequences = value; }
        public List<DetailLine> Details { get => details; internal set => details = value; }
        public bool IsDefault { get => isDefault; internal set => isDefault = value; }
        /// <summary>
        /// The id is fixed by the constructor and can only be changed by this class or derived
        /// classes, so a caller cannot relabel a parsed line.
        /// </summary>
        public override FileLineId LineId { get => lineId; protected set => lineId = value; }
        public string Mark { get => mark; set => mark = value; }
        public string Quantity { get => quantity; set => quantity = value; }
        /// <summary>
        /// This value and the other double Value properties below are only computed in Check from
        /// their string counterparts. Reading them before Check returns the defaults of 0 or 0.0.
        /// </summary>
        public int QuantityValue { get => quantityValue; set => quantityValue = value; }
        public string Name { get => name; set => name = value; }
        public string Type { get => type; set => type = value; }
        public string Description { get => description; set => description = value; }
        public string CostCodeCategory { get => costCodeCategory; set => costCodeCategory = value; }
        public string Weight { get => weight; set => weight = value; }
        public double WeightValue { get => weightValue; set => weightValue = value; }
        public string NetWeight { get => netWeight; set => netWeight = value; }
        public double NetWeightValue { get => netWeightValue; set => netWeightValue = value; }
        public string GrossLength { get => grossLength; set => grossLength = value; }
        public double GrossLengthValue { get => grossLengthValue; set => grossLengthValue = value; }
        public string GrossDepth { get => grossDepth; set => grossDepth = value; }
        public double GrossDepthValue { get => grossDepthValue; set => grossDepthValue = value; }
        public string GrossWidth { get => grossWidth; set => grossWidth = value; }
        public double GrossWidthValue { get => grossWidthValue; set => grossWidthValue = value; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AssemblyLine"/> class.
        /// </summary>
        /// <param name="file"></param>
        /// <param name="rawData"></param>
        public AssemblyLine(KissFile file, string rawData) : base(file, rawData)
        {
            // Field positions start at 1, and each call reads the current position and then
            // advances it. Because of this, the order of the assignments below is the field order
            // of the record: Mark is field 1, Quantity is field 2, and GrossWidth is field 11.
            // Reordering two lines would swap their values.
            int pos = 1;
            // The id is set here and does not depend on the raw text. Every error that Check
            // reports is tagged with M.
            this.LineId = FileLineId.M;

            // This flag is passed to the base class to mark this record type as optional.
            this.IsMandatory = false;
            this.isDefault = false;
            // The list is created before Check runs, because Check appends the last drawing line
            // to it without first testing it for null.
            this.drawings = new List<DrawingLine>();

            this.Mark = GetLineValue(pos++); //1
            this.Quantity = GetLineValue(pos++); //2
            this.Name = GetLineValue(pos++); //3
            this.Type = GetLineValue(pos++); //4
            this.Description = GetLineValue(pos++); //5
            this.CostCodeCategory = GetLineValue(pos++); //6
            this.Weight = GetLineValue(pos++); //7
            this.NetWeight = GetLineValue(pos++); //8
            this.GrossLength = GetLineValue(pos++); //9
            this.GrossDepth = GetLineValue(pos++); //10
            this.GrossWidth = GetLineValue(pos++); //11

            //init data
            this.sequences = new List<SequenceLine>();
            // The sequence and detail lists start empty so readers can enumerate them without a
            // null check.
            this.details = new List<DetailLine>();

        }


        /// <summary>
        /// Each rule below reports its error and moves on. One call can therefore add several
        /// errors for the same line, and the conversions still run after a size check has failed.
        /// </summary>
        public override void Check()
        {
            // check mandatory fields
            if (String.IsNullOrWhiteSpace(this.Mark))
            {
                // The test uses IsNullOrWhiteSpace, so a Mark of only spaces counts as missing.
                // The same applies to Quantity below.
                this.File.SetInvalidFile(this.LineId, "Mark is mandatory ");
            }

            if (String.IsNullOrWhiteSpace(this.Quantity))
            {
                this.File.SetInvalidFile(this.LineId, "Quantity is mandatory ");
            }

            // check max size field
            if (this.Mark?.Length > 20)
            {
                this.File.SetInvalidFile(this.LineId, "Mark exceeds 20 characters", this.Mark);
            }

            if (this.Quantity?.Length > 6)
            {
                this.File.SetInvalidFile(this.LineId, "Quantity exceeds 6 characters", this.Quantity);
            }

            // Name, Type, Description and the measurement fields are not mandatory. They are only
            // limited in length, so an empty value here is accepted.
            if (this.Name?.Length > 30)
            {
                this.File.SetInvalidFile(this.LineId, "Name exceeds 30 characters", this.Name);
            }

            if (this.Type?.Length > 4)
            {
                this.File.SetInvalidFile(this.LineId, "Type exceeds 4 characters", this.Type);
            }

            if (this.Description?.Length > 50)
            {
                this.File.SetInvalidFile(this.LineId, "Description exceeds 50 characters", this.Description);
            }

            if (this.CostCodeCategory?.Length > 6)
            {
                this.File.SetInvalidFile(this.LineId, "Description exceeds 6 characters", this.CostCodeCategory);
            }

            // The five measurement strings share a limit of 10 characters, which is checked on the
            // raw text before conversion.
            if (this.Weight?.Length > 10)
            {
                this.File.SetInvalidFile(this.LineId, "Weight exceeds 10 characters", this.Weight);
            }

            if (this.NetWeight?.Length > 10)
            {
                this.File.SetInvalidFile(this.LineId, "NetWeight exceeds 10 characters", this.NetWeight);
            }

            if (this.GrossLength?.Length > 10)
            {
                this.File.SetInvalidFile(this.LineId, "GrossLength exceeds 10 characters", this.GrossLength);
            }

            if (this.GrossDepth?.Length > 10)
            {
                this.File.SetInvalidFile(this.LineId, "GrossDepth exceeds 10 characters", this.GrossDepth);
            }

            if (this.GrossWidth?.Length > 10)
            {
                this.File.SetInvalidFile(this.LineId, "GrossWidth exceeds 10 characters", this.GrossWidth);
            }


            // Each conversion block follows the same rule. An empty or null string gives 0, a
            // string that fails to convert is reported and gives 0, and otherwise the converted
            // value is stored. After Check, every Value property therefore holds a number.
            try
            {
                if (!string.IsNullOrEmpty(this.Quantity))
                {
                    // ToInt32 is an extension method from ValvoNia.Base.Extensions. Any exception
                    // it throws is caught below and turned into a file error instead of ending the
                    // check.
                    this.QuantityValue = this.Quantity.ToInt32();
                }
                else
                {
                    this.QuantityValue = 0;
                }
            }
            catch (Exception exc)
            {
                // Name is put into the message to identify which assembly failed, since the same
                // line id M is shared by every assembly record. The raw text and the exception are
                // passed along for the error report.
                this.File.SetInvalidFile(this.LineId, "Quantity " + this.Name + " convert to double", this.Quantity, exc);
                this.QuantityValue = 0;
            }

            try
            {
                if (!string.IsNullOrEmpty(this.Weight))
                {
                    this.WeightValue = this.Weight.ToDouble();
                }
                else
                {
                    this.WeightValue = 0.0;
                }
            }
            catch (Exception exc)
            {
                this.File.SetInvalidFile(this.LineId, "Weight " + this.Name + " convert to double", this.Weight, exc);
                this.WeightValue = 0.0;
            }

            try
            {
                if (!string.IsNullOrEmpty(this.NetWeight))
                {
                    this.NetWeightValue = this.NetWeight.ToDouble();
                }
                else
                {
                    this.NetWeightValue = 0.0;
                }
            }
            catch (Exception exc)
            {
                this.File.SetInvalidFile(this.LineId, "NetWeight " + this.Name + " convert to double", this.NetWeight, exc);
                this.NetWeightValue = 0.0;
            }

            try
            {
                if (!string.IsNullOrEmpty(this.GrossLength))
                {
                    this.GrossLengthValue = this.GrossLength.ToDouble();
                }
                else
                {
                    this.GrossLengthValue = 0.0;
                }
            }
            catch (Exception exc)
            {
                this.File.SetInvalidFile(this.LineId, "GrossLength " + this.Name + " convert to double", this.GrossLength, exc);
                this.GrossLengthValue = 0.0;
            }

            try
            {
                if (!string.IsNullOrEmpty(this.GrossDepth))
                {
                    this.GrossDepthValue = this.GrossDepth.ToDouble();
                }
                else
                {
                    this.GrossDepthValue = 0.0;
                }
            }
            catch (Exception exc)
            {
                this.File.SetInvalidFile(this.LineId, "GrossDepth " + this.Name + " convert to double", this.GrossDepth, exc);
                this.GrossDepthValue = 0.0;
            }

            try
            {
                if (!string.IsNullOrEmpty(this.GrossWidth))
                {
                    this.GrossWidthValue = this.GrossWidth.ToDouble();
                }
                else
                {
                    this.GrossWidthValue = 0.0;
                }
            }
            catch (Exception exc)
            {
                this.File.SetInvalidFile(this.LineId, "GrossWidth " + this.Name + " convert to double", this.GrossWidth, exc);
                this.GrossWidthValue = 0.0;
            }


            // Only the presence of a part line is checked. The lines returned are not otherwise
            // used by this record.
            var det = this.File.GetPreviousLines(FileLineId.D);

            if (det == null || det.Count == 0)
            {
                this.File.SetInvalidFile(this.LineId, "Line " + this.LineId + " is not declared after a part line ");
            }

            // A drawing line is required. Its last entry is the one this assembly attaches to.
            var dwg = this.File.GetPreviousLines(FileLineId.W);

            if (dwg == null || dwg.Count == 0)
            {
                this.File.SetInvalidFile(this.LineId, "Line " + this.LineId + " is not declared after a drawing line ");
            }
            else
            {
                // Each drawing already attached is compared by Number with the last drawing line.
                // The scan stops at the first match, so at most one duplicate error is reported
                // per call.
                if (this.Drawings?.Count > 0)
                {
                    foreach (var d in this.Drawings)
                    {
                        // The entry is cast with as, so the comparison uses the DrawingLine view
                        // of the last W line in the list.
                        if (d.Number == (dwg[dwg.Count - 1] as DrawingLine).Number)
                        {
                            this.File.SetInvalidFile(this.LineId, "Drawing are in duplicate for this part ");
                            break;
                        }
                    };
                };
                // The last drawing line is appended whether or not a duplicate was just reported,
                // so Drawings grows by one on each call of Check that finds a drawing line.
                this.Drawings.Add(dwg[dwg.Count - 1] as DrawingLine);
            }
        }
    }
}
