/// <summary>
/// Steps through unit values with an end test, the current value, and typed retrieval limited to
/// classes.
/// </summary>
internal interface IResultSource
{
	bool IsAtEnd();
	IUnitValue Current();
	bool TryGetObject<T>(out T value) where T : class, IUnitValue;
}
