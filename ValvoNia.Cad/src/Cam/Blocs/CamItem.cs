/*
 * Holds one CAM part line (commercial name, maker name, length, quantity, retract state, optional
 * nomenclature, job, drawing and group names, and a position number) and converts it to and from a
 * comma-separated text line. Scanf parses a line through the property setters and Printf writes it
 * back through the getters, so both pass through the inherited encoder field, which the string
 * properties use to convert text on the way in and out. The Encoder constructor assigns that field
 * before parsing. Equals, GetHashCode and the == operators compare items by their parsed values.
 */
using System;
using System.Globalization;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using _S = ValvoNia.Cad.Constants;

namespace ValvoNia.Cad.Cam.Blocs {
    public class CamItem : CamBase {
        private string comNam = string.Empty;
        private string dwgNam = string.Empty;
        private string assNam = string.Empty;
        private string pceNam = string.Empty;
        private string fasNam = string.Empty;
        private string jobNam = string.Empty;
        private double pceLen;
        private int quantity;
        private PartRetState retState;
        /// <summary>
        /// A value of -1 means no position; Printf writes a position column only when this is zero
        /// or more.
        /// </summary>
        private int posId = -1;

        #region PROPERTIES
        /// <summary>
        /// Nom commercial.
        /// </summary>
        public string ComNam
        {
            // With no encoder or an ExportEncoder the stored text is returned as is; any other
            // encoder decodes it with ToUnicode, and the other five string properties follow the
            // same rule.
            get {
                if (encoder == null ||
                    encoder is ExportEncoder) {
                    return comNam;
                }
                return encoder.ToUnicode(comNam);
            }
            set
            {
                // Mirror of the getter: no encoder or an ImportEncoder stores the text unchanged,
                // any other encoder stores its ToASCII form, so an ExportEncoder converts on write
                // and an ImportEncoder converts on read.
                if (encoder == null ||
                    encoder is ImportEncoder) {
                    comNam = value;
                }
                else {
                    comNam = encoder.ToASCII(value);
                }
            }
        }
        /// <summary>
        /// Nom du dessin.
        /// </summary>
        public string DwgNam {
            get {
                if (encoder == null ||
                    encoder is ExportEncoder) {
                    return dwgNam;
                }
                return encoder.ToUnicode(dwgNam);
            }
            set {
                if (encoder == null ||
                    encoder is ImportEncoder) {
                    dwgNam = value;
                }
                else {
                    dwgNam = encoder.ToASCII(value);
                }
            }
        }

        /// <summary>
        /// Nom du groupe.
        /// </summary>
        public string AssNam {
            get {
                if (encoder == null ||
                    encoder is ExportEncoder) {
                    return assNam;
                }
                return encoder.ToUnicode(assNam);
            }
            set {
                if (encoder == null ||
                    encoder is ImportEncoder) {
                    assNam = value;
                }
                else {
                    assNam = encoder.ToASCII(value);
                }
            }
        }
        /// <summary>
        /// Nom fabricant.
        /// </summary>
        public string PceNam {
            get {
                if (encoder == null ||
                    encoder is ExportEncoder) {
                    return pceNam;
                }
                return encoder.ToUnicode(pceNam);
            }
            set {
                if (encoder == null ||
                    encoder is ImportEncoder) {
                    pceNam = value;
                }
                else {
                    pceNam = encoder.ToASCII(value);
                }
            }
        }

        /// <summary>
        /// Type de Nomenclature.
        /// </summary>
        public string FasNam {
            get {
                if (encoder == null ||
                    encoder is ExportEncoder) {
                    return fasNam;
                }
                return encoder.ToUnicode(fasNam);
            }
            set {
                if (encoder == null ||
                    encoder is ImportEncoder) {
                    fasNam = value;
                }
                else {
                    fasNam = encoder.ToASCII(value);
                }
            }
        }
        /// <summary>
        /// Nom du repère de charpente.
        /// </summary>
        public string JobNam {
            get {
                if (encoder == null ||
                    encoder is ExportEncoder) {
                    return jobNam;
                }
                return encoder.ToUnicode(jobNam);
            }
            set {
                if (encoder == null ||
                    encoder is ImportEncoder) {
                    jobNam = value;
                }
                else {
                    jobNam = encoder.ToASCII(value);
                }
            }
        }

        /// <summary>
        /// Longueur.
        /// </summary>
        public double PceLen {
            get { return pceLen; }
            set { pceLen = value; }
        }

        /// <summary>
        /// Multiplicité.
        /// </summary>
        public int Quantity {
            get { return quantity; }
            set { quantity = value; }
        }
        /// <summary>
        /// Etat de retrait.
        /// </summary>
        public PartRetState RetState {
            get { return retState; }
            set { retState = value; }
        }
        /// <summary>
        /// Repère Position.
        /// </summary>
        public int PosId {
            get { return posId; }
            set { posId = value; }
        }


        #endregion
        #region CREATORS
        /// <summary>
        /// Values go through the setters, so they pass through whatever encoder is current when the
        /// object is built.
        /// </summary>
        public CamItem() {
            PceLen = 0.0;
            JobNam = "";
            PosId = -1;
            RetState = PartRetState.Number;
            DwgNam = "";
            AssNam = "";
            ComNam = "";
            FasNam = "";
            Quantity = 0;
            PceNam = "";
        }

        /// <summary>
        /// CopyFrom reads the source through its getters and writes through this item's setters, so
        /// the text is converted by the copy's own encoder, which this constructor does not assign.
        /// </summary>
        public CamItem(CamItem camItem) {
            CopyFrom(camItem);
        }

        /// <summary>
        /// The base constructor runs first and the encoder is assigned before Scanf, so every
        /// parsed name is stored through the new encoder.
        /// </summary>
        public CamItem(Encoder encoder, string buffer) : this() {
            this.encoder = encoder;
            Scanf(buffer);
        }
        #endregion
        #region FONCTIONS
        public override void Scanf(string buffer) {
            int count           = default(int);
            int startIndex      = default(int);
            char[] charArray    = buffer.ToCharArray();
            // Counting commas picks the layout: exactly two means the short three-part form, any
            // other count the long form.
            while (startIndex < charArray.Length) {
                if (charArray[startIndex] == ',') {
                    count++;
                }
                startIndex++;
            }
            if (count == 2) {
                char[] separator = new char[1] { ',' };
                string[] array   = buffer.Split(separator, 3);
                // The third part carries length, quantity and retract state as three
                // space-separated tokens, taken in that order below.
                string[] array2  = CCam.space_separation(array[2], 3, true);
                ComNam           = array[0].Trim();
                PceNam           = array[1].Trim();
                PceLen           = ConversionFunctions.StringToDouble(array2[0]);
                Quantity         = Convert.ToInt32(array2[1]);
                RetState         = ToPartRetState(array2[2]);
                // The short form has no optional columns, so they are cleared and the position is
                // reset to none.
                FasNam           = null;
                JobNam           = null;
                DwgNam           = null;
                AssNam           = null;
                posId            = -1;
            }
            else {
                char[] separator2 = new char[1] { ',' };
                // At most eight parts are made, so any commas beyond the seventh stay inside the
                // eighth part and reach Convert.ToInt32 unsplit, which then throws
                // FormatException; a line with fewer than six commas, other than two, throws
                // IndexOutOfRangeException at the lookups below.
                string[] array3   = buffer.Split(separator2, 8);
                string[] array4   = CCam.space_separation(array3[2], 3, true);
                ComNam            = array3[0].Trim();
                PceNam            = array3[1].Trim();
                PceLen            = ConversionFunctions.StringToDouble(array4[0]);
                Quantity          = Convert.ToInt32(array4[1]);
                RetState          = ToPartRetState(array4[2]);
                FasNam            = array3[3].Trim();
                JobNam            = array3[4].Trim();
                DwgNam            = array3[5].Trim();
                AssNam            = array3[6].Trim();
                // Exactly six commas give seven parts, so there is no position column and the
                // position falls back to -1.
                if (array3.Length <= 7) {
                    posId = -1;
                }
                else {
                    // Written to the field directly; Convert.ToInt32 accepts surrounding white
                    // space but throws on text that is not an integer.
                    posId = Convert.ToInt32(array3[7]);
                }
            }
        }

        public override void Printf(ref string buffer) {
            // These checks write back through the setters, so calling Printf (and ToString)
            // changes the item: blank commercial and maker names are replaced by the constant, and
            // null optional names become empty strings so the Length tests below cannot throw.
            if (ComNam == "" || ComNam == null) {
                ComNam = _S.get_not_name;
            }
            if (PceNam == "" || PceNam == null) {
                PceNam = _S.get_not_name;
            }
            if (FasNam == "" || FasNam == null) {
                FasNam = "";
            }
            if (JobNam == "" || JobNam == null) {
                JobNam = "";
            }
            if (DwgNam == "" || DwgNam == null) {
                DwgNam = "";
            }
            if (AssNam == "" || AssNam == null) {
                AssNam = "";
            }
            var text = _S.get_not_name;
            // Three layouts are chosen: with a position, all ten values; with any non-empty
            // optional name but no position, nine values; otherwise only the five base values. For
            // example an item with PosId 3 and all optional names empty still takes the ten-value
            // layout.
            if (FasNam.Length > 0 || JobNam.Length > 0 || DwgNam.Length > 0 || AssNam.Length > 0 || posId >= 0) {
                if (posId >= 0) {
                    // InvariantCulture keeps the length formatted the same way whatever the
                    // machine culture is.
                    buffer = string.Format(CultureInfo.InvariantCulture, (text + _S.get_cst_job), ComNam, PceNam, PceLen, Quantity, FromPartRetState(RetState), FasNam, JobNam, DwgNam, AssNam, posId);
                    return;
                }
                buffer = string.Format(CultureInfo.InvariantCulture, (text + _S.get_cst_job1), ComNam, PceNam, PceLen, Quantity, FromPartRetState(RetState), FasNam, JobNam, DwgNam, AssNam);
                return;
            }
            buffer = string.Format(CultureInfo.InvariantCulture, (text + _S.get_cst_job2), ComNam, PceNam, PceLen, Quantity, FromPartRetState(RetState));
        }

        /// <summary>
        /// The text is built by Printf, so reading it has the same side effect on blank names.
        /// </summary>
        public override string ToString() {
            var empty = string.Empty;
            Printf(ref empty);
            return empty;
        }

        /// <summary>
        /// Built from values that Equals compares, so two items that Equals reports as equal
        /// hash alike.
        /// </summary>
        public override int GetHashCode() {
            // Unchecked lets the multiply-and-add wrap on overflow instead of throwing in a
            // checked build.
            unchecked {
                int hash = 17;
                hash = hash * 31 + (ComNam == null ? 0 : ComNam.GetHashCode());
                hash = hash * 31 + (PceNam == null ? 0 : PceNam.GetHashCode());
                hash = hash * 31 + Quantity;
                hash = hash * 31 + posId;
                return hash;
            }
        }

        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            }
            var camItem = obj as CamItem;
            if (camItem == null) {
                return false;
            }
            // All ten values must match, including an exact double comparison of the length; the
            // names are compared through the getters, so the decoded forms are compared.
            if (ComNam != camItem.ComNam || PceNam != camItem.PceNam || PceLen != camItem.PceLen ||
                FasNam != camItem.FasNam || JobNam != camItem.JobNam || DwgNam != camItem.DwgNam ||
                AssNam != camItem.AssNam || Quantity != camItem.Quantity || RetState != camItem.RetState ||
                posId != camItem.posId) {
                return false;
            }
            return true;
        }

        public void CopyFrom(CamItem camItem) {
            ComNam   = camItem.ComNam;
            PceNam   = camItem.PceNam;
            PceLen   = camItem.PceLen;
            FasNam   = camItem.FasNam;
            JobNam   = camItem.JobNam;
            DwgNam   = camItem.DwgNam;
            AssNam   = camItem.AssNam;
            Quantity = camItem.Quantity;
            RetState = camItem.RetState;
            // Reads the source's field directly, not its property.
            PosId    = camItem.posId;
        }

        /// <summary>
        /// Trimming means padded tokens still match; null, blank or unmatched text gives Number.
        /// </summary>
        public static PartRetState ToPartRetState(string value) {
            if (value == null) {
                return PartRetState.Number;
            }
            var text = value.Trim();
            if (text != string.Empty) {
                if (text == _S.get_axe) {
                    return PartRetState.X;
                }
                if (text == _S.get_axe5) {
                    return PartRetState.Y;
                }
                if (text == _S.get_axe3) {
                    return PartRetState.Z;
                }
            }
            return PartRetState.Number;
        }

        /// <summary>
        /// Each of the four states maps to a fixed constant; any other value, such as an integer
        /// cast to the enum, throws InvalidOperationException.
        /// </summary>
        public static string FromPartRetState(PartRetState value) {
            if (value == PartRetState.Number) {
                return _S.get_px;
            }
            if (value == PartRetState.X) {
                return _S.get_py;
            }
            if (value == PartRetState.Y) {
                return _S.get_pz;
            }
            if (value == PartRetState.Z) {
                return _S.get_pnf;
            }
            throw new InvalidOperationException();
        }

        public static bool operator ==(CamItem cmp1, CamItem cmp2) {
            // The casts to object make these null checks reference comparisons instead of calling
            // this operator again; two nulls are equal, and a null left side never equals a
            // non-null item.
            if ((object)cmp1 == null) {
                return (object)cmp2 == null;
            }
            return cmp1.Equals(cmp2);
        }

        public static bool operator !=(CamItem cmp1, CamItem cmp2) {
            // Defined as the negation of ==, so both operators always agree.
            return !(cmp1 == cmp2);
        }

        #endregion
    }
}
