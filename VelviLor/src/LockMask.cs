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
	Unkown=6,
	/// <summary>
	/// The masks that the licensing assistant (008) offers; this version has no lock selector for
	/// them, so a lock code asked for with one of them fails.
	/// </summary>
	Full=7,
	MutableType=8,
	ServerName=9,
	IpAddress=10
}
