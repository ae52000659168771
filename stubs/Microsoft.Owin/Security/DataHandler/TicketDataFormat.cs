// Stand-in for Microsoft.Owin.Security.DataHandler.TicketDataFormat (Microsoft.Owin, not served): the serialized ticket, signed
// with HMAC-SHA256 under a key of this process (the real one protects it with the machine's data protection), URL-safe base64.
using System;
using System.Linq;
using System.Security.Cryptography;
using Microsoft.Owin.Security.DataHandler.Encoder;
using Microsoft.Owin.Security.DataHandler.Serializer;

namespace Microsoft.Owin.Security.DataHandler
{
    public class TicketDataFormat : ISecureDataFormat<AuthenticationTicket>
    {
        private readonly byte[] key;
        private readonly TicketSerializer serializer = new TicketSerializer();
        private readonly Base64UrlTextEncoder encoder = new Base64UrlTextEncoder();

        public TicketDataFormat(byte[] key)
        {
            this.key = key;
        }

        public string Protect(AuthenticationTicket data)
        {
            byte[] body = serializer.Serialize(data);
            using (var hmac = new HMACSHA256(key))
            {
                return encoder.Encode(hmac.ComputeHash(body).Concat(body).ToArray());
            }
        }

        public AuthenticationTicket Unprotect(string protectedText)
        {
            try
            {
                byte[] data = encoder.Decode(protectedText);
                if (data.Length < 32)
                {
                    return null;
                }

                byte[] body = data.Skip(32).ToArray();
                using (var hmac = new HMACSHA256(key))
                {
                    return hmac.ComputeHash(body).SequenceEqual(data.Take(32)) ? serializer.Deserialize(body) : null;
                }
            }
            catch (FormatException)
            {
                return null;
            }
        }
    }
}
