using System;
using System.Collections.Generic;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Interfaces.Plm.Kiss.File
{
    /// <summary>
    /// Represents an Kiss10 file Labor line.
    /// </summary>
    /// <seealso cref="Jalvavel.Interfaces.Plm.Kiss.File.KissFileLine" />
    class LaborLine : KissFileLine
    {
        #region Properties
        #region Public

        /// <summary>
        /// Gets the lined identifier.
        /// </summary>
        /// <value>The line identifier.</value>
        public override FileLineId LineId { get; protected set; }

        /// <summary>
        /// Gets or sets the type of the labor.
        /// </summary>
        /// <value>The type of the labor.</value>
        public string LaborType { get; set; }

        /// <summary>
        /// Gets or sets the type of the labor type.
        /// </summary>
        /// <value>The type of the labor.</value>
        public LaborType LaborTypeEnum { get; set; }

        /// <summary>
        /// Gets or sets the quantity.
        /// </summary>
        /// <value>The quantity.</value>
        public string Quantity { get; set; }

        /// <summary>
        /// Gets or sets the quantity value.
        /// </summary>
        /// <value>The quantity value.</value>
        public int QuantityValue { get; set; }

        /// <summary>
        /// Gets or sets the size1.
        /// </summary>
        /// <value>The size1.</value>
        public string Size1 { get; set; }

        /// <summary>
        /// Gets or sets the size1 value.
        /// </summary>
        /// <value>The size1 value.</value>
        public double Size1Value { get; set; }

        /// <summary>
        /// Gets or sets the size2.
        /// </summary>
        /// <value>The size2.</value>
        public string Size2 { get; set; }

        /// <summary>
        /// Gets or sets the size2 value.
        /// </summary>
        /// <value>The size2 value.</value>
        public double Size2Value { get; set; }

        /// <summary>
        /// Gets or sets the notes.
        /// </summary>
        /// <value>The notes.</value>
        public string Notes { get; set; }

        #endregion
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="LaborLine"/> class.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="rawData">The raw data.</param>
        public LaborLine(KissFile file, string rawData)
            : base(file, rawData)
        {
            // Index 0 holds the record type, so field reading starts at 1; each read moves the
            // index on by one.
            int controlRef = 0; 
            LineId = FileLineId.L;
            //L,NESTLABRAST,,I,L,B,8,5,5,64263.6,399910.6,110,53202.9,167519.6,110,64263.6,83148.4,5 0,64263.6,0,0,SPLIT,0,,,1154
            IsMandatory = false;
            controlRef = 1;
            // Field order is fixed: labor type, quantity, size 1, size 2, notes; anything after
            // index 5 is not read.
            LaborType = GetLineValue(controlRef++);
            Quantity = GetLineValue(controlRef++);
            Size1 = GetLineValue(controlRef++);
            Size2 = GetLineValue(controlRef++);
            Notes = GetLineValue(controlRef++);
        }

        /// <summary>
        /// Checks this line data integrity.
        /// </summary>
        public override void Check()
        {
            // Missing mandatory values and over-length values are all reported through
            // SetInvalidFile, and checking carries on so one call can report several faults.
            if (string.IsNullOrWhiteSpace(LaborType))
                File.SetInvalidFile(this.LineId, "LaborType (60) mandatory field not valorized.");

            if (string.IsNullOrWhiteSpace(Quantity))
                File.SetInvalidFile(this.LineId, "Quantity (6) mandatory field not valorized.");

            if (string.IsNullOrWhiteSpace(Size1))
                File.SetInvalidFile(this.LineId, "Size1 (12) mandatory field not valorized.");

            if (string.IsNullOrWhiteSpace(Size2))
                File.SetInvalidFile(this.LineId, "Size2 (12) mandatory field not valorized.");

            // The null-conditional makes the comparison false when the field is absent, so a
            // missing field is reported only by the mandatory check above.
            if (LaborType?.Length > 15)
                File.SetInvalidFile(this.LineId, "LaborType (15) not reliable.", LaborType);

            if (Quantity?.Length > 6)
                File.SetInvalidFile(this.LineId, "Quantity (6) not reliable.", Quantity);

            if (Size1?.Length > 12)
                File.SetInvalidFile(this.LineId, "Size1 (12) not reliable.", Size1);

            if (Size2?.Length > 12)
                File.SetInvalidFile(this.LineId, "Size2 (12) not reliable.", Size2);

            if (Notes?.Length > 40)
                File.SetInvalidFile(this.LineId, "Notes (40) not reliable.", Notes);

            try
            {
                // An empty or unrecognised labor type falls back to Other without a fault being
                // reported.
                if (string.IsNullOrEmpty(LaborType) == false)
                    LaborTypeEnum = (LaborType)Enum.Parse(typeof(LaborType), LaborType, true);
                else
                    LaborTypeEnum = Jalvavel.Interfaces.Plm.Kiss.File.LaborType.Other;
            }
            catch { LaborTypeEnum = Jalvavel.Interfaces.Plm.Kiss.File.LaborType.Other; }

            try
            {
                // Each numeric field falls back to 0 when it is empty or fails to convert; only
                // the conversion failure is reported.
                if (string.IsNullOrEmpty(Quantity) == false)
                    QuantityValue = Quantity.ToInt32();
                else
                    QuantityValue = 0;
            }
            catch (Exception ex)
            {
                File.SetInvalidFile(this.LineId, "Cannnot convert Quantity (6) into Integer.", Quantity, ex);
                QuantityValue = 0;
            }
            try
            {
                if (string.IsNullOrEmpty(Size1) == false)
                    Size1Value = Size1.ToDouble();
                else
                    Size1Value = 0.0;
            }
            catch (Exception ex)
            {
                File.SetInvalidFile(this.LineId, "Cannnot convert Size1 (12) into Double.", Size1, ex);
                Size1Value = 0.0;
            }
            try
            {
                if (string.IsNullOrEmpty(Size2) == false)
                    Size2Value = Size2.ToDouble();
                else
                    Size2Value = 0.0;
            }
            catch (Exception ex)
            {
                File.SetInvalidFile(this.LineId, "Cannnot convert Size2 (12) into Double.", Size2, ex);
                Size2Value = 0.0;
            }

            // The labor is attached to the last D line before it, so L lines must follow their
            // detail line in the file.
            List<IKissFileLine> detailLines = File.GetPreviousLines(FileLineId.D);

            if (detailLines == null || detailLines.Count == 0)
                File.SetInvalidFile(this.LineId, "Labor line without previous Detail line.", null);
            else
                (detailLines[detailLines.Count - 1] as DetailLine).Labors.Add(this);
        }
    }
}
