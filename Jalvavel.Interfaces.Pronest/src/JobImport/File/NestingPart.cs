/*
 * Represents one part row of a nesting block as raw, trimmed strings and turns its size and weight
 * text into typed values on request. Read is the only way to build an instance. It pulls each cell
 * through NestingsFile.ReadFromFile at the column positions held by a PartColumnHeader, and it
 * returns null for rows it cannot use. GetSize and GetWeight parse their text on the first call
 * and keep the result, so later calls return the same object. All number parsing uses the en-US
 * culture from NestingsFile.Culture.
 */
namespace Jalvavel.Interfaces.Pronest.JobImport.File
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using ValvoNia.Base;
    using Enums = ValvoNia.Base.Enums;

    /// <summary>
    /// Defines the <see cref="NestingPart" />.
    /// </summary>
    [DebuggerDisplay("SequenceNumber={SequenceNumber}, SubNumber={SubNumber}, PartName={PartName}")]
    public class NestingPart
    {
        #region Fields

        /// <summary>
        /// Cache for GetSize; it stays null until the first call and is then reused, so the Size
        /// text is parsed at most once per part.
        /// </summary>
        private Size size;
        private Weight weight;

        #endregion

        #region Properties

        private string sequenceNumber;

        /// <summary>
        /// Gets the SequenceNumber.
        /// </summary>
        public string SequenceNumber
        {
            get
            {
                return sequenceNumber;
            }

            private set => sequenceNumber = value;
        }

        private string subNumber;

        /// <summary>
        /// Gets the SubNumber.
        /// </summary>
        public string SubNumber
        {
            get
            {
                return subNumber;
            }

            private set => subNumber = value;
        }

        private string partName;

        /// <summary>
        /// Gets the PartName.
        /// </summary>
        public string PartName
        {
            get
            {
                return partName;
            }

            private set => partName = value;
        }

        private string size1;

        /// <summary>
        /// Gets the Size.
        /// </summary>
        public string Size
        {
            get
            {
                return size1;
            }

            private set => size1 = value;
        }

        private string weight1;

        /// <summary>
        /// Gets the Weight.
        /// </summary>
        public string Weight
        {
            get
            {
                return weight1;
            }

            private set => weight1 = value;
        }

        private string reference;

        /// <summary>
        /// Gets the Reference.
        /// </summary>
        public string Reference
        {
            get
            {
                return reference;
            }

            private set => reference = value;
        }

        private string area;

        /// <summary>
        /// Gets the Area.
        /// </summary>
        public string Area
        {
            get
            {
                return area;
            }

            private set => area = value;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The GetSize.
        /// </summary>
        /// <returns>The <see cref="Size"/>.</returns>
        public Size GetSize()
        {
            // Size.FromString strips the inch label and splits on X, x or ×. For "12 x 34 in."
            // this gives a width of 12 and a length of 34 inches, and any text that does not split
            // into exactly two pieces gives 0 for both.
            if (size == null)
            {
                size = Jalvavel.Interfaces.Pronest.JobImport.File.Size.FromString(Size);
            }

            return size;
        }

        /// <summary>
        /// The GetWeight.
        /// </summary>
        /// <returns>The <see cref="Weight"/>.</returns>
        public Weight GetWeight()
        {
            if (weight is null)
            {
                weight = GetWeightFromString(Weight);
            }

            return weight;
        }

        /// <summary>
        /// The GetWeightFromString.
        /// </summary>
        /// <param name="value">The value<see cref="string"/>.</param>
        /// <returns>The <see cref="Weight"/>.</returns>
        public static Weight GetWeightFromString(string value)
        {
            // TryParse leaves res at 0 when the text does not parse, so blank or malformed weight
            // text yields a zero-pound Weight instead of an exception.
            double res = 0;
            if (!string.IsNullOrWhiteSpace(value))
            {
                // The lb label is removed before parsing, and NumberStyles.Any with en-US accepts
                // spaces and thousands separators, so "1,234.5 lb" becomes 1234.5.
                double.TryParse(value.Replace(NestingsFile.LbLabel, string.Empty), System.Globalization.NumberStyles.Any, NestingsFile.Culture, out res);
            }

            return new Weight(Enums.UOW.LB, res, true);
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NestingPart"/> class from being constructed.
        /// </summary>
        private NestingPart() { }

        #endregion

        #region Read Methods

        /// <summary>
        /// The Read.
        /// </summary>
        /// <param name="line">The line<see cref="List{string}"/>.</param>
        /// <param name="partColumnHeader">The partColumnHeader<see cref="PartColumnHeader"/>.</param>
        /// <returns>The <see cref="NestingPart"/>.</returns>
        public static NestingPart Read(List<string> line, PartColumnHeader partColumnHeader)
        {
            if (line == null)
            {
                throw new ArgumentNullException(nameof(line));
            }

            if (partColumnHeader == null)
            {
                throw new ArgumentNullException(nameof(partColumnHeader));
            }

            try
            {
                NestingPart part = new NestingPart();
                // The five required columns are looked up with the indexer, which is a plain
                // dictionary lookup and throws when the header lacks the label; the catch below
                // turns that into a null result.
                part.SequenceNumber = NestingsFile.ReadFromFile(line, partColumnHeader[PartColumnHeader.SequenceNumberLabel]);
                part.SubNumber = NestingsFile.ReadFromFile(line, partColumnHeader[PartColumnHeader.SubNumberLabel]);
                part.PartName = NestingsFile.ReadFromFile(line, partColumnHeader[PartColumnHeader.PartNameLabel]);
                part.Size = NestingsFile.ReadFromFile(line, partColumnHeader[PartColumnHeader.SizeLabel]);
                part.Weight = NestingsFile.ReadFromFile(line, partColumnHeader[PartColumnHeader.WeightLabel]);
                // Reference and Area are optional, so the property stays null when the header has
                // no such column, whereas a known column past the end of this row yields an empty
                // string.
                if (partColumnHeader.HaveColumn(PartColumnHeader.ReferenceLabel))
                {
                    part.Reference = NestingsFile.ReadFromFile(line, partColumnHeader[PartColumnHeader.ReferenceLabel]);
                }

                if (partColumnHeader.HaveColumn(PartColumnHeader.AreaLabel))
                {
                    part.Area = NestingsFile.ReadFromFile(line, partColumnHeader[PartColumnHeader.AreaLabel]);
                }

                // A row whose part name is blank is not treated as a part and yields null, as does
                // any exception raised while reading the cells.
                if (!string.IsNullOrWhiteSpace(part.PartName))
                {
                    return part;
                }
            }
            catch
            {
                return null;
            }

            return null;
        }
        #endregion
    }
}
