/// <summary>
/// Adds to IEnumerableBase a strongly typed GetEnumerator that returns TypedEnumerator&lt;T&gt;.
/// </summary>
internal interface ITypedEnumerable<T> : IEnumerableBase
{
	TypedEnumerator<T> GetEnumerator();
}
