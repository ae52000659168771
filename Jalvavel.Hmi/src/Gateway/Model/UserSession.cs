// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Runtime.Serialization;
using NJsonSchema;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Session the gateway opens at log-in: the token sent with each call and the one that renews it.
    /// Login200Response.FromJson reads an answer as a UserSession when it holds both (schemaJson).
    /// </summary>
    [DataContract(Name = "UserSession")]
    public class UserSession
    {
        public static readonly Lazy<JsonSchema> schemaJson = new Lazy<JsonSchema>(() => JsonSchema.FromJsonAsync("{\"type\":\"object\",\"required\":[\"AccessToken\",\"RefreshToken\"]}").GetAwaiter().GetResult());

        [DataMember(Name = "AccessToken", IsRequired = true, EmitDefaultValue = true)]
        public string AccessToken { get; set; }

        [DataMember(Name = "RefreshToken", IsRequired = true, EmitDefaultValue = true)]
        public string RefreshToken { get; set; }
    }
}
