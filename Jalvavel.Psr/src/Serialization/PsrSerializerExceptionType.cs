/*
 * Kinds of serializer failure: argument, serialize, deserialize, file, and unknown content.
 */
namespace Jalvavel.Psr.Serialization 
{
    public enum PsrSerializerExceptionType 
    {
		Unknown,

		NullArgument,

		Serialize,

		Deserialize,

		WriteFile,

		ReadFile,

		DeserializeUnknownNode,

		DeserializeUnknownProperty,

		DeserializeUnknownElement
    }
}
