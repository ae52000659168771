/*
 * Immutable value offered for a GuidPart: a raw GUID string tied to two strictly positive ids and
 * an optional SubAssId, shown through ProjectGuid's formatting.
 */
using System;
using ValvoNia.Base;

namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    public class GuidPartValue
    {
        string _value;
        int _keyRiId = -1;
        int _keyDiId = -1;
        int? _subAssId;
        /// <summary>
        /// Only the two ids are checked; value and subAssId may both be null.
        /// </summary>
        public GuidPartValue(int keyDiId,int keyRiId,string value,int? subAssId = null)
        {
            if (keyDiId <= 0)
            {
                throw new ArgumentOutOfRangeException("keyDiId");
            }
            if (keyRiId <= 0)
            {
                throw new ArgumentOutOfRangeException("keyRiId");
            }
            _keyDiId = keyDiId;
            _keyRiId = keyRiId;
            _value = value;
            _subAssId = subAssId;
        }

        public string Value
        {
            get { return _value; }
        }

        public int KeyRiId
        {
            get { return _keyRiId; }
        }

        public int KeyDiId
        {
            get { return _keyDiId; }
        }

        public int? SubAssId { get { return _subAssId; } }

        public override string ToString()
        {
            // ToString returns the value as formatted by ProjectGuid.FormatGUID rather than the
            // stored string, so displays show the formatted form.
            return ProjectGuid.FormatGUID(_value);
        }
    }
}
