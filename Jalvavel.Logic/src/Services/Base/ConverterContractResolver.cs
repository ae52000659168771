/*
 * Newtonsoft.Json contract resolver that leaves out properties named StatusId or CreatedDate when
 * serializing, and builds all other properties as the default resolver does.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Reflection;

namespace Jalvavel.Logic.Services.Base
{
    internal class ConverterContractResolver : DefaultContractResolver
    {
        public static readonly ConverterContractResolver Instance =
            new ConverterContractResolver();

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            JsonProperty jsonProperty = base.CreateProperty(member, memberSerialization);
            if (jsonProperty.PropertyName == nameof(Records.DefaultRecord.StatusId)
                || jsonProperty.PropertyName == nameof(Records.DefaultRecord.CreatedDate))
            {
                // The check is on the JSON property name, so these two names are dropped on any
                // type, not only on DefaultRecord.
                jsonProperty.ShouldSerialize = instance => false;
            }
            return jsonProperty;
        }
    }
}
