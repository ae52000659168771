using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OpenAPIDateConverter = Jalvavel.Hmi.Gateway.Client.OpenAPIDateConverter;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// A login response containing information regarding the user, their session, and how long until their session expires
    /// </summary>
    [JsonConverter(typeof(Login200ResponseJsonConverter))]
    [DataContract(Name = "Login_200_response")]
    public class Login200Response : AbstractOpenAPISchema, IEquatable<Login200Response>, IValidatableObject
    {
        /// <summary>
        /// Holds either a UserSession or a UserSession126; the setter rejects any other type, so
        /// this is never some third type once set.
        /// </summary>
        private Object _actualInstance;

        /// <summary>
        /// Gets the access token of the actual instance
        /// </summary>
        public string AccessToken
        {
            get
            {
                // UserSession126 is tested first, but since the setter matches exact types, the
                // order only matters if one of them derives from the other.
                if (this.ActualInstance is UserSession126 userSession126)
                {
                    return userSession126.AccessToken;
                }
                if (this.ActualInstance is UserSession userSession)
                {
                    return userSession.AccessToken;
                }
                // Only reached while no instance has been set, because both constructors always
                // set one.
                return null;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Login200Response" /> class
        /// with the <see cref="UserSession126" /> class
        /// </summary>
        /// <param name="actualInstance">An instance of UserSession126.</param>
        public Login200Response(UserSession126 actualInstance)
        {
            this.IsNullable = false;
            this.SchemaType = "anyOf";
    
                    // The null check comes before the assignment because the setter calls
                    // value.GetType(), which would throw NullReferenceException on null.
                    if (actualInstance == null)
                    {
                        throw new ArgumentException("Invalid instance found. Must not be null.");
                    }
                    this.ActualInstance = actualInstance;
        }
    
        /// <summary>
        /// Initializes a new instance of the <see cref="Login200Response" /> class
        /// with the <see cref="UserSession" /> class
        /// </summary>
        /// <param name="actualInstance">An instance of UserSession.</param>
        public Login200Response(UserSession actualInstance)
        {
            this.IsNullable = false;
            this.SchemaType = "anyOf";
    
                    if (actualInstance == null)
                    {
                        throw new ArgumentException("Invalid instance found. Must not be null.");
                    }
                    this.ActualInstance = actualInstance;
        }
    
    
        /// <summary>
        /// Gets or Sets ActualInstance
        /// </summary>
        public override Object ActualInstance
        {
            get
            {
                return _actualInstance;
            }
            set
            {
                    // Exact type comparison: a subclass of either session type is rejected even
                    // though it would pass an "is" check.
                    if (value.GetType() == typeof(UserSession))
                    {
                        this._actualInstance = value;
                    }
                    else if (value.GetType() == typeof(UserSession126))
                    {
                        this._actualInstance = value;
                    }
                    else
                    {
                        throw new ArgumentException("Invalid instance found. Must be the following types: UserSession UserSession126");
                    }
            }
        }
    
        /// <summary>
        /// Get the actual instance of `UserSession126`. If the actual instance is not `UserSession126`,
        /// the InvalidClassException will be thrown
        /// </summary>
        /// <returns>An instance of UserSession126</returns>
        public UserSession126 GetUserSession126()
        {
            // A plain cast, so a mismatched instance throws InvalidCastException.
            return (UserSession126)this.ActualInstance;
        }
    
        /// <summary>
        /// Get the actual instance of `UserSession`. If the actual instance is not `UserSession`,
        /// the InvalidClassException will be thrown
        /// </summary>
        /// <returns>An instance of UserSession</returns>
        public UserSession GetUserSession()
        {
            return (UserSession)this.ActualInstance;
        }
    
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class Login200Response {\n");
            sb.Append("  ActualInstance: ").Append(ActualInstance).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
    
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public override string ToJson()
        {
            // Serializes the inner session only, so the JSON carries no wrapper object and
            // FromJson can read it straight back.
            return JsonConvert.SerializeObject(this.ActualInstance, Login200Response.SerializerSettings);
        }
    
        /// <summary>
        /// Converts the JSON string into an instance of Login200Response
        /// </summary>
        /// <param name="jsonString">JSON string</param>
        /// <returns>An instance of Login200Response</returns>
        public static Login200Response FromJson(string jsonString)
        {
            Login200Response newLogin200Response = null;
    
            // Null or empty input yields null rather than an exception.
            if (string.IsNullOrEmpty(jsonString))
            {
                return newLogin200Response;
            }
    
            try
            {
                // A JSON array or scalar fails this cast, and the catch below turns that into
                // InvalidDataException.
                var jsonObj = (JObject)JsonConvert.DeserializeObject(jsonString);
                // UserSession is tried first, so a payload that matches both schemas always
                // becomes a UserSession.
                if (jsonObj.IsValid(UserSession.schemaJson.Value))
                {
                    // Strict settings fail on unknown members; the lenient settings are used only
                    // when the type declares AdditionalPropertiesValue to hold them.
                    if (typeof(UserSession).GetProperty("AdditionalPropertiesValue") == null)
                    {
                        newLogin200Response = new Login200Response(JsonConvert.DeserializeObject<UserSession>(jsonString, Login200Response.SerializerSettings));
                    }
                    else
                    {
                        newLogin200Response = new Login200Response(JsonConvert.DeserializeObject<UserSession>(jsonString, Login200Response.AdditionalPropertiesSerializerSettings));
                    }
                }
                else if (jsonObj.IsValid(UserSession126.schemaJson.Value))
                {
                    if (typeof(UserSession126).GetProperty("AdditionalPropertiesValue") == null)
                    {
                        newLogin200Response = new Login200Response(JsonConvert.DeserializeObject<UserSession126>(jsonString, Login200Response.SerializerSettings));
                    }
                    else
                    {
                        newLogin200Response = new Login200Response(JsonConvert.DeserializeObject<UserSession126>(jsonString, Login200Response.AdditionalPropertiesSerializerSettings));
                    }
                }
                else
                {
                    throw new InvalidDataException("Failed to deserialize `" + jsonString + "` into Login200Response: ");
                }
            }
            catch (Exception)
            {
                // Every failure, including the schema mismatch thrown just above, is rethrown with
                // the raw JSON in the message and without the inner exception.
                throw new InvalidDataException("Failed to deserialize `" + jsonString + "` into Login200Response: ");
            }
    
            return newLogin200Response;
        }
    
        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as Login200Response);
        }
    
        /// <summary>
        /// Returns true if Login200Response instances are equal
        /// </summary>
        /// <param name="input">Instance of Login200Response to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(Login200Response input)
        {
            if (input == null)
            {
                return false;
            }
            // Reference equality covers the case where both instances are null; otherwise it falls
            // back to the session type's own Equals.
            return 
                (
                    this.ActualInstance == input.ActualInstance ||
                    (this.ActualInstance != null &&
                    this.ActualInstance.Equals(input.ActualInstance))
                );
        }
    
        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // With no instance set the hash is 41; otherwise it is 41 * 59 + the instance hash,
            // e.g. 2419 + h.
            int hashCode = 41;
            if (this.ActualInstance != null)
                hashCode = hashCode * 59 + this.ActualInstance.GetHashCode();
            return hashCode;
        }
    
        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        System.Collections.Generic.IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // Reports no errors; the inner session is not validated here.
            yield break;
        }
    }
}
