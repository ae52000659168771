/*
 * Keeps three double values and one string in a mutable object whose setters store their input
 * without any range check.
 */
namespace Jalvavel.Az.Model
{
    public class TENANT_LOCATION
    {
        /// <summary>
        /// Nothing limits these doubles, so NaN, infinities and values outside any coordinate range
        /// are stored as given, and an unset one reads as 0.
        /// </summary>
        private double _LATITUDE;
        private double _LONGITUDE;
        private double _ACCURACY;
        /// <summary>
        /// This is the only reference-type field here, so it alone can be null, while the doubles
        /// cannot.
        /// </summary>
        private string _SOURCE;

        public TENANT_LOCATION()
        {
        }

        public double LATITUDE
        {
            set
            {
                _LATITUDE = value;
            }
            get
            {
                return _LATITUDE;
            }
        }

        public double LONGITUDE
        {
            set
            {
                _LONGITUDE = value;
            }
            get
            {
                return _LONGITUDE;
            }
        }

        public double ACCURACY
        {
            set
            {
                _ACCURACY = value;
            }
            get
            {
                return _ACCURACY;
            }
        }

        public string SOURCE
        {
            set
            {
                _SOURCE = value;
            }
            get
            {
                return _SOURCE;
            }
        }
        
    }
}
