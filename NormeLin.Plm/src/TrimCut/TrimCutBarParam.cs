/*
 * Plain data holder for one bar in trim-cut processing: five read-write properties, each backed by
 * its own private field, with no validation and no derived values.
 */
namespace NormeLin.Plm.TrimCut
{
    public class TrimCutBarParam
    {
        double _LengthAcc;
        public double LengthAcc
        {
            get { return _LengthAcc; }
            set { _LengthAcc = value; }
        }
        double _ScrapLength;
        public double ScrapLength
        {
            get { return _ScrapLength; }
            set { _ScrapLength = value; }
        }
        int[] _Toolings;
        /// <summary>
        /// The getter returns the stored array reference itself, so editing its elements changes
        /// what this object reports.
        /// </summary>
        public int[] Toolings
        {
            get { return _Toolings; }
            set { _Toolings = value; }
        }
        int _PartCount;
        public int PartCount
        {
            get { return _PartCount; }
            set { _PartCount = value; }
        }
        bool _NeedFlangeCut;
        public bool NeedFlangeCut
        {
            get { return _NeedFlangeCut; }
            set { _NeedFlangeCut = value; }
        }
    }
}
