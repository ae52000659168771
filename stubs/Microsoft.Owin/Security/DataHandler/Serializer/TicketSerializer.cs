// Stand-in for Microsoft.Owin.Security.DataHandler.Serializer.TicketSerializer (Microsoft.Owin, not served): a ticket's identity
// (its claims) and properties as bytes.
using System.Collections.Generic;
using System.IO;
using System.Security.Claims;

namespace Microsoft.Owin.Security.DataHandler.Serializer
{
    public class TicketSerializer
    {
        private const int FormatVersion = 3;

        public virtual byte[] Serialize(AuthenticationTicket model)
        {
            using (var memory = new MemoryStream())
            using (var writer = new BinaryWriter(memory))
            {
                writer.Write(FormatVersion);
                ClaimsIdentity identity = model.Identity;
                writer.Write(identity.AuthenticationType ?? string.Empty);
                writer.Write(identity.NameClaimType ?? string.Empty);
                writer.Write(identity.RoleClaimType ?? string.Empty);
                var claims = new List<Claim>(identity.Claims);
                writer.Write(claims.Count);
                foreach (Claim claim in claims)
                {
                    writer.Write(claim.Type ?? string.Empty);
                    writer.Write(claim.Value ?? string.Empty);
                    writer.Write(claim.ValueType ?? string.Empty);
                    writer.Write(claim.Issuer ?? string.Empty);
                    writer.Write(claim.OriginalIssuer ?? string.Empty);
                }

                writer.Write(model.Properties.Dictionary.Count);
                foreach (KeyValuePair<string, string> property in model.Properties.Dictionary)
                {
                    writer.Write(property.Key);
                    writer.Write(property.Value ?? string.Empty);
                }

                writer.Flush();
                return memory.ToArray();
            }
        }

        public virtual AuthenticationTicket Deserialize(byte[] data)
        {
            using (var memory = new MemoryStream(data))
            using (var reader = new BinaryReader(memory))
            {
                if (reader.ReadInt32() != FormatVersion)
                {
                    return null;
                }

                string authenticationType = reader.ReadString();
                string nameClaimType = reader.ReadString();
                string roleClaimType = reader.ReadString();
                int count = reader.ReadInt32();
                var claims = new List<Claim>(count);
                for (int i = 0; i < count; i++)
                {
                    claims.Add(new Claim(reader.ReadString(), reader.ReadString(), reader.ReadString(), reader.ReadString(), reader.ReadString()));
                }

                var identity = new ClaimsIdentity(claims, authenticationType, nameClaimType, roleClaimType);
                int propertyCount = reader.ReadInt32();
                var properties = new AuthenticationProperties();
                for (int i = 0; i < propertyCount; i++)
                {
                    properties.Dictionary[reader.ReadString()] = reader.ReadString();
                }

                return new AuthenticationTicket(identity, properties);
            }
        }
    }
}
