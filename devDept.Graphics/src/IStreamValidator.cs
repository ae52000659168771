/// <summary>
/// Reports whether it is ready, and tries to read a unit value after a marker byte.
/// </summary>
internal interface IStreamValidator
{
	bool IsReady();
	bool TryReadObject(byte marker, IStreamReader reader, out IUnitValue value);
}
