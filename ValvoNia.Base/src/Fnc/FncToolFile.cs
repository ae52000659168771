/*
 * Reads a tool file one line at a time through ReadLine, which returns 0 on success and -1 on an
 * unrecognized line. A line containing a double quote is a header: the text after it, up to ']',
 * is hashed and matched against known hashes to set FileKind. A line without _dicHeader is
 * skipped. Every other line becomes a row whose class GetRowKind chooses from the line itself, and
 * only valid rows are appended to Rows.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Lt = ValvoNia.Base.Localization.TarnyDefaults;

namespace ValvoNia.Base.Fnc
{
    /// <summary>
    /// Permet de lire un fichier de trou (Filetron)
    /// </summary>
    public partial class FncToolFile
    {
        /// <summary>
        /// Stays null until the first valid row, so Rows is null for a file with no rows.
        /// </summary>
        private List<FncToolFileRow> _rows = null;
        /// <summary>
        /// Until a known header is read, this holds the enum default, Cutting.
        /// </summary>
        private FncHeader _fileKind;
        private string _filePath = "";


        #region Constructor

        public FncToolFile()
        {
        }

        public FncToolFile(string filePath)
        {
            _filePath = filePath;
        }
        #endregion


        #region Public

        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }
        public FncHeader FileKind
        {
            get { return _fileKind; }
        }

        public List<FncToolFileRow> Rows
        {
            get { return _rows; }
        }
        #endregion


        /// <summary>
        /// Lit une ligne du fichier et la met dans la collection 'Rows'
        /// </summary>
        /// <param name="pLine"></param>
        /// <returns></returns>
        private int ReadLine(string pLine)
        {
            #region Entete
            if (pLine.Contains(Lt._doubleQuote))
            {
                // If the quote is the last or second-to-last character, the index starts at or
                // past the end, the loop below copies nothing and the header text is empty.
                var index = pLine.IndexOf(Lt._doubleQuote) + 2; // sortir du premier chars `,_"_ `

                var sb = new StringBuilder();
                // Copies characters until ']' or the end of the line, whichever comes first.
                while (index < pLine.Length && pLine[index] != ']')
                    sb.Append(pLine[index++]);
                var h = sb.ToString();

                // Several different header texts map to the same kind. An unmatched header returns
                // -1 and leaves _fileKind unchanged.
                switch (ComputeStringHash(h))
                {
                    case 2500529375:
                    case 2836081755:
                        _fileKind = FncHeader.Cutting;
                        break;

                    case 2852859374:
                    case 1183820700:
                    case 3599183756:
                        _fileKind = FncHeader.Plasma;
                        break;

                    case 2617972708:
                        _fileKind = FncHeader.Drilling;
                        break;

                    case 4062819418:
                        _fileKind = FncHeader.Punching;
                        break;

                    default:
                        return -1;
                }

                return 0;
            }
            #endregion


            #region Header
            else if (pLine.Contains(Lt._dicHeader) == false)
                return 0;
            #endregion


            #region Row
            else
            {
                FncToolFileRow fncFileRow = null;

                // The row class depends on the line, not on _fileKind. Kinds without a case leave
                // the row null and the line is rejected.
                switch (GetRowKind(pLine))
                {
                    case FncHeader.Cutting:  fncFileRow = new FncToolFileRowOxy(pLine); break;
                    case FncHeader.Drilling: fncFileRow = new FncToolFileRowDrill(pLine); break;
                    case FncHeader.Plasma:   fncFileRow = new FncToolFileRowPlasma(pLine); break;
                    case FncHeader.Punching: fncFileRow = new FncToolFileRowPunch(pLine); break;
                }

                if (fncFileRow == null)
                    return -1;

                else if (fncFileRow.IsValid == false)
                    return -1;

                // On l'ajoute à la liste
                if (_rows == null)
                    _rows = new List<FncToolFileRow>();

                _rows.Add(fncFileRow);

                // C'est OK
                return 0;
            }
            #endregion
        }

        /// <summary>
        /// 32-bit FNV-1a: start from the offset basis, then for each character XOR it in and
        /// multiply by the FNV prime, wrapping modulo 2^32. For "A" (65): 2166136261 ^ 65 =
        /// 2166136196, and times 16777619 wrapped gives 3289118412. Null returns the offset basis.
        /// </summary>
        private static uint ComputeStringHash(string text)
        {
            uint hash = 2166136261;
            if (text != null)
            {
                foreach (var c in text)
                    hash = (c ^ hash) * 16777619;
            }
            return hash;
        }
    }
}
