namespace Jalvavel.Interfaces.Pronest.JobImport.File
{
    using System.Globalization;
    using ValvoNia.Base;
    using Enums = ValvoNia.Base.Enums;

    /// <summary>
    /// Defines the <see cref="Size" />.
    /// </summary>
    public class Size
    {
        #region Properties

        private Measurement width;

        /// <summary>
        /// Gets the Width.
        /// </summary>
        public Measurement Width
        {
            get
            {
                return width;
            }

            private set => width = value;
        }

        private Measurement length;

        /// <summary>
        /// Gets the Length.
        /// </summary>
        public Measurement Length
        {
            get
            {
                return length;
            }

            private set => length = value;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Size"/> class from being constructed.
        /// </summary>
        private Size() { }

        #endregion

        #region Methods

        /// <summary>
        /// The FromString.
        /// </summary>
        /// <param name="value">The value<see cref="string"/>.</param>
        /// <returns>The <see cref="Size"/>.</returns>
        public static Size FromString(string value)
        {
            double lengthValue;
            string[] splitedSize;
            double widthValue = 0;
            // The inch label is removed and the text is split on 'X', 'x' or '×'. For example
            // "12.5 in. x 40 in." gives width 12.5 and length 40. Any other count of parts leaves
            // both at 0, and a value that does not parse also becomes 0. A null value throws here.
            splitedSize = value.Replace(NestingsFile.InchLabel, string.Empty).Split(new char[] { 'X', 'x', '×' });
            lengthValue = 0;
            if (splitedSize != null && splitedSize.Length == 2)
            {
                double.TryParse(splitedSize[0], NumberStyles.Any, NestingsFile.Culture, out widthValue);
                double.TryParse(splitedSize[1], NumberStyles.Any, NestingsFile.Culture, out lengthValue);
            }

            return new Size() { Width = new Measurement(Enums.UOM.IN, widthValue, true), Length = new Measurement(Enums.UOM.IN, lengthValue, true) };
        }
        #endregion
    }
}
