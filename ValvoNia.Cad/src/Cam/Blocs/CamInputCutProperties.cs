/*
 * Holds the parameters of a cut input, namely a level plus an angle, a cut type and an X/Y delta
 * at each end, and converts them to and from one space-separated text line. Scanf fills the fields
 * by position from such a line. Printf writes them back in the same positional order, headed by
 * the input type code that the constructor passes to the base.
 */
using ValvoNia.Base.Tools;

namespace ValvoNia.Cad.Cam.Blocs
{
    public class CamInputCutProperties : BaseCamInputProperties
    {
        private InputCutLevel _level;
        public InputCutLevel Level { get => _level; set => _level = value; }

        private double _startAngle;
        public double StartAngle { get => _startAngle; set => _startAngle = value; }

        private InputCutType _startCutType;
        public InputCutType StartCutType { get => _startCutType; set => _startCutType = value; }

        private double _endAngle;
        public double EndAngle { get => _endAngle; set => _endAngle = value; }

        private InputCutType _endCutType;
        public InputCutType EndCutType { get => _endCutType; set => _endCutType = value; }

        private double _startDeltaX;
        public double StartDeltaX { get => _startDeltaX; set => _startDeltaX = value; }

        private double _startDeltaY;
        public double StartDeltaY { get => _startDeltaY; set => _startDeltaY = value; }

        private double _endDeltaX;
        public double EndDeltaX { get => _endDeltaX; set => _endDeltaX = value; }

        private double _endDeltaY;
        public double EndDeltaY { get => _endDeltaY; set => _endDeltaY = value; }

        public CamInputCutProperties() : base(CamInputType.IN_CUT)
        {
        }

        public override void Scanf(string buffer)
        {
            string[] fields;

            // Splitting on every single space means two adjacent spaces produce an empty field and
            // shift every later position by one.
            fields = buffer.Split(' ');

            // Field 0 is the leading type code and is not read back. Each later position is
            // assigned only when present, so a short line leaves the remaining properties at their
            // earlier values, or zero on a fresh instance.
            if (fields.Length > 1)
            {
                _level = (InputCutLevel) fields[1].StringToInt();
            }
            if (fields.Length > 2)
            {
                _startAngle = fields[2].StringToDouble();
            }
            if (fields.Length > 3)
            {
                _startCutType = (InputCutType) fields[3].StringToInt();
            }
            if (fields.Length > 4)
            {
                _endAngle = fields[4].StringToDouble();
            }
            if (fields.Length > 5)
            {
                _endCutType = (InputCutType) fields[5].StringToInt();
            }
            if (fields.Length > 6)
            {
                _startDeltaX = fields[6].StringToDouble();
            }
            if (fields.Length > 7)
            {
                _startDeltaY = fields[7].StringToDouble();
            }
            if (fields.Length > 8)
            {
                _endDeltaX = fields[8].StringToDouble();
            }
            if (fields.Length > 9)
            {
                _endDeltaY = fields[9].StringToDouble();
            }
        }
        public override void Printf(ref string buffer)
        {
            // Ten values are written: the type code, then level and cut types padded to two
            // digits, so level 3 gives "03". Angles and deltas are rounded to three decimals, so
            // 45.12345 becomes "45.123" and the extra precision is lost when the line is read
            // back.
            buffer = $"{(int)Type:D1} {((int)_level):D2} {_startAngle:F3} {((int)_startCutType):D2} {_endAngle:F3} {((int)_endCutType):D2} {_startDeltaX:F3} {_startDeltaY:F3} {_endDeltaX:F3} {_endDeltaY:F3}";
        }
    }
}
