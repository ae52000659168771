using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Jalvavel.Hmi.Gateway.Model;

namespace Jalvavel.Hmi.Machine.Model;

/// <summary>
/// Wraps a reply that is either an InfosResponse or an Infos. The attached converter routes JSON
/// through FromJson so the payload shape is picked by schema.
/// </summary>
[JsonConverter(typeof(GetStatus200ResponseJsonConverter))]
[DataContract(Name = "GetStatus_200_response")]
public class GetStatus200Response : AbstractOpenAPISchema, IEquatable<GetStatus200Response>, IValidatableObject
{

    /// <summary>
    /// Initializes a new instance of the <see cref="GetStatus200Response" /> class
    /// with the <see cref="InfosResponse" /> class
    /// </summary>
    /// <param name="actualInstance">An instance of InfosResponse.</param>
    public GetStatus200Response(InfosResponse actualInstance)
    {
        {
            // Null is rejected here because the ActualInstance setter would throw a
            // NullReferenceException on value.GetType() instead of a clear argument error.
            IsNullable = false;
            SchemaType = "oneOf";
            if (actualInstance == null)
            {
                throw new ArgumentException("Invalid instance found. Must not be null.");
            }
            ActualInstance = actualInstance;
        }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GetStatus200Response" /> class
    /// with the <see cref="Infos" /> class
    /// </summary>
    /// <param name="actualInstance">An instance of Infos.</param>
    public GetStatus200Response(Infos actualInstance)
    {
        {
            IsNullable = false;
            SchemaType = "oneOf";
            if (actualInstance == null)
            {
                throw new ArgumentException("Invalid instance found. Must not be null.");
            }
            ActualInstance = actualInstance;
        }
    }


    private Object _actualInstance;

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
            // Exact type match, so subclasses of Infos or InfosResponse are rejected too.
            if (value.GetType() == typeof(Infos))
            {
                this._actualInstance = value;
            }
            else if (value.GetType() == typeof(InfosResponse))
            {
                this._actualInstance = value;
            }
            else
            {
                throw new ArgumentException("Invalid instance found. Must be the following types: Infos, InfosResponse");
            }
        }
    }

    /// <summary>
    /// Get the actual instance of `InfosResponse`. If the actual instance is not `InfosResponse`,
    /// the InvalidCastException will be thrown
    /// </summary>
    /// <returns>An instance of InfosResponse</returns>
    public InfosResponse GetInfosResponse()
    {
        // The cast throws InvalidCastException when the wrapped payload is an Infos; check
        // ActualInstance's type first.
        return (InfosResponse)this.ActualInstance;
    }

    /// <summary>
    /// Get the actual instance of `Infos`. If the actual instance is not `Infos`,
    /// the InvalidCastException will be thrown
    /// </summary>
    /// <returns>An instance of Infos</returns>
    public Infos GetInfos()
    {
        return (Infos)this.ActualInstance;
    }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("GetStatus_200_response:\n");
        sb.Append("  ActualInstance: ").Append(ActualInstance).Append("\n");
        sb.Append("\n");
        return sb.ToString();
    }

    /// <summary>
    /// Returns the JSON string presentation of the object
    /// </summary>
    /// <returns>JSON string presentation of the object</returns>
    public override string ToJson()
    {
        // Serializes only the payload, so the JSON has no wrapper level and round-trips through
        // FromJson.
        return JsonConvert.SerializeObject(this.ActualInstance, AbstractOpenAPISchema.SerializerSettings);
    }

    /// <summary>
    /// Converts the JSON string into an instance of GetStatus200Response
    /// </summary>
    /// <param name="jsonString">JSON string</param>
    /// <returns>An instance of GetStatus200Response</returns>
    public static GetStatus200Response FromJson(string jsonString)
    {
        GetStatus200Response newGetStatus200Response = null;

        // Null or empty input returns null instead of throwing.
        if (string.IsNullOrEmpty(jsonString))
        {
            return newGetStatus200Response;
        }

        try
        {
            // A top-level JSON array or scalar fails this cast, and that failure is caught below
            // and rethrown as InvalidDataException.
            JObject jsonObject = (JObject)JsonConvert.DeserializeObject(jsonString);
            // InfosResponse is tried first, so JSON that satisfies both schemas is always read as
            // InfosResponse. Changing the order changes which type such replies become.
            if (jsonObject.IsValid(InfosResponse.schemaJson.Value))
            {
                // additional properties exist only for models without discriminator in "anyOf"/"oneOf"
                if (typeof(InfosResponse).GetProperty("AdditionalProperties") == null)
                {
                    newGetStatus200Response = new GetStatus200Response(JsonConvert.DeserializeObject<InfosResponse>(jsonString, GetStatus200Response.SerializerSettings));
                }
                else
                {
                    newGetStatus200Response = new GetStatus200Response(JsonConvert.DeserializeObject<InfosResponse>(jsonString, GetStatus200Response.AdditionalPropertiesSerializerSettings));
                }
            }
            else if (jsonObject.IsValid(Infos.schemaJson.Value))
            {
                // Infos always uses the additional-properties settings, with no property check as
                // for InfosResponse.
                newGetStatus200Response = new GetStatus200Response(JsonConvert.DeserializeObject<Infos>(jsonString, GetStatus200Response.AdditionalPropertiesSerializerSettings));
            }
            else
            {
                throw new InvalidDataException("The JSON string '" + jsonString + "' cannot be deserialized into any schema defined.");
            }
        }
        catch (Exception)
        {
            // Every failure, including the no-match case above, surfaces as this one exception
            // type with the raw JSON in the message; the original exception is dropped.
            throw new InvalidDataException("The JSON string '" + jsonString + "' cannot be deserialized into any schema defined.");
        }

        return newGetStatus200Response;
    }

    /// <summary>
    /// Returns true if objects are equal
    /// </summary>
    /// <param name="input">Object to be compared</param>
    /// <returns>Boolean</returns>
    public override bool Equals(object input)
    {
        return this.Equals(input as GetStatus200Response);
    }

    /// <summary>
    /// Returns true if GetStatus200Response instances are equal
    /// </summary>
    /// <param name="input">Instance of GetStatus200Response to be compared</param>
    /// <returns>Boolean</returns>
    public bool Equals(GetStatus200Response input)
    {
        if (input == null)
            return false;

        // Delegates to the payload's Equals, so equality is only as deep as Infos or InfosResponse
        // define it.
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
        unchecked // Overflow is fine, just wrap
        {
            int hashCode = 41;
            // A null payload leaves the hash at the seed 41.
            if (this.ActualInstance != null)
                hashCode = (hashCode * 59) + this.ActualInstance.GetHashCode();
            return hashCode;
        }
    }

    /// <summary>
    /// To validate all properties of the instance
    /// </summary>
    /// <param name="validationContext">Validation context</param>
    /// <returns>Validation Result</returns>
    IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
    {
        // No validation rules; always yields an empty result.
        yield break;
    }
}
