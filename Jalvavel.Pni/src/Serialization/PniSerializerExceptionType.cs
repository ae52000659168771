/*
 * Kinds of serializer failure, with Unknown as zero; only UnknownVersion carries a TradKeyWord
 * text.
 */
using ValvoNia.Base.Attributes;

namespace Jalvavel.Pni.Serialization
{
	public enum PniSerializerExceptionType
	{
		Unknown,
		NullArgument,
		Serialize,
		Deserialize,
		WriteFile,
		ReadFile,
		DeserializeUnknownNode,
		DeserializeUnknownProperty,
		DeserializeUnknownElement,
		[TradKeyWord("Version incompatible")]
		UnknownVersion
	}
}
