/*
 * Abstract base for a rectangular grid of holes. It stores the row and column counts, a count of
 * selected holes, a selection status and an optional Matrix giving the per-hole selection. The
 * selection matrix can be round-tripped through a compressed byte array. SetSelectionToXML
 * serializes it with XmlSerializer, converts the text to bytes and passes them through
 * ConversionFunctions.ByteZip. GetSelectionFromXML undoes those steps to rebuild the field. The
 * copy constructor clones the matrix so copies never share it.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Globalization;

using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Array;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    public abstract class PartHoleMatrix : ICloneable
    {
        protected PartHoleMatrixType type;
        protected int nbRows;
        protected int nbCols;
        protected int nbSelectedHoles;
        protected PartHoleMatrixSelectionStatus selectionStatus;
        protected Matrix selection;

        public PartHoleMatrixType Type { get => type; set => type = value; }
        public int NbRows { get => nbRows; set => nbRows = value; }
        public int NbCols { get => nbCols; set => nbCols = value; }
        /// <summary>
        /// Computed on each read rather than stored. For example, 3 rows by 4 columns gives 12. It
        /// is set apart from NbSelectedHoles, which is assigned on its own and not checked against
        /// this value.
        /// </summary>
        public int NbHoles { get => nbCols * nbRows; }
        public int NbSelectedHoles { get => nbSelectedHoles; set => nbSelectedHoles = value; }
        public PartHoleMatrixSelectionStatus SelectionStatus { get => selectionStatus; set => selectionStatus = value; }
        public Matrix Selection { get => selection; set => selection = value; }

        /// <summary>
        /// Defaults describe a single 1x1 hole that is fully selected, with no selection matrix.
        /// </summary>
        public PartHoleMatrix()
        {
            type = PartHoleMatrixType.Unknown;
            nbRows = 1;
            nbCols = 1;
            nbSelectedHoles = 1;
            selectionStatus = PartHoleMatrixSelectionStatus.Full;
            selection = null;
        }
        public PartHoleMatrix(PartHoleMatrix clone)
        {
            type = clone.Type;
            nbRows = clone.NbRows;
            nbCols = clone.NbCols;
            nbSelectedHoles = clone.NbSelectedHoles;
            selectionStatus = clone.SelectionStatus;
            // The matrix is cloned so that editing the copy's selection leaves the source
            // untouched; a null selection stays null.
            selection = (clone.Selection != null) ? (Matrix)clone.Selection.Clone() : null;
        }

        /// <summary>
        /// Returns null unless a derived type overrides this virtual member.
        /// </summary>
        public virtual object Clone() { return null; }

        /// <summary>
        /// Returns null when there is no selection matrix or when serialization or conversion
        /// throws. Otherwise it returns the zipped XML bytes that GetSelectionFromXML expects as
        /// input.
        /// </summary>
        public byte[] SetSelectionToXML()
        {
            StringBuilder sb;
            NumberFormatInfo numberInf;
            byte[] xbytes;

            if (selection != null)
            {
                try
                {
                    StringWriter sw = null;
                    sb = new StringBuilder();
                    numberInf = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;

                    XmlSerializer srzM = new XmlSerializer(typeof(Matrix));
                    // The writer appends into sb and takes the current culture's number format as
                    // its format provider.
                    sw = new StringWriter(sb, numberInf);
                    srzM.Serialize(sw, selection);

                    xbytes = ConversionFunctions.ByteZip(ConversionFunctions.StringToByte(sb.ToString()));
                }
                catch { xbytes = null; }
            }
            else { return null; }
            return xbytes;
        }
        /// <summary>
        /// Typed as object so a raw stored value can be passed in. Null input, input that is not a
        /// byte array, and bytes that fail to unzip or deserialize all leave the selection null.
        /// The parameter shadows the field, hence the explicit this.selection.
        /// </summary>
        public void GetSelectionFromXML(object selection)
        {
            if (selection != null)
            {
                try
                {
                    string sel = ConversionFunctions.ByteToString(ConversionFunctions.ByteUnzip((byte[])selection));
                    XmlSerializer srzM = new XmlSerializer(typeof(Matrix));
                    // The decoded text is turned back into bytes so that XmlSerializer can read it
                    // through a StreamReader.
                    MemoryStream ms = new MemoryStream((new ASCIIEncoding()).GetBytes(sel));
                    using (StreamReader srdr = new StreamReader(ms, System.Text.Encoding.UTF8))
                    {
                        this.selection = (Matrix)srzM.Deserialize(srdr);
                    }
                }
                catch { this.selection = null; }
            }
            else { this.selection = null; }
        }
    }
}
