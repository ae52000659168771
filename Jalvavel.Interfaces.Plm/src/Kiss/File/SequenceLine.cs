/*
 * Parses a Sequence (S) line into its sequence, quantity and lot name fields, then Check validates
 * them and links the line to assembly lines. The constructor only reads comma-separated fields
 * through GetLineValue. Check must run after earlier lines exist in the file, because it looks up
 * previous D and M lines through GetPreviousLines. Linking rules differ between V10 and V11 files,
 * based on File.Identification.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Interfaces.Plm.Kiss.File
{
    /// <summary>
    /// Represents an Kiss10 file Sequence line.
    /// </summary>
    /// <seealso cref="Jalvavel.Interfaces.Plm.Kiss.File.KissFileLine" />
    class SequenceLine : KissFileLine
    {
        #region Properties
        #region Public

        public List<AbmLine> Abms { get; internal set; }
        /// <summary>
        /// Filled only by the V11 branch of Check, with the last previous assembly line.
        /// </summary>
        public List<AssemblyLine> Assemblies { get; internal set; }

        /// <summary>
        /// Gets the lined identifier.
        /// </summary>
        /// <value>The line identifier.</value>
        public override FileLineId LineId { get; protected set; }

        /// <summary>
        /// Gets or sets the sequence.
        /// </summary>
        /// <value>The seqopration.</value>
        public string Sequence { get; set; }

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
        /// Gets or sets the name of the lot.
        /// </summary>
        /// <value>The name of the lot.</value>
        public string LotName { get; set; }

        #endregion
        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="SequenceLine"/> class.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="rawData">The raw data.</param>
        public SequenceLine(KissFile file, string rawData)
        : base(file, rawData)
        {
            int controlRef = 0;
            LineId = FileLineId.S;
            //S,10,1,LOTTO_2040422
            IsMandatory = false;
            // The lists are created here so that Check and other lines can add to them without
            // null checks.
            Abms = new List<AbmLine>();
            Assemblies = new List<AssemblyLine>();
            // Field 0 holds the line tag, so data starts at index 1; "S,10,1,X" gives Sequence
            // "10", Quantity "1" and LotName "X", and a missing field yields null.
            controlRef = 1;
            Sequence = GetLineValue(controlRef++);
            Quantity = GetLineValue(controlRef++);
            LotName = GetLineValue(controlRef++);
        }

        /// <summary>
        /// Checks this line data integrity.
        /// </summary>
        public override void Check()
        {
            if (string.IsNullOrWhiteSpace(Sequence))
                File.SetInvalidFile(this.LineId, "Sequence (10) mandatory field not valorized.");

            if (string.IsNullOrWhiteSpace(Quantity))
                File.SetInvalidFile(this.LineId, "Quantity (4) mandatory field not valorized.");

            // LotName is required unless the file is V10; a null Identification also makes it
            // required, since null differs from V10.
            if (File.Identification?.VersionEnum != FileVersion.V10)
                if (string.IsNullOrWhiteSpace(LotName))
                    File.SetInvalidFile(this.LineId, "LotName (16) mandatory field not valorized.", LotName);

            // The null-conditional makes a null field compare false, so an empty field is reported
            // only once, by the mandatory check above.
            if (Sequence?.Length > 10)
                File.SetInvalidFile(this.LineId, "Sequence (10) non reliable.", Sequence);

            if (Quantity?.Length > 4)
                File.SetInvalidFile(this.LineId, "Quantity (4)non reliable.", Quantity);

            if (LotName?.Length > 16)
                File.SetInvalidFile(this.LineId, "LotName (16) non reliable.", LotName);

            // An empty Quantity gives 0; a conversion that throws reports the error and also falls
            // back to 0, so QuantityValue is always set after Check.
            try
            {
                if (string.IsNullOrEmpty(Quantity) == false)
                    QuantityValue = Quantity.ToInt32();
                else
                    QuantityValue = 0;
            }
            catch (Exception ex)
            {
                File.SetInvalidFile(this.LineId, "Cannnot convert Quantity (4) into Integer.", Quantity, ex);
                QuantityValue = 0;
            }

            // Missing detail lines are reported, but checking goes on so that assembly linking
            // below still runs.
            List<IKissFileLine> detailLines = File.GetPreviousLines(FileLineId.D);
            if (detailLines == null || detailLines.Count == 0)
                File.SetInvalidFile(this.LineId, "Sequence line without previous Detail line.");

            List<IKissFileLine> assemblyLines = File.GetPreviousLines(FileLineId.M);

            if (assemblyLines != null && assemblyLines.Count > 0)
            {
                if (File.Identification?.VersionEnum == FileVersion.V11)
                {
                    // In V11 the sequence belongs to the most recent M line.
                    AssemblyLine assemblyLine = assemblyLines[assemblyLines.Count - 1] as AssemblyLine;
                    if (assemblyLine.Sequences?.Count > 0)
                    {
                        // A duplicate Sequence value is reported once, and the break stops the
                        // scan, but the line is still added below.
                        foreach (var sequence in assemblyLine.Sequences)
                            if (sequence.Sequence == this.Sequence)
                            {
                                File.SetInvalidFile(this.LineId,
                                    "In Assembly there are 2 or more sequences with the same Sequence field.");
                                break;
                            }
                    }
                    assemblyLine.Sequences.Add(this);
                    this.Assemblies.Add(assemblyLine);
                }
                else if (File.Identification?.VersionEnum == FileVersion.V10)
                {
                    // In V10 there is no direct M parent, so the line joins every assembly whose
                    // Mark equals the AssemblyMark of the last detail line; Assemblies on this
                    // line stays empty.
                    if (File.Assemblies?.Count > 0)
                    {
                        if (detailLines != null && detailLines.Count > 0)
                            foreach (var assemblyLine in File.Assemblies)
                                if (assemblyLine.Mark == (detailLines[detailLines.Count - 1] as DetailLine).AssemblyMark)
                                    assemblyLine.Sequences.Add(this);
                    }
                }
            }
            else
            {
                // With no previous M line, only V11 treats the sequence as orphaned.
                if (File.Identification?.VersionEnum == FileVersion.V11)
                    File.SetInvalidFile(this.LineId, "Sequence line without previous Assembly(M) line.");
            }

        }
    }
}
