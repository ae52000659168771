
namespace ValvoNia.Cad.Cam3D.Xml
{
	/// <summary>
	/// <para>
	/// Represents the type of Cam3DSerializerException that is thrown by the related handling class.
	/// </para>
	/// </summary>
	public enum Cam3DSerializerExceptionType
	{
		/// <summary>
		/// <para>
		/// Unknown type.
		/// </para>
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// <para>
		/// A parameter whose value is required is null.
		/// </para>
		/// </summary>
		NullArgument = 1,
		/// <summary>
		/// <para>
		/// One or more errors occured during serialization.
		/// </para>
		/// </summary>
		Serialize = 2,
		/// <summary>
		/// <para>
		/// One or more errors occured during deserialization.
		/// </para>
		/// </summary>
		Deserialize = 3,
		/// <summary>
		/// <para>
		/// One or more errors occured during writing a serialized file.
		/// </para>
		/// </summary>
		WriteFile = 4,
		/// <summary>
		/// <para>
		/// One or more errors occured during reading a serialized file.
		/// </para>
		/// </summary>
		ReadFile = 5,
		/// <summary>
		/// <para>
		/// Deserialize a node without an associated property mapping.
		/// </para>
		/// </summary>
		DeserializeUnknownNode = 6,
		/// <summary>
		/// <para>
		/// Deserialize a property not mapped.
		/// </para>
		/// </summary>
		DeserializeUnknownProperty = 7,
		/// <summary>
		/// <para>
		/// Deserialize an element not mapped.
		/// </para>
		/// </summary>
		DeserializeUnknownElement = 8
	}
}
