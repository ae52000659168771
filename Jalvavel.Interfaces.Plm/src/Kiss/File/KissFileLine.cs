using System;
using System.Linq;

namespace Jalvavel.Interfaces.Plm.Kiss.File
{
    /// <summary>
    /// Represents a kiss file <strong>Line</strong>.
    /// </summary>
    /// <seealso cref="Jalvavel.Interfaces.Plm.Kiss.File.IKissFileLine" />
    [System.Diagnostics.DebuggerDisplay("LineId={this.LineId}")]
    abstract class KissFileLine : IKissFileLine
    {
        #region Fields
        #region Protected
        /// <summary>
        /// The raw data in <see cref="string"/> array form.
        /// </summary>
        protected string[] rawDataArray;
        #endregion
        #endregion

        #region Properties
        #region Public

        /// <summary>
        /// Gets the line identifier.
        /// </summary>
        /// <value>The line identifier.</value>
        public virtual FileLineId LineId { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether mandatory the line is in a kiss file.
        /// </summary>
        /// <value><c>true</c> if this line is mandatory; otherwise, <c>false</c>.</value>
        public bool IsMandatory { get; protected set; }

        /// <summary>
        /// Gets the raw data of the line.
        /// </summary>
        /// <value>The raw data.</value>
        public string RawData { get; private set; }

        /// <summary>
        /// Gets the <see cref="KissFile"/> of the line.
        /// </summary>
        /// <value>The file.</value>
        public KissFile File { get; private set; }

        #endregion
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="KissFileLine"/> class.
        /// </summary>
        public KissFileLine()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KissFileLine"/> class.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="rawData">The raw data.</param>
        public KissFileLine(KissFile file, string rawData)
        {
            // Both constructors leave LineId and IsMandatory to the derived class; this one only
            // keeps the owning file and the unsplit text that GetLineValue splits later.
            File = file;
            RawData = rawData;
        }

        #endregion

        #region Methods
        #region Public
        /// <summary>
        /// Implementations report faults through File.SetInvalidFile rather than throwing, and may
        /// link this line to earlier lines of the file, so they depend on the lines before them
        /// being present.
        /// </summary>
        public abstract void Check();
        #endregion

        #region Protected

        /// <summary>
        /// Gets the line value given the index.
        /// Separators are splitted and the right
        /// entry returned.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>System.String.</returns>
        protected string GetLineValue(int index)
        {
            // A null, empty or blank line yields null for every index, so field properties read as
            // absent rather than failing.
            if (string.IsNullOrWhiteSpace(RawData) == false)
            {
                if (rawDataArray == null)
                {
                    // The split is done once and cached; empty fields stay as empty strings, so
                    // "L,,5" gives index 1 as "" and index 2 as "5".
                    rawDataArray = RawData.Split(new char[] { ',' });
                }
                // An index past the last field returns null, so a short line leaves trailing
                // properties null instead of throwing.
                if (rawDataArray.Length > index)
                    return rawDataArray[index];
            }
            return null;
        }
        #endregion

        #region Internal

        /// <summary>
        /// Creates a <see cref="IKissFileLine"/> from string.
        /// </summary>
        /// <param name="line">The line.</param>
        /// <returns>IKissFileLine.</returns>
        internal static IKissFileLine CreateFrom(KissFile file, string line)
        {
            IKissFileLine kissFileLine = null;
            FileLineId lineId = FileLineId.Unknown;
            try
            {
                // Throws on an empty line; the catch below turns that into an Unknown line.
                if (line[0] != '*')
                {
                    // The text before the first comma is parsed case-insensitively, so "d,..."
                    // maps to D; a line with no comma makes Substring throw and becomes Unknown.
                    lineId = (FileLineId)Enum.Parse(typeof(FileLineId), line.Substring(0, line.IndexOf(',')), true);
                }
                else
                    lineId = FileLineId.Comment;
            }
            catch { lineId = FileLineId.Unknown; }

            // Any parsed id without a case here leaves the result null, which the caller receives
            // as is.
            switch (lineId)
            {
                case FileLineId.KISS:
                    kissFileLine = new FileIdentificationLine(file, line);
                    break;
                case FileLineId.H:
                    kissFileLine = new HeaderLine(file, line);
                    break;
                // A lines are split by field count: more than two fields make an AddressLine, two
                // or fewer an AbmLine, so "A,X" is an AbmLine and "A,X,Y" an AddressLine.
                case FileLineId.A:
                    if (string.IsNullOrEmpty(line) == false)
                    {
                        string[] lineItems = line.Split(new char[] { ',' });
                        if (lineItems.Length > 2)
                        {
                            kissFileLine = new AddressLine(file, line);
                        }
                        else
                            kissFileLine = new AbmLine(file, line);
                    }
                    else
                        kissFileLine = new AbmLine(file, line);
                    break;
                case FileLineId.D:
                    kissFileLine = new DetailLine(file, line);
                    break;
                case FileLineId.W:
                    kissFileLine = new DrawingLine(file, line);
                    break;
                case FileLineId.M:
                    kissFileLine = new AssemblyLine(file, line);
                    break;
                case FileLineId.L:
                    kissFileLine = new LaborLine(file, line);
                    break;
                case FileLineId.S:
                    kissFileLine = new SequenceLine(file, line);
                    break;
                case FileLineId.C:
                    kissFileLine = new CncDataLine(file, line);
                    break;
                case FileLineId.Comment:
                    kissFileLine = new CommentLine(file, line);
                    break;
                case FileLineId.Unknown:
                    kissFileLine = new UnknownLine(file, line);
                    break;
            }
            return kissFileLine;

        }

        #endregion
        #endregion
    }
}
