// Stand-in for Microsoft.Owin.Security.AuthenticationProperties (Microsoft.Owin, not served).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Microsoft.Owin.Security
{
    public class AuthenticationProperties
    {
        public AuthenticationProperties()
            : this(null)
        {
        }

        public AuthenticationProperties(IDictionary<string, string> dictionary)
        {
            Dictionary = dictionary ?? new Dictionary<string, string>(StringComparer.Ordinal);
        }

        public IDictionary<string, string> Dictionary { get; }

        public DateTimeOffset? IssuedUtc
        {
            get { return GetDate(".issued"); }
            set { SetDate(".issued", value); }
        }

        public DateTimeOffset? ExpiresUtc
        {
            get { return GetDate(".expires"); }
            set { SetDate(".expires", value); }
        }

        private DateTimeOffset? GetDate(string key)
        {
            return Dictionary.TryGetValue(key, out string text)
                && DateTimeOffset.TryParseExact(text, "r", CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out DateTimeOffset value)
                ? value
                : (DateTimeOffset?)null;
        }

        private void SetDate(string key, DateTimeOffset? value)
        {
            if (value.HasValue)
            {
                Dictionary[key] = value.Value.ToString("r", CultureInfo.InvariantCulture);
            }
            else
            {
                Dictionary.Remove(key);
            }
        }
    }
}
