/*
 * Builds map web addresses for a location or a route. Subclasses fill in the base map address and
 * parameter names through protected setters and build route queries themselves. The static entry
 * points create a new engine from GetInstance on every call, so no engine state lasts between
 * calls. A location address joins the escaped address lines, city and country, skipping blank
 * ones, and returns null when nothing is left.
 */
using System;
using System.Collections.Generic;
using System.Text;

using NormeLin.Profiles;

namespace NormeLin.SearchEngines
{
    public abstract class SearchEngine
    {
        /// <summary>
        /// Lets subclasses join query words; location queries join their parts with the same
        /// character.
        /// </summary>
        protected const string wordQuerySeparator = "+";
        /// <summary>
        /// Nothing assigns this, so it stays true and both address lines take part in location
        /// queries.
        /// </summary>
        private bool manageAddresses = true;
        /// <summary>
        /// Left empty here for subclasses to set. If left empty, a location query with city "Paris"
        /// comes out as "?=Paris".
        /// </summary>
        private string mapUrl = string.Empty;
        private string mapViewParamName = string.Empty;
        private string queryParamName = string.Empty;

        private string sourceAddressParamName = string.Empty;
        private string destinationAddressParamName = string.Empty;
        private string destinationRoutingParamName = string.Empty;

        protected SearchEngine()
        { }

        /// <summary>
        /// Returns the complete route address; GetDirectionUrl hands its result straight to the
        /// caller.
        /// </summary>
        protected abstract string GetDirectionQuery(CityInfo sourceAddress, List<CityInfo> destinationAddresses);

        public bool ManageAddresses
        {
            get
            {
                return manageAddresses;
            }
            private set
            {
                manageAddresses = value;
            }
        }

        public string MapUrl
        {
            get
            {
                return mapUrl;
            }
            protected set
            {
                mapUrl = value;
            }
        }

        public string MapViewParamName
        {
            get
            {
                return mapViewParamName;
            }
            protected set
            {
                mapViewParamName = value;
            }
        }

        public string QueryParamName
        {
            get
            {
                return queryParamName;
            }
            protected set
            {
                queryParamName = value;
            }
        }

        public string SourceAddressParamName
        {
            get
            {
                return sourceAddressParamName;
            }
            protected set
            {
                sourceAddressParamName = value;
            }
        }

        public string DestinationAddressParamName
        {
            get
            {
                return destinationAddressParamName;
            }
            protected set
            {
                destinationAddressParamName = value;
            }
        }

        public string DestinationRoutingParamName
        {
            get
            {
                return destinationRoutingParamName;
            }
            protected set
            {
                destinationRoutingParamName = value;
            }
        }

        /// <summary>
        /// Builds a fresh Google engine on each call instead of sharing one instance.
        /// </summary>
        public static SearchEngine GetInstance()
        {
            return new Google();
        }

        public static string GetLocationUrl(string city, string country,
            string address1, string address2)
        {
            return GetInstance().InternalGetLocationUrl(city, country, address1, address2);
        }

        public static string GetDirectionUrl(CityInfo sourceAddress, List<CityInfo> destinationAddresses)
        {
            return GetInstance().GetDirectionQuery(sourceAddress, destinationAddresses);
        }

        /// <summary>
        /// Parts go in the order address1, address2, city, country, and null, empty or
        /// whitespace-only parts are dropped. For address1 "A B", address2 null, city "Paris" and
        /// country "France", the result is MapUrl + "?" + QueryParamName + "=A+B+Paris+France".
        /// </summary>
        private string InternalGetLocationUrl(string city, string country,
            string address1, string address2)
        {
            List<string> valueList = new List<string>();

            if (ManageAddresses)
            {
                if (!String.IsNullOrWhiteSpace(address1))
                    valueList.Add(EncodeQueryValue(address1));

                if (!String.IsNullOrWhiteSpace(address2))
                    valueList.Add(EncodeQueryValue(address2));
            }

            if (!String.IsNullOrWhiteSpace(city))
                valueList.Add(EncodeQueryValue(city));

            if (!String.IsNullOrWhiteSpace(country))
                valueList.Add(EncodeQueryValue(country));


            // If every part was blank the method returns null, so callers must handle a missing
            // address.
            if (valueList.Count > 0)
            {
                StringBuilder builder = new StringBuilder(this.MapUrl);
                builder.Append("?");
                // Parts are joined by '+', the same character that stands for spaces inside a
                // part, so the boundaries between parts can't be told apart in the result.
                builder.AppendFormat("{0}={1}", this.QueryParamName, String.Join("+", valueList.ToArray()));

                return builder.ToString();
            }

            return null;
        }

        /// <summary>
        /// Escapes a query value, with spaces written as '+'.
        /// </summary>
        private static string EncodeQueryValue(string value)
        {
            // EscapeDataString encodes reserved characters such as '&' and '+' first, so only
            // spaces become '+'. For example, "a b&c" gives "a+b%26c".
            return Uri.EscapeDataString(value).Replace("%20", "+");
        }
    }
}
