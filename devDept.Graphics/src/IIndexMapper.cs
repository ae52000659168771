/// <summary>
/// Maps one int index to another int through MapIndex.
/// </summary>
internal interface IIndexMapper
{
	int MapIndex(int index);
}
