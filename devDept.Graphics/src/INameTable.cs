/// <summary>
/// Looks up names and values by index, and indexes by code or name.
/// </summary>
internal interface INameTable
{
	bool IsValid();
	string GetNameAt(int index);
	string GetValueAt(int index);
	int GetIndexOf(int code);
	int FindIndex(string name);
}
