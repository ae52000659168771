using System;
namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// Abstract class for oneOf,anyOf schemas defined in OpenAPI spec
    /// </summary>
    public abstract class AbstractOpenAPISchema
    {
        /// <summary>
        /// A dictionary of JSON serializer. In one-of and any-of schema, it only serializes and deserializes properties in the interface
        /// </summary>
        public static readonly Newtonsoft.Json.JsonSerializerSettings SerializerSettings = new Newtonsoft.Json.JsonSerializerSettings
        {
            ConstructorHandling = Newtonsoft.Json.ConstructorHandling.AllowNonPublicDefaultConstructor,
            MissingMemberHandling = Newtonsoft.Json.MissingMemberHandling.Error,
            ContractResolver = new Newtonsoft.Json.Serialization.DefaultContractResolver
            {
                NamingStrategy = new Newtonsoft.Json.Serialization.CamelCaseNamingStrategy
                {
                    OverrideSpecifiedNames = false
                }
            }
        };

        /// <summary>
        /// A dictionary of JSON serializer. In one-of and any-of schema, it will serializes and deserializes all properties of the object
        /// </summary>
        public static readonly Newtonsoft.Json.JsonSerializerSettings AdditionalPropertiesSerializerSettings = new Newtonsoft.Json.JsonSerializerSettings
        {
            ConstructorHandling = Newtonsoft.Json.ConstructorHandling.AllowNonPublicDefaultConstructor,
            MissingMemberHandling = Newtonsoft.Json.MissingMemberHandling.Ignore,
            ContractResolver = new Newtonsoft.Json.Serialization.DefaultContractResolver
            {
                NamingStrategy = new Newtonsoft.Json.Serialization.CamelCaseNamingStrategy
                {
                    OverrideSpecifiedNames = false
                }
            }
        };

        /// <summary>
        /// IsNullable and SchemaType are informational; only derived classes set them, in their
        /// constructors.
        /// </summary>
        private bool _isNullable;
        private String _schemaType;

        /// <summary>
        /// The actual instance of the schema
        /// </summary>
        public abstract Object ActualInstance { get; set; }

        /// <summary>
        /// Returns true if the schema is nullable
        /// </summary>
        public bool IsNullable { get { return _isNullable; } protected set { _isNullable = value; } }

        /// <summary>
        /// Gets the schema type, which can be either `oneOf` or `anyOf`
        /// </summary>
        public String SchemaType { get { return _schemaType; } protected set { _schemaType = value; } }

        /// <summary>
        /// Converts the instance into JSON string.
        /// </summary>
        /// <returns></returns>
        public abstract string ToJson();
    }
}
