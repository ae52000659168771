/*
 * Operation kinds that Newtonsoft.Json writes and reads by member name instead of number, through
 * StringEnumConverter; Undefined is zero and so the default.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Jalvavel.Interfaces.Ralnenex.Models
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum OperationTypes
    {
        Undefined,
        NODE,
        HOL,
        POINT,
        SLOT,
        TAP,
        DEBURR,
        DHOL,
        BORE,
        FLARE,
        FHOL,
        BHOL,
        PATHC,
        PATHS,
        PATHM,
        PATHVERTEX,
        MISC,
        MARK
    }
}
