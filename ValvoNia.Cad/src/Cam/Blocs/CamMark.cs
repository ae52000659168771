/*
 * Represents a marking point for CAM output: a position X, Y, Z with an angle, a text and height,
 * and process, status, quality and type codes, all tied to a level niv. Scanf parses a text line
 * into these fields and sends the integer codes through the Set helpers, so undefined numbers fall
 * back to defaults. Printf writes the fields back in the layout Scanf reads first. The Text
 * property passes through the optional encoder on both set and get, so the stored string can
 * differ from what callers see. Equality and the comparison operators let marks be matched and
 * sorted by level, then position, text and status.
 */
using System;
using System.Text;
using ValvoNia.Base.Tools;
using System.Globalization;

namespace ValvoNia.Cad.Cam.Blocs
{
    public class CamMark : CamBNiv, ICamPoint
    {
        private double x;
        public double X
        {
            get { return x; }
            set { x = value; }
        }
        private double y;
        public double Y
        {
            get { return y; }
            set { y = value; }
        }
        private double z;
        public double Z
        {
            get { return z; }
            set { z = value; }
        }
        private double angle;
        public double Angle
        {
            get { return angle; }
            set { angle = value; }
        }
        /// <summary>
        /// Holds the text in stored form. When an encoder other than an ImportEncoder is set, the
        /// setter keeps the ToASCII result. The getter returns ToUnicode of it unless the encoder
        /// is an ExportEncoder, so an ExportEncoder stores converted text but hands it back
        /// unconverted.
        /// </summary>
        private string text = string.Empty;
        public string Text
        {
            get
            {
                if (encoder == null || encoder is ExportEncoder)
                {
                    return text;
                }

                return encoder.ToUnicode(text);
            }
            set
            {
                if (encoder == null || encoder is ImportEncoder)
                {
                    text = value;
                    return;
                }
                text = encoder.ToASCII(value);
            }
        }
        private double height;
        public double Height
        {
            get { return height; }
            set { height = value; }
        }
        private MarkStatus status ;
        public MarkStatus Status
        {
            get { return status; }
            set { status = value; }
        }
        private MarkProcess process;
        public MarkProcess Process
        {
            get { return process; }
            set {
                // MarkProcess.Null is rejected here, and this also covers CopyFrom and SetProcess,
                // since both assign through this setter.
                if (value == MarkProcess.Null)
                {
                    throw new ArgumentOutOfRangeException(nameof(process));
                }
                process = value; }
        }
        private MarkProcessQuality quality ;
        public MarkProcessQuality ProcessQuality
        {
            get { return quality; }
            set { quality = value; }
        }
        private MarkType type;
        public MarkType Type
        {
            get { return type; }
            set { type = value; }
        }
        public CamMark()
        {

        }
        public CamMark(CamMark src) : this()
        {
            CopyFrom(src);
        }
        /// <summary>
        /// The level is set before parsing so it is already in place when Scanf runs.
        /// </summary>
        public CamMark(Niveau niv, string buffer) : this()
        {
            this.niv = niv;
            Scanf(buffer);
        }
        /// <summary>
        /// The encoder is assigned before Scanf because the Text setter reads it while parsing. If
        /// it were set afterwards, the parsed text would be stored unencoded.
        /// </summary>
        public CamMark(ValvoNia.Base.Tools.Encoder encoder, Niveau niv, string buffer)
        {
            this.niv = niv;
            this.encoder = encoder;
            Scanf(buffer);
        }
        /// <summary>
        /// X, Y, Z and angle are the first four fields in both layouts handled below. The integer
        /// codes go through the Set helpers so that numeric values without an enum member become
        /// defaults.
        /// </summary>
        public override void Scanf(string buffer)
        {
            char[] spaceSep = new char[1] { ' ' };
            char[] commaSep = new char[1] { ',' };
            string[] param2 = CCam.space_separation(buffer, 9, false);
            X = ValvoNia.Base.Tools.ConversionFunctions.StringToDouble(CCam.ReplaceDot(param2[0]));
            Y = ValvoNia.Base.Tools.ConversionFunctions.StringToDouble(CCam.ReplaceDot(param2[1]));
            Z = ValvoNia.Base.Tools.ConversionFunctions.StringToDouble(CCam.ReplaceDot(param2[2]));
            Angle = ValvoNia.Base.Tools.ConversionFunctions.StringToDouble(CCam.ReplaceDot(param2[3]));
            // Example: in "1 2 3 0 ABC,5 1 0 0 2" the fifth field is "ABC,5", which gives Text ABC
            // and Height 5, then process 1, status 0, quality 0 and type 2. Process and status are
            // read without a length check in this form, so at least seven fields are needed;
            // quality and type are optional.
            string[] textParam = param2[4].Split(commaSep, 2);
            if (textParam.Length != 1)
            {
                Text = textParam[0].Trim();
                Height = ValvoNia.Base.Tools.ConversionFunctions.StringToDouble(CCam.ReplaceDot(textParam[1]));
                SetProcess(ValvoNia.Base.Tools.ConversionFunctions.StringToInt(CCam.ReplaceDot(param2[5])));
                SetStatus(Convert.ToInt32(CCam.ReplaceDot(param2[6])));
                if (param2.Length > 7)
                {
                    SetProcessQuality(Convert.ToInt32(CCam.ReplaceDot(param2[7])));
                }
                if (param2.Length > 8)
                {
                    SetType(Convert.ToInt32(CCam.ReplaceDot(param2[8])));
                }
                return;
            }

            // This path is reached when the fifth field has no comma, as when the text contains
            // spaces. The whole buffer is split at its first comma, the text is the fifth field of
            // the left part, and the right part holds the height followed by up to four optional
            // codes. Unlike the first form, these values are not passed through ReplaceDot.
            string[] input = buffer.Split(commaSep, 2);
            string[] param1 = CCam.space_separation(input[0], 5, false);
            Text = param1[4].Trim();
            if (input.Length > 1)
            {
                string[] paramspec = input[1].Split(spaceSep, 5);
                Height = ValvoNia.Base.Tools.ConversionFunctions.StringToDouble(paramspec[0]);
                if (paramspec.Length > 1)
                {
                    SetProcess(ValvoNia.Base.Tools.ConversionFunctions.StringToInt(paramspec[1]));
                }
                if (paramspec.Length > 2)
                {
                    SetStatus(Convert.ToInt32(paramspec[2]));
                }
                if (paramspec.Length > 3)
                {
                    SetProcessQuality(Convert.ToInt32(paramspec[3]));
                }
                if (paramspec.Length > 4)
                {
                    SetType(Convert.ToInt32(paramspec[4]));
                }
            }
        }

        /// <summary>
        /// Writes the fields separated by spaces, with a comma between text and height, using the invariant culture, so decimals always use a
        /// dot. The enums are written as integers so that Scanf can read them back. Text containing
        /// spaces is written as is.
        /// </summary>
        public override void Printf(ref string buffer)
        {
            // The field order matches the comma-in-fifth-field form Scanf reads first, so text
            // without spaces reads back into the same layout.
            buffer = String.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4},{5} {6} {7} {8} {9}", X, Y, Z, Angle, Text, Height, (int)Process, (int)Status, (int)ProcessQuality, (int)Type);
        }
        public override string ToString()
        {
            string retour = string.Empty;
            Printf(ref retour);
            return retour;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            CamMark p = obj as CamMark;
            if ((object)p == null)
                return false;

            // Text is compared through the getter, so each side is decoded with its own encoder
            // before comparing.
            return
                niv == p.niv &&
                this.Z == p.Z &&
                this.Angle == p.Angle &&
                this.Text == p.Text &&
                this.X == p.X &&
                this.Y == p.Y &&
                this.process == p.process &&
                this.Status == p.Status &&
                this.ProcessQuality == p.ProcessQuality;
        }
        /// <summary>
        /// Assigning through the properties means Text is decoded from src and then re-encoded with
        /// this mark's encoder. The level is copied, but the encoder itself is not.
        /// </summary>
        public void CopyFrom(CamMark src)
        {
            niv = src.niv;
            Z = src.Z;
            Angle = src.Angle;
            Text = src.Text;
            X = src.X;
            Y = src.Y;
            Process = src.process;
            Status = src.Status;
            ProcessQuality = src.ProcessQuality;
            Height = src.Height;
            Type = src.Type;
        }
        /// <summary>
        /// Builds an IN_MARK input that shares this mark's encoder and fills its mark properties.
        /// Text is read through the getter, so the properties receive the decoded form.
        /// </summary>
        public CamInput GetNewInput()
        {
            var input = new CamInput(encoder, CamInputType.IN_MARK);
            var properties = input.GetProperties<CamInputMarkProperties>();
            properties.Angle = Angle;
            properties.Height = Height;
            properties.Level = niv;
            properties.Process = Process;
            properties.Status = Status;
            properties.TypeMarking = Type;
            properties.ProcessQuality = ProcessQuality;
            properties.Text = Text;
            properties.X = X;
            properties.Y = Y;
            properties.Z = Z;
            return input;
        }

        /// <summary>
        /// v is kept only when it names a defined, non-negative MarkProcess member; any value with
        /// no member becomes Undefined.
        /// </summary>
        private void SetProcess(int v)
        {
            MarkProcess setMarkProcess = MarkProcess.Undefined;
            if(Enum.IsDefined(typeof(MarkProcess), v))
            {
                if(Enum.TryParse<MarkProcess>(v.ToString(),out setMarkProcess))
                {
                    if (v >= 0)
                    {
                        this.Process = setMarkProcess;
                        return;
                    }
                }
            }
            this.Process = MarkProcess.Undefined;
        }

        /// <summary>
        /// Defined values map directly. When 65535 (ushort.MaxValue) is not a member, it maps to
        /// AutoWithoutLocation, and any other undefined value maps to Normal.
        /// </summary>
        private void SetStatus(int v)
        {
            MarkStatus setMarkStatus = MarkStatus.Normal;
            if(Enum.IsDefined(typeof(MarkStatus),v))
            {
                if(Enum.TryParse<MarkStatus>(v.ToString(),out setMarkStatus))
                {
                    this.Status = setMarkStatus;
                    return;
                }
            }
            if(v == ushort.MaxValue)
            {
                this.Status = MarkStatus.AutoWithoutLocation;
                return;
            }
            this.Status = MarkStatus.Normal;
        }

        /// <summary>
        /// Any integer that is not a defined member falls back to Default.
        /// </summary>
        private void SetProcessQuality(int v)
        {
            MarkProcessQuality setProcessQuality = MarkProcessQuality.Default;
            if(Enum.IsDefined(typeof(MarkProcessQuality),v))
            {
                if(Enum.TryParse<MarkProcessQuality>(v.ToString(),out setProcessQuality))
                {
                    this.ProcessQuality = setProcessQuality;
                    return;
                }
            }
            this.ProcessQuality = MarkProcessQuality.Default;
        }

        /// <summary>
        /// Any integer that is not a defined member falls back to Undefined.
        /// </summary>
        private void SetType(int v)
        {
            MarkType setType = MarkType.Undefined;
            if(Enum.IsDefined(typeof(MarkType), v))
            {
                if(Enum.TryParse<MarkType>(v.ToString(),out setType))
                {
                    this.Type = setType;
                    return ;
                }
            }
            this.Type = MarkType.Undefined;
        }

        /// <summary>
        /// The getter builds a new CamPoint from the fields, so changing the returned point does
        /// not move the mark. Assigning null resets the position to the origin.
        /// </summary>
        CamPoint ICamPoint.Point
        {
            get
            {
                return new CamPoint(x, y, z);

            }
            set
            {
                if (value != null)
                {
                    X = value.X;
                    Y = value.Y;
                    Z = value.Z;
                }
                else
                {
                    X = 0;
                    Y = 0;
                    Z = 0;
                }
            }
        }

        public static bool operator ==(CamMark cmp1, CamMark cmp2)
        {
            // Casting to object keeps these null checks from recursing into this operator. Two
            // nulls are equal, a single null is unequal, and otherwise Equals decides.
            if ((object)cmp1 == null && (object)cmp2 == null)
            {
                return true;
            }
            if ((object)cmp1 != null && (object)cmp2 == null)
            {
                return false;
            }
            if ((object)cmp1 == null && (object)cmp2 != null)
            {
                return false;
            }
            return cmp1.Equals(cmp2);
        }
        public static bool operator !=(CamMark cmp1, CamMark cmp2)
        {
            return !(cmp1 == cmp2);
        }
        /// <summary>
        /// Orders by level, then X, Y, Z, text and finally status; neither operand may be null.
        /// When both marks are AutoWithLocation with the same Y and the same angle above 0.01, X
        /// order is reversed, so with angle 90 a mark at X 20 sorts before one at X 10.
        /// </summary>
        public static bool operator <(CamMark cmp1, CamMark cmp2)
        {
            if (cmp1.niv != cmp2.niv)
            {
                return cmp1.niv < cmp2.niv;
            }
            if (cmp1.X != cmp2.X)
            {
                if (cmp1.Status == cmp2.Status &&
                    cmp1.Status == MarkStatus.AutoWithLocation &&
                    cmp1.Angle == cmp2.Angle &&
                    cmp1.Y == cmp2.Y &&
                    cmp1.Angle > 0.01)
                {
                    return cmp1.X > cmp2.X;
                }
                return cmp1.X < cmp2.X;
            }
            else if (cmp1.Y != cmp2.Y)
            {
                return cmp1.Y < cmp2.Y;
            }
            else if (cmp1.Z != cmp2.Z)
            {
                return cmp1.Z < cmp2.Z;
            }
            else if (cmp1.Text != cmp2.Text)
            {
                // Text order uses string.Compare, and only a result of exactly 1 counts as
                // greater.
                if ((string.Compare(cmp1.Text, cmp2.Text)) == 1)
                {
                    return false;
                }
                return true;
            }
            // Marks that are equal up to status are ordered by the status enum value, and equal
            // status gives false.
            return cmp1.Status != cmp2.Status && cmp1.Status < cmp2.Status;
        }
        /// <summary>
        /// Strictly greater means the second mark is less than the first. Because Equals ignores Height
        /// and Type, two marks that differ only there are neither greater nor less.
        /// </summary>
        public static bool operator >(CamMark cmp1, CamMark cmp2)
        {
            if (cmp1 < cmp2)
            {
                return false;
            }
            if (cmp2 < cmp1)
            {
                return true;
            }
            return false;
        }
    }
}
