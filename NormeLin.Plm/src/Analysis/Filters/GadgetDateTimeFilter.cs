/*
 * Holds one date filter, a point in time tagged as a start or end date, and turns it into the text
 * "date;type" and back, with the date in the invariant culture's format so that reading splits the
 * text into exactly two parts.
 */
using System;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Analysis.Filters
{
    public class GadgetDateTimeFilter : IGadgetFilterBase
    {
        DateTime _DateTime = DateTime.Now;
        GadgetDateTimeFilterType _Type = GadgetDateTimeFilterType.StartDate;

        public DateTime DateTime => _DateTime;

        public GadgetDateTimeFilterType Type => _Type;

        /// <summary>
        /// Maps the local type to the shared filter type; any value other than StartDate or EndDate
        /// throws InvalidOperationException.
        /// </summary>
        GadgetFilterType IGadgetFilterBase.Type
        {
            get
            {
                if (_Type == GadgetDateTimeFilterType.StartDate)
                {
                    return GadgetFilterType.StartDate;
                }
                if (_Type == GadgetDateTimeFilterType.EndDate)
                {
                    return GadgetFilterType.EndDate;
                }
                throw new InvalidOperationException();
            }
        }

        public GadgetDateTimeFilter()
        {
        }

        public GadgetDateTimeFilter(DateTime dateTime, GadgetDateTimeFilterType type)
        {
            _DateTime = dateTime;
            _Type = type;
        }

        public String SerializeValue()
        {
            // The invariant general format keeps whole seconds, so fractions of a second are lost
            // on a round trip; the type goes out as its integer value.
            return String.Format("{0};{1}", _DateTime.ToString(System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat), (int)_Type);
        }

        public void DeserialiseValue(String value)
        {
            String[] tmpArr = new String[1];
            tmpArr[0] = ";";
            String[] tmpArr2 = value.Split(tmpArr, StringSplitOptions.RemoveEmptyEntries);
            // Text that does not split into exactly two parts leaves the current date and type
            // unchanged.
            if (tmpArr2.Length == 2)
            {
                _DateTime = DateTime.Parse(tmpArr2[0], System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
                _Type = (GadgetDateTimeFilterType)tmpArr2[1].ToEnumType(typeof(GadgetDateTimeFilterType), GadgetDateTimeFilterType.StartDate);
            }
        }
    }
}
