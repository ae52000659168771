/*
 * Holds one machining tool-path record and one verbatim text line, each able to read itself from
 * and write itself to a single line of text. CamToolPath keeps its coordinates, arc radius and
 * angles, group and sequence numbers, process and compensation enums, cut values, tool code,
 * diameter, speed and flags in private fields. Scanf fills those fields from space-separated
 * tokens, in an 18-token layout that carries the code or a 17-token layout that does not, and
 * Printf writes the 18-token layout back. Equals compares every field but niv, and neither Scanf
 * nor Printf touches the end flag. CamUnknown stores a block label and raw line text, writes the
 * text padded to twelve characters, and compares both strings for equality.
 */
using System;

using ValvoNia.Base.Tools;

namespace ValvoNia.Cad.Cam.Blocs
{
    public class CamToolPath : CamBNiv, ICloneable, ICamContour
    {
        /// <summary>
        /// Sets every field explicitly, so a new instance starts with niv AME and status
        /// DoNotMachine; the other constructors do not run this one.
        /// </summary>
        public CamToolPath()
        {
            niv = Niveau.AME;
            x = 0.0;
            y = 0.0;
            z = 0.0;
            radius = 0.0;
            startAngle = 0.0;
            endAngle = 0.0;
            group = 0;
            sequence = 0;
            process = ToolPathProcess.Milling;
            compensation = ToolPathCompensation.None;
            depth = 0.0;
            step = 0.0;
            safe = 0.0;
            code = string.Empty;
            diameter = 0.0;
            speed = 0.0;
            auxiliary = false;
            status = ContourStatus.DoNotMachine;
            end = false;
        }

        /// <summary>
        /// Produces a field-for-field copy of the source; Clone reaches the same result through
        /// MemberwiseClone without a field list.
        /// </summary>
        public CamToolPath(CamToolPath camToolPath)
        {
            niv = camToolPath.niv;
            CopyFrom(camToolPath);
        }

        /// <summary>
        /// Does not chain to the default constructor, so a field whose token is absent keeps its
        /// initializer value instead: zero, false, an empty code, or the zero value of the enum for
        /// status rather than DoNotMachine.
        /// </summary>
        public CamToolPath(Niveau niv, string buffer)
        {
            this.niv = niv;
            Scanf(buffer);
        }

        /// <summary>
        /// Parameters follow the token order that Printf writes, with niv first and end last.
        /// </summary>
        public CamToolPath(Niveau niv, double x, double y, double z, double radius, double startAngle, double endAngle, int group, int sequence, ToolPathProcess process, ToolPathCompensation compensation, double depth, double step, double safe, string code, double diameter, double speed, bool auxiliary, ContourStatus status, bool end)
        {
            this.niv = niv;
            this.x = x;
            this.y = y;
            this.z = z;
            this.radius = radius;
            this.startAngle = startAngle;
            this.endAngle = endAngle;
            this.group = group;
            this.sequence = sequence;
            this.process = process;
            this.compensation = compensation;
            this.depth = depth;
            this.step = step;
            this.safe = safe;
            this.code = code;
            this.diameter = diameter;
            this.speed = speed;
            this.auxiliary = auxiliary;
            this.status = status;
            this.end = end;
        }

        public override void Scanf(string buffer)
        {
            string[] strings;
            // Asks for 18 tokens; the code below indexes entries 0 to 17 and treats a null entry
            // as an absent token.
            strings = CCam.space_separation(buffer, 18, true);
            // A non-null eighteenth token selects the layout with the tool code at index 13;
            // otherwise the line is read as the 17-token layout, where index 13 onward holds
            // diameter, speed, auxiliary and status. Example: 17 tokens ending in "6 1000 0 1"
            // give diameter 6, speed 1000, auxiliary false, status (ContourStatus)1, and an empty
            // code.
            if (strings[17] != null)
            {
                // Each field is set only when its token exists, so a missing token leaves the
                // value already held; writing through the property or the field gives the same
                // result.
                if (strings[0] != null)
                    X = ConversionFunctions.StringToDouble(strings[0]);

                if (strings[1] != null)
                    Y = ConversionFunctions.StringToDouble(strings[1]);

                if (strings[2] != null)
                    Z = ConversionFunctions.StringToDouble(strings[2]);

                if (strings[3] != null)
                    Radius = ConversionFunctions.StringToDouble(strings[3]);

                if (strings[4] != null)
                    StartAngle = ConversionFunctions.StringToDouble(strings[4]);

                if (strings[5] != null)
                    EndAngle = ConversionFunctions.StringToDouble(strings[5]);

                if (strings[6] != null)
                    group = ConversionFunctions.StringToInt(strings[6]);

                if (strings[7] != null)
                    sequence = ConversionFunctions.StringToInt(strings[7]);

                // The integer is cast to the enum without a range check, so any number read
                // becomes a ToolPathProcess value.
                if (strings[8] != null)
                    process = (ToolPathProcess)ConversionFunctions.StringToInt(strings[8]);

                if (strings[9] != null)
                    compensation = (ToolPathCompensation)ConversionFunctions.StringToInt(strings[9]);

                if (strings[10] != null)
                    depth = ConversionFunctions.StringToDouble(strings[10]);

                if (strings[11] != null)
                    step = ConversionFunctions.StringToDouble(strings[11]);

                if (strings[12] != null)
                    safe = ConversionFunctions.StringToDouble(strings[12]);

                if (strings[13] != null)
                {
                    // The code token is stored as raw text, with no conversion.
                    code = strings[13];
                }

                if (strings[14] != null)
                    diameter = ConversionFunctions.StringToDouble(strings[14]);

                if (strings[15] != null)
                    speed = ConversionFunctions.StringToDouble(strings[15]);

                // Any nonzero integer counts as true, so "2" and "1" both give true; Printf writes
                // it back as 1.
                if (strings[16] != null)
                    auxiliary = ConversionFunctions.StringToInt(strings[16]) != 0;

                if (strings[17] != null)
                    status = (ContourStatus)ConversionFunctions.StringToInt(strings[17]);
            }
            else
            {
                if (strings[0] != null)
                    X = ConversionFunctions.StringToDouble(strings[0]);

                if (strings[1] != null)
                    Y = ConversionFunctions.StringToDouble(strings[1]);

                if (strings[2] != null)
                    Z = ConversionFunctions.StringToDouble(strings[2]);

                if (strings[3] != null)
                    Radius = ConversionFunctions.StringToDouble(strings[3]);

                if (strings[4] != null)
                    StartAngle = ConversionFunctions.StringToDouble(strings[4]);

                if (strings[5] != null)
                    EndAngle = ConversionFunctions.StringToDouble(strings[5]);

                if (strings[6] != null)
                    group = ConversionFunctions.StringToInt(strings[6]);

                if (strings[7] != null)
                    sequence = ConversionFunctions.StringToInt(strings[7]);

                if (strings[8] != null)
                    process = (ToolPathProcess)ConversionFunctions.StringToInt(strings[8]);

                if (strings[9] != null)
                    compensation = (ToolPathCompensation)ConversionFunctions.StringToInt(strings[9]);

                if (strings[10] != null)
                    depth = ConversionFunctions.StringToDouble(strings[10]);

                if (strings[11] != null)
                    step = ConversionFunctions.StringToDouble(strings[11]);

                if (strings[12] != null)
                    safe = ConversionFunctions.StringToDouble(strings[12]);

                // The short layout carries no tool code, so a code held before this call is
                // cleared rather than kept.
                code = string.Empty;

                if (strings[13] != null)
                {
                    // From here the indices sit one lower than in the long layout because the code
                    // token is absent.
                    diameter = ConversionFunctions.StringToDouble(strings[13]);
                }

                if (strings[14] != null)
                    speed = ConversionFunctions.StringToDouble(strings[14]);

                if (strings[15] != null)
                    auxiliary = ConversionFunctions.StringToInt(strings[15]) != 0;

                if (strings[16] != null)
                    status = (ContourStatus)ConversionFunctions.StringToInt(strings[16]);
            }
        }

        public override void Printf(ref string buffer)
        {
            // Writes the 18 fields in the order the long layout of Scanf reads them, so a line
            // written here is read back through the branch that keeps the code; niv and end are
            // not written. Angles go through CamReel with 8 digits and the f8 specifier, other
            // reals through the default CamReel and plain f, which uses the culture's default
            // decimal count; enums and auxiliary are written as integers.
            buffer = string.Format("{0:f} {1:f} {2:f} {3:f} {4:f8} {5:f8} {6:d} {7:d} {8:d} {9:d} {10:f} {11:f} {12:f} {13} {14:f} {15:f} {16:d} {17:d}", CCam.CamReel(x), CCam.CamReel(y), CCam.CamReel(z), CCam.CamReel(radius), CCam.CamReel(startAngle, false, 8), CCam.CamReel(endAngle, false, 8), group, sequence, (int)process, (int)compensation, CCam.CamReel(depth), CCam.CamReel(step), CCam.CamReel(safe), code, CCam.CamReel(diameter), CCam.CamReel(speed), Convert.ToInt32(auxiliary), (int)status);
        }

        /// <summary>
        /// Copies every field but niv, which the copy constructor sets on its own.
        /// </summary>
        public void CopyFrom(CamToolPath toolpath)
        {
            x = toolpath.x;
            y = toolpath.y;
            z = toolpath.z;
            radius = toolpath.radius;
            startAngle = toolpath.startAngle;
            endAngle = toolpath.endAngle;
            group = toolpath.group;
            sequence = toolpath.sequence;
            process = toolpath.process;
            compensation = toolpath.compensation;
            depth = toolpath.depth;
            step = toolpath.step;
            safe = toolpath.safe;
            // Strings are immutable, so sharing the reference with the source is enough.
            code = toolpath.code;
            diameter = toolpath.diameter;
            speed = toolpath.speed;
            auxiliary = toolpath.auxiliary;
            status = toolpath.status;
            // end is copied here although the text format written by Printf does not carry it.
            end = toolpath.end;
        }

        public object Clone()
        {
            // MemberwiseClone copies every instance field, inherited ones included, so niv is
            // carried as well; the result is typed object and callers cast it back.
            return MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // The pattern match accepts CamToolPath and any subtype, binding it as other in one
            // step.
            if (!(obj is CamToolPath other))
                return false;

            // Compares every field except niv with exact equality, so two paths with the same data
            // on different niv values are equal, while doubles differing only by rounding, such as
            // 0.1 + 0.2 against 0.3, are not.
            return x == other.x && y == other.y && z == other.z && radius == other.radius && startAngle == other.startAngle && endAngle == other.endAngle && step == other.step && depth == other.depth && safe == other.safe && sequence == other.sequence && process == other.process && compensation == other.compensation && code == other.code && diameter == other.diameter && speed == other.speed && auxiliary == other.auxiliary && group == other.group && status == other.status && end == other.end;
        }

        public override int GetHashCode()
        {
            // A constant hash keeps equal objects on equal hashes whatever fields Equals compares;
            // every instance shares one bucket in hash-based collections.
            return 1;
        }

        /// <summary>
        /// Writes the same field as the End property; GetEnd reads it the same way.
        /// </summary>
        public void SetEnd(bool end)
        {
            this.end = end;
        }

        public bool GetEnd()
        {
            return end;
        }
        /// <summary>
        /// Backing fields for the properties below; code starts empty so it stays non-null when
        /// Scanf finds no code token.
        /// </summary>
        private double x;
        private double y;
        private double z;
        private double radius;
        private double startAngle;
        private double endAngle;
        private int group;
        private int sequence;
        private ToolPathProcess process;
        private ToolPathCompensation compensation;
        private double depth;
        private double step;
        private double safe;
        /// <summary>
        /// This initializer runs in every constructor, including the buffer one that otherwise
        /// leaves absent fields at their defaults.
        /// </summary>
        private string code = string.Empty;
        private double diameter;
        private double speed;
        private bool auxiliary;
        private ContourStatus status;
        private bool end;

        public double X
        {
            get
            {
                return x;
            }

            set
            {
                // Assigning only on a changed value has the same outcome as a plain assignment;
                // every setter below follows this pattern and raises nothing further.
                if ((double)value != x)
                {
                    x = value;
                }
            }
        }

        public double Y
        {
            get
            {
                return y;
            }

            set
            {
                if ((double)value != y)
                {
                    y = value;
                }
            }
        }

        public double Z
        {
            get
            {
                return z;
            }

            set
            {
                if ((double)value != z)
                {
                    z = value;
                }
            }
        }

        public double Radius
        {
            get
            {
                return radius;
            }

            set
            {
                if ((double)value != radius)
                {
                    radius = value;
                }
            }
        }

        public double StartAngle
        {
            get
            {
                return startAngle;
            }

            set
            {
                if ((double)value != startAngle)
                {
                    startAngle = value;
                }
            }
        }

        public double EndAngle
        {
            get
            {
                return endAngle;
            }

            set
            {
                if ((double)value != endAngle)
                {
                    endAngle = value;
                }
            }
        }

        public int Group
        {
            get
            {
                return group;
            }

            set
            {
                if (value != group)
                {
                    group = value;
                }
            }
        }

        public int Sequence
        {
            get
            {
                return sequence;
            }

            set
            {
                if (value != sequence)
                {
                    sequence = value;
                }
            }
        }

	    public ToolPathProcess Process
        {
            get
            {
                return process;
            }

            set
            {
                if (value != process)
                {
                    process = value;
                }
            }
        }

        /// <summary>
        /// Always reports Milling whatever the process field holds, and the setter discards its
        /// value.
        /// </summary>
        public ContourProcess Technology
        {
            get
            {
                return ContourProcess.Milling;
            }
            set
            {
            }
        }

        public ToolPathCompensation Compensation
        {
            get
            {
                return compensation;
            }

            set
            {
                if (value != compensation)
                {
                    compensation = value;
                }
            }
        }

        public double Depth
        {
            get
            {
                return depth;
            }

            set
            {
                if ((double)value != depth)
                {
                    depth = value;
                }
            }
        }

        public double Step
        {
            get
            {
                return step;
            }

            set
            {
                if ((double)value != step)
                {
                    step = value;
                }
            }
        }

        public double Safe
        {
            get
            {
                return safe;
            }

            set
            {
                if ((double)value != safe)
                {
                    safe = value;
                }
            }
        }

        public string Code
        {
            get
            {
                return code;
            }

            set
            {
                if (value != code)
                {
                    code = value;
                }
            }
        }

        /// <summary>
        /// Alias of Code: both read and write the same code field.
        /// </summary>
        public string ToolDescription
        {
            get
            {
                return code;
            }

            set
            {
                if (value != code)
                {
                    code = value;
                }
            }
        }

        public double Diameter
        {
            get
            {
                return diameter;
            }

            set
            {
                if ((double)value != diameter)
                {
                    diameter = value;
                }
            }
        }

        public double Speed
        {
            get
            {
                return speed;
            }

            set
            {
                if ((double)value != speed)
                {
                    speed = value;
                }
            }
        }

        public bool Auxiliary
        {
            get
            {
                return auxiliary;
            }

            set
            {
                if (value != auxiliary)
                {
                    auxiliary = value;
                }
            }
        }

        public ContourStatus Status
        {
            get
            {
                return status;
            }

            set
            {
                if (value != status)
                {
                    status = value;
                }
            }
        }

        /// <summary>
        /// Shares its field with SetEnd and GetEnd.
        /// </summary>
        public bool End
        {
            get
            {
                return end;
            }

            set
            {
                if (value != end)
                {
                    end = value;
                }
            }
        }
    }

    /// <summary>
    /// Keeps a text line verbatim together with a block label string, with value equality over
    /// both.
    /// </summary>
    public class CamUnknown : CamBase
    {
        public CamUnknown()
        {
            bloc = "";
            lig = "";
        }

        /// <summary>
        /// Stores both strings as given, null included.
        /// </summary>
        public CamUnknown(string _bloc, string _lig)
        {
            bloc = _bloc;
            lig = _lig;
        }

        public override void Scanf(string buffer)
        {
            // The whole buffer becomes lig; bloc is left as it was.
            lig = buffer;
        }

        public override void Printf(ref string buffer)
        {
               // Left-aligns lig in a field of at least 12 characters: "G0" becomes "G0" followed
               // by 10 spaces, longer text is written whole, and a null lig yields 12 spaces.
               buffer = string.Format(@"{0,-12}", lig);
        }

        public override String ToString()
        {
            // Returns the same padded text that Printf produces.
            return string.Format(@"{0,-12}", lig);
        }

        public override int GetHashCode()
        {
            // A constant hash stays consistent with the string comparison in Equals for any bloc
            // and lig.
            return 1;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            CamUnknown other = obj as CamUnknown;
            // The cast to Object makes this a reference test against null instead of a call to
            // this class's == operator.
            if ((Object)other == null)
            {
                return false;
            }

            // Both strings compare by value, and two null strings count as equal.
            return (bloc == other.bloc) && (lig == other.lig);
        }

        public static bool operator ==(CamUnknown cmp1, CamUnknown cmp2)
        {
            // Casting to Object keeps these tests from recursing into this operator; null equals
            // only null, otherwise Equals decides and returns false for a null cmp2.
            if ((Object)cmp1 == null)
                return (Object)cmp2 == null;
            return cmp1.Equals((Object)cmp2);
        }

        public static bool operator !=(CamUnknown cmp1, CamUnknown cmp2)
        {
            // Defined through == so the two operators always agree.
            return !(cmp1 == cmp2);
        }

        /// <summary>
        /// Same effect as the bloc setter.
        /// </summary>
        public void SetBloc(string _bloc)
        {
            bloc = _bloc;
        }

        public string GetBloc()
        {
            return bloc;
        }

        public string GetLigne()
        {
            return lig;
        }

        /// <summary>
        /// Backing fields for the lowercase bloc and lig properties, which read and write them with
        /// no checks.
        /// </summary>
        private string m_bloc;
        private string m_lig;
        public string bloc
        {
            get
            {
                return m_bloc;
            }
            set
            {
                m_bloc = value;
            }
        }
        public string lig
        {
            get
            {
                return m_lig;
            }
            set
            {
                m_lig = value;
            }
        }
    }
}
