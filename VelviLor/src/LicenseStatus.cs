/*
 * Lists license states; Newtonsoft.Json writes and reads them as names, not numbers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VelviLor;

[JsonConverter(typeof(StringEnumConverter))]
public enum LicenseStatus {
	Dead,
	Alive,
	Trial,
	NotInEMS,
	Revoked,
	InUse,
	Online,
	Valid,
	Cancelled,
	Void
}
