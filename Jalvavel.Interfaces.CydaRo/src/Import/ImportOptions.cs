/*
 * Holds the settings for the .xls import as plain properties with no validation, each marked to be
 * stored as an XML attribute. Most string settings default to an SPML constant, one joins two
 * constants with Defines.SMLSep, and several start as empty strings. Revision is marked XmlIgnore,
 * so it is left out of serialized options. CanDeleteImportedFiles is fixed to false. IsValidField
 * rejects only null or empty values, and IsXlsField also demands a single letter.
 */
using System;
using System.Xml.Serialization;

using ElnoRa.Link;

using ValvoNia.Base.Enums;
using Jalvavel.Processes.Api;
using ValvoNia.Base;
using Jalvavel.Forms.Data.Link;

using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.CydaRo.Import
{
    public class ImportOptions: LinkImportFilesOptions
    {
        /// <summary>
        /// Integer default of 2; the setter accepts any value, including zero or a negative number.
        /// </summary>
        private int xlsStart = 2;
        private string xlsComNam = Defines.FileExcelComNamDefault;
        /// <summary>
        /// The only default built from two SPML constants, joined by Defines.SMLSep.
        /// </summary>
        private string xlsDwgNam = SPML.IncNum + Defines.SMLSep + SPML.Des;
        /// <summary>
        /// XlsAssNam, XlsPceNam and XlsPceCmt1 all share the default SPML.No.
        /// </summary>
        private string xlsAssNam = SPML.No;
        private string xlsAssDes = SPML.Dis;
        private string xlsPceNam = SPML.No;

        /// <summary>
        /// IsValidField and IsXlsField both return false for empty defaults like this one until a
        /// value is set.
        /// </summary>
        private string xlsPcePrf = string.Empty;
        private string xlsPceQty = SPML.Qty;
        private string xlsPceLen = SPML.Len;
        private string xlsPceWdt = SPML.Wth;
        private string xlsPceMat  = string.Empty;
        private string xlsPceTrt = string.Empty;
        private string xlsPceWgh = string.Empty;
        private string xlsPceSur = string.Empty;
        private string xlsPceDes = string.Empty;
        private string xlsPceCmt1 = SPML.No;
        private string xlsPceCmt2 = string.Empty;
        private string xlsPceCmt3 = string.Empty;
        private string xlsComSrc = SPML.Src;
        private string xlsPceNam2 = SPML.Mrk;
        private string xlsPceUsi = string.Empty;
        private string xlsPceUsiIf = string.Empty;
        private string xlsPceUsiLig = string.Empty;
        /// <summary>
        /// Not serialized (see Revision), so it keeps this false default when an instance is
        /// restored from XML.
        /// </summary>
        private Boolean revision = false;

        /// <summary>
        /// Has no setter, so the options can never turn this on; the base class value is always
        /// replaced by false.
        /// </summary>
        public override Boolean CanDeleteImportedFiles
        {
            get
            {
                return false;
            }
        }

        #region -- XLS --

        /// <summary>
        /// When the attribute is absent on deserialization, the field keeps its default of 2.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public int XlsStart
        {
            get { return xlsStart; }
            set
            {
                xlsStart = value;
            }
        }

        /// <summary>
        /// The string setters store null too, so after binding or deserialization a setting may be
        /// null; IsValidField treats null like an empty string.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public string XlsComNam
        {
            get { return xlsComNam; }
            set
            {
                xlsComNam = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string XlsDwgNam
        {
            get { return xlsDwgNam; }
            set
            {
                xlsDwgNam = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string XlsAssNam
        {
            get { return xlsAssNam; }
            set
            {
                xlsAssNam = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string XlsAssDes
        {
            get { return xlsAssDes; }
            set
            {
                xlsAssDes = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string XlsPceNam
        {
            get { return xlsPceNam; }
            set
            {
                xlsPceNam = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string XlsPceDes
        {
            get { return xlsPceDes; }
            set
            {
                xlsPceDes = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string XlsPceQty
        {
            get { return xlsPceQty; }
            set
            {
                xlsPceQty = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string XlsPceMat
        {
            get { return xlsPceMat; }
            set
            {
                xlsPceMat = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string XlsPceTrt
        {
            get { return xlsPceTrt; }
            set
            {
                xlsPceTrt = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string XlsPceWgh
        {
            get { return xlsPceWgh; }
            set
            {
                xlsPceWgh = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string XlsPceSur
        {
            get { return xlsPceSur; }
            set
            {
                xlsPceSur = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string XlsPceCmt1
        {
            get { return xlsPceCmt1; }
            set
            {
                xlsPceCmt1 = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string XlsPceCmt2
        {
            get { return xlsPceCmt2; }
            set
            {
                xlsPceCmt2 = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string XlsPceCmt3
        {
            get { return xlsPceCmt3; }
            set
            {
                xlsPceCmt3 = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string XlsComSrc
        {
            get { return xlsComSrc; }
            set
            {
                xlsComSrc = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string XlsPceNam2
        {
            get { return xlsPceNam2; }
            set
            {
                xlsPceNam2 = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string XlsPcePrf
        {
            get { return xlsPcePrf; }
            set
            {
                xlsPcePrf = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string XlsPceLen
        {
            get { return xlsPceLen; }
            set
            {
                xlsPceLen = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string XlsPceWdt
        {
            get { return xlsPceWdt; }
            set
            {
                xlsPceWdt = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string XlsPceUsi
        {
            get { return xlsPceUsi; }
            set
            {
                xlsPceUsi= value;
            }
        }

        [System.Xml.Serialization.XmlAttribute()]
        public string XlsPceUsiIf
        {
            get { return xlsPceUsiIf; }
            set
            {
                xlsPceUsiIf= value;
            }
        }
        
        [System.Xml.Serialization.XmlAttribute()]
        public string XlsPceUsiLig
        {
            get { return xlsPceUsiLig; }
            set
            {
                xlsPceUsiLig = value;
            }
        }

        #endregion

        /// <summary>
        /// Import's SerializeOptions and DeserializeOptions therefore do not carry this value, and
        /// a restored instance starts false.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Boolean Revision {
            get { return revision; }
            set { revision = value; }
        }
        

        #region - Public methods -

        /// <summary>
        /// Example: "b" passes IsValidField, has length 1, and ToUpper gives 'B', a letter, so the
        /// result is true. "AB" fails the length check, "1" fails IsLetter, and null or "" fail
        /// IsValidField first, which keeps fieldName[0] from being read on an empty string.
        /// </summary>
        public bool IsXlsField(string fieldName)
        {
            bool isStdParameter = IsValidField(fieldName);

            if (!isStdParameter)
                return false;

            // Only one-character values get past this check; length 0 cannot reach it.
            if (fieldName.Length > 1)
                return false;

            return Char.IsLetter(Char.ToUpper(fieldName[0]));
        }

        /// <summary>
        /// Whitespace-only strings such as " " count as valid, because only null and empty are
        /// checked.
        /// </summary>
        public bool IsValidField(string fieldName)
        {
            if (String.IsNullOrEmpty(fieldName))
                return false;

            return true;
        }

        #endregion

    }

}
