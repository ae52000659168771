// Written here: the model did not come with the commit; it holds the members its callers use.
using System;
using System.Runtime.Serialization;
using NJsonSchema;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Session of the gateway's 1.26 log-in: the token sent with each call.
    /// Login200Response.FromJson reads an answer as a UserSession126 when it holds the token (schemaJson).
    /// </summary>
    [DataContract(Name = "UserSession126")]
    public class UserSession126
    {
        public static readonly Lazy<JsonSchema> schemaJson = new Lazy<JsonSchema>(() => JsonSchema.FromJsonAsync("{\"type\":\"object\",\"required\":[\"AccessToken\"]}").GetAwaiter().GetResult());

        [DataMember(Name = "AccessToken", IsRequired = true, EmitDefaultValue = true)]
        public string AccessToken { get; set; }
    }
}
