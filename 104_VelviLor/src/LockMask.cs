using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VelviLor;

/// <summary>
/// Serialized by name, so member names, spelling included, are part of the JSON contract. The
/// explicit numbers keep integer casts stable.
/// </summary>
[JsonConverter(typeof(StringEnumConverter))]
public enum LockMask {
	BareMetal=0,
	Laptop=1,
	VM=2,
	CuslteredVM=3,
	Legacy=4,
	LDK=5,
	Unkown=6
}
